/*
 * Builds the C# language definition. The constructor passes "CSharp" to the .NET language base,
 * then registers services in this order: classification types, the lexer and token tagger, a line
 * commenter, the parser with its error tagger, the outliner, and IntelliPrompt and project
 * assembly services. It then adds editing services for indenting, formatting, code block finding
 * and bracket matching. Services added through RegisterService are registered under the given type
 * argument, which is often the concrete provider type rather than an interface.
 */
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System;
using Text = QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Represents the C# language.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public class CSharpSyntaxLanguage : DotNetSyntaxLanguageBase {

	    /// <summary>
	    /// Initializes a new instance of the <see cref="CSharpSyntaxLanguage"/> class.
	    /// </summary>
	    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	    public CSharpSyntaxLanguage() : base("CSharp") {
		    // Register all the dot net classification types
		    DotNetClassificationTypeProvider dotNetClassificationProvider = new DotNetClassificationTypeProvider();
		    // This provider instance is filled here before it is passed to the token tagger
		    // provider below, so the tagger starts with the .NET classification types already
		    // registered.
		    dotNetClassificationProvider.RegisterAll();

		    // Register language services
		    this.RegisterLexer(new CSharpLexer());
		    this.RegisterService<CSharpTokenTaggerProvider>(new CSharpTokenTaggerProvider(dotNetClassificationProvider));
		    LineBasedLineCommenter lineCommenter = new LineBasedLineCommenter();
		    // Line comment commands add or remove this prefix.
		    lineCommenter.StartDelimiter = "//";
		    this.RegisterService<ILineCommenter>(lineCommenter);
		    this.RegisterService<IExampleTextProvider>(new CSharpExampleTextProvider());

		    // Register parser and parsing related services
		    CSharpGrammar grammar = new CSharpGrammar();
		    // The grammar is created once and handed to the parser. The outliner reads the
		    // resulting parse data as IDotNetParseData.
		    this.RegisterParser(new CSharpParser(grammar));
		    // The provider is given the tagger type to create, so parse errors in code documents
		    // show up as ParseErrorTagger tags.
		    this.RegisterService<CodeDocumentTaggerProvider<Text.Tagging.Implementation.ParseErrorTagger>>(new CodeDocumentTaggerProvider<Text.Tagging.Implementation.ParseErrorTagger>(typeof(Text.Tagging.Implementation.ParseErrorTagger)));

		    // Register outlining related services
		    this.RegisterOutliner(new CSharpOutliner());

		    // Register IntelliPrompt related services
		    this.RegisterService<CollapsedRegionQuickInfoProvider>(new CollapsedRegionQuickInfoProvider());
		    this.RegisterService<SquiggleTagQuickInfoProvider>(new SquiggleTagQuickInfoProvider());

		    // Register .NET reflection related services
		    CSharpProjectAssembly projectAssembly = new CSharpProjectAssembly(Guid.NewGuid().ToString().Replace("-", string.Empty));
		    // The assembly name is a new GUID string with its hyphens removed (36 characters
		    // become 32 hex digits), so each language instance gets a distinct name.
		    this.RegisterProjectAssembly(projectAssembly);
		    this.RegisterService<CSharpCompletionProvider>(new CSharpCompletionProvider());
		    this.RegisterService<CSharpParameterInfoProvider>(new CSharpParameterInfoProvider());
		    this.RegisterService<CSharpQuickInfoProvider>(new CSharpQuickInfoProvider());

		    // Register other services
		    this.RegisterDocumentationCommentAutoCompleter(new CSharpDocumentationCommentAutoCompleter());
		    // The indent provider reports smart mode and re-indents the current line after }, ) or
		    // else is typed.
		    this.RegisterIndentProvider(new CSharpIndentProvider());
		    this.RegisterTextFormatter(new CSharpTextFormatter());
		    this.RegisterNavigableSymbolProvider(new CSharpNavigableSymbolProvider());
		    this.RegisterCodeBlockFinder(new CSharpCodeBlockFinder());
		    // The matcher gets the token ids of all three bracket pairs, so it can pair curly
		    // braces, parentheses and square braces.
		    this.RegisterStructureMatcher(new StructureMatcher() {
		      CloseCurlyBraceTokenId = (int)CSharpTokenId.CloseCurlyBrace,
		      CloseParenthesisTokenId = (int)CSharpTokenId.CloseParenthesis,
		      CloseSquareBraceTokenId = (int)CSharpTokenId.CloseSquareBrace,
		      OpenCurlyBraceTokenId = (int)CSharpTokenId.OpenCurlyBrace,
		      OpenParenthesisTokenId = (int)CSharpTokenId.OpenParenthesis,
		      OpenSquareBraceTokenId = (int)CSharpTokenId.OpenSquareBrace,
		    });
		    // Delimiter highlighting is provided per text view, with the tagger created from the
		    // given type.
		    this.RegisterService<TextViewTaggerProvider<DelimiterHighlightTagger>>(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));
	    }

    	/// <summary>
    	/// Shows the about dialog.
    	/// </summary>
    	public void ShowAboutWindow() {
    	}
	} // Class
} // Namespace
