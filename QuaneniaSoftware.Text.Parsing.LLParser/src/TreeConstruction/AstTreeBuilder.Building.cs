namespace TreeConstruction
{
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>
	/// The node log is a stack of open scopes (productions and repeating quantifiers); the first
	/// scope stays open and receives the root node. The last added match is the current node,
	/// which a later label code names.
	/// </summary>
	internal partial class AstTreeBuilder
	{
		private void BeginNamedNode(int offset)
		{
			_currentNamedNodes = new AstNodeMatchList { StartOffset = offset, EndOffset = offset };
			_nodeLog.Add(_currentNamedNodes);
			if (_startOffset == -1)
				_startOffset = offset;
		}

		private AstNodeMatchList EndNamedNode(int offset)
		{
			AstNodeMatchList scope = _currentNamedNodes;
			scope.EndOffset = offset;
			_nodeLog.RemoveAt(_nodeLog.Count - 1);
			_currentNamedNodes = _nodeLog[_nodeLog.Count - 1];
			return scope;
		}

		private void AddMatch(string label, IAstNode node)
		{
			_currentNode = new AstNodeMatch { Label = label, Node = node };
			_currentNamedNodes.Add(_currentNode);
		}

		/// <summary>Adds the look-ahead token as a labelled node.</summary>
		public void AddTokenNode(string label, ITokenReader reader)
		{
			IToken token = reader.LookAheadToken;
			this.AddMatch(label, new DefaultAstNode { Value = reader.GetTokenText(token), StartOffset = token.StartOffset, EndOffset = token.EndOffset });
		}

		public void AddTokenNode(ITokenReader reader)
		{
			this.AddTokenNode(null, reader);
		}

		/// <summary>Adds an empty node standing for an optional term that did not match.</summary>
		public void BeginPredictableNode(string label, int offset)
		{
			this.AddMatch(label, new DefaultAstNode { StartOffset = offset, EndOffset = offset });
		}

		public void BeginPredictableNode(int offset)
		{
			this.BeginPredictableNode(null, offset);
		}

		/// <summary>Labels the current node.</summary>
		public void BeginEbnfGroup(string label)
		{
			if (_currentNode != null)
				_currentNode.Label = label;
		}

		/// <summary>Opens a scope.</summary>
		public void BeginEbnfGroup(int offset)
		{
			this.BeginNamedNode(offset);
		}

		/// <summary>Closes a scope without building a node.</summary>
		public void EndEbnfGroup()
		{
			this.EndNamedNode(_currentNamedNodes.EndOffset);
			_currentNode = null;
		}

		public void BeginEbnfSubTree(EbnfProduction production, int offset)
		{
			this.EndEbnfSubTree(production, offset);
		}

		/// <summary>Closes a scope and adds the node the production's tree constructor builds from it.</summary>
		public void EndEbnfSubTree(EbnfProduction production, int offset)
		{
			AstNodeMatchList scope = this.EndNamedNode(offset);
			IAstNode node = (production.TreeConstructor != null ? production.TreeConstructor.CreateNode(scope) : null);
			_currentNode = null;
			if (node != null)
				this.AddMatch(null, node);
		}

		/// <summary>Closes a repeating scope and adds a list node holding its nodes.</summary>
		public void BeginPredictableEbnfSubTree(string label, int offset)
		{
			AstNodeMatchList scope = this.EndNamedNode(offset);
			DefaultAstNode list = new DefaultAstNode { StartOffset = scope.StartOffset, EndOffset = scope.EndOffset };
			foreach (IAstNodeMatch match in scope)
				if (match.Node != null)
					list.Children.Add(match.Node);
			this.AddMatch(label, list);
		}

		public void BeginPredictableEbnfSubTree(int offset)
		{
			this.BeginPredictableEbnfSubTree(null, offset);
		}
	}
}
