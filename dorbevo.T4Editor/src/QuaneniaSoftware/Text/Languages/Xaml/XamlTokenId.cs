namespace QuaneniaSoftware.Text.Languages.Xaml {
	using Lexing.Implementation;
	using System;

	/// <summary>Defines constants for the tokens of Xml.</summary>
	public class XamlTokenId : TokenIdProviderBase {
		/// <summary>
		/// These three are not tied to a single lexical state; the IDs from 4 onward follow the
		/// grouping described below.
		/// </summary>
		public const int Entity = 1;
		public const int Identifier = 2;
		public const int Whitespace = 3;

		// Tokens for the 'Default' lexical state
		public const int StartTagText = 4;
		public const int StartTagStartDelimiter = 5;
		public const int StartTagEndDelimiter = 6;
		public const int StartTagName = 7;
		public const int StartTagAttributeName = 8;
		public const int StartTagAttributeValueText = 9;
		public const int StartTagAttributeValueStartDelimiter = 10;
		public const int StartTagAttributeValueEndDelimiter = 11;
		public const int StartTagAttributeStringMarkupExtensionValueText = 12;
		public const int EndTagText = 13;
		public const int EndTagStartDelimiter = 14;
		public const int EndTagEndDelimiter = 15;
		public const int CommentText = 16;
		public const int CommentStartDelimiter = 17;
		public const int CommentEndDelimiter = 18;
		public const int ProcessingInstructionText = 19;
		public const int ProcessingInstructionStartDelimiter = 20;
		public const int ProcessingInstructionEndDelimiter = 21;
		public const int DeclarationText = 22;
		public const int DeclarationStartDelimiter = 23;
		public const int DeclarationEndDelimiter = 24;
		public const int CDataSectionText = 25;
		public const int CDataSectionStartDelimiter = 26;
		public const int CDataSectionEndDelimiter = 27;

		/// <summary>Gets the minimum token ID.</summary>
		public override int MinId {
			get { return 1; }
		}

		/// <summary>Gets the maximum token ID.</summary>
		public override int MaxId {
			// Tied to the last constant, so a new token appended after CDataSectionEndDelimiter
			// needs this updated or ContainsId, and any range-based use, will exclude it.
			get { return CDataSectionEndDelimiter; }
		}

		/// <summary>
		/// Returns a value indicating whether a token ID is within the range defined by 
		/// <see cref="TokenIdProviderBase.MinId"/> and <see cref="TokenIdProviderBase.MaxId"/>.
		/// </summary>
		/// <param name="id">The token identifier.</param>
		/// <returns><c>True</c> if the token ID is contained by this provider; otherwise, <c>false</c>.</returns>
		public override bool ContainsId(int id) {
			return (id >= MinId) && (id <= MaxId);
		}

		/// <summary>Returns the description for a token ID.</summary>
		/// <param name="id">The ID.</param>
		/// <returns>The description, or null if the ID doesn't exist.</returns>
		public override string GetDescription(int id) {
			// Reflection runs on each call; if two constants ever shared a value, the first field
			// returned by GetFields would win.
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(XamlTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase)) {
				if (id.Equals(fieldInfo.GetValue(null))) {
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					else
						return fieldInfo.Name;
				}
			}
			return null;
		}

		/// <summary>Gets the key for a token ID.</summary>
		/// <param name="id">The ID.</param>
		/// <returns>The key, or null if the ID doesn't exist.</returns>
		public override string GetKey(int id) {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(XamlTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase)) {
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
			}
			// Also returned for IDs outside 1..27.
			return null;
		}

		/// <summary>Determines whether a token ID is classified as markup extension value string.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as markup extension value string; otherwise, <c>false</c>.</returns>
		/// <remarks>This considers text within matching string quotes.</remarks>
		public static bool IsXamlAttributeMarkupExtensionValueClassificationType(int id) {
			switch (id) {
				// Only string-quoted markup extension text counts here; plain attribute value text
				// is classified separately by IsXmlAttributeValueClassificationType.
				case XamlTokenId.StartTagAttributeStringMarkupExtensionValueText:
					return true;
				default:
					return false;
			}
		}


		/// <summary>Determines whether a token ID is classified as an attribute name.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as an attribute name; otherwise, <c>false</c>.</returns>
		public static bool IsXmlAttributeClassificationType(int id) {
			switch (id) {
				case XamlTokenId.StartTagAttributeName:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as an attribute value.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as an attribute value; otherwise, <c>false</c>.</returns>
		public static bool IsXmlAttributeValueClassificationType(int id) {
			switch (id) {
				// StartTagAttributeStringMarkupExtensionValueText is deliberately not matched
				// here, so each value token falls into exactly one category.
				case XamlTokenId.StartTagAttributeValueText:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as a CDATA section.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a CDATA section; otherwise, <c>false</c>.</returns>
		public static bool IsXmlCDataSectionClassificationType(int id) {
			switch (id) {
				case XamlTokenId.CDataSectionText:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as a comment.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a comment; otherwise, <c>false</c>.</returns>
		public static bool IsXmlCommentClassificationType(int id) {
			switch (id) {
				// Only the comment body counts; the comment start and end delimiters are not
				// listed here.
				case XamlTokenId.CommentText:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as a declaration.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a declaration; otherwise, <c>false</c>.</returns>
		public static bool IsXmlDeclarationClassificationType(int id) {
			switch (id) {
				case XamlTokenId.DeclarationText:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as a delimiter.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a delimiter; otherwise, <c>false</c>.</returns>
		public static bool IsXmlDelimiterClassificationType(int id) {
			// Comment delimiters (17, 18) and attribute value quote delimiters (10, 11) are not in
			// this list, so they get no delimiter classification from this method.
			switch (id) {
				// Default Delimiters
				case XamlTokenId.StartTagStartDelimiter:
				case XamlTokenId.StartTagEndDelimiter:
				case XamlTokenId.EndTagStartDelimiter:
				case XamlTokenId.EndTagEndDelimiter:
				case XamlTokenId.ProcessingInstructionStartDelimiter:
				case XamlTokenId.ProcessingInstructionEndDelimiter:
				case XamlTokenId.DeclarationStartDelimiter:
				case XamlTokenId.DeclarationEndDelimiter:
				case XamlTokenId.CDataSectionStartDelimiter:
				case XamlTokenId.CDataSectionEndDelimiter:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as an entity.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as an entity; otherwise, <c>false</c>.</returns>
		public static bool IsXmlEntityClassificationType(int id) {
			switch (id) {
				case XamlTokenId.Entity:
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>Determines whether a token ID is classified as a name.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a name; otherwise, <c>false</c>.</returns>
		public static bool IsXmlNameClassificationType(int id) {
			switch (id) {
				case XamlTokenId.StartTagName:
				// EndTagText is grouped with StartTagName so that element names are classified the
				// same way in opening and closing tags.
				case XamlTokenId.EndTagText:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Determines whether a token ID is classified as a processing instruction.</summary>
		/// <param name="id">The token ID.</param>
		/// <returns><c>True</c> if the token ID is classified as a processing instruction; otherwise, <c>false</c>.</returns>
		public static bool IsXmlProcessingInstructionClassificationType(int id) {
			switch (id) {
				case XamlTokenId.ProcessingInstructionText:
					return true;
				default:
					return false;
			}
		}
	}
}
