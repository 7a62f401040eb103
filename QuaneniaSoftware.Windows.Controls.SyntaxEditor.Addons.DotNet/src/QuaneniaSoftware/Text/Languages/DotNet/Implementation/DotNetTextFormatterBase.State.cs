namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	public abstract partial class DotNetTextFormatterBase {
		internal abstract partial class FormatState {
			public ITextChange Change {
				get { return this.change; }
				set { this.change = value; }
			}

			public int IndentLevel {
				get { return this.indentLevel; }
				set { this.indentLevel = value; }
			}

			public ITextSnapshotReader Reader {
				get { return this.reader; }
				set { this.reader = value; }
			}

			public TextSnapshotRange RequestedSnapshotRange {
				get { return this.requestedSnapshotRange; }
				set { this.requestedSnapshotRange = value; }
			}

			public int TabSize {
				get { return this.tabSize; }
				set { this.tabSize = value; }
			}
		}
	}
}
