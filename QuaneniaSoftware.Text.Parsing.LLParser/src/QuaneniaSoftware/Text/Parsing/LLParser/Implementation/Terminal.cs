using System;
using QuaneniaSoftware.Products.Text.LLParser;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
	/// <summary>
	/// Represents a terminal in an LL(k) grammar.
	/// </summary>
	public class Terminal : Symbol {

		/// <summary>
		/// Nullable so a terminal can be defined without a token ID; only the key then identifies
		/// it.
		/// </summary>
		private int? id;

		/// <summary>
		/// Initializes a new instance of the <see cref="Terminal"/> class.
		/// </summary>
		/// <param name="id">The token ID.</param>
		public Terminal(int id) : this(id, (string)null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="Terminal"/> class whose key comes from an ID provider.
		/// </summary>
		/// <param name="id">The token ID.</param>
		/// <param name="idProvider">The provider of the token key.</param>
		public Terminal(int id, QuaneniaSoftware.Text.Lexing.IIdProvider idProvider) : this(id, idProvider.GetKey(id)) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="Terminal"/> class.
		/// </summary>
		/// <param name="id">The token ID.</param>
		/// <param name="key">The key of the symbol.</param>
		public Terminal(int? id, string key) : base(key) {
			// No validation is done here, so both the ID and the key may be null.
			this.id = id;
		}

		/// <summary>
		/// Gets the type of the grammar node.
		/// </summary>
		internal override SymbolKind Type {
			get {
				return SymbolKind.Terminal;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the token represented by the terminal.
		/// </summary>
		/// <exception cref="InvalidOperationException">The grammar node cannot be set when <see cref="IGrammarNode.IsCompiled"/> is <c>true</c>.</exception>
		public int? Id {
			get { return this.id; }
			set {
				// The token ID is frozen after compilation, like other grammar node properties.
				if (this.IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExGrammarNodeCannotSetPropertyWhenCompiled));
				this.id = value;
			}
		}

		/// <summary>
		/// Converts the symbol to a term within EBNF pattern expression.
		/// </summary>
		/// <param name="label">The label within the EBNF pattern expression.</param>
		/// <returns>The symbol as a term within EBNF pattern expression.</returns>
		public override EbnfSymbol ToTerm(string label) {
			// Each call builds a new term, so one terminal can appear at many places in patterns
			// under different labels.
			return new EbnfTerminal(this) { Label = label };
		}
	}
}
