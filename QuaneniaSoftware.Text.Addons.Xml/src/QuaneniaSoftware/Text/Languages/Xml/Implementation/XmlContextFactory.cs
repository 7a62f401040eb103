#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Schema;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Utility;
using App.Schema;
using Localization;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	/// <summary>
	/// Provides methods to create contexts.
	/// </summary>
	public partial class XmlContextFactory
	{
		/// <summary>
		/// Analyzes an attribute name to see if it is a namespace declaration and records the mapping on the element.
		/// </summary>
		/// <param name="element">The <see cref="ElementInfo"/> to update.</param>
		/// <param name="attributeName">The trimmed attribute name.</param>
		/// <param name="namespaceValue">The trimmed attribute value.</param>
		private static void AnalyzeNamespaceDeclaration(ElementInfo element, string attributeName, string namespaceValue)
		{
			if (attributeName.StartsWith(StringLookup.GetString(5225), StringComparison.Ordinal))
			{
				// This strips a 6-character prefix marker and keeps the remainder as the declared
				// prefix. Any other name, a plain default declaration included, maps the empty
				// prefix.
				string prefix = attributeName.Substring(6);
				element.NamespaceDeclarations[prefix] = namespaceValue;
			}
			else
				// Empty prefix is the default value
				element.NamespaceDeclarations[String.Empty] = namespaceValue;
		}

		/// <summary>
		/// Analyzes an <see cref="IAstNode"/> for an XML element and adds a context element.
		/// </summary>
		/// <param name="prefixedNamespaceStack">The list of elements to which the context should be appended.</param>
		/// <param name="astNode">The <see cref="IAstNode"/> to analyze.</param>
		/// <param name="offset">The <see cref="TextSnapshotOffset"/> representing the current offset.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AnalyzePrefixedNamespaceStack(List<ElementInfo> prefixedNamespaceStack, IAstNode astNode, TextSnapshotOffset offset)
		{
			if (astNode == null)
				return;

			// Limit to reasonable level of nesting to prevent endless recursion if invalid contexts collide
			if (prefixedNamespaceStack.Count > 100)
				return;

			// Analyze parent
			string nodeValue = astNode.Value;
			if (nodeValue == null)
				return;
			if ((nodeValue != StringLookup.GetString(5234)) && (nodeValue != StringLookup.GetString(5255)) && (nodeValue != StringLookup.GetString(5268)))
				return;

			// Check that the node's start offset lies before the current offset
			bool isValidElementContext = (astNode.Value == StringLookup.GetString(5255));
			if (isValidElementContext && astNode.HasChildren)
			{
				if (astNode.StartOffset.HasValue)
				{
					int? startOffset = astNode.StartOffset;
					int currentOffset = offset.Offset;
					// An element is counted only if it starts before the caret. A caret placed
					// exactly at an element's start is outside that element.
					if (startOffset < currentOffset)
					{
						IAstNode tagStartNode = astNode.Children[0];
						if (tagStartNode.StartOffset.HasValue)
						{
							if (tagStartNode.EndOffset.HasValue)
							{
								ElementInfo newAstContext = new ElementInfo();
								newAstContext.AstNode = astNode;
								newAstContext.StartTagNameSnapshotRange = new TextSnapshotRange(offset.Snapshot, tagStartNode.StartOffset.Value, tagStartNode.EndOffset.Value);
								newAstContext.PrefixedName = tagStartNode.Value;

								IAstNode tagAttributesNode = astNode.Children.Where(x => (x.Value == StringLookup.GetString(5286))).FirstOrDefault();
								if ((tagAttributesNode != null) && tagAttributesNode.HasChildren)
								{
									foreach (var child in tagAttributesNode.Children)
									{
										if (child.StartOffset.HasValue)
										{
											if (child.EndOffset.HasValue)
											{
												string trimmedValue = child.Value.Trim();
												AttributeInfo attribute = new AttributeInfo();
												// The name range covers only the trimmed text from
												// the node's start. This assumes that any trimmed
												// whitespace trails the name.
												attribute.NameSnapshotRange = new TextSnapshotRange(offset.Snapshot, child.StartOffset.Value, child.StartOffset.Value + trimmedValue.Length);

												newAstContext.Attributes.Add(attribute);

												// Check for namespace declaration
												if (trimmedValue.StartsWith(StringLookup.GetString(5277), StringComparison.Ordinal) && child.HasChildren)
												{
													string nsValue = (child.Children[0].Value ?? String.Empty).Trim();
													AnalyzeNamespaceDeclaration(newAstContext, trimmedValue, nsValue);
												}
											}
										}
									}
								}

								// Find end
								IAstNode tagEndNode = astNode.Children[astNode.Children.Count - 1];
								if (tagEndNode.Value == StringLookup.GetString(3252))
								{
									if (tagEndNode.StartOffset.HasValue)
									{
										if (tagEndNode.EndOffset.HasValue)
											newAstContext.EndTagSnapshotRange = new TextSnapshotRange(offset.Snapshot, tagEndNode.StartOffset.Value, tagEndNode.EndOffset.Value);
									}
								}

								prefixedNamespaceStack.Add(newAstContext);
							}
						}
					}
				}
			}

			// Walk further into the child that matches the offset
			IAstNode childNode = astNode.FindChildNode(offset.Offset);
			if (childNode != null)
			{
				// Below a tag only the element content is followed
				if (isValidElementContext && (childNode.Value != StringLookup.GetString(5268)))
					return;

				AnalyzePrefixedNamespaceStack(prefixedNamespaceStack, childNode, offset);
			}
		}

		/// <summary>
		/// Builds AST elements list by looking at the reader and AST node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextSnapshotReader"/>.</param>
		/// <param name="xmlParseData">An <see cref="IXmlParseData"/>.</param>
		/// <returns>The elements enclosing the reader's position.</returns>
		private static IList<ElementInfo> CreatePrefixedNamespaceStack(ITextSnapshotReader reader, IXmlParseData xmlParseData)
		{
			var returnValue = new List<ElementInfo>();

			// With a parsed tree only a short scan back is needed
			IAstNode ast = (xmlParseData != null) ? ((ILLParseData)xmlParseData).Ast : null;
			int maxPreviousCheck = (ast != null) ? 2 : 100;

			// Analyze full AST first to build initial list
			ITextSnapshot currentVersion = ((xmlParseData != null) ? ((IParseErrorProvider)xmlParseData).Snapshot : null) ?? reader.Snapshot;

			if (xmlParseData != null)
				AnalyzePrefixedNamespaceStack(returnValue, ((ILLParseData)xmlParseData).Ast, new TextSnapshotOffset(reader.Snapshot, reader.Offset).TranslateTo(currentVersion, default(TextOffsetTrackingMode)));

			// Find the element of interest
			IToken token;
			List<ElementInfo> updatedElements = new List<ElementInfo>();
			Stack<string> open = new Stack<string>();
			// Without parse data the scan goes back up to 100 tokens. With a tree it goes back
			// only 2, because the tree already supplies most of the enclosing elements.
			while (maxPreviousCheck-- > 0)
			{
				// Look for start or end tags
				bool foundToken = reader.GoToPreviousTokenWithId(XmlTokenId.EndTagText, XmlTokenId.StartTagEndDelimiter);
				if (!foundToken)
					break;

				token = reader.Token;
				if (token != null)
				{
					switch (token.Id)
					{
						case XmlTokenId.StartTagEndDelimiter:
							// A start-or-end token of length 2 is taken as an end-tag opener. The
							// reader then moves back to the preceding token of the other kind so
							// the tag is not read as a start tag.
							if (token.Length == 2)
								reader.GoToPreviousTokenWithId(XmlTokenId.StartTagStartDelimiter);
							else {
								var nextStartTagPrefixedNamespace = ReadStartTagPrefixedNamespace(reader);
								// The scan runs backwards, so an end tag is seen before its start
								// tag. A start tag whose name matches the newest pending end tag
								// is a closed sibling and is skipped. Only start tags seen while
								// nothing is pending are enclosing elements, and each is inserted
								// at the front so the list runs from outermost to innermost.
								if (((open.Count > 0) && (open.Peek() == nextStartTagPrefixedNamespace.StartTagNameSnapshotRange.Text.Trim())))
									open.Pop();
								else if (open.Count == 0)
									updatedElements.Insert(0, nextStartTagPrefixedNamespace);}
							break;
						case XmlTokenId.EndTagText:{
							open.Push(reader.TokenText.Trim());}
							break;
					}
				}
			}

			// Remove elements that are open or are above in the tree
			if (open.Count > 0){
				// Each unmatched open tag stands for an element that has already been closed. That
				// element and the ones nested in it can't enclose the position, so that many
				// entries are dropped from the innermost end. Example: with 3 collected elements
				// and 1 open name, the last element is removed and 2 remain.
				int countToRemove = Math.Min(updatedElements.Count, open.Count);
				if (countToRemove > 0)
					updatedElements.RemoveRange(updatedElements.Count - countToRemove, countToRemove);}

			// Update any matching items
			if (updatedElements.Count > 0) {
				ElementInfo updatedElementFirst = updatedElements[0];
				TextSnapshotRange updatedElementFirstTagNameSnapshotRange = updatedElementFirst.StartTagNameSnapshotRange.TranslateTo(currentVersion, TextRangeTrackingModes.Default);
				int startIndex = 0;
				// This finds the first tree element at or after the first scanned element,
				// compared in the tree's snapshot. Tree elements from that index on are replaced
				// by the scanned ones, which reflect the text as it is now.
				for (; startIndex < returnValue.Count; startIndex++)
					if (returnValue[startIndex].StartTagNameSnapshotRange.StartOffset >= updatedElementFirstTagNameSnapshotRange.StartOffset)
						break;

				if (startIndex < returnValue.Count) {
					// Update matching
					for (int i = startIndex; i < returnValue.Count; i++) {
						if ((i - startIndex) >= updatedElements.Count) {
							break;}
						// The scanned elements keep their own ranges and take over the AST node
						// and end tag from the tree element in the same position. Extra scanned
						// elements beyond the tree's count keep no end tag.
						updatedElements[i - startIndex].AstNode = returnValue[i].AstNode;
						updatedElements[i - startIndex].EndTagSnapshotRange = returnValue[i].EndTagSnapshotRange;}

					// Remove anything after
					returnValue.RemoveRange(startIndex, returnValue.Count - startIndex);}
				// Add to the end
				returnValue.AddRange(updatedElements);}

			return returnValue;
		}

		/// <summary>
		/// Find applicable child attributes schema.
		/// </summary>
		/// <param name="schemaResolver">The <see cref="IXmlSchemaResolver"/> instance that should be utilized.</param>
		/// <param name="attributeContext">The <see cref="AttributeContext"/> instance to update.</param>
		private static void FindApplicableChildAttributeSchema(IXmlSchemaResolver schemaResolver, AttributeContext attributeContext)
		{
			// Get child attributes of element context
			if ((schemaResolver != null) && (attributeContext.Element != null)) {
				XmlSchemaElement elementSchema = attributeContext.Element.SchemaElement;
				if (elementSchema != null) {
					XmlSchemaComplexType complexElementType = elementSchema.ElementSchemaType as XmlSchemaComplexType;
					if ((complexElementType != null) && (complexElementType.AttributeUses != null)) {
						foreach (XmlSchemaObject schemaObject in complexElementType.AttributeUses.Values) {
							XmlSchemaAttribute attributeObject = schemaObject as XmlSchemaAttribute;
							if (attributeObject != null){
								attributeObject = schemaResolver.ResolveSchemaAttribute(attributeObject);

								// Check if matching
								string qName = (attributeContext.Element.Namespace != attributeContext.Namespace) || (attributeObject.Parent is XmlSchema)
									? attributeContext.QualifiedName.ToString()
									: attributeContext.Name;
								if (attributeObject.QualifiedName.ToString() == qName){
									attributeContext.SchemaAttribute = attributeObject;
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the tag attributes, namespace prefixes, and other attributes.
		/// </summary>
		/// <param name="xmlContext">The <see cref="XmlCompletionContext"/> to update.</param>
		/// <param name="prefixedNamespaceElements">The elements containing the path.</param>
		/// <param name="prefixedNamespaceElement">The most-recent element (or <c>null</c> if not inside an element tag).</param>
		/// <param name="prefixedNamespaceAttribute">The most-recent attribute (or <c>null</c> if not inside an attribute).</param>
		/// <param name="namespacePrefixMappings">The available namespace mappings at the current state.</param>
		private static void InitializeXmlContextElementList(XmlCompletionContext xmlContext, IList<ElementInfo> prefixedNamespaceElements, ElementInfo prefixedNamespaceElement, AttributeInfo prefixedNamespaceAttribute, IDictionary<string, string> namespacePrefixMappings)
		{
			if (xmlContext == null)
				return;

			#region Initialize Element Path

			// This is a copy, so element contexts can add declarations without changing the
			// resolver's default mappings. When no element is found, only these defaults reach the
			// namespace declarations.
			Dictionary<string, string> inheritedNamespaces = new Dictionary<string, string>();
			if (namespacePrefixMappings != null)
				foreach (var item in namespacePrefixMappings)
					inheritedNamespaces[item.Key] = item.Value;

			if (((prefixedNamespaceElements != null) && (prefixedNamespaceElements.Count > 0)) ||
				(prefixedNamespaceElement != null)) {
				List<ElementContext> elements = new List<ElementContext>();
				if (prefixedNamespaceElements != null) {
					List<IXmlElementContext> inheritedElements = new List<IXmlElementContext>();
					foreach (var prefixedNamespaceElementItem in prefixedNamespaceElements) {
						ElementContext elementContext = new ElementContext(prefixedNamespaceElementItem, inheritedNamespaces);
						inheritedElements.Add(elementContext);
						elements.Add(elementContext);
					}

					xmlContext.ElementHierarchy = new ReadOnlyCollection<IXmlElementContext>(inheritedElements);
				}

				if (prefixedNamespaceElement != null) {
					ElementContext elementContext = new ElementContext(prefixedNamespaceElement, inheritedNamespaces);
					xmlContext.TargetElement = elementContext;
					elements.Add(elementContext);
				}

				// Collect all attributes
				List<AttributeContext> foundAttributes = new List<AttributeContext>();
				foreach (ElementContext element in elements) {
					if (element.Attributes.Count > 0) {
						foreach (AttributeContext attribute in element.Attributes.Values)
							foundAttributes.Add(attribute);
					}
				}

				if (prefixedNamespaceAttribute != null) {
					AttributeContext attribute = new AttributeContext(prefixedNamespaceAttribute, xmlContext.TargetElement, inheritedNamespaces);
					xmlContext.TargetAttribute = attribute;
					foundAttributes.Add(attribute);
				}

				#region Update Schema

				if (xmlContext.SchemaResolver != null) {
					// Both the hierarchy elements and the target element must be added to elements
					// before this point, because the schema walk treats them as one path from the
					// outside in.
					int i = 0;
					// Only the outermost element is looked up globally; each deeper one is looked
					// up as a child of the nearest ancestor that resolved. When an element has no
					// match, the next one is still tried against that same ancestor. The loop ends
					// at the first element when it has no global match.
					elements[i].SchemaElement = xmlContext.SchemaResolver.GetGlobalSchemaElement(elements[i].QualifiedName);
					XmlSchemaElement parentSchemaElement = elements[i].SchemaElement;
					while (parentSchemaElement != null) {
						i++;
						if (i >= elements.Count)
							break;

						// Find child element using context schema resolver
						elements[i].SchemaElement = xmlContext.SchemaResolver.GetChildSchemaElement(parentSchemaElement, elements[i].QualifiedName);
						// Continue using child element parent
						if (elements[i].SchemaElement != null)
							parentSchemaElement = elements[i].SchemaElement;
					}

					// Update attribute schema
					foreach (var attribute in foundAttributes) {
						FindApplicableChildAttributeSchema(xmlContext.SchemaResolver, attribute);
					}
				}

				#endregion
			}

			#endregion

			UpdateNamespaceDeclarations(xmlContext, inheritedNamespaces);
		}

		/// <summary>
		/// Sets the namespace declarations of the context, keyed by namespace with the prefix as value.
		/// </summary>
		/// <param name="xmlContext">The <see cref="XmlCompletionContext"/> to update.</param>
		/// <param name="namespacePrefixMappings">The prefix to namespace mappings.</param>
		private static void UpdateNamespaceDeclarations(XmlCompletionContext xmlContext, IDictionary<string, string> namespacePrefixMappings)
		{
			Dictionary<string, string> namespaces = new Dictionary<string, string>();
			foreach (string prefix in namespacePrefixMappings.Keys) {
				string namespaceValue = namespacePrefixMappings[prefix];
				// The mapping is inverted so it is keyed by namespace. If two prefixes map to the
				// same namespace, the prefix enumerated last wins.
				namespaces[namespaceValue] = prefix;
			}

			xmlContext.NamespaceDeclarations = namespaces;
		}

		/// <summary>
		/// Determines the context type and initialization range from the token at the reader's position.
		/// </summary>
		/// <param name="reader">The <see cref="ITextSnapshotReader"/> positioned at the context offset.</param>
		/// <param name="xmlContext">The <see cref="XmlCompletionContext"/> to update.</param>
		/// <returns>The attribute at the position, or <c>null</c> if there is none.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static AttributeInfo InitializeXmlContext(ITextSnapshotReader reader, XmlCompletionContext xmlContext)
		{
			AttributeInfo attribute = null;

			IToken token = reader.Token;
			if (token == null)
				return attribute;

			switch (reader.Token.Id) {
				case XmlTokenId.Default:
				case XmlTokenId.Entity:
				case XmlTokenId.Identifier:
				case XmlTokenId.Whitespace:
				case XmlTokenId.StartTagStartDelimiter:
				case XmlTokenId.EndTagStartDelimiter:
				case XmlTokenId.CommentStartDelimiter:
				case XmlTokenId.ProcessingInstructionStartDelimiter:
				case XmlTokenId.CDataSectionStartDelimiter:
				case XmlTokenId.DocTypeDeclarationStartDelimiter:
					xmlContext.Type = XmlContextType.Default;
					if ((reader.Token.Id == XmlTokenId.Identifier) && !reader.IsAtTokenStart)
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					else
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(xmlContext.SnapshotOffset);
					break;

				case XmlTokenId.StartTagName:
					xmlContext.Type = XmlContextType.StartTagName;
					xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					break;

				case XmlTokenId.StartTagAttributeName:
					xmlContext.Type = XmlContextType.StartTagAttributeName;
					xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					attribute = new AttributeInfo();
					attribute.NameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					break;

				case XmlTokenId.StartTagAttributeValueStartDelimiter:
					// This applies only when the caret is at the token's start. The reader then
					// steps back to the preceding token, so the caret counts as the end of an
					// attribute name.
					if (!reader.IsAtTokenStart)
						break;

					reader.ReadTokenReverse();
					if ((reader.Token == null) || (reader.Token.Id != XmlTokenId.StartTagAttributeName))
						break;

					xmlContext.Type = XmlContextType.StartTagAttributeName;
					xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					attribute = new AttributeInfo();
					attribute.NameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
					break;

				case XmlTokenId.StartTagAttributeValueText:
				case XmlTokenId.StartTagAttributeValueEndDelimiter:
					if (reader.Token.Id == XmlTokenId.StartTagAttributeValueEndDelimiter) {
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.StartOffset);
						// When the caret is at the closing quote, the reader steps back onto the
						// value so that the range and the attribute lookup start from the value.
						if (reader.PeekTokenReverse().Id == XmlTokenId.StartTagAttributeValueText)
							reader.GoToPreviousToken();
					}

					if (reader.Token.Id == XmlTokenId.StartTagAttributeValueText) {
						reader.GoToCurrentTokenStart();
						// The range is clipped to the end of the current line, so an unterminated
						// value that runs on does not widen the range being replaced.
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.StartOffset, Math.Min(reader.Token.EndOffset, reader.SnapshotLine.EndOffset));
					}

					// Look back past the equal sign for the attribute name
					if (reader.GoToPreviousToken() && reader.GoToPreviousToken()) {
						if (reader.Token.Id == XmlTokenId.StartTagText)
							reader.GoToPreviousToken();

						if (reader.Token.Id == XmlTokenId.StartTagAttributeName) {
							attribute = new AttributeInfo();
							attribute.NameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
						}
					}

					xmlContext.Type = (attribute != null) ? XmlContextType.StartTagAttributeValue : XmlContextType.StartTagOther;
					break;

				case XmlTokenId.StartTagText:
				case XmlTokenId.StartTagEndDelimiter: {
					bool isAttributeNamePosition = true;
					// Whitespace at its start position directly after something other than an
					// attribute name marks a spot where a new attribute name may begin.
					if ((reader.Token.Id == XmlTokenId.StartTagText) && reader.IsAtTokenStart && (reader.PeekTokenReverse().Id != XmlTokenId.StartTagAttributeName)) {
						isAttributeNamePosition = false;
					}
					else if (reader.Token.Id == XmlTokenId.StartTagEndDelimiter) {
						int previousTokenId = reader.PeekTokenReverse().Id;
						if ((previousTokenId != XmlTokenId.StartTagText) && (previousTokenId != XmlTokenId.StartTagAttributeName))
							isAttributeNamePosition = false;
					}

					reader.GoToPreviousToken();
					if (reader.Token.Id == XmlTokenId.StartTagStartDelimiter) {
						xmlContext.Type = XmlContextType.StartTagName;
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.EndOffset, xmlContext.SnapshotOffset.Offset);
						break;
					}

					// A caret exactly at the end of the tag name is still completing that name,
					// not beginning an attribute.
					if ((reader.Token.Id == XmlTokenId.StartTagName) && (xmlContext.SnapshotOffset.Offset == reader.Token.EndOffset)) {
						xmlContext.Type = XmlContextType.StartTagName;
						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
						break;
					}

					if (isAttributeNamePosition) {
						xmlContext.Type = XmlContextType.StartTagAttributeName;
						if (reader.Token.Id == XmlTokenId.StartTagAttributeName) {
							xmlContext.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
							attribute = new AttributeInfo();
							attribute.NameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
							break;
						}

						xmlContext.InitializationSnapshotRange = new TextSnapshotRange(xmlContext.SnapshotOffset);
						break;
					}

					xmlContext.Type = XmlContextType.StartTagOther;
					xmlContext.InitializationSnapshotRange = new TextSnapshotRange(xmlContext.SnapshotOffset);
					break;
				}

				default:
					switch (reader.Token.LexicalStateId) {
						case 1:
							if (reader.IsAtSnapshotEnd) {
								xmlContext.Type = XmlContextType.Default;
								xmlContext.InitializationSnapshotRange = new TextSnapshotRange(xmlContext.SnapshotOffset);
							}
							break;
						case 2:
						case 3:
						case 4:
							reader.GoToPreviousToken();
							if (reader.Token.Id == XmlTokenId.StartTagStartDelimiter)
								xmlContext.Type = XmlContextType.StartTagName;
							else
								xmlContext.Type = XmlContextType.StartTagAttributeName;
							xmlContext.InitializationSnapshotRange = new TextSnapshotRange(xmlContext.SnapshotOffset);
							break;
					}
					break;
			}

			return attribute;
		}

		/// <summary>
		/// Analyzes a source string and creates an <see cref="IXmlContext"/> at the specified source location.
		/// </summary>
		/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> representing the position at which to create the context.</param>
		/// <returns>An <see cref="IXmlContext"/> representing the context at the specified source location.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public IXmlContext CreateContext(TextSnapshotOffset snapshotOffset)
		{
			// Get document
			ICodeDocument document = snapshotOffset.Snapshot.Document as ICodeDocument;
			if (document == null)
				return null;

			// Get reader
			ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
			if (reader == null)
				return null;

			// Create schema resolver BEFORE initializing element context
			IXmlSchemaResolver documentSchemaResolver = null;
			ISyntaxLanguage documentSyntaxLanguage = reader.Language;      
			if (documentSyntaxLanguage != null)
				documentSchemaResolver = documentSyntaxLanguage.GetService<IXmlSchemaResolver>();

			XmlCompletionContext xmlContext = new XmlCompletionContext(snapshotOffset, documentSchemaResolver);
			AttributeInfo prefixedNamespaceAttribute = InitializeXmlContext(reader, xmlContext);
			ElementInfo prefixedNamespaceElement = null;

			switch (xmlContext.Type) {
				case XmlContextType.StartTagName:
				case XmlContextType.StartTagDefault:
				case XmlContextType.StartTagAttributeName:
				case XmlContextType.StartTagAttributeValue:
				case XmlContextType.StartTagOther:
					// The reader moves forward to the tag start, or to the token that ends the
					// scan, so that the tag containing the caret can be read. The stack is later
					// built backwards from this position.
					if ((reader.Token != null) && (reader.Token.Id != XmlTokenId.StartTagEndDelimiter))
						reader.GoToNextTokenWithId(XmlTokenId.StartTagEndDelimiter, XmlTokenId.StartTagNextTagStartDelimiter);

					prefixedNamespaceElement = ReadStartTagPrefixedNamespace(reader);
					break;
			}

			// Load prefixed namespace elements
			IList<ElementInfo> prefixedNamespaceElements = CreatePrefixedNamespaceStack(reader, document.ParseData as IXmlParseData);

			// Load objects
			InitializeXmlContextElementList(xmlContext, prefixedNamespaceElements, prefixedNamespaceElement, prefixedNamespaceAttribute,
				((documentSchemaResolver != null) ? documentSchemaResolver.DefaultNamespacePrefixMappings : null));

			return xmlContext;
		}
	}
}
