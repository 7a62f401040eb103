using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.Xml;
using Localization;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace App.Schema {
	/// <see cref="IXmlElementContext" />
	internal class ElementContext : IXmlElementContext {

		private IAstNode astNode;
		private Dictionary<XmlQualifiedName, IXmlAttributeContext> attributes;
		/// <summary>
		/// Nullable because an element may have no end tag, for example a self-closing or unclosed
		/// element.
		/// </summary>
		private TextSnapshotRange? endTagSnapshotRange;
		private string namespacePrefix;
		private XmlQualifiedName qualifiedName;
		private XmlSchemaElement schemaElement;
		private TextSnapshotRange startTagNameSnapshotRange;

		/// <summary>
		/// Initializes a new instance of the ElementContext class.
		/// </summary>
		/// <param name="intermediateContext">The ElementInfo that provides the intermediate context.</param>
		/// <param name="namespacePrefixMappings">The prefix to namespace mappings in scope for the element.</param>
		/// <exception cref="System.ArgumentNullException">
		/// intermediateContext is a null reference (Nothing in Visual Basic).
		/// -or-
		/// namespacePrefixMappings is a null reference (Nothing in Visual Basic).
		/// </exception>
		public ElementContext(ElementInfo intermediateContext, Dictionary<string, string> namespacePrefixMappings) {

			// Check parameters
			if (intermediateContext == null) throw new ArgumentNullException(StringLookup.GetString(5072));
			if (namespacePrefixMappings == null) throw new ArgumentNullException(StringLookup.GetString(5122));

			// Initialize properties
			this.AstNode = intermediateContext.AstNode;
			this.EndTagSnapshotRange = intermediateContext.EndTagSnapshotRange;
			this.NamespacePrefix = intermediateContext.NamespacePrefix;
			this.StartTagNameSnapshotRange = intermediateContext.StartTagNameSnapshotRange;
			if (intermediateContext.NamespaceDeclarations != null) {
				// Declarations on this element are written into the caller's dictionary,
				// overwriting any outer mapping for the same prefix. The dictionary is changed in
				// place, so the caller sees these mappings after the call. They must be merged
				// before the name lookup below, since an element may declare the prefix it uses,
				// as in <a:x xmlns:a="urn:a">.
				foreach (KeyValuePair<string, string> objItem in intermediateContext.NamespaceDeclarations) namespacePrefixMappings[objItem.Key] = objItem.Value;
			}
			string key = intermediateContext.NamespacePrefix ?? string.Empty;
			string value;
			// Unlike attributes, an empty prefix is looked up as well, so an unprefixed element
			// takes the default namespace declared under the empty key.
			if (!namespacePrefixMappings.TryGetValue(key, out value)) value = null;
			this.QualifiedName = new XmlQualifiedName(intermediateContext.Name, value);

			// Create attributes
			if ((intermediateContext.Attributes != null) && (intermediateContext.Attributes.Count > 0)) {
				AttributeContext objAttribute;
				foreach (AttributeInfo objItem in intermediateContext.Attributes) {
					// Attributes are built after the merge so they resolve against this element's
					// own declarations, and they get this element as their parent.
					objAttribute = new AttributeContext(objItem, this, namespacePrefixMappings);
					// Keyed by qualified name, so two attributes that resolve to the same name
					// keep only the last one instead of throwing.
					this.Attributes[objAttribute.QualifiedName] = objAttribute;
				}
			}
		}

		/// <see cref="IXmlElementContext.AstNode" />
		public IAstNode AstNode {
			get { return astNode; }
			private set { astNode = value; }
		}

		/// <see cref="IXmlElementContext.Attributes" />
		public IDictionary<XmlQualifiedName, IXmlAttributeContext> Attributes {
			// The dictionary is created on first access, so elements without attributes allocate
			// none and callers never get null.
			get { return ((attributes == null) ? (this.attributes = new Dictionary<XmlQualifiedName, IXmlAttributeContext>()) : attributes); }
		}

		/// <see cref="IXmlElementContext.EndTagSnapshotRange" />
		public TextSnapshotRange? EndTagSnapshotRange {
			get { return endTagSnapshotRange; }
			private set { endTagSnapshotRange = value; }
		}

		/// <summary>
		/// Gets the name of the node.
		/// </summary>
		/// <value>The name of the node.</value>
		/// <remarks>The name will match the <see cref="QualifiedName" /> except for qualified element and attribute names.</remarks>
		public string Name {
			get { return ((this.QualifiedName != null) ? this.QualifiedName.Name : null); }
		}

		/// <summary>
		/// Gets the namespace of the node.
		/// </summary>
		/// <value>The namespace of the node.</value>
		public string Namespace {
			get { return ((this.QualifiedName != null) ? this.QualifiedName.Namespace : null); }
		}

		/// <see cref="IXmlElementContext.NamespacePrefix" />
		public string NamespacePrefix {
			get { return namespacePrefix; }
			private set { namespacePrefix = value; }
		}

		/// <see cref="IXmlElementContext.QualifiedName" />
		public XmlQualifiedName QualifiedName {
			get { return qualifiedName; }
			private set { qualifiedName = value; }
		}

		/// <see cref="IXmlElementContext.SchemaElement" />
		public XmlSchemaElement SchemaElement {
			get { return schemaElement; }
			// Stays null until a schema match is assigned after construction.
			internal set { schemaElement = value; }
		}

		/// <see cref="IXmlElementContext.StartTagNameSnapshotRange" />
		public TextSnapshotRange StartTagNameSnapshotRange {
			get { return startTagNameSnapshotRange; }
			private set { startTagNameSnapshotRange = value; }
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString() {
			return string.Concat(StringLookup.GetString(5192), this.Name, StringLookup.GetString(4674));
		}
	}
}
