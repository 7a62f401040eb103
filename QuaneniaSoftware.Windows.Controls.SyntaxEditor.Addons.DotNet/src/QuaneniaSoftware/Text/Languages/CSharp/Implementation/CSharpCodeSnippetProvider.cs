namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

	/// <summary>
	/// Represents a snippet provider for the CSharp language environment.
	/// </summary>
	public class CSharpCodeSnippetProvider : CodeSnippetProvider {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpCodeSnippetProvider"/> class.
		/// </summary>
		public CSharpCodeSnippetProvider() : base("csharp") { }

		/// <summary>
		/// Gets a <see cref="TextSnapshotRange"/> for a possible shortcut relative to the specified <see cref="TextSnapshotOffset"/>.
		/// </summary>
		/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> that is the starting point for the <see cref="TextSnapshotRange"/>.</param>
		/// <returns>A possible shortcut range.</returns>
		/// <remarks>Providers can override this method to match more strict or loose shortcut text criteria.</remarks>
		protected override TextSnapshotRange GetPossibleShortcutSnapshotRange(TextSnapshotOffset snapshotOffset) {
			// The base range is narrowed here: it is either kept as it is or rejected.
			TextSnapshotRange result = base.GetPossibleShortcutSnapshotRange(snapshotOffset);
			// A zero-length or whitespace-only range is returned as it is without a token check.
			if (!result.IsZeroLength) {
				string text = result.Text.Trim();
				if (!string.IsNullOrEmpty(text)) {
					// The reader is placed on the character just before the range so the token that
					// precedes the candidate text can be checked.
					var reader = result.StartOffset > 0 ? result.Snapshot.GetReader(result.StartOffset - 1) : null;
					if (reader != null) {
						// A missing token gives a null id, which matches no case, so the range is
						// kept.
						switch (reader.Token?.Id) {
							case CSharpTokenId.KeywordTrue:
							case CSharpTokenId.KeywordFalse:
							case CSharpTokenId.LiteralCharacter:
							case CSharpTokenId.LiteralHexadecimalInteger:
							case CSharpTokenId.Identifier:
							case CSharpTokenId.LiteralDecimalInteger:
							case CSharpTokenId.KeywordNull:
							case CSharpTokenId.LiteralReal:
							case CSharpTokenId.CloseCurlyBrace:
							case CSharpTokenId.CloseSquareBrace:
							case CSharpTokenId.LiteralString:
							case CSharpTokenId.LiteralVerbatimString:
								// After a literal, identifier, null or closing bracket or brace,
								// the text is not taken as a snippet shortcut, so no snippet is
								// offered.
								return TextSnapshotRange.Deleted;
						}
					}
				}
			}
			return result;
		}

	}

}
