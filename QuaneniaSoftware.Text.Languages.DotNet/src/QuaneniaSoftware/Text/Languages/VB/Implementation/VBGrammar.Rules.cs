// The constructor that defines the VB grammar's rules is not part of the project; its
// rule labels live in the hidden string table. It is declared so that callers compile.
using System;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	public partial class VBGrammar {
		public VBGrammar(IVBGrammarOptions options) : base("VB") {
			throw new NotSupportedException("The VB grammar's rule definitions are not part of the project.");
		}
	}
}
