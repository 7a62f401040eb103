/*
 * Reformats XML within a snapshot range by walking the snapshot's tokens once from its start and
 * queuing insertions and replacements in a single text change that is applied at the end. Three
 * running values carry state between tokens: the element nesting level, a flag cleared only after
 * whitespace holding a line break, and the width of the start tag built so far. For each token a
 * replacement text and an optional indent level are chosen from the element and attribute spacing
 * modes and the tag wrap length. Tokens before the range update this state but are not edited.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System;
	using System.Text;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using Localization;
	
	/// <summary>
	/// Represents a text formatter for XML.
	/// </summary>
	public class XmlTextFormatter : ITextFormatter {
		
		private XmlAttributeSpacingMode attributeSpacingMode;
		private XmlElementSpacingMode elementSpacingMode;
		/// <summary>
		/// Zero or a negative value turns wrapping off, since every wrap check requires a value
		/// above zero.
		/// </summary>
		private int tagWrapLength;
		
		/// <summary>
		/// Gets or sets the <see cref="XmlAttributeSpacingMode"/> to utilize.
		/// </summary>
		/// <value>The <see cref="XmlAttributeSpacingMode"/> to utilize.</value>
		public XmlAttributeSpacingMode AttributeSpacingMode {
			get { return attributeSpacingMode; }
			set { attributeSpacingMode = value; }
		}
		
		/// <summary>
		/// Gets or sets the <see cref="XmlElementSpacingMode"/> to utilize.
		/// </summary>
		/// <value>The <see cref="XmlElementSpacingMode"/> to utilize.</value>
		public XmlElementSpacingMode ElementSpacingMode {
			get { return elementSpacingMode; }
			set { elementSpacingMode = value; }
		}

		/// <summary>
		/// Formats a specified range of text.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> that is the target of the format.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]  // This method allows for code readability in a state machine
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.ITextChange.InsertText(System.Int32,System.String)")]  // We don't want localized inserted text
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		public void Format(TextSnapshotRange snapshotRange) {
		
			ITextSnapshot snapshot = snapshotRange.Snapshot;
			// Without a snapshot, or below without a document, the method returns and nothing is
			// changed.
			if (snapshot == null) return;
			
			// Reading starts at offset 0 rather than at the range start, so the nesting level and
			// flags reflect every tag before the range.
			ITextSnapshotReader reader = snapshot.GetReader(0);
			ITextDocument document = snapshot.Document;
			if (document == null) return;
			
			// Create a text change object for changing multiple parts of the buffer
			ITextChange textChange = document.CreateTextChange(TextChangeTypes.AutoFormat, new TextChangeOptions() { RetainSelection = true, CheckReadOnly = true, OffsetDelta = TextChangeOffsetDelta.SequentialOnly });

			// Initialize helper values
			int tabSize = document.TabSize;
			bool autoConvertTabsToSpaces = document.AutoConvertTabsToSpaces;
			int indentLevel = 0;
			// Starts set, so a content token at the very start of the snapshot asks for no
			// indentation.
			bool isLastTokenNewline = true;
			// Running width of the current start tag: its opening delimiter, name and the
			// attributes on the current line; compared against TagWrapLength.
			int attributesIndentLength = 0;

			while ((reader.Token != null) && (reader.Offset < snapshotRange.EndOffset) && (!reader.IsAtSnapshotEnd)) {

				// Initialize change values
				int? newIndentLevel = -1;
				// newText starts as the token's own text, read before ReadToken advances; -1 in
				// newIndentLevel means no indentation is inserted.
				string newText = reader.TokenText;
				// After ReadToken the reader sits on the following token, so reader.Token is a
				// one-token lookahead and GoToPreviousToken(2) reaches the token before the
				// current one.
				IToken token = reader.ReadToken();
				switch (token.Id) {
					case XmlTokenId.Default:
					case XmlTokenId.Entity:
					case XmlTokenId.Identifier:
					case XmlTokenId.CDataSectionStartDelimiter:
						// Content after a line break is indented at the current level, except in
						// RemoveEmptyLines mode.
						if (!isLastTokenNewline) {
							isLastTokenNewline = true;
							if (this.ElementSpacingMode != XmlElementSpacingMode.RemoveEmptyLines) {
								newIndentLevel = indentLevel;
							}
						}
						break;
					case XmlTokenId.Whitespace:
						int indexOfLastNewLine = newText.LastIndexOfAny(new char[] { '\r', '\n' });
						bool containsNewline = (indexOfLastNewLine != -1);
						// Whitespace at the very start of the snapshot is deleted.
						if (token.StartOffset <= 0) {
							newText = String.Empty;
						}
						else if (containsNewline) {
							// Clearing the flag lets the following content, tag-start or
							// comment-start token ask for indentation at the current level.
							isLastTokenNewline = false;
							// reader.Token is the token after the whitespace; at the end of the
							// snapshot it is null and the whitespace is left as it is.
							if (reader.Token != null) {
								switch (reader.Token.Id) {
									case XmlTokenId.Default:
									case XmlTokenId.Entity:
									case XmlTokenId.Identifier:
									case XmlTokenId.StartTagStartDelimiter:
									case XmlTokenId.EndTagStartDelimiter:
										switch (this.ElementSpacingMode) {
											case XmlElementSpacingMode.Preserve:
												// Removes every occurrence of the strings looked up
												// as 4884 and 4889 and keeps the rest of the
												// whitespace.
												newText = newText.Replace(StringLookup.GetString(4884), String.Empty).Replace(StringLookup.GetString(4889), String.Empty);

												break;
											case XmlElementSpacingMode.NormalizeEmptyLines:
												// Copies the whitespace after the looked-up prefix
												// 4894, keeping only the first two occurrences of
												// the single-character string 4895; whitespace
												// holding five of them loses three. The result is
												// then stripped as in Preserve.
												string trimmedText = StringLookup.GetString(4894);
												int numNewlines = 0;
												for (int i = 0; i < newText.Length; i++) {
													string currentCharacter = newText.Substring(i, 1);
													if ((currentCharacter != StringLookup.GetString(4895)) || (numNewlines < 2)) {
														if (currentCharacter == StringLookup.GetString(4895))
															numNewlines++;
														trimmedText += currentCharacter;
													}
												}
												newText = trimmedText.Replace(StringLookup.GetString(4884), String.Empty).Replace(StringLookup.GetString(4889), String.Empty);
												break;
											case XmlElementSpacingMode.RemoveEmptyLines:
												// Before a start tag the whitespace collapses to the
												// string 4895.
												if (reader.Token.Id == XmlTokenId.StartTagStartDelimiter) {
													newText = StringLookup.GetString(4895);
												}
												else {
													// Otherwise the choice depends on the token before
													// this whitespace, two steps back from the
													// lookahead; the offset is saved and restored so the
													// main loop resumes at the same place.
													int currentOffset = reader.Offset;
													int currentCategoryId = reader.Token.Id;
													reader.GoToPreviousToken(2);
													switch (reader.Token.Id) {
														// After a start-tag end delimiter equal to 4094 the
														// whitespace is removed; otherwise it becomes 4889,
														// unless an end tag follows, in which case it is
														// removed too.
														case XmlTokenId.StartTagEndDelimiter:
															if (reader.TokenText == StringLookup.GetString(4094)) {
																newText = String.Empty;
															}
															else if (currentCategoryId != XmlTokenId.EndTagStartDelimiter) {
																newText = StringLookup.GetString(4889);
															}
															else {
																newText = String.Empty;
															}
															break;
														case XmlTokenId.EndTagEndDelimiter:
															newText = StringLookup.GetString(4889);
															break;
														// After text directly followed by an end tag the
														// whitespace is removed; for other followers, and
														// after an entity, the original whitespace stays.
														case XmlTokenId.Default:
														case XmlTokenId.Identifier:
															if (currentCategoryId == XmlTokenId.EndTagStartDelimiter) {
																newText = String.Empty;
															}
															break;
														case XmlTokenId.Entity:
															break;
													}
													reader.Offset = currentOffset;
												}
												// Setting the flag again sends the next token down
												// the paths used when no line break preceded it.
												isLastTokenNewline = true;
												break;
										}
										break;
									default:
										// For any other following token the strings 4884 and 4889
										// are removed from the whitespace.
										newText = newText.Replace(StringLookup.GetString(4884), String.Empty).Replace(StringLookup.GetString(4889), String.Empty);
										break;
								}
							}
						}
						else if ((reader.Token != null) && (reader.Token.Id == XmlTokenId.StartTagStartDelimiter)) {
							// Whitespace without a line break before a start tag becomes the
							// string 4895.
							newText = StringLookup.GetString(4895);
						}
						break;
					case XmlTokenId.StartTagStartDelimiter:
					case XmlTokenId.EndTagStartDelimiter:
					case XmlTokenId.CommentStartDelimiter:
					case XmlTokenId.ProcessingInstructionStartDelimiter:
					case XmlTokenId.DeclarationStartDelimiter:
						if (token.Id == XmlTokenId.StartTagStartDelimiter) {
							// Each new start tag resets the running width to its opening
							// delimiter's length.
							attributesIndentLength = token.Length;
							int currentOffset = reader.Offset;
							reader.GoToPreviousToken(2);
							// When the token before the tag is not whitespace and the tag lies
							// after the range start, 4895 is inserted before it. A start tag
							// always asks for indentation at the current level, whatever the
							// spacing mode.
							if ((reader.Token != null) && (reader.Token.Id != XmlTokenId.Whitespace) && (token.StartOffset > snapshotRange.StartOffset))
								textChange.InsertText(token.StartOffset, StringLookup.GetString(4895));
							newIndentLevel = indentLevel;
							reader.Offset = currentOffset;
						}
						if (!isLastTokenNewline) {
							isLastTokenNewline = true;
							// An end tag after a line break first drops one level, floored at
							// zero, before its indentation is chosen.
							if (token.Id == XmlTokenId.EndTagStartDelimiter)
								indentLevel = Math.Max(0, indentLevel - 1);
							if (this.ElementSpacingMode != XmlElementSpacingMode.RemoveEmptyLines) {
								newIndentLevel = indentLevel;
							}
						}
						else if (token.Id == XmlTokenId.EndTagStartDelimiter) {
							// Here no line break preceded the end tag; the level still drops,
							// without the zero floor.
							indentLevel--;
							bool needsNewline = true;
							int currentOffset = reader.Offset;
							// The lookahead token is the end tag's name.
							string tagName = reader.TokenText.Trim();
							// Searches back for the nearest end-tag end or start-tag name. If it
							// is a start-tag name equal to this end tag's name, no other end tag
							// lies between them; if that start tag's end delimiter text is not
							// 4900, the end tag stays on the same line, as for an element holding
							// only text.
							if (reader.GoToPreviousTokenWithId(XmlTokenId.EndTagEndDelimiter, XmlTokenId.StartTagName)) {
								switch (reader.Token.Id) {
									case XmlTokenId.StartTagName:
										if (reader.TokenText == tagName) {
											reader.GoToNextTokenWithId(XmlTokenId.StartTagEndDelimiter);
											if ((reader.Token != null) && (reader.TokenText != StringLookup.GetString(4900))) {
												needsNewline = false;
											}
										}
										break;
								}
							}
							reader.Offset = currentOffset;
							// Otherwise 4895 is inserted before the end tag and it is indented,
							// provided it lies inside the range.
							if ((needsNewline) && (token.StartOffset >= snapshotRange.StartOffset)) {
								textChange.InsertText(token.StartOffset, StringLookup.GetString(4895));
								newIndentLevel = indentLevel;
							}
						}
						break;
					case XmlTokenId.StartTagEndDelimiter:
						isLastTokenNewline = true;
						// A start-tag end delimiter equal to 4094 opens a nesting level; any other
						// form leaves the level unchanged.
						if (newText == StringLookup.GetString(4094)) {
							++indentLevel;
						}
						else {
							if ((this.AttributeSpacingMode == XmlAttributeSpacingMode.SeparateLines) || (this.AttributeSpacingMode == XmlAttributeSpacingMode.NormalizeWhitespace)) {
								int currentOffset = reader.Offset;
								reader.GoToPreviousToken(2);
								// In SeparateLines and NormalizeWhitespace modes, 4889 is inserted
								// before the delimiter when it directly follows an attribute value
								// end delimiter.
								if ((reader.Token != null) && (token.StartOffset >= snapshotRange.StartOffset) && (reader.Token.Id == XmlTokenId.StartTagAttributeValueEndDelimiter)) {
									textChange.InsertText(token.StartOffset, StringLookup.GetString(4889));
								}
								reader.Offset = currentOffset;
							}
						}
						break;
					case XmlTokenId.EndTagEndDelimiter:
					case XmlTokenId.CommentEndDelimiter:
					case XmlTokenId.ProcessingInstructionEndDelimiter:
					case XmlTokenId.DeclarationEndDelimiter:
					case XmlTokenId.CDataSectionEndDelimiter:
						isLastTokenNewline = true;
						break;
					case XmlTokenId.StartTagText:
						isLastTokenNewline = true;
						int currentOffset2 = reader.Offset;
						int tagNameLength = 0;
						// With wrapping on, this measures the next attribute. The scan moves to
						// the first attribute name or tag end, then to that attribute's value end;
						// the length runs from the end of this text to that value's end, and stays
						// 0 when no attribute follows.
						if (this.TagWrapLength > 0) {
							if ((reader.Token != null) && (reader.Token.Id != XmlTokenId.StartTagAttributeName) && (reader.Token.Id != XmlTokenId.StartTagEndDelimiter))
								reader.GoToNextTokenWithId(XmlTokenId.StartTagAttributeName, XmlTokenId.StartTagEndDelimiter);
							if ((reader.Token != null) && (reader.Token.Id == XmlTokenId.StartTagAttributeName)) {
								reader.GoToNextTokenWithId(XmlTokenId.StartTagEndDelimiter, XmlTokenId.StartTagAttributeValueEndDelimiter);
								if ((reader.Token != null) && (reader.Token.Id == XmlTokenId.StartTagAttributeValueEndDelimiter))
									tagNameLength = reader.Token.EndOffset - currentOffset2;
								reader.Offset = currentOffset2;
							}
						}
						// stopTokenId is the lookahead after the scan; when it is the tag end
						// delimiter, no wrap happens.
						int stopTokenId = (reader.Token != null ? reader.Token.Id : -1);
						switch (this.AttributeSpacingMode) {
							case XmlAttributeSpacingMode.Preserve:
							case XmlAttributeSpacingMode.NormalizeWhitespace:
								// With a running width of 10, a 25-character attribute and
								// TagWrapLength 30, 25 + 10 + 1 = 36 > 30, so the text becomes
								// 4895 to wrap. Otherwise NormalizeWhitespace uses 4889 and
								// Preserve keeps the text.
								if ((this.TagWrapLength > 0) && (((tagNameLength + attributesIndentLength + 1)) > this.TagWrapLength) && (stopTokenId != XmlTokenId.StartTagEndDelimiter))
									newText = StringLookup.GetString(4895);
								else if (this.AttributeSpacingMode == XmlAttributeSpacingMode.NormalizeWhitespace)
									newText = StringLookup.GetString(4889);
								break;
							case XmlAttributeSpacingMode.SeparateLines:
								// The text becomes 4895 unless it directly follows the tag name or
								// ends the tag, so each attribute after the first goes on its own
								// line. For the first attribute the wrap check above still
								// applies, and otherwise 4889 is used.
								reader.GoToPreviousToken(2);
								if ((reader.Token != null) && (reader.Token.Id != XmlTokenId.StartTagName) && (stopTokenId != XmlTokenId.StartTagEndDelimiter)) {
									newText = StringLookup.GetString(4895);
								}
								else if ((this.TagWrapLength > 0) && (((tagNameLength + attributesIndentLength + 1)) > this.TagWrapLength) && (stopTokenId != XmlTokenId.StartTagEndDelimiter)) {
									newText = StringLookup.GetString(4895);
								}
								else
									newText = StringLookup.GetString(4889);
								break;
						}

						// The width grows by the measured attribute plus one.
						attributesIndentLength += (tagNameLength + 1);
						reader.Offset = currentOffset2;
						break;
					case XmlTokenId.StartTagName:
						// With the opening delimiter already counted, adding the name gives the
						// width up to the end of the tag name.
						attributesIndentLength += token.Length;
						break;
					case XmlTokenId.StartTagAttributeName:
						int attributeValueLength = 0;
						// Measures this attribute from its name to its value end delimiter; the
						// length becomes the width of a fresh line if the attribute wraps.
						if ((this.TagWrapLength > 0) && (this.AttributeSpacingMode != XmlAttributeSpacingMode.Preserve)) {
							currentOffset2 = reader.Offset;
							reader.GoToNextTokenWithId(XmlTokenId.StartTagAttributeValueEndDelimiter);
							attributeValueLength = (reader.Token != null ? reader.Token.EndOffset - token.StartOffset : 0);
							reader.Offset = currentOffset2;
						}
						// Once the width passes TagWrapLength, the attribute is indented one level
						// deeper than the element and the width restarts at this attribute's
						// length plus one.
						if ((this.TagWrapLength > 0) && (attributesIndentLength > this.tagWrapLength)) {
							newIndentLevel = indentLevel + 1;
							attributesIndentLength = attributeValueLength + 1;
						}
						else if (this.AttributeSpacingMode == XmlAttributeSpacingMode.SeparateLines) {
							currentOffset2 = reader.Offset;
							// Three steps back from the lookahead is the token before the
							// whitespace preceding this attribute. Unless that is the tag name,
							// the attribute is indented one level deeper, so the first attribute
							// stays on the tag's line.
							reader.GoToPreviousToken(3);
							if ((reader.Token != null) && (reader.Token.Id != XmlTokenId.StartTagName)) {
								newIndentLevel = indentLevel + 1;
							}
							reader.Offset = currentOffset2;
						}
						break;
					case XmlTokenId.EndTagText:
						isLastTokenNewline = true;
						// End-tag text is trimmed.
						newText = newText.Trim();
						break;
					default:
						isLastTokenNewline = true;
						break;
				}

				if (newIndentLevel >= 0) {
					// The indent width is the level times the tab size, passed along with the
					// document's tab-conversion setting; level 2 with tab size 4 asks for 8
					// columns. Nothing is inserted before the range start.
					string newIndentText = StringHelper.GetIndentText(autoConvertTabsToSpaces, tabSize, newIndentLevel.Value * tabSize);
					if ((!String.IsNullOrEmpty(newIndentText)) && (token.StartOffset >= snapshotRange.StartOffset))
						textChange.InsertText(token.StartOffset, newIndentText);
				}

				// Tokens starting before the range are not edited, except whitespace that ends at
				// or after the range start, which is still rewritten.
				if ((token.StartOffset < snapshotRange.StartOffset) && ((token.Id != XmlTokenId.Whitespace) ||
					(((token.EndOffset < snapshotRange.StartOffset) || (token.StartOffset >= snapshotRange.StartOffset)) && 
					((token.StartOffset >= snapshotRange.EndOffset) || (token.EndOffset < snapshotRange.EndOffset)))))
					continue;

				// Only tokens whose text actually changes are replaced, so unchanged text adds
				// nothing to the change.
				if (snapshot.GetSubstring(token.TextRange, LineTerminator.None) != newText)
					textChange.ReplaceText(token.TextRange, newText);
			}

			// All edits use offsets from the original snapshot and take effect together here.
			textChange.Apply();
		}

		/// <summary>
		/// Gets or sets the maximum length of an XML tag before it's wrapped onto separate lines.
		/// </summary>
		/// <value>The maximum length of an XML tag before it's wrapped onto separate lines.</value>
		/// <remarks>A value of 0 indicates that tags never wrap.</remarks>
		public int TagWrapLength {
			get { return tagWrapLength; }
			set { tagWrapLength = value; }
		}
	}
}
