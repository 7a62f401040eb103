using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Xml.Schema;
using System.Linq;
using Support;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	/// <summary>
	/// Represents the default auto completer for XML end tags.
	/// </summary>
	public class XmlEndTagAutoCompleter : IXmlEndTagAutoCompleter {

		/// <summary>
		/// Returns a value indicating if the current token and sequence are the last tokens of an element.
		/// </summary>
		/// <param name="reader">The reader positioned at the location to check.</param>
		/// <param name="elementName">The expected name of the element.</param>
		/// <returns>
		/// 	<see langword="true"/> if the current token and sequence are the last tokens of an element; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool IsLastElementToken(QuaneniaSoftware.Text.ITextSnapshotReader reader, string elementName) {
			bool searchNextToken = true;
			var token = reader.Token;
			if (token != null) {
				switch (token.Id) {
					case XmlTokenId.StartTagStartDelimiter:
					case XmlTokenId.StartTagNextTagStartDelimiter:
					case XmlTokenId.EndTagText:
						// When the reader already sits on a token of id 12005, 12009 or 12013,
						// that token is examined without moving.
						searchNextToken = false;
						break;
				}
			}

			// Move to the next relevant token
			if (searchNextToken) {
				// With no such token left before the end of the snapshot, the element counts as
				// the last one.
				if (!reader.GoToNextTokenWithId(XmlTokenId.StartTagStartDelimiter, XmlTokenId.EndTagText, XmlTokenId.StartTagNextTagStartDelimiter))
					return true;
			}

			if ((reader.Token == null) || (reader.Token.Id != XmlTokenId.EndTagText))
				return false;

			// Only a token of id 12013 whose text differs from the element name counts as last;
			// the same name means a matching tag already follows.
			return reader.TokenText != elementName;
		}

		/// <summary>
		/// Returns a value indicating if an end tag must be inserted for the specified element.
		/// </summary>
		/// <param name="reader">The reader positioned at the location to check.</param>
		/// <param name="elementName">The name of the element.</param>
		/// <returns>
		/// 	<see langword="true"/> if an end tag must be inserted; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool RequiresEndTag(QuaneniaSoftware.Text.ITextSnapshotReader reader, string elementName) {
			// Keeps the caret offset because IsLastElementToken moves the reader.
			int offset = reader.Offset;
			if (IsLastElementToken(reader, elementName))
				return true;

			// Get the parse data, waiting for a pending parse if it is outdated
			var codeDocument = reader.Snapshot.Document as ICodeDocument;
			if (codeDocument == null)
				return false;
			var parseData = codeDocument.ParseData as IXmlParseData;
			// Parse data from an older snapshot could show a stale hierarchy, so this waits for
			// the pending parse when a dispatcher exists and rechecks for null.
			if ((parseData == null) || (parseData.Snapshot != codeDocument.CurrentSnapshot)) {
				if (AmbientParseRequestDispatcherProvider.Dispatcher != null)
					AmbientParseRequestDispatcherProvider.Dispatcher.WaitForParse(ParseRequest.GetParseHashKey(codeDocument));
				parseData = codeDocument.ParseData as IXmlParseData;
				if (parseData == null)
					return false;
			}

			// Examine the element hierarchy at the position
			Xml.IXmlContext context = new XmlContextFactory().CreateContext(new TextSnapshotOffset(reader.Snapshot, offset));
			if (context.ElementHierarchy == null)
				return false;
			Xml.IXmlElementContext elementContext = context.ElementHierarchy.LastOrDefault();
			if (elementContext == null)
				return false;
			// An innermost element with no end tag, or with one whose name differs, still needs
			// closing.
			if ((!elementContext.EndTagSnapshotRange.HasValue) || (!LocationEquals(elementContext.EndTagSnapshotRange.Value, elementName)))
				return true;

			// Walks outward through ancestors with the same name; one lacking an end tag means the
			// existing end tag belongs to that ancestor, so another is needed.
			for (int index = context.ElementHierarchy.Count - 2; index >= 0; index--) {
				elementContext = context.ElementHierarchy[index];
				if (elementContext.StartTagNameSnapshotRange.Text != elementName)
					break;
				if (!elementContext.EndTagSnapshotRange.HasValue)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a value indicating if the specified element context has a final occurrence tag.
		/// </summary>
		/// <param name="context">The <see cref="Xml.IXmlContext"/> of the current position.</param>
		/// <returns>
		/// 	<see langword="true"/> if the specified element context has a final occurrence tag; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool HasFinalOccurrenceTag(Xml.IXmlContext context) {
			// Get nearest element context
			Xml.IXmlElementContext targetElementContext = null;
			if (context != null)
				targetElementContext = context.TargetElement;
			if (targetElementContext == null)
				return true;
			if (targetElementContext.SchemaElement == null)
				return true;

			// Check content type
			if (context.SchemaResolver != null) {
				if (XmlSchemaResolver.GetSchemaElementContentType(context.TargetElement.SchemaElement) == System.Xml.Schema.XmlSchemaContentType.Empty)
					return false;
			}

			// Fall-through
			return true;
		}


		/// <summary>
		/// Returns a value indicating if the previous closing tag has start and end tags matching the specified text value.
		/// </summary>
		/// <param name="range">The <see cref="TextSnapshotRange"/> of the value to check.</param>
		/// <param name="text">The text value to look for.</param>
		/// <returns>
		/// 	<see langword="true"/> if the previous closing tag has start and end tags matching the specified text value; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool LocationEquals(TextSnapshotRange range, string text) {
			// Requires more than 3 characters and compares the text between the first 2 and the
			// last 1, trimmed; for example "</a>" yields "a".
			if ((range.AbsoluteLength > 3) && (range.Text.Substring(2, range.AbsoluteLength - 3).Trim() == text))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Automatically completes open tags at the specified position.
		/// </summary>
		/// <param name="view">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView"/> associated with the auto completer.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.ITextDocument.InsertText(QuaneniaSoftware.Text.ITextChangeType,System.Int32,System.String,QuaneniaSoftware.Text.ITextChangeOptions)")]
		public void AutoComplete(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(StringTable.GetString(793));

			// Get caret reader
			var reader = view.GetReader();
			if (reader == null)
				return;
			var offset = reader.Offset;
			// At snapshot start there is no preceding '>' to react to.
			if (reader.IsAtSnapshotStart)
				return;

			// Ensure caret is in code context
			var token = reader.Token;
			if (token != null) {
				// Only acts in lexical state 1; other states end the auto-complete.
				if (token.LexicalStateId != 1)
					return;
			}

			// Check if the previous token was a closing tag right bracket
			token = reader.ReadTokenReverse();
			if (token == null)
				return;
			if (token.Id != XmlTokenId.StartTagEndDelimiter)
				return;
			// A one-character token of id 12006 is required, so longer tokens of that id never
			// trigger completion.
			if (token.Length != 1)
				return;

			// Validate the opening tag name
			string elementName = null;
			bool passedEmptyTagRightAngleBracket = false;
			// Scans back to the nearest token of id 12007 for the name; a token of id 12005 found
			// first stops everything.
			while (reader.GoToPreviousToken()) {
				switch (reader.Token.Id) {
					case XmlTokenId.StartTagName:
						elementName = reader.TokenText.Trim();
						passedEmptyTagRightAngleBracket = true;
						break;
					case XmlTokenId.StartTagStartDelimiter:
						return;
				}
				if (passedEmptyTagRightAngleBracket)
					break;
			}
			if (elementName == null)
				return;

			// Get the context and determine valid cases to fire
			Xml.IXmlContext context = new XmlContextFactory().CreateContext(new TextSnapshotOffset(reader.Snapshot, reader.Offset));

			// Check if we should end tag
			if (!HasFinalOccurrenceTag(context)) {
				// For an element whose schema content type is Empty, the text is inserted before
				// the '>' at offset - 1 and no end tag is added.
				reader.Snapshot.Document.InsertText(QuaneniaSoftware.Text.TextChangeTypes.AutoComplete, offset - 1, StringTable.GetString(802), new QuaneniaSoftware.Text.Implementation.TextChangeOptions() {
					RetainSelection = true
				});
				return;
			}

			// Check if an end tag is required
			reader.Offset = offset;
			if (!RequiresEndTag(reader, elementName))
				return;

			// Create the text to insert
			reader.Snapshot.Document.InsertText(QuaneniaSoftware.Text.TextChangeTypes.AutoComplete, offset, StringTable.GetString(807) + elementName + StringTable.GetString(812), new QuaneniaSoftware.Text.Implementation.TextChangeOptions() {
				CheckReadOnly = true,
				RetainSelection = true
			});

			// Show completion if the element has content facets
			if ((context != null) && (context.TargetElement != null) && (context.TargetElement.SchemaElement != null) && (context.SchemaResolver != null)) {
				// Get the content facets
				IEnumerable<XmlSchemaFacet> contentFacets = XmlSchemaResolver.GetSchemaElementContentFacets(context.TargetElement.SchemaElement);

				// Request completion if this element has facets
				if ((contentFacets != null) && (contentFacets.Any())) {
					// Content facets give values to choose from, so the list is shown once the end
					// tag is in place.
					XmlSyntaxLanguage.ShowCompletionIfNeeded(view);
				}
			}
		}
	}
}
