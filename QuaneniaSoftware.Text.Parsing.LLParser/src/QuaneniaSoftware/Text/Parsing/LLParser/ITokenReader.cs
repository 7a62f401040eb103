using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines a reader of tokens for an LL(k) parser.
	/// </summary>
	public interface ITokenReader {

		/// <summary>
		/// Advances to the next token.
		/// </summary>
		void Advance();

		/// <summary>
		/// Advances to the next token with the specified ID.
		/// </summary>
		/// <param name="tokenId">The token ID.</param>
		/// <returns>Whether such a token was found.</returns>
		bool AdvanceTo(int tokenId);

		/// <summary>
		/// Advances to the next token with one of the specified IDs.
		/// </summary>
		/// <param name="tokenIds">The token IDs.</param>
		/// <returns>Whether such a token was found.</returns>
		bool AdvanceTo(params int[] tokenIds);

		/// <summary>
		/// Returns whether the next tokens have the specified IDs.
		/// </summary>
		/// <param name="tokenIds">The token IDs.</param>
		/// <returns>Whether the next tokens have the specified IDs.</returns>
		bool AreNext(params int[] tokenIds);

		/// <summary>
		/// Returns the look-ahead token at the specified count.
		/// </summary>
		/// <param name="count">The count.</param>
		/// <returns>The look-ahead token.</returns>
		IToken GetLookAheadToken(int count);

		/// <summary>
		/// Returns the text of the specified token.
		/// </summary>
		/// <param name="targetToken">The token.</param>
		/// <returns>The text of the token.</returns>
		string GetTokenText(IToken targetToken);

		/// <summary>
		/// Initializes the token reader.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Gets whether the reader is at the end.
		/// </summary>
		bool IsAtEnd { get; }

		/// <summary>
		/// Gets or sets whether the parser is in an error state.
		/// </summary>
		bool IsParserInErrorState { get; set; }

		/// <summary>
		/// Gets the look-ahead token.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		IToken LookAheadToken { get; }

		/// <summary>
		/// Gets the current offset.
		/// </summary>
		int Offset { get; }

		/// <summary>
		/// Converts an offset to a text position.
		/// </summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The text position.</returns>
		TextPosition OffsetToPosition(int offset);

		/// <summary>
		/// Pops the reader state.
		/// </summary>
		/// <returns>Whether a state was popped.</returns>
		bool Pop();

		/// <summary>
		/// Pushes the reader state.
		/// </summary>
		void Push();

		/// <summary>
		/// Gets the stack level.
		/// </summary>
		int StackLevel { get; }

		/// <summary>
		/// Gets the current token.
		/// </summary>
		IToken Token { get; }
	}
}
