using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using XmlOutlining;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	/// <summary>
	/// Represents a class that supplies outlining information for a <see cref="XmlDocument"/>.
	/// </summary>
	public class XmlOutliner : IOutliner
	{
		#region Methods

		/// <summary>
		/// Returns the <see cref="IOutliningSource"/> for the specified snapshot.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> to return an <see cref="IOutliningSource"/> for.</param>
		/// <returns>An <see cref="IOutliningSource"/> for the specified snapshot.</returns>
		public IOutliningSource GetOutliningSource(ITextSnapshot snapshot) {
			
			// Any missing link (snapshot, document, code document or XML parse data) falls through
			// to a null result.
			if (snapshot != null) {
				ITextDocument textDocument = snapshot.Document;
				if (textDocument != null) {
				
					// See if it is a code document
					ICodeDocument codeDocument = textDocument as ICodeDocument;
					if ( codeDocument != null ) {
					
						// Parse data of any other language, or none yet, yields no outlining
						// rather than an error.
						IXmlParseData parseData = codeDocument.ParseData as IXmlParseData;
						if (parseData != null) {
						
							// Return the source
							XmlOutliningSource outliningSource = new XmlOutliningSource(parseData);
							// The parse data may come from an older snapshot than the one
							// requested, so the ranges are translated before being returned to the
							// editor.
							outliningSource.TranslateTo(snapshot);
							return outliningSource;
						}
					}
				}
			}	
			// Null means no outlining source is available for this snapshot.
			return null;
		}
		#endregion
      #region Properties

      /// <summary>
      /// Gets the <see cref="AutomaticOutliningUpdateTrigger"/> for the outliner that indicates when the update occurs.
      /// </summary>
      public AutomaticOutliningUpdateTrigger UpdateTrigger { get { return AutomaticOutliningUpdateTrigger.ParseDataChanged; } }

      #endregion
	}
}
