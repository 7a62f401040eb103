using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// Nodes created by AddNode keep the given range exactly.
	/// </summary>
	public enum AutomaticOutliningUpdateTrigger { None, TextChanged, ParseDataChanged }

	public interface IOutliningNodeDefinition {
		string Key { get; }
		bool IsImplementation { get; }
		bool IsDefaultCollapsed { get; }
		object GetCollapsedContent(IOutliningNode node);
	}

	public interface IOutliningNode {
		IOutliningNodeDefinition Definition { get; }
		TextSnapshotRange SnapshotRange { get; }
	}

	public interface IOutliningSource {
		ITextSnapshot Snapshot { get; }
		IEnumerable<IOutliningNode> Nodes { get; }
	}

	public interface IOutliner {
		AutomaticOutliningUpdateTrigger UpdateTrigger { get; }
		IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	public class OutliningNodeDefinition : IOutliningNodeDefinition {
		public OutliningNodeDefinition(string key) {
			this.Key = key;
			// Returned by GetCollapsedContent unless a subclass overrides it.
			this.DefaultCollapsedContent = "...";
		}

		public string Key { get; private set; }
		public bool IsImplementation { get; set; }
		public bool IsDefaultCollapsed { get; set; }
		public object DefaultCollapsedContent { get; set; }

		public virtual object GetCollapsedContent(IOutliningNode node) {
			return this.DefaultCollapsedContent;
		}
	}

	// Outlining nodes given as ranges of one snapshot; a node added open runs to the snapshot's end.
	public abstract class RangeOutliningSourceBase : IOutliningSource {
		private class Node : IOutliningNode {
			public IOutliningNodeDefinition Definition { get; set; }
			public TextSnapshotRange SnapshotRange { get; set; }
		}

		private List<Node> nodes = new List<Node>();

		protected RangeOutliningSourceBase(ITextSnapshot snapshot) {
			this.Snapshot = snapshot;
		}

		public ITextSnapshot Snapshot { get; private set; }

		public IEnumerable<IOutliningNode> Nodes {
			// A new list on each read, so a caller's enumeration is not disturbed by later AddNode
			// or TranslateTo calls.
			get { return this.nodes.ConvertAll(node => (IOutliningNode)node); }
		}

		protected void AddNode(TextRange textRange, IOutliningNodeDefinition definition) {
			this.nodes.Add(new Node { Definition = definition, SnapshotRange = new TextSnapshotRange(this.Snapshot, textRange) });
		}

		protected void AddOpenNode(int startOffset, IOutliningNodeDefinition definition) {
			// The end is the length of the snapshot the source holds at the time of the call.
			this.AddNode(new TextRange(startOffset, this.Snapshot.Length), definition);
		}

		public void TranslateTo(ITextSnapshot snapshot) {
			// Null or the same snapshot leaves every node and the current snapshot untouched.
			if ((snapshot == null) || (snapshot == this.Snapshot))
				return;
			foreach (Node node in this.nodes)
				node.SnapshotRange = node.SnapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default);
			// Nodes whose whole range was deleted by the edits are dropped. Snapshot is updated
			// last, so AddOpenNode called afterwards ends at the new snapshot's length.
			this.nodes.RemoveAll(node => node.SnapshotRange.IsDeleted);
			this.Snapshot = snapshot;
		}
	}

	public class OutliningManager {
		public class CollapsedRegionTag : ITag {
			public CollapsedRegionTag(string key, string text) {
				this.Key = key;
				this.Text = text;
			}
			public string Key { get; private set; }
			public string Text { get; private set; }
		}
	}
}
