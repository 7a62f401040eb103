/*
 * A collection of EBNF terms with a flag that marks whether the list has been compiled.
 */
using System;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace TreeConstruction
{
	internal class EbnfTermList : SimpleObservableCollection<EbnfTerm> {

		#region def IsCompiled Property
		bool isCompiled;
		internal Boolean IsCompiled {
			get { return this.isCompiled; }

			set { this.isCompiled = value; }
		}
		#endregion
	}
}
