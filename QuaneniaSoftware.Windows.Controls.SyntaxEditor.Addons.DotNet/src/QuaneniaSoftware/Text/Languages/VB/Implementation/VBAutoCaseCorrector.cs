/*
 * Returns the canonical text for case-insensitive Visual Basic keyword and preprocessor keyword
 * tokens, using the token id's description, and null for every other token. Descriptions are
 * cached per id.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Text.Lexing;
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	public class VBAutoCaseCorrector : AutoCaseCorrector
	{
		Dictionary<Int32, String> tokenDescriptions;
		private String GetTokenDescription(Int32 tokenId)
		{
			if (tokenDescriptions == null)
				tokenDescriptions = new Dictionary<Int32, String>();
			String description;
			if (!tokenDescriptions.TryGetValue(tokenId, out description))
				tokenDescriptions[tokenId] = description = new VBTokenId().GetDescription(tokenId);
			return description;
		}
		protected override String GetCaseCorrectText(ITextSnapshot snapshot, IToken token)
		{
			if (token != null)
			{
				if (VBTokenId.IsKeywordClassificationType(token.Id) || VBTokenId.IsPreprocessorKeywordClassificationType(token.Id))
				{
					IMergableToken mergableToken = token as IMergableToken;
					if (mergableToken != null)
					{
						if (mergableToken.HasFlag(MergableLexerFlags.CaseInsensitive))
						{
							String description = GetTokenDescription(token.Id);
							return description;
						}
					}
				}
			}
			// Reached for a null token, a non-keyword token, a token that is not IMergableToken,
			// or one without the CaseInsensitive flag.
			return null;
		}
	}
}
