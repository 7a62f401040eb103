namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using System.ComponentModel;

	/// <summary>
	/// Identifies the tokens that can be returned by a <c>BatchFileLexer</c> associated with the <c>BatchFile</c> language.
	/// </summary>
	public class BatchFileTokenId : TokenIdProviderBase
	{
		/// <summary>The <c>Whitespace</c> token.</summary>
		public const int Whitespace = 1;
		/// <summary>A new-line token.</summary>
		public const int LineTerminator = 2;
		/// <summary>A batch command token.</summary>
		public const int BatchCommand = 3;
		/// <summary>A Dos command token.</summary>
		public const int DosCommand = 4;
		/// <summary>The <c>Echo On/Off</c> token.</summary>
		public const int Echo = 5;
		/// <summary>A Label token.</summary>
		public const int Label = 6;
		/// <summary>A Variable token.</summary>
		public const int Variable = 7;
		/// <summary>An <c>Identifier</c> token.</summary>
		public const int Identifier = 8;
		/// <summary>A delimiter token such as <c>/</c> or <c>,</c>.</summary>
		public const int Delimiter = 9;
		/// <summary>A real number token.</summary>
		public const int RealNumber = 10;
		/// <summary>An integer number token.</summary>
		public const int IntegerNumber = 11;
		/// <summary>A hexadecimal number token.</summary>
		public const int HexNumber = 12;
		/// <summary>The text in a <c>String</c> region.</summary>
		public const int PrimaryStringText = 13;
		/// <summary>The starting delimiter of a <c>String</c> region.</summary>
		public const int PrimaryStringStartDelimiter = 14;
		/// <summary>The ending delimiter of a <c>String</c> region.</summary>
		public const int PrimaryStringEndDelimiter = 15;
		/// <summary>An escaped character in a <c>String</c> region.</summary>
		public const int PrimaryStringEscapedCharacter = 16;
		/// <summary>The text in a <c>Single-line Comment</c> region.</summary>
		public const int SingleLineCommentText = 17;
		/// <summary>The starting delimiter of a <c>Single-line Comment</c> region.</summary>
		public const int SingleLineCommentStartDelimiter = 18;
		/// <summary>The ending delimiter of a <c>Single-line Comment</c> region.</summary>
		public const int SingleLineCommentEndDelimiter = 19;

		/// <summary>
		/// Gets the maximum valid identifier.
		/// </summary>
		/// <value>An integer representing an identifier.</value>
		public override int MaxId { get { return SingleLineCommentEndDelimiter; } }

		/// <summary>
		/// Gets the minimum valid identifier.
		/// </summary>
		/// <value>An integer representing an identifier.</value>
		public override int MinId { get { return Whitespace; } }
		
		/// <summary>
		/// Gets whether the <paramref name="id"/> is contained in the catalog.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is contained in the catalog; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			// The catalog is assumed to have no gaps between 1 and 19; inserting or renumbering a
			// token ID means updating MaxId and the range checks below.
			return (id >= this.MinId) && (id <= this.MaxId);
		}

		/// <summary>
		/// Returns the description associated with an identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// The description of the <paramref name="id"/> parameter.
		/// </returns>
		/// <remarks>If no description is associated with an identifier, the name of the identifier is returned.</remarks>
		public override string GetDescription(int id) {
			// Each call reflects over all public static fields and compares boxed values, costing
			// one scan over the 19 constants per lookup.
			System.Reflection.FieldInfo[] fields = typeof(BatchFileTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			for (int index = 0; index < fields.Length; index++) {
				System.Reflection.FieldInfo field = fields[index];
				// Matching is by value, so two constants sharing a number would resolve to
				// whichever field reflection lists first, which is not a guaranteed order.
				if (id.Equals(field.GetValue(null))) {
					object[] customAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// No token constant carries a DescriptionAttribute, so every known ID
					// currently returns its field name, such as "HexNumber" for 12.
					if ((customAttributes != null) && (customAttributes.Length > 0)) {
						return ((DescriptionAttribute)customAttributes[0]).Description;
					}
					else {
						return field.Name;
					}
				}
			}
			// Unknown IDs, including 0 or anything above 19, yield null.
			return null;
		}

		/// <summary>
		/// Returns the name of the catalog entry associated with an identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// The name of the entry in the catalog that is associated with the <paramref name="id"/>
		/// parameter.
		/// </returns>
		public override string GetKey(int id) {
			System.Reflection.FieldInfo[] fields = typeof(BatchFileTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			for (int index = 0; index < fields.Length; index++) {
				System.Reflection.FieldInfo field = fields[index];
				// The key is always the field name, so renaming a constant changes its key.
				if (id.Equals(field.GetValue(null))) {
					return field.Name;
				}
			}
			return null;
		}

		/// <summary>
		/// Determines whether an identifier is for a BatchFile variable classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a variable classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsBatchFileVariableClassificationType(int id) {
			return (id == Variable);
		}
		
		
		/// <summary>
		/// Determines whether an identifier is for a comment classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a comment classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsCommentClassificationType(int id) {
			// Only the comment body counts as comment; the start and end delimiters, 18 and 19,
			// are excluded.
			return (id == SingleLineCommentText);
		}

		/// <summary>
		/// Determines whether an identifier is for an identifier classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for an identifier classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == Identifier);
		}

		/// <summary>
		/// Determines whether an identifier is for a keyword classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a keyword classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsKeywordClassificationType(int id) {
			// Relies on BatchCommand, DosCommand and Echo being consecutive (3 to 5); reordering
			// them or inserting an ID between them changes which tokens are keywords.
			return ((id >= BatchCommand) && (id <= Echo));
		}
	
		/// <summary>
		/// Determines whether an identifier is for a label classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a label classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsLabelClassificationType(int id) {
			return (id == Label);
		}

		/// <summary>
		/// Determines whether an identifier is for a number classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a number classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsNumberClassificationType(int id) {
			// Relies on RealNumber, IntegerNumber and HexNumber occupying 10 to 12 in order; an ID
			// placed inside this range would be classified as a number.
			return ((id >= RealNumber) && (id <= HexNumber));
		}
		
		/// <summary>
		/// Determines whether an identifier is for a string classification.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is for a string classification; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsStringClassificationType(int id) {
			// String delimiters 14 and 15 and escaped characters 16 fall outside this check and
			// are not classified as string text.
			return (id == PrimaryStringText);
		}
	}
}
