/*
 * Builds the Visual Basic syntax language by registering its lexer, parser, outliner,
 * IntelliPrompt providers, editing services, structure matcher and auto-corrector on the base
 * language, all inside the constructor. Some registrations share objects made earlier in the
 * constructor: the token tagger provider gets the classification type provider, and the parser
 * gets the grammar. The define keeps the SuppressMessage attributes in effect, since that
 * attribute is only applied when this symbol is defined.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.VB;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>
	/// Represents a Visual Basic syntax language.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public class VBSyntaxLanguage : DotNetSyntaxLanguageBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="VBSyntaxLanguage"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public VBSyntaxLanguage() : base("Visual Basic") {

			// Initialize classification type provider
			DotNetClassificationTypeProvider classificationTypeProvider = new DotNetClassificationTypeProvider();
			// Registration happens before this same instance is handed to the token tagger
			// provider below.
			classificationTypeProvider.RegisterAll();

			// Register lexer
			this.RegisterLexer(new VBLexer());
			this.RegisterService(new VBTokenTaggerProvider(classificationTypeProvider));

			// Register line commenter
			LineBasedLineCommenter lineCommenter = new LineBasedLineCommenter();
			// Visual Basic line comments begin with an apostrophe, so commenting a line adds this
			// delimiter at its start.
			lineCommenter.StartDelimiter = "'";
			this.RegisterService<ILineCommenter>(lineCommenter);

			// Register example text provider
			this.RegisterService<IExampleTextProvider>(new VBExampleTextProvider());

			// Register parser and parse error tagging
			VBGrammar grammar = new VBGrammar();
			this.RegisterParser(new VBParser(grammar));
			// The tagger is given as a type so the provider can create one for each code document.
			this.RegisterService(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));

			// Register outliner
			this.RegisterOutliner(new VBOutliner());
			this.RegisterService(new CollapsedRegionQuickInfoProvider());
			this.RegisterService(new SquiggleTagQuickInfoProvider());

			// Register project assembly
			VBProjectAssembly projectAssembly = new VBProjectAssembly(Guid.NewGuid().ToString().Replace(Support.ResourceStrings.LookupString(6507), string.Empty));
			this.RegisterProjectAssembly(projectAssembly);

			// Register IntelliPrompt providers
			this.RegisterService(new VBCompletionProvider());
			this.RegisterService(new VBParameterInfoProvider());
			this.RegisterService(new VBQuickInfoProvider());
			this.RegisterDocumentationCommentAutoCompleter(new VBDocumentationCommentAutoCompleter());

			// Register editing services
			this.RegisterIndentProvider(new VBIndentProvider());
			this.RegisterTextFormatter(new VBTextFormatter());
			this.RegisterNavigableSymbolProvider(new VBNavigableSymbolProvider());
			this.RegisterCodeBlockFinder(new VBCodeBlockFinder());

			// Register structure matcher and delimiter highlighting
			StructureMatcher structureMatcher = new StructureMatcher();
			// Square brackets are not matched, and the four ids below tell the matcher which token
			// ids count as open and close parentheses and curly braces.
			structureMatcher.CanMatchSquareBraces = false;
			structureMatcher.CloseCurlyBraceTokenId = 11006;
			structureMatcher.CloseParenthesisTokenId = 11004;
			structureMatcher.OpenCurlyBraceTokenId = 11005;
			structureMatcher.OpenParenthesisTokenId = 11003;
			this.RegisterStructureMatcher(structureMatcher);
			this.RegisterService(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));

			// Register auto-corrector
			this.RegisterAutoCorrector(new VBAutoCaseCorrector());
		}

		public void ShowAboutWindow() {
		}

	}

}
