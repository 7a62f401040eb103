using System;
using System.IO;
using System.Linq;
using System.Xml;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using Xunit;

namespace dorbevo.Tests.Xml
{
	public class XmlAddonTests
	{
		/// <summary>
		/// The schema is found beside the test assembly, not in the working folder.
		/// </summary>
		static readonly string Schema = Path.Combine(Path.GetDirectoryName(typeof(XmlAddonTests).Assembly.Location), "data", "Xml", "order.xsd");

		// Stands in for the XML parser, whose grammar stops at the hidden strings; the validator only reads the request.
		class NoParser : IParser
		{
			public IParseData Parse(IParseRequest request) { return null; }
		}

		// Classifies nothing; the tagger provider only hands it on to its taggers.
		class NoClassifications : IXmlClassificationTypeProvider
		{
			public IClassificationType XmlCDataSection { get { return null; } }
			public IClassificationType XmlComment { get { return null; } }
			public IClassificationType XmlDeclaration { get { return null; } }
			public IClassificationType XmlDelimiter { get { return null; } }
			public IClassificationType XmlEntity { get { return null; } }
			public IClassificationType XmlAttribute { get { return null; } }
			public IClassificationType XmlAttributeValue { get { return null; } }
			public IClassificationType XmlName { get { return null; } }
			public IClassificationType XmlProcessingInstruction { get { return null; } }
		}

		static XmlSchemaResolver CreateResolver()
		{
			var resolver = new XmlSchemaResolver();
			resolver.LoadSchemaFromFile(Schema);
			// A second schema in urn:other declares one global element, ext, which the resolver
			// must merge with order.xsd.
			resolver.AddSchemaFromString("<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:other'><xs:element name='ext'/></xs:schema>");
			return resolver;
		}

		static string[] Names(System.Collections.Generic.IEnumerable<System.Xml.Schema.XmlSchemaElement> elements)
		{
			// Sorting by local name makes the comparisons independent of schema order.
			return elements.Select(e => e.QualifiedName.Name).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void SchemaResolverOffersTheElementsAndAttributesAllowedInAnElement()
		{
			var resolver = CreateResolver();
			Assert.Equal(new[] { "ext", "item", "order", "service" }, Names(resolver.GetGlobalSchemaElements()));

			var order = resolver.GetGlobalSchemaElement(new XmlQualifiedName("order", "urn:orders"));
			// The abstract head "line" gives way to its substitutes; the wildcard's namespace list admits "ext".
			Assert.Equal(new[] { "ext", "item", "note", "service" }, Names(resolver.GetChildSchemaElements(order)));
			Assert.Equal(new[] { "currency", "id" }, resolver.GetSchemaAttributes(order).Select(a => a.QualifiedName.Name).OrderBy(n => n).ToArray());
			// currency is reported in urn:orders, so the attribute is namespace-qualified.
			Assert.Equal("urn:orders", resolver.GetSchemaAttributes(order).Single(a => a.QualifiedName.Name == "currency").QualifiedName.Namespace);
			// item declares no child elements.
			Assert.Empty(resolver.GetChildSchemaElements(resolver.GetChildSchemaElement(order, new XmlQualifiedName("item", "urn:orders"))));
		}

		[Fact]
		public void ValidatorReportsSchemaErrorsOverTheOffendingName()
		{
			var language = new SyntaxLanguage("XML");
			// The validator finds the resolver as a service of the request's language, so it must
			// be registered before validating.
			language.RegisterService<IXmlSchemaResolver>(CreateResolver());
			var document = new CodeDocument();
			document.SetText("<order xmlns=\"urn:orders\" id=\"1\">\n  <item qty=\"2\"/>\n  <bogus-x/>\n</order>");
			var request = new ParseRequest("doc", document.CurrentSnapshot.GetReader(0).BufferReader, new NoParser(), document) { Language = language, Snapshot = document.CurrentSnapshot };

			var errors = new XmlValidator().Validate(request, null).ToList();

			var error = Assert.Single(errors);
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			Assert.Equal(new TextPositionRange(new TextPosition(2, 3), new TextPosition(2, 10)), error.PositionRange);
		}

		[Fact]
		public void TokenTaggerProviderKeepsOneTaggerPerDocument()
		{
			var provider = new XmlTokenTaggerProvider(new NoClassifications());
			var document = new CodeDocument();

			var tagger = provider.GetTagger<ITokenTag>(document);

			Assert.IsType<XmlTokenTagger>(tagger);
			// A second request for the same document returns the same tagger instance.
			Assert.Same(tagger, provider.GetTagger<ITokenTag>(document));
		}

		[Fact]
		public void LexerAndGrammarStopAtTheHiddenStringTable()
		{
			// Their first statement reads Localization.StringLookup, whose embedded data is not part of the project.
			Assert.Throws<TypeInitializationException>(() => new XmlLexer(null));
			Assert.Throws<TypeInitializationException>(() => new XmlGrammar());
		}
	}
}
