using System;
using System.IO;
using System.Xml.Linq;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Implementation {

	// Reads a language definition: its key, its classification types with their default styles, and the
	// explicit and regex pattern groups of a dynamic lexer's default state.
	public partial class SyntaxLanguageDefinitionSerializer {
		public ISyntaxLanguage LoadFromStream(Stream stream) {
			XElement root = XDocument.Load(stream).Root;
			// LanguageKey takes precedence over Key. With neither attribute present, the key is
			// null.
			SyntaxLanguage language = new SyntaxLanguage((string)root.Attribute("LanguageKey") ?? (string)root.Attribute("Key"));
			// Classification types go into the shared ambient registry. Every editor whose own
			// registry is null resolves styles through it.
			IHighlightingStyleRegistry registry = AmbientHighlightingStyleRegistry.Instance;
			HighlightingStyleParser styleParser = new HighlightingStyleParser();
			// Elements are visited in document order. A ClassificationType must come before any
			// pattern group whose ClassificationTypeKey names it.
			foreach (XElement element in root.Descendants()) {
				if (element.Name.LocalName == "ClassificationType") {
					string key = (string)element.Attribute("Key");
					// A missing Description falls back to the key.
					registry.Register(new ClassificationType(key, (string)element.Attribute("Description") ?? key), styleParser.ParseStyle((string)element.Attribute("DefaultStyle")));
				}
				else if (element.Name.LocalName == "Macro")
					GetLexer(language).LexicalMacros.Add(new DynamicLexicalMacro((string)element.Attribute("Key"), (string)element.Attribute("Pattern")));
				else if ((element.Name.LocalName == "ExplicitPatternGroup") || (element.Name.LocalName == "RegexPatternGroup")) {
					bool isExplicit = (element.Name.LocalName == "ExplicitPatternGroup");
					string tokenKey = (string)element.Attribute("TokenKey");
					DynamicLexicalPatternGroup group = new DynamicLexicalPatternGroup(isExplicit ? DynamicLexicalPatternType.Explicit : DynamicLexicalPatternType.Regex, tokenKey, registry.GetClassificationType((string)element.Attribute("ClassificationTypeKey")));
					group.TokenKey = tokenKey;
					// A missing TokenId becomes 0.
					group.TokenId = (int?)element.Attribute("TokenId") ?? 0;
					group.LookAheadPattern = (string)element.Attribute("LookAheadPattern");
					string pattern = (string)element.Attribute("Pattern");
					// A Pattern attribute wins over the element's text. Otherwise each
					// whitespace-separated word becomes its own pattern, and empty text gives a
					// group with no patterns.
					if (pattern != null)
						group.Patterns.Add(new DynamicLexicalPattern(pattern));
					else
						foreach (string text in element.Value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
							group.Patterns.Add(new DynamicLexicalPattern(text));
					GetLexer(language).DefaultLexicalState.LexicalPatternGroups.Add(group);
				}
			}
			return language;
		}

		private static DynamicLexer GetLexer(SyntaxLanguage language) {
			// An existing lexer is reused only if it is a DynamicLexer. Otherwise a new one is
			// registered.
			DynamicLexer lexer = language.GetLexer() as DynamicLexer;
			if (lexer == null) {
				lexer = new DynamicLexer();
				language.RegisterLexer(lexer);
			}
			return lexer;
		}
	}
}
