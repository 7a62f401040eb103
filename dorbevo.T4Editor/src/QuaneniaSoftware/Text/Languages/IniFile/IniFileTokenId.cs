using System;
using System.ComponentModel;
using System.Reflection;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
namespace QuaneniaSoftware.Text.Languages.IniFile
{
  /// <summary>
  /// Represents <c>IniFile</c> language token identifiers.
  /// </summary>
  public class IniFileTokenId : TokenIdProviderBase
  {
    
    /// <summary>Whitespace</summary>
    public const int Whitespace = 1;

    /// <summary>Line Terminator</summary>
    public const int LineTerminator = 2;

    /// <summary>Equals (=)</summary>
    public const int Equals = 3;

    /// <summary>Comma (,)</summary>
    public const int Comma = 4;

    /// <summary>Semi-Colon</summary>
    public const int SemiColon = 5;

    /// <summary>Identifier</summary>
    public const int Identifier = 6;

    /// <summary>Real Number</summary>
    public const int RealNumber = 7;

    /// <summary>Integer Number</summary>
    public const int IntegerNumber = 8;

    /// <summary>Section Text</summary>
    public const int SectionText = 9;

    /// <summary>Section Start Delimiter</summary>
    public const int SectionStartDelimiter = 10;

    /// <summary>Section End Delimiter</summary>
    public const int SectionEndDelimiter = 11;

    /// <summary>Primary String Text</summary>
    public const int PrimaryStringText = 12;

    /// <summary>Primary String Start Delimiter</summary>
    public const int PrimaryStringStartDelimiter = 13;

    /// <summary>Primary String End Delimiter</summary>
    public const int PrimaryStringEndDelimiter = 14;

    /// <summary>Primary String Escaped Delimiter</summary>
    public const int PrimaryStringEscapedDelimiter = 15;

    /// <summary>Single Line Comment Text</summary>
    public const int SingleLineCommentText = 16;

    /// <summary>Single Line Comment Start Delimiter</summary>
    public const int SingleLineCommentStartDelimiter = 17;

    /// <summary>Single Line Comment End Delimiter</summary>
    public const int SingleLineCommentEndDelimiter = 18;

    /// <inheritdoc />
    public override int MinId
    {
      get
      {
        // Must equal the smallest token constant (Whitespace); ContainsId relies on it.
        return 1;
      }
    }

    /// <inheritdoc />
    public override int MaxId
    {
      get
      {
        // Must equal the largest constant (SingleLineCommentEndDelimiter); raise it when adding a
        // token id, or ContainsId will reject the new id.
        return 18;
      }
    }

    /// <inheritdoc />
    public override bool ContainsId(int id)
    {
      // Any id from MinId through MaxId counts, so the constants must stay contiguous from 1 to 18
      // with no gaps.
      return id >= this.MinId && id <= this.MaxId;
    }

    /// <inheritdoc />
    public override string GetDescription(int id)
    {
      // Scans all public static fields on every call; the const token ids are among them, so the
      // lookup is linear in the number of constants.
      foreach (FieldInfo fieldInfo in typeof (IniFileTokenId).GetFields(BindingFlags.Static | BindingFlags.Public))
      {
        object value = fieldInfo.GetValue(null);
        // The id is boxed as an int, so only int fields with the same value match; a field of
        // another numeric type never matches.
        if (id.Equals(value))
        {
          object[] customAttributes = fieldInfo.GetCustomAttributes(typeof (DescriptionAttribute), false);
          // None of the shown constants carry a DescriptionAttribute, so the field name is what
          // comes back today.
          if (customAttributes != null && customAttributes.Length > 0)
            return ((DescriptionAttribute) customAttributes[0]).Description;
          return fieldInfo.Name;
        }
      }
      // Ids outside 1..18, for example 0 or 19, yield null instead of throwing.
      return null;
    }

    /// <inheritdoc />
    public override string GetKey(int id)
    {
      // Returns the constant's field name, e.g. 9 gives "SectionText"; it is null when no constant
      // has that value.
      foreach (FieldInfo fieldInfo in typeof (IniFileTokenId).GetFields(BindingFlags.Static | BindingFlags.Public))
      {
        object value = fieldInfo.GetValue(null);
        if (id.Equals(value))
          return fieldInfo.Name;
      }
      return null;
    }

    /// <summary>
    /// Returns whether the specified identifier represents a comment classification type.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <see langword="true" /> if <paramref name="id" /> represents a comment classification type; otherwise, <see langword="false" />.
    /// </returns>
    public static bool IsCommentClassificationType(int id)
    {
      switch (id)
      {
        // Only the comment text (16) is a comment; its delimiters 17 and 18 are not.
        case 16:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns whether the specified identifier represents an identifier classification type.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <see langword="true" /> if <paramref name="id" /> represents an identifier classification type; otherwise, <see langword="false" />.
    /// </returns>
    public static bool IsIdentifierClassificationType(int id)
    {
      switch (id)
      {
        case 6:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns whether the specified identifier represents an <c>IniFile</c> number classification type.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <see langword="true" /> if <paramref name="id" /> represents an <c>IniFile</c> number classification type; otherwise, <see langword="false" />.
    /// </returns>
    public static bool IsIniFileNumberClassificationType(int id)
    {
      // Covers RealNumber (7) and IntegerNumber (8) as one range, so the two must stay adjacent if
      // renumbered.
      if (id >= 7)
        return id <= 8;
      return false;
    }

    /// <summary>
    /// Returns whether the specified identifier represents an label classification type.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <see langword="true" /> if <paramref name="id" /> represents an label classification type; otherwise, <see langword="false" />.
    /// </returns>
    public static bool IsLabelClassificationType(int id)
    {
      switch (id)
      {
        // Only SectionText (9); the bracket delimiters 10 and 11 are excluded.
        case 9:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns whether the specified identifier represents a string classification type.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <see langword="true" /> if <paramref name="id" /> represents a string classification type; otherwise, <see langword="false" />.
    /// </returns>
    public static bool IsStringClassificationType(int id)
    {
      switch (id)
      {
        // Only PrimaryStringText (12); delimiters and escaped delimiters 13 to 15 are excluded.
        case 12:
          return true;
        default:
          return false;
      }
    }
  }
}
