using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>Represents an implementation of an outliner for the Visual Basic language.</summary>
	public class VBOutliner: IOutliner {

		/// <summary>Initializes a new instance of the VBOutliner class.</summary>
		public VBOutliner() {
		}

		/// <summary>Returns the IOutliningSource for the specified <see cref="ITextSnapshot"/>.</summary>
		/// <param name="snapshot">An <see cref="ITextSnapshot"/>.</param>
		public IOutliningSource GetOutliningSource(ITextSnapshot snapshot) {
			// Null is returned whenever there is no snapshot, no code document or no .NET parse
			// data, which leaves the document without outlining.
			if (snapshot != null) {
				ITextSnapshot sourceSnapshot = snapshot;
				ICodeDocument codeDocument = sourceSnapshot.Document as ICodeDocument;
				if (codeDocument != null) {
					IDotNetParseData parseData = codeDocument.ParseData as IDotNetParseData;
					if (parseData != null) {
						// Nodes are built against the snapshot that was parsed, which may be older
						// than the requested one.
						VBOutliningSource outliningSource = new VBOutliningSource(parseData.Snapshot);
						outliningSource.AddNodesFromParseData(parseData);
						// Translates the node ranges forward so they line up with edits made after
						// the parse.
						outliningSource.TranslateTo(snapshot);
						return outliningSource;
					}
				}
			}

			return null;
		}

		/// <summary>Gets an <see cref="AutomaticOutliningUpdateTrigger"/> that determines when outlining and geometry should be updated for the outliner.</summary>
		/// <value>An <see cref="AutomaticOutliningUpdateTrigger"/> that determines when outlining and geometry should be updated for the outliner.</value>
		public AutomaticOutliningUpdateTrigger UpdateTrigger { get { return AutomaticOutliningUpdateTrigger.ParseDataChanged; } }

	}

}
