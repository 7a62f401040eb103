namespace TreeConstruction
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing.LLParser;

	internal partial class ParserState
	{
		/// <summary>
		/// Binary search of the errors by start position; a miss gives the complement of the
		/// insertion point.
		/// </summary>
		private int FindErrorIndex(TextPosition position)
		{
			int low = 0;
			int high = this.parseErrors.Count - 1;
			while (low <= high)
			{
				int middle = (low + high) / 2;
				TextPosition other = this.parseErrors[middle].PositionRange.StartPosition;
				int compare = (other.Line != position.Line ? other.Line.CompareTo(position.Line) : other.Character.CompareTo(position.Character));
				if (compare == 0)
					return middle;
				if (compare < 0)
					low = middle + 1;
				else
					high = middle - 1;
			}
			return ~low;
		}

		/// <summary>
		/// Returns the range of the specified token, or of the look-ahead token when it is null.
		/// </summary>
		internal static TextPositionRange GetLookAheadTokenRange(ITokenReader reader, IToken token)
		{
			if (token == null)
				token = reader.LookAheadToken;
			return new TextPositionRange(reader.OffsetToPosition(token.StartOffset), reader.OffsetToPosition(token.EndOffset));
		}

		private TextPositionRange GetPositionRange(ITokenReader reader, IToken token)
		{
			return GetLookAheadTokenRange(reader, token);
		}
	}
}
