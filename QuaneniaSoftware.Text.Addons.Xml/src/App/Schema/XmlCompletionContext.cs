/*
 * Holds the state of one XML completion request: the text offset and schema resolver fixed at
 * construction, plus the element hierarchy, namespace declarations, target element or attribute
 * and context type, which other code in the assembly fills in through internal setters.
 */
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System;
using System.Collections.Generic;
using Localization;

namespace App.Schema
{
	internal class XmlCompletionContext : IXmlContext
	{
		private IList<IXmlElementContext> elementHierarchy;

		private TextSnapshotRange? initializationSnapshotRange;

		private IDictionary<string, string> namespaceDeclarations;

		private IXmlSchemaResolver schemaResolver;

		private TextSnapshotOffset snapshotOffset;

		private IXmlAttributeContext targetAttribute;

		private IXmlElementContext targetElement;

		private XmlContextType type;

		public IList<IXmlElementContext> ElementHierarchy
		{
			get
			{
				return elementHierarchy;
			}
			internal set
			{
				elementHierarchy = value;
			}
		}

		public TextSnapshotRange? InitializationSnapshotRange
		{
			get
			{
				return initializationSnapshotRange;
			}
			internal set
			{
				initializationSnapshotRange = value;
			}
		}

		public IDictionary<string, string> NamespaceDeclarations
		{
			get
			{
				return namespaceDeclarations;
			}
			internal set
			{
				namespaceDeclarations = value;
			}
		}

		public IXmlSchemaResolver SchemaResolver
		{
			get
			{
				return schemaResolver;
			}
			// Private, so the resolver passed to the constructor stays fixed for this context's
			// lifetime.
			private set
			{
				schemaResolver = value;
			}
		}

		public TextSnapshotOffset SnapshotOffset
		{
			get
			{
				return snapshotOffset;
			}
			// Private, like SchemaResolver, so the offset cannot change after construction.
			private set
			{
				snapshotOffset = value;
			}
		}

		public IXmlAttributeContext TargetAttribute
		{
			get
			{
				return targetAttribute;
			}
			internal set
			{
				targetAttribute = value;
			}
		}

		public IXmlElementContext TargetElement
		{
			get
			{
				return targetElement;
			}
			internal set
			{
				targetElement = value;
			}
		}

		public override string ToString()
		{
			// Puts the current Type between two localized strings from StringLookup.
			return StringLookup.GetString(5324) + Type + StringLookup.GetString(4674);
		}

		public XmlContextType Type
		{
			get
			{
				return type;
			}
			internal set
			{
				type = value;
			}
		}

		/// <summary>
		/// Rejects an offset whose IsDeleted is true by throwing before any property is set. Type
		/// starts as XmlContextType.None until internal code assigns a specific kind.
		/// </summary>
		public XmlCompletionContext(TextSnapshotOffset snapshotOffset, IXmlSchemaResolver schemaResolver)
		{
			if (snapshotOffset.IsDeleted)
			{
				throw new ArgumentNullException(StringLookup.GetString(5303));
			}
			SnapshotOffset = snapshotOffset;
			SchemaResolver = schemaResolver;
			Type = XmlContextType.None;
		}
	}

}
