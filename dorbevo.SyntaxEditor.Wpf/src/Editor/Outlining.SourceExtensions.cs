using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	public enum OutliningNodeAction { None, Start, End }

	public static class OutliningSourceExtensions {
		/// <summary>
		/// Walks an outlining source by offsets: returns what happens at the offset (a node ends
		/// there, else one starts there, else nothing) with that node's definition, and moves the
		/// offset to the next offset where a node starts or ends, or to the snapshot's end.
		/// </summary>
		public static OutliningNodeAction GetNodeAction(this IOutliningSource source, ref int offset, ref IOutliningNodeDefinition definition) {
			int current = offset;
			List<IOutliningNode> nodes = source.Nodes.ToList();
			OutliningNodeAction action = OutliningNodeAction.None;
			IOutliningNode ending = nodes.LastOrDefault(node => node.SnapshotRange.EndOffset == current && node.SnapshotRange.StartOffset < current);
			IOutliningNode starting = nodes.FirstOrDefault(node => node.SnapshotRange.StartOffset == current);
			if (ending != null) {
				action = OutliningNodeAction.End;
				definition = ending.Definition;
			}
			else if (starting != null) {
				action = OutliningNodeAction.Start;
				definition = starting.Definition;
			}
			int next = source.Snapshot.Length;
			foreach (IOutliningNode node in nodes) {
				if (node.SnapshotRange.StartOffset > current && node.SnapshotRange.StartOffset < next)
					next = node.SnapshotRange.StartOffset;
				if (node.SnapshotRange.EndOffset > current && node.SnapshotRange.EndOffset < next)
					next = node.SnapshotRange.EndOffset;
			}
			offset = next;
			return action;
		}
	}
}
