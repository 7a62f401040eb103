#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

#endregion // Using Directives

namespace QuaneniaSoftware.Text.Languages.T4Pragma {
  /// <summary>
  /// Represents the common classification type ID's for this language.
  /// </summary>
  [GeneratedCode("LanguageDesigner", "11.2.554.0")]
  public class T4PragmaTokenId : TokenIdProviderBase {

    public const int Whitespace = 1;
    public const int LineTerminator = 2;
    public const int OpenParenthesis = 3;
    public const int CloseParenthesis = 4;
    public const int EndSubReservedWord = 5;
    public const int EndFunctionReservedWord = 6;
    public const int EndPropertyReservedWord = 7;
    public const int Punctuation = 8;
    public const int NativeType = 9;
    public const int Boolean = 10;
    public const int ReservedWordOperator = 11;
    public const int ReservedWord = 12;
    public const int Identifier = 13;
    public const int Operator = 14;
    public const int RealNumber = 15;
    public const int IntegerNumber = 16;
    public const int HexIntegerNumber = 17;
    public const int StringDefault = 18;
    public const int StringStart = 19;
    public const int StringEnd = 20;
    public const int StringEscapedCharacter = 21;
    public const int StringDefaultToken2 = 22;
    public const int CommentDefault = 23;
    public const int CommentStart = 24;
    public const int CommentEnd = 25;
    public const int PreProcessorDirectiveDefault = 26;
    public const int RegionPreProcessorDirectiveStart = 27;
    public const int PreProcessorDirectiveEnd = 28;
    public const int EndRegionPreProcessorDirectiveStart = 29;

    /// <summary>
    /// Gets the minimum ID provided by the object.
    /// </summary>
    /// <value>The minimum ID provided by the object.</value>
    public override int MinId {
      get { return Whitespace; }
    }

    /// <summary>
    /// Gets the maximum ID provided by the object.
    /// </summary>
    /// <value>The maximum ID provided by the object.</value>
    public override int MaxId {
      get { return EndRegionPreProcessorDirectiveStart; }
    }

    /// <summary>
    /// Indicates whether the specified ID is within the provider's range of IDs.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is within the provider's range of IDs; otherwise, <c>false</c>.
    /// </returns>
    public override bool ContainsId(int id) {
      return ((id >= this.MinId) && (id <= this.MaxId));
    }

    /// <summary>
    /// Returns the description of the specified state ID.
    /// </summary>
    /// <param name="id">The state ID to retrieve a description for.</param>
    /// <returns>
    /// A description for the specified state ID.
    /// </returns>
    public override string GetDescription(int id) {
      foreach (FieldInfo field in typeof(T4PragmaTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
        if (id.Equals(field.GetValue(null))) {
          object[] attr = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
          if ((attr != null) && (attr.Length > 0))
            return ((DescriptionAttribute)attr[0]).Description;
          return field.Name;
        }
      return null;
    }

		/// <summary>
		/// Returns the name or key for the specified state ID.
		/// </summary>
		/// <param name="id">The state ID to retrieve a key or name for.</param>
		/// <returns>
		/// The name or key for the specified state ID.
		/// </returns>
		public override string GetKey(int id) {
			foreach (FieldInfo field in typeof(T4PragmaTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			return null;
		}

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="CommentDefault"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="CommentDefault"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsCommentDefaultClassificationType(int id) {
      return (id == T4PragmaTokenId.CommentDefault);
    }

    /// <summary>
    /// Indicates whether the specified ID is a <see cref="CommentStart"/> or <see cref="CommentEnd"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is a <see cref="CommentStart"/> or <see cref="CommentEnd"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsCommentDelimiterClassificationType(int id) {
      return ((id >= T4PragmaTokenId.CommentStart) && (id <= T4PragmaTokenId.CommentEnd));
    }

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="NativeType"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="NativeType"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsNativeTypeClassificationType(int id) {
      return (id == T4PragmaTokenId.NativeType);
    }

    /// <summary>
    /// Indicates whether the specified ID is a <see cref="RealNumber"/> or <see cref="HexIntegerNumber"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is a <see cref="RealNumber"/> or <see cref="HexIntegerNumber"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsNumberClassificationType(int id) {
      return ((id >= T4PragmaTokenId.RealNumber) && (id <= T4PragmaTokenId.HexIntegerNumber));
    }

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="Operator"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="Operator"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsOperatorClassificationType(int id) {
      return (id == T4PragmaTokenId.Operator);
    }

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="PreProcessorDirectiveDefault"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="PreProcessorDirectiveDefault"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPreProcessorDirectiveDefaultClassificationType(int id) {
      return ((id == T4PragmaTokenId.PreProcessorDirectiveDefault) || (id == T4PragmaTokenId.PreProcessorDirectiveEnd));
    }

    /// <summary>
    /// Indicates whether the specified ID is a <see cref="RegionPreProcessorDirectiveStart"/> or <see cref="EndRegionPreProcessorDirectiveStart"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is a <see cref="RegionPreProcessorDirectiveStart"/> or <see cref="EndRegionPreProcessorDirectiveStart"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsPreProcessorDirectiveKeywordClassificationType(int id) {
      return ((id == T4PragmaTokenId.RegionPreProcessorDirectiveStart) || (id == T4PragmaTokenId.EndRegionPreProcessorDirectiveStart));
    }

    /// <summary>
    /// Indicates whether the specified ID is a <see cref="EndSubReservedWord"/> or <see cref="Boolean"/> or <see cref="ReservedWord"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is a <see cref="EndSubReservedWord"/> or <see cref="Boolean"/> or <see cref="ReservedWord"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsReservedWordClassificationType(int id) {
      return ((id >= T4PragmaTokenId.EndSubReservedWord) && (id <= T4PragmaTokenId.EndPropertyReservedWord) || (id == T4PragmaTokenId.Boolean) || (id == T4PragmaTokenId.ReservedWord));
    }

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="ReservedWordOperator"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="ReservedWordOperator"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsReservedWordOperatorClassificationType(int id) {
      return (id == T4PragmaTokenId.ReservedWordOperator);
    }

    /// <summary>
    /// Indicates whether the specified ID is the <see cref="StringDefault"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is the <see cref="StringDefault"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsStringDefaultClassificationType(int id) {
      return (id == T4PragmaTokenId.StringDefault);
    }
    
    /// <summary>
    /// Indicates whether the specified ID is a <see cref="StringStart"/> or <see cref="StringEnd"/> classification type.
    /// </summary>
    /// <param name="id">The state ID to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the specified ID is a <see cref="StringStart"/> or <see cref="StringEnd"/> classification type; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsStringDelimiterClassificationType(int id) {
      return ((id >= T4PragmaTokenId.StringStart) && (id <= T4PragmaTokenId.StringEnd));
    }
  }
}
