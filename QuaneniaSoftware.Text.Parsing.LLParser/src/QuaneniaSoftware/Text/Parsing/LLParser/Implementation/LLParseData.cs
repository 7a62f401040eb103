namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System.Collections.Generic;

	using Text;

	/// <summary>
	/// Represents data of an LL(k) parsed document.
	/// </summary>
	public class LLParseData : IParseData, IParseErrorProvider, ILLParseData
	{

		#region Private Fields
		/// <summary>
		/// Each member is a plain field with no validation, so any of them may be null until the
		/// parser sets it.
		/// </summary>
		private IAstNode _ast;
		private IEnumerable<IParseError> _errors;
		/// <summary>
		/// Offsets in the AST and in the errors refer to this snapshot, not to any later text
		/// version.
		/// </summary>
		private ITextSnapshot _snapshot;
		#endregion

		#region ILLParseData Members

		/// <summary>
		/// Gets or sets the root node of the parse abstract syntax tree (AST).
		/// </summary>
		/// <value>The root node of the parse abstract syntax tree (AST).</value>
		public IAstNode Ast
		{
			// The value is stored and returned as given, with no check against the snapshot.
			get { return _ast; }
			set { _ast = value; }
		}

		/// <summary>
		/// Gets or sets the parse errors.
		/// </summary>
		/// <value>
		/// A collection of parse errors.
		/// </value>
		public IEnumerable<IParseError> Errors
		{
			get { return _errors; }
			set { _errors = value; }
		}

		/// <summary>
		/// Gets or sets the snapshot on which the parse was performed.
		/// </summary>
		/// <value>The snapshot on which the parse was performed.</value>
		public ITextSnapshot Snapshot
		{
			get { return _snapshot; }
			set { _snapshot = value; }
		}
		#endregion
	}
}
