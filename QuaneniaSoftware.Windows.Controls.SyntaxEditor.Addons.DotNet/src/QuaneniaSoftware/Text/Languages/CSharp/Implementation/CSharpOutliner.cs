using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Represents an outliner for C#.
	/// </summary>
	public class CSharpOutliner : IOutliner {
		/// <summary>
		/// When implemented in a derived class, gets an outlining source that works with the specified snapshot.
		/// </summary>
		/// <param name="snapshot">The snapshot to create an outlining source for.</param>
		/// <returns>An outlining source that works with the snapshot.</returns>
		public IOutliningSource GetOutliningSource(Text.ITextSnapshot snapshot) {
			// A null snapshot or a document without parse data yields no outlining source, so the
			// editor shows no outlining.
			if (snapshot != null) {
				ITextDocument document = snapshot.Document;
				ICodeDocument codeDocument = document as ICodeDocument;
				if (codeDocument != null) {
					IDotNetParseData parseData = codeDocument.ParseData as IDotNetParseData;
					if (parseData != null) {
						// Nodes are collected against the snapshot that was parsed, then
						// translated to the requested snapshot, since parsing may lag behind the
						// text.
						CSharpOutliningSource returnValue = new CSharpOutliningSource(parseData.Snapshot);
						returnValue.AddNodesFromParseData(parseData);
						returnValue.TranslateTo(snapshot);
						return returnValue;
					}
				}
			}

			// Null is returned whenever parse data is not yet available.
			return null;
		}

		/// <summary>
		/// When implemented in a derived class, gets a value indicating when the outlining source automatically updates itself.
		/// </summary>
		public AutomaticOutliningUpdateTrigger UpdateTrigger {
			// Outlining is rebuilt only when parse data changes, not on every keystroke.
			get { return AutomaticOutliningUpdateTrigger.ParseDataChanged; }
		}
	} // Class
} // Namespace
