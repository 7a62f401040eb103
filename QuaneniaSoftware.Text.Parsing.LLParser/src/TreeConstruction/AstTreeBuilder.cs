namespace TreeConstruction
{
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing.LLParser;

	/// <summary>
	/// Represents an object that builds an AST node based on constructor logic.
	/// </summary>
	internal partial class AstTreeBuilder : IAstNodeBuilder
	{

		#region Private Classes

		/// <summary>
		/// Represents a list of node matches.
		/// </summary>
		private class AstNodeMatchList : List<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch>, IAstNodeMatchCollection
		{
			/// <summary>
			/// Offsets are stored exactly as set, with no check that the start comes before the
			/// end.
			/// </summary>
			private int _endOffset;
			private int _startOffset;

			/// <summary>
			/// Gets or sets the end offset.
			/// </summary>
			/// <value>The end offset.</value>
			public int EndOffset
			{
				get { return _endOffset; }
				set { _endOffset = value; }
			}

			/// <summary>
			/// Gets or sets the start offset.
			/// </summary>
			/// <value>The start offset.</value>
			public int StartOffset
			{
				get { return _startOffset; }
				set { _startOffset = value; }
			}
		}
		#endregion

		#region Private Fields

		private AstNodeMatchList _currentNamedNodes;
		private IAstNodeMatch _currentNode;
		private List<AstNodeMatchList> _nodeLog = new List<AstNodeMatchList>();
		/// <summary>
		/// A value of -1 marks that no start offset has been recorded yet.
		/// </summary>
		private int _startOffset = -1;
		#endregion

		#region Constructors/Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="AstTreeBuilder" /> class.
		/// </summary>
		/// <param name="offset">The offset indicating the start of the node building.</param>
		public AstTreeBuilder(int offset)
		{
			// The first named-node scope is opened at once, so Matches has a list from
			// construction onward.
			this.BeginNamedNode(offset);
		}

		#endregion

		/// <summary>
		/// Gets a collection of both the named and unnamed node matches that were recorded and the order in which they were recorded.
		/// </summary>
		/// <value>A collection of both the named and unnamed node matches that were recorded and the order in which they were recorded.</value>
		public IAstNodeMatchCollection Matches
		{
			// This returns only the innermost open scope, not the whole log.
			get { return _currentNamedNodes; }
		}

		/// <summary>
		/// Gets the root node of the AST tree.
		/// </summary>
		/// <value>An <see cref="QuaneniaSoftware.Text.Parsing.IAstNode" /> representing the root node of the AST tree.</value>
		public QuaneniaSoftware.Text.Parsing.IAstNode RootNode
		{
			get
			{
				// The root is the first match of the first logged scope; an empty log or an empty
				// first scope gives null.
				if ((_nodeLog.Count > 0) && (_nodeLog[0].Count > 0))
					return _nodeLog[0][0].Node;

				return null;
			}
		}
	}
}
