using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Xunit;

namespace dorbevo.Tests.LLParser
{
	// Test helper: a statement language "name = value;" where a value is a number, "nil" or a
	// parenthesized list of at most three values.
	internal class AssignGrammar : Grammar
	{
		public const int Ident = 1, Number = 2, Equal = 3, Semi = 4, Open = 5, Close = 6, Comma = 7;

		public AssignGrammar(bool ambiguous = false) : base("Assign")
		{
			var id = new Terminal(Ident, "Ident");
			var num = new Terminal(Number, "Number");
			var eq = new Terminal(Equal, "Equal");
			var semi = new Terminal(Semi, "Semi") { ErrorAlias = "';'" };
			var open = new Terminal(Open, "Open");
			var close = new Terminal(Close, "Close") { ErrorAlias = "')'" };
			var comma = new Terminal(Comma, "Comma");
			this.Root = new NonTerminal("Unit");
			var statement = new NonTerminal("Statement");
			var value = new NonTerminal("Value") { ErrorAlias = "value" };
			var list = new NonTerminal("List");
			// Nil and identifiers share the Ident token, so Nil matches only when the look-ahead
			// text is "nil".
			var nil = new NonTerminal("Nil") { CanMatchCallback = s => s.TokenReader.GetTokenText(s.TokenReader.LookAheadToken) == "nil" };

			// A bad statement is skipped through its ';' and parsing goes on with the next one.
			this.Root.Production = statement.OnError(this.SkipStatement).ZeroOrMore().SetLabel("statements")
				> Ast("Unit", AstChildrenFrom("statements"));
			statement.Production = id["name"] + eq + value["value"] + semi
				> Ast("Assign", AstFrom("name"), AstFrom("value"));
			// The ambiguous form lists num twice, so two alternatives start with Number; Compile
			// must reject it.
			value.Production = ambiguous ? (num | list | nil | num) : (num | list | nil);
			// Range(0, 2) allows at most two values after the first, three in all. In "x = (1, 2,
			// 3, 4);" the third comma, at character 12, gives "')' expected.".
			list.Production = open + (value["first"] + ((comma + value["next"]) > AstFrom("next")).Range(0, 2).SetLabel("rest")).Optional() + close
				> Ast("List", AstFrom("first"), AstChildrenFrom("rest"));
			nil.Production = id.ToTerm() > Ast("Nil");
		}

		private IParserErrorResult SkipStatement(IParserState state)
		{
			// The ';' itself is consumed too, so the next statement starts cleanly.
			if (state.TokenReader.LookAheadToken.Id != Semi)
				state.TokenReader.AdvanceTo(Semi);
			state.TokenReader.Advance();
			return ParserErrorResults.Continue;
		}
	}

	public class DeclNode : AstNodeBase
	{
		public string Kind { get; set; }
		public string Name { get; set; }
		public int Amount { get; set; }
	}

	// Test helper: declarations "let a = 1;" built into typed DeclNode objects.
	internal class DeclGrammar : Grammar
	{
		public DeclGrammar() : base("Decl")
		{
			var id = new Terminal(AssignGrammar.Ident, "Ident");
			var num = new Terminal(AssignGrammar.Number, "Number");
			var decl = new NonTerminal("Declaration");
			this.Root = new NonTerminal("Unit");
			this.Root.Production = decl.ZeroOrMore().SetLabel("decls") > Ast("Unit", AstChildrenFrom("decls"));
			// Value is set to "Declaration" on every node; the other properties come from the
			// labelled tokens.
			decl.Production = id["kind"] + id["name"] + new Terminal(AssignGrammar.Equal, "Equal") + num["amount"] + new Terminal(AssignGrammar.Semi, "Semi")
				> Ast<DeclNode>().SetProperty(d => d.Value, "Declaration").SetProperty(d => d.Kind, AstFrom("kind")).SetProperty(d => d.Name, AstFrom("name")).SetProperty(d => d.Amount, AstFrom("amount"));
		}
	}

	internal class AssignTokenReader : TokenReaderBase
	{
		private ITextBufferReader reader;

		public AssignTokenReader(ITextBufferReader reader) : base(reader)
		{
			this.reader = reader;
		}

		protected override IToken GetNextToken()
		{
			while (!reader.IsAtEnd && char.IsWhiteSpace(reader.Peek()))
				reader.Read();
			int start = reader.Offset;
			// At end of text no character is read and the id stays -1.
			int id = -1;
			if (!reader.IsAtEnd) {
				char c = reader.Read();
				if (char.IsLetterOrDigit(c)) {
					while (char.IsLetterOrDigit(reader.Peek()))
						reader.Read();
					// The first character decides the kind, so "22" is a Number.
					id = char.IsDigit(c) ? AssignGrammar.Number : AssignGrammar.Ident;
				}
				else
					id = "=;(),".IndexOf(c) + AssignGrammar.Equal;
			}
			return new MergableToken(id, null, start, reader.Offset - start, default(TextPositionRange), null);
		}
	}

	internal class AssignParser : LLParserBase
	{
		public AssignParser(Grammar grammar) : base(grammar) { }

		public override ITokenReader CreateTokenReader(ITextBufferReader reader)
		{
			return new AssignTokenReader(reader);
		}

		public ILLParseData Parse(string text)
		{
			return (ILLParseData)this.Parse(new ParseRequest("test", new StringTextBufferReader(text), this, null));
		}
	}

	public class LLParserTests
	{
		private static readonly AssignParser parser = new AssignParser(new AssignGrammar());

		[Fact]
		public void Parse_ReturnsAstOfStatements()
		{
			var data = parser.Parse("a = 1;\nb = (2, nil);");

			Assert.Empty(data.Errors);
			Assert.Equal("Unit", data.Ast.Value);
			Assert.Equal(new[] { "Assign", "Assign" }, data.Ast.Children.Select(n => n.Value));
			var second = data.Ast.Children[1];
			Assert.Equal("b", second.Children[0].Value);
			Assert.Same(data.Ast, second.Parent);
			var list = second.Children[1].Children[0];
			Assert.Equal("List", list.Value);
			// In "a = 1;\nb = (2, nil);" the list's '(' is at offset 11 and 19 is just past its
			// ')'.
			Assert.Equal(new int?[] { 11, 19 }, new[] { list.StartOffset, list.EndOffset });
			Assert.Equal(new[] { "Value", "Value" }, list.Children.Select(n => n.Value));
			Assert.Equal("Nil", list.Children[1].Children[0].Value);
		}

		[Fact]
		public void Parse_RecoversFromBadStatementAndReportsIt()
		{
			var data = parser.Parse("a = 1;\nb = ;\nc = 4;");

			Assert.Equal(new[] { "a", "c" }, data.Ast.Children.Select(n => n.Children[0].Value));
			var error = Assert.Single(data.Errors);
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			Assert.Equal("value expected.", error.Description);
			Assert.Equal(new TextPosition(1, 4), error.PositionRange.StartPosition);
		}

		[Theory]
		[InlineData("x = (1, 2, 3, 4);", 12, "')' expected.")]
		[InlineData("x = 1; )", 7, "End of document expected.")]
		public void Parse_ReportsFirstErrorPosition(string text, int character, string description)
		{
			var error = parser.Parse(text).Errors.First();

			Assert.Equal(description, error.Description);
			Assert.Equal(new TextPosition(0, character), error.PositionRange.StartPosition);
		}

		[Fact]
		public void Parse_FillsTypedAstNodes()
		{
			var data = new AssignParser(new DeclGrammar()).Parse("let a = 1; const bee = 22;");

			Assert.Empty(data.Errors);
			var decls = data.Ast.Children.Cast<DeclNode>();
			Assert.Equal(new[] { "Declaration let a 1", "Declaration const bee 22" }, decls.Select(d => d.Value + " " + d.Kind + " " + d.Name + " " + d.Amount));
		}

		[Fact]
		public void Compile_RejectsAmbiguousAlternation()
		{
			Assert.Throws<InvalidGrammarException>(() => new AssignGrammar(true).Compile());
		}

		[Fact]
		public void Debugger_PausesAtBreakpointAndRunsToEnd()
		{
			var language = new SyntaxLanguage("Assign");
			language.RegisterService<IParser>(new AssignParser(new AssignGrammar()));
			var document = new CodeDocument { Language = language };
			document.SetText("a = 1;");
			var debugger = new Debugger();
			Assert.True(debugger.Attach(document));
			Assert.StartsWith("Unit := ", debugger.State.Ebnf);

			// The breakpoint on Number stops the first Start at "1". The non-terminal stack lists
			// innermost first, and the second Start runs to the end.
			debugger.State.AddBreakpoint(debugger.State.Terminals.Single(t => t.Key == "Number"));
			debugger.Start();

			Assert.Equal(DebuggerMode.Paused, debugger.Mode);
			Assert.Equal("Terminal <Number>", debugger.State.TermStack.Peek().ToString());
			Assert.Equal(new[] { "Value", "Statement", "Unit" }, debugger.State.NonTerminalStack.Select(n => n.Key));
			debugger.Start();
			Assert.Equal(DebuggerMode.Stopped, debugger.Mode);
		}
	}
}
