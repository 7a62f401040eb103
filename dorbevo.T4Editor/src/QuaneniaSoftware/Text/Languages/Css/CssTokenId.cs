using Diagnostics = System.Diagnostics;
using ComponentModel = System.ComponentModel;
using System.Reflection;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.Css {

	/// <summary>
	/// Represents all token ids present in the languages grammar.
	/// </summary>
	public class CssTokenId : TokenIdProviderBase {
		/// <summary>The SelectorText token id.</summary>
		public const int SelectorText = 1;
		/// <summary>The Whitespace token id.</summary>
		public const int Whitespace = 2;
		/// <summary>The LineTerminator token id.</summary>
		public const int LineTerminator = 3;
		/// <summary>The PropertyNameText token id.</summary>
		public const int PropertyNameText = 4;
		/// <summary>The PropertyStart token id.</summary>
		public const int PropertyStart = 5;
		/// <summary>The PropertyEnd token id.</summary>
		public const int PropertyEnd = 6;
		/// <summary>The PropertyNameWhitespace token id.</summary>
		public const int PropertyNameWhitespace = 7;
		/// <summary>The PropertyNameLineTerminator token id.</summary>
		public const int PropertyNameLineTerminator = 8;
		/// <summary>The PropertyNameWord token id.</summary>
		public const int PropertyNameWord = 9;
		/// <summary>The PropertyValueText token id.</summary>
		public const int PropertyValueText = 10;
		/// <summary>The PropertyValueStart token id.</summary>
		public const int PropertyValueStart = 11;
		/// <summary>The PropertyValueEnd token id.</summary>
		public const int PropertyValueEnd = 12;
		/// <summary>The PropertyValueWhitespace token id.</summary>
		public const int PropertyValueWhitespace = 13;
		/// <summary>The PropertyValueLineTerminator token id.</summary>
		public const int PropertyValueLineTerminator = 14;
		/// <summary>The PropertyValueWord token id.</summary>
		public const int PropertyValueWord = 15;
		/// <summary>The CommentText token id.</summary>
		public const int CommentText = 16;
		/// <summary>The CommentStart token id.</summary>
		public const int CommentStart = 17;
		/// <summary>The CommentEnd token id.</summary>
		public const int CommentEnd = 18;

		/// <summary>
		/// Gets the minimum valid id.
		/// </summary>
		public override int MinId {
			get {
				// SelectorText is the lowest constant, so the valid range starts at 1 and the
				// value 0 is never a valid token id.
				return SelectorText;
			}
		}

		/// <summary>
		/// Gets the maximum valid id.
		/// </summary>
		public override int MaxId {
			get {
				// CommentEnd must stay the highest constant; a token id added above 18 has to be
				// returned here or ContainsId will reject it.
				return CommentEnd;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="TokenIdProviderBase"/> contains the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		public override bool ContainsId(int id) {
			// The range check assumes ids 1 through 18 are contiguous; a gap in the numbering
			// would let an unused id pass as valid.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Gets the description of the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The description.</returns>
		public override string GetDescription(int id) {
			// Loop through each field
			FieldInfo[] fieldInfoArray = typeof(CssTokenId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int index = 0; index < fieldInfoArray.Length; index++) {
				FieldInfo fieldInfo = fieldInfoArray[index];
				object value = fieldInfo.GetValue(null);
				// Only int-typed public static fields can match, because the boxed value is
				// compared with int.Equals.
				if (id.Equals(value)) {
					object[] attributeArray = fieldInfo.GetCustomAttributes(typeof(ComponentModel.DescriptionAttribute), false);
					if ((attributeArray != null) && (attributeArray.Length > 0))
						return ((ComponentModel.DescriptionAttribute)attributeArray[0]).Description;
					// With no DescriptionAttribute on any constant, the description falls back to
					// the field name, such as "CommentText".
					return fieldInfo.Name;
				}
			}
			// An unknown id, such as 0 or 19, returns null.
			return null;
		}

		/// <summary>
		/// Gets the key of the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The key.</returns>
		public override string GetKey(int id) {
			// Loop through each field
			FieldInfo[] fieldInfoArray = typeof(CssTokenId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int index = 0; index < fieldInfoArray.Length; index++) {
				FieldInfo fieldInfo = fieldInfoArray[index];
				object value = fieldInfo.GetValue(null);
				if (id.Equals(value))
					return fieldInfo.Name;
			}
			return null;
		}

		/// <summary>
		/// Returns whether the specified token id relates to a CSS Comment.
		/// </summary>
		/// <param name="id">The id.</param>
		public static bool IsCssCommentClassificationType(int id) {
			// Only the comment body counts here; CommentStart and CommentEnd (the delimiters)
			// return false.
			return ((id == CommentText));
		}

		/// <summary>
		/// Returns whether the specified token id relates to a CSS Property Name.
		/// </summary>
		/// <param name="id">The id.</param>
		public static bool IsCssPropertyNameClassificationType(int id) {
			// Only PropertyNameWord is classified as a property name; PropertyNameText and the
			// whitespace ids inside a property return false.
			return ((id == PropertyNameWord));
		}

		/// <summary>
		/// Returns whether the specified token id relates to a CSS Property Value.
		/// </summary>
		/// <param name="id">The id.</param>
		public static bool IsCssPropertyValueClassificationType(int id) {
			// PropertyValueText and PropertyValueWord are treated as property values.
			return ((id == PropertyValueText) || (id == PropertyValueWord));
		}

		/// <summary>
		/// Returns whether the specified token id relates to a CSS Selector.
		/// </summary>
		/// <param name="id">The id.</param>
		public static bool IsCssSelectorClassificationType(int id) {
			// SelectorText is the only id treated as a selector.
			return ((id == SelectorText));
		}
	}
}
