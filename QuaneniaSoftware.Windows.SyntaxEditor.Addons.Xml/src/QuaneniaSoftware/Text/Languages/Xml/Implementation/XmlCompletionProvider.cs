#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Schema;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ContentProviders;
using Support;

#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	public partial class XmlCompletionProvider : CompletionProviderBase {
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlCompletionProvider"/> class.
		/// </summary>
		public XmlCompletionProvider() : base(StringTable.GetString(817)) {
		}

		/// <summary>
		/// Updates the completion items with child attribute names.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="isMarkupStart">Whether this is the functional start of a markup tag.</param>
		private static void UpdateCompletionItemsWithChildAttributes(Dictionary<string, ICompletionItem> items, IXmlContext context, Boolean isMarkupStart) {
			if ((context.SchemaResolver != null) && (context.TargetElement != null) && (context.TargetElement.SchemaElement != null)) {
				IEnumerable<XmlSchemaAttribute> attributes = context.SchemaResolver.GetSchemaAttributes(context.TargetElement.SchemaElement);
				String ns = context.TargetElement.SchemaElement.QualifiedName.Namespace;
				foreach (XmlSchemaAttribute schemaAttribute in attributes) {
					// An attribute declared directly under the schema root is global, and its
					// namespace is compared against null. A locally declared attribute is compared
					// against its element's namespace, so a local attribute in that namespace
					// needs no prefix.
					String useNamespace = (schemaAttribute.Parent is XmlSchema ? null : ns);
					String prefix = UpdateCompletionItemsParseNamespace(context, useNamespace, schemaAttribute.QualifiedName.Namespace);
					// Attributes already present on the element are skipped, so a name cannot be
					// offered twice on one tag.
					if ((context.TargetElement.Attributes == null) || (!context.TargetElement.Attributes.ContainsKey(schemaAttribute.QualifiedName)))
						items[prefix + schemaAttribute.QualifiedName.Name] = new CompletionItem(prefix + schemaAttribute.QualifiedName.Name, new CommonImageSourceProvider(CommonImage.XmlAttribute), new AttributeSchemaContentProvider(context.SchemaResolver, schemaAttribute), prefix + schemaAttribute.QualifiedName.Name + (isMarkupStart ? StringTable.GetString(860) : string.Empty), (isMarkupStart ? StringTable.GetString(865) : string.Empty), schemaAttribute);
				}
			}
		}

		/// <summary>
		/// Updates the completion items with attribute value names.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		private static void UpdateCompletionItemsWithAttributeValues(Dictionary<String, ICompletionItem> items, IXmlContext context) {
			if ((context != null) && (context.SchemaResolver != null) && (context.TargetAttribute != null) && (context.TargetAttribute.SchemaAttribute != null)) {
				XmlSchemaSimpleType simpleType = context.TargetAttribute.SchemaAttribute.AttributeSchemaType;
				if (simpleType != null)
					UpdateCompletionItemsWithAttributeValues(items, context, simpleType);
			}
		}

		/// <summary>
		/// Updates the completion items with attribute value names.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="simpleType">The <see cref="XmlSchemaSimpleType"/> defining the available values.</param>
		private static void UpdateCompletionItemsWithAttributeValues(Dictionary<String, ICompletionItem> items, IXmlContext context, XmlSchemaSimpleType simpleType) {
			if (simpleType != null) {
				// Boolean types get fixed literal suggestions whether or not the type also has
				// facets. Restriction facets below may add more items alongside them.
				if (simpleType.TypeCode == XmlTypeCode.Boolean) {
					String[] booleanValues = new String[] { StringTable.GetString(870), StringTable.GetString(879), StringTable.GetString(888), StringTable.GetString(893) };
					foreach (String booleanValue in booleanValues)
						items[booleanValue] = new CompletionItem(booleanValue, new CommonImageSourceProvider(CommonImage.ConstantPublic));
				}

				// Restriction
				XmlSchemaSimpleTypeRestriction restriction = simpleType.Content as XmlSchemaSimpleTypeRestriction;
				// Only enumeration facets produce items; the other facets in the list are ignored
				// later. Union and list content are inspected only when the content is not a
				// restriction.
				if (restriction != null) {
					if (restriction.Facets != null) {
						List<XmlSchemaFacet> facets = new List<XmlSchemaFacet>();
						foreach (XmlSchemaObject facetObject in restriction.Facets) {
							XmlSchemaFacet facet = facetObject as XmlSchemaFacet;
							// A non-facet object becomes a null entry here. The facet overload
							// skips it, because the "as" cast in that overload yields null.
							facets.Add(facet);
						}
						UpdateCompletionItemsWithAttributeValues(items, context, facets);
					}
				}

				// Union
				else {
					XmlSchemaSimpleTypeUnion union = simpleType.Content as XmlSchemaSimpleTypeUnion;
					if ((union != null) && (union.BaseMemberTypes != null)) {
						// Each member type is handled recursively, so a union of enumerations
						// offers the values of all its members.
						foreach (XmlSchemaSimpleType memberSimpleType in union.BaseMemberTypes)
							UpdateCompletionItemsWithAttributeValues(items, context, memberSimpleType);
					}
					else {
						// List
						XmlSchemaSimpleTypeList list = simpleType.Content as XmlSchemaSimpleTypeList;
						// For a list type, the values of its item type are offered, one token at a
						// time.
						if ((list != null) && (list.BaseItemType != null))
							UpdateCompletionItemsWithAttributeValues(items, context, list.BaseItemType);
					}
				}
			}
		}

		/// <summary>
		/// Updates the completion items with child element names.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="markupPrefix">The text to insert before each element name.</param>
		private static void UpdateCompletionItemsWithChildElements(Dictionary<String, ICompletionItem> items, IXmlContext context, String markupPrefix) {
			Boolean hasElementHierarchy = ((context.ElementHierarchy != null) && (context.ElementHierarchy.Count > 0));
			// The comment item is always added, even when no schema resolver or hierarchy exists.
			// So child-element completion never returns an empty list.
			UpdateCompletionItemsWithComment(items, context, markupPrefix);

			if (hasElementHierarchy) {
				IXmlElementContext elementContext = context.ElementHierarchy[context.ElementHierarchy.Count - 1];
				XmlSchemaElement elementSchemaElement = (elementContext != null ? elementContext.SchemaElement : null);
				// With no schema for the innermost element, its content is treated as mixed, so
				// CDATA is still offered.
				XmlSchemaContentType contentType = (elementSchemaElement != null ? XmlSchemaResolver.GetSchemaElementContentType(elementSchemaElement) : XmlSchemaContentType.Mixed);
				switch (contentType) {
					case XmlSchemaContentType.TextOnly:
					case XmlSchemaContentType.Mixed:
						UpdateCompletionItemsWithCData(items, context, markupPrefix);
						break;
				}
			}

			if (context.SchemaResolver != null) {
				IEnumerable<XmlSchemaElement> schemaElements = null;
				if (hasElementHierarchy) {
					// The search walks from the innermost element outward and stops at the first
					// ancestor that has a schema element. Unknown elements in between therefore
					// use the nearest known ancestor's child list. When none is found, the global
					// elements are used instead.
					for (Int32 index = context.ElementHierarchy.Count - 1; index >= 0; index--) {
						IXmlElementContext ancestorContext = context.ElementHierarchy[index];
						if ((ancestorContext != null) && (ancestorContext.SchemaElement != null)) {
							schemaElements = context.SchemaResolver.GetChildSchemaElements(ancestorContext.SchemaElement);
							break;
						}
					}
				}
				if (schemaElements == null)
					schemaElements = context.SchemaResolver.GetGlobalSchemaElements();

				if (schemaElements != null) {
					String defaultNamespace = GetCurrentDefaultNamespace(context);
					foreach (XmlSchemaElement schemaElement in schemaElements) {
						if (schemaElement != null) {
							String prefix = UpdateCompletionItemsParseNamespace(context, null, schemaElement.QualifiedName.Namespace);
							String suffix = string.Empty;
							// An element whose namespace has no declared prefix, is not empty, and
							// is not the current default gets a namespace declaration in its
							// insertion text. This lets the inserted element be valid without a
							// declared prefix.
							if ((prefix == null) && (!string.IsNullOrEmpty(schemaElement.QualifiedName.Namespace)) && (schemaElement.QualifiedName.Namespace != defaultNamespace))
								suffix = StringTable.GetString(898) + schemaElement.QualifiedName.Namespace + StringTable.GetString(865);
							items[prefix + schemaElement.QualifiedName.Name] = new CompletionItem(prefix + schemaElement.QualifiedName.Name, new CommonImageSourceProvider(CommonImage.XmlElement), new ElementSchemaContentProvider(context.SchemaResolver, schemaElement), markupPrefix + prefix + schemaElement.QualifiedName.Name + suffix, null, schemaElement);
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the completion items with a CDATA section item.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="markupPrefix">The text to insert before the item.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String)")]
		private static void UpdateCompletionItemsWithCData(Dictionary<String, ICompletionItem> items, IXmlContext context, String markupPrefix) {
			items[StringTable.GetString(911)] = new CompletionItem(StringTable.GetString(911), new CommonImageSourceProvider(CommonImage.XmlCData), new ResourceContentProvider(context.SchemaResolver), markupPrefix + StringTable.GetString(911), StringTable.GetString(924));
		}

		/// <summary>
		/// Updates the completion items with a comment item.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="markupPrefix">The text to insert before the item.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String)")]
		private static void UpdateCompletionItemsWithComment(Dictionary<String, ICompletionItem> items, IXmlContext context, String markupPrefix) {
			items[StringTable.GetString(929)] = new CompletionItem(StringTable.GetString(929), new CommonImageSourceProvider(CommonImage.XmlComment), new WildcardContentProvider(context.SchemaResolver), markupPrefix + StringTable.GetString(934), StringTable.GetString(943));
		}

		/// <summary>
		/// Updates the completion items with attribute value names.
		/// </summary>
		/// <param name="items">The target set of <see cref="ICompletionItem"/> instances.</param>
		/// <param name="context">The context for the requested completion.</param>
		/// <param name="facets">The collection of <see cref="XmlSchemaFacet"/> objects defining the available values.</param>
		private static void UpdateCompletionItemsWithAttributeValues(Dictionary<String, ICompletionItem> items, IXmlContext context, IEnumerable<XmlSchemaFacet> facets) {
			if (facets != null) {
				foreach (XmlSchemaFacet facet in facets) {
					XmlSchemaEnumerationFacet enumerationFacet = facet as XmlSchemaEnumerationFacet;
					// Items are keyed by value, so an enumeration value that is repeated across
					// union members appears only once.
					if (enumerationFacet != null)
						items[enumerationFacet.Value] = new CompletionItem(enumerationFacet.Value, new CommonImageSourceProvider(CommonImage.ConstantPublic), new EnumerationContentProvider(context.SchemaResolver, enumerationFacet), enumerationFacet.Value, null, enumerationFacet);
				}
			}
		}

		/// <summary>
		/// Gets the current default namespace.
		/// </summary>
		/// <param name="context">The <see cref="IXmlContext"/> to evaluate.</param>
		/// <returns>The current default namespace.</returns>
		private static String GetCurrentDefaultNamespace(IXmlContext context) {
			String defaultNamespace = (context.SchemaResolver != null ? context.SchemaResolver.DefaultNamespace : null);
			// The innermost element's namespace overrides the resolver's default, but only when
			// that namespace is not null or empty.
			if ((context.ElementHierarchy != null) && (context.ElementHierarchy.Count > 0) && (!string.IsNullOrEmpty(context.ElementHierarchy[context.ElementHierarchy.Count - 1].Namespace)))
				defaultNamespace = context.ElementHierarchy[context.ElementHierarchy.Count - 1].Namespace;
				
			return defaultNamespace;
		}

		/// <summary>
		/// Parses the prefix for a namespace based on a namespace.
		/// </summary>
		/// <param name="context">The context for the completion.</param>
		/// <param name="currentNamespace">The current namespace.</param>
		/// <param name="targetNamespace">The namespace to find the prefix for.</param>
		/// <returns>A prefix for the namespace; null if the namespace is not in scope.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
		private static String UpdateCompletionItemsParseNamespace(IXmlContext context, String currentNamespace, String targetNamespace) {
			// Identical namespaces (including both null) need no prefix, so null is returned; a
			// caller that passes null as the current namespace therefore gets null for any element
			// or attribute whose namespace is also null.
			if (String.Compare(currentNamespace, targetNamespace, StringComparison.Ordinal) == 0)
				return null;
			if (context.NamespaceDeclarations != null) {
				String prefix;
				// Declarations are keyed by namespace URI and map to the prefix declared for it.
				// An empty prefix means the namespace is the default, so names in it are inserted
				// unqualified.
				if (context.NamespaceDeclarations.TryGetValue(targetNamespace, out prefix)) {
					if (prefix == string.Empty)
						return string.Empty;
					if (!string.IsNullOrEmpty(prefix))
						return prefix + StringTable.GetString(435);
				}
			}
			// Null means the namespace has no declaration in scope. For elements, the caller then
			// appends a namespace declaration after the name.
			return null;
		}

		/// <summary>
		/// Requests a completion session at the specified position.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> display to be used as the session anchor.</param>
		/// <param name="canCommitWithoutPopup">Whether the session can be committed without the pop-up present.</param>
		/// <returns>
		/// <c>true</c> if a session could be requested; otherwise, <c>false</c>.
		/// </returns>
		public override Boolean RequestSession(IEditorView view, Boolean canCommitWithoutPopup) {
			if (view == null)
				return false;

			XmlCompletionProvider provider = this;
			IXmlContext context = provider.CreateContext(view);
			if (context == null)
				return false;

			XmlCompletionSession session = new XmlCompletionSession();
			session.CanCommitWithoutPopup = canCommitWithoutPopup;
			session.Context = context;
			// Acronym matching lets the user type the initials of a compound name to find it.
			session.MatchOptions = CompletionMatchOptions.UseAcronyms;

			// These characters occur inside XML names and in comment or CDATA markup. Typing them
			// keeps the session open instead of committing it.
			session.AllowedCharacters.Add('!');
			session.AllowedCharacters.Add('[');
			session.AllowedCharacters.Add('-');
			session.AllowedCharacters.Add(':');
			session.AllowedCharacters.Add('.');

			// Keying items by their displayed text means a later Update call replaces an earlier
			// item with the same text. Each name appears once.
			Dictionary<string, ICompletionItem> items = new Dictionary<string, ICompletionItem>();
			switch (context.Type) {
				// Child element
				case XmlContextType.Default:
				case XmlContextType.StartTagName:

					// Look for enumerated element values
					if ((context.Type == XmlContextType.Default) && (context.ElementHierarchy != null) && (context.ElementHierarchy.Count > 0) && (context.SchemaResolver != null)) {
						IXmlElementContext elementContext = context.ElementHierarchy[context.ElementHierarchy.Count - 1];
						// elementContext is assumed non-null here, unlike in
						// UpdateCompletionItemsWithChildElements.
						if (elementContext.SchemaElement != null) {
							IEnumerable<XmlSchemaFacet> facets = XmlSchemaResolver.GetSchemaElementContentFacets(elementContext.SchemaElement);
							if ((facets != null) && (facets.Any())) {
								UpdateCompletionItemsWithAttributeValues(items, context, facets);
								break;
							}
						}
					}

					string markupPrefix = string.Empty;
					// Only in child-element context does the insertion need a leading markup
					// start, and typing '<' is then allowed to continue the session.
					if (context.Type == XmlContextType.Default) {
						markupPrefix = StringTable.GetString(952);
						session.AllowedCharacters.Add('<');
					}
					UpdateCompletionItemsWithChildElements(items, context, markupPrefix);
					break;
				
				// Child attribute
				case XmlContextType.StartTagAttributeName: {
					Boolean isMarkupStart = true;
					ITextSnapshotReader reader = view.GetReader();
					IToken token = reader.Token;
					// After an identifier or whitespace the attribute is inserted by name alone.
					// Otherwise the extra markup text is appended to the inserted name.
					if (token != null) {
						switch (token.Id) {
							case (Int32)XmlTokenId.Identifier:
							case (Int32)XmlTokenId.Whitespace:
								isMarkupStart = false;
								break;
						}
					}
					UpdateCompletionItemsWithChildAttributes(items, context, isMarkupStart);
					break;
				}
				// Attribute
				case XmlContextType.StartTagAttributeValue:
					UpdateCompletionItemsWithAttributeValues(items, context);
					break;
			}

			// No session is opened when there is nothing to suggest; the method returns false in
			// that case.
			if (items.Count > 0) {
				foreach (ICompletionItem item in items.Values) {
					if (item != null)
						session.Items.Add(item);
				}
				if (provider.OnSessionOpening(session)) {
					// When the context supplies a range, the session replaces the text already
					// typed within it.
					if (context.InitializationSnapshotRange.HasValue)
						session.Open(view, context.InitializationSnapshotRange.Value.TextRange);
					else
						session.Open(view);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Called when a completion session is opening; sorts the session's items.
		/// </summary>
		/// <param name="session">The <see cref="ICompletionSession"/> being opened.</param>
		/// <returns>
		///   <c>true</c> if the session should be opened; otherwise, <c>false</c>.
		/// </returns>
		protected virtual Boolean OnSessionOpening(ICompletionSession session) {
			if (session == null)
				throw new ArgumentNullException(StringTable.GetString(957));
			// Items come from a dictionary, whose order is not defined, so they are sorted before
			// display. An override that returns false stops the session from opening.
			session.SortItems();
			return true;
		}
	}

}
