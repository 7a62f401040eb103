namespace TreeConstruction
{
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing.LLParser;

	internal partial class GrammarNodeMapper
	{

		/// <summary>
		/// Occurs when a grammar node is entered.
		/// </summary>
		/// <param name="node">The node.</param>
		protected virtual void OnNodeEntered(IGrammarNode node)
		{
		}

		/// <summary>
		/// Occurs when a grammar node is exited.
		/// </summary>
		/// <param name="node">The node.</param>
		protected virtual void OnNodeExited(IGrammarNode node)
		{
		}

		/// <summary>
		/// Collects the node mappings starting at the specified node.
		/// </summary>
		/// <param name="node">The node.</param>
		public void CollectNodeMappings(IGrammarNode node)
		{
			// A fresh map is built on each call and discarded afterward, so this call acts only
			// through the enter and exit hooks raised during the walk.
			Dictionary<IGrammarNode, IGrammarNode> result = new Dictionary<IGrammarNode, IGrammarNode>();
			this.BuildTree(result, node);
		}
	}
}
