using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace TreeConstruction
{
	internal partial class NamedListNode
	{
		/// <summary>
		/// Adds the nodes found the nesting level below the matched list to the target.
		/// </summary>
		private void SetAllListChildren(DefaultAstNode target, int depth, IAstNode node)
		{
			if (node == null)
				return;
			if (depth >= this.level)
				target.Children.Add(node);
			else if (node.HasChildren)
				foreach (IAstNode child in node.Children)
					this.SetAllListChildren(target, depth + 1, child);
		}
	}
}
