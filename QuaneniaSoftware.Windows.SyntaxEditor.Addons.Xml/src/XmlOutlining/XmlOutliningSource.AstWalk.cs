using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

namespace XmlOutlining
{
	internal partial class XmlOutliningSource
	{
		/// <summary>
		/// Adds a node for an AST node that spans several lines (an element when it has children, otherwise a comment-like node), then for its children.
		/// </summary>
		/// <param name="node">The <see cref="IAstNode"/> to examine.</param>
		/// <param name="depth">The nesting depth of the node.</param>
		private void AddDefinitionsForNode(IAstNode node, int depth)
		{
			if (!node.StartOffset.HasValue || !node.EndOffset.HasValue)
				return;

			TextRange textRange = new TextRange(node.StartOffset.Value, node.EndOffset.Value);
			if (this.Snapshot.OffsetToPosition(textRange.StartOffset).Line != this.Snapshot.OffsetToPosition(textRange.EndOffset).Line)
				this.AddNode(textRange, node.HasChildren ? elementOutliningNodeDefinition : multiLineCommentOutliningNodeDefinition);

			foreach (IAstNode child in node.Children)
				this.AddDefinitionsForNode(child, depth + 1);
		}
	}
}
