/*
 * Numbers twenty Pascal token kinds from 1 to 20 and looks up a token's key and description by
 * reflection. The Is...ClassificationType helpers group raw token ids under the six
 * classifications the classification type provider supplies. Whitespace, line terminators,
 * parentheses, square braces, punctuation and every delimiter token belong to none of them, so
 * those tokens get no classification from these checks.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using QuaneniaSoftware.Text.Lexing.Implementation;


    public class PascalTokenId : TokenIdProviderBase
    {
        public const int Whitespace = 1;
        public const int LineTerminator = 2;
        public const int OpenParenthesis = 3;
        public const int CloseParenthesis = 4;
        public const int OpenSquareBrace = 5;
        public const int CloseSquareBrace = 6;
        public const int Punctuation = 7;
        public const int Keyword = 8;
        public const int Identifier = 9;
        public const int Operator = 10;
        public const int RealNumber = 11;
        public const int IntegerNumber = 12;
        public const int PrimaryStringText = 13;
        public const int PrimaryStringStartDelimiter = 14;
        public const int PrimaryStringEndDelimiter = 15;
        public const int PrimaryStringEscapedDelimiter = 16;
        public const int MultiLineCommentText = 17;
        public const int MultiLineCommentStartDelimiter = 18;
        public const int MultiLineCommentEndDelimiter = 19;
        public const int MultiLineCommentLineTerminator = 20;

        #region IsCommentClassificationType

        /// <summary>
        /// Only the body text of a multi-line comment counts. Its start and end delimiters and its
        /// line terminators return false.
        /// </summary>
        public static bool IsCommentClassificationType(int id)
        {
            switch (id)
            {
                case PascalTokenId.MultiLineCommentText:
                    return true;

                default:
                    return false;
            }
        }

        #endregion

        #region IsIdentifierClassificationType

        public static bool IsIdentifierClassificationType(int id)
        {
            switch (id)
            {
                case PascalTokenId.Identifier:
                    return true;

                default:
                    return false;
            }
        }

        #endregion

        #region IsKeywordClassificationType

        public static bool IsKeywordClassificationType(int id)
        {
            switch (id)
            {
                case PascalTokenId.Keyword:
                    return true;

                default:
                    return false;
            }
        }

        #endregion

        #region IsNumberClassificationType

        /// <summary>
        /// The range 11 to 12 covers RealNumber and IntegerNumber only because they are adjacent. A
        /// constant inserted between them would be treated as a number too.
        /// </summary>
        public static bool IsNumberClassificationType(int id)
        {
            return (id >= PascalTokenId.RealNumber) && (id <= PascalTokenId.IntegerNumber);
        }

        #endregion

        #region IsOperatorClassificationType

        public static bool IsOperatorClassificationType(int id)
        {
            switch (id)
            {
                case PascalTokenId.Operator:
                    return true;

                default:
                    return false;
            }
        }

        #endregion

        #region IsStringClassificationType

        /// <summary>
        /// Only PrimaryStringText counts as a string. The start, end and escaped delimiters return
        /// false.
        /// </summary>
        public static bool IsStringClassificationType(int id)
        {
            switch (id)
            {
                case PascalTokenId.PrimaryStringText:
                    return true;

                default:
                    return false;
            }
        }

        #endregion

        #region MinId

        public override int MinId
        {
            get { return Whitespace; }
        }

        #endregion

        #region MaxId

        /// <summary>
        /// MaxId must name the highest constant, here 20, so that ContainsId accepts every token
        /// id.
        /// </summary>
        public override int MaxId
        {
            get { return MultiLineCommentLineTerminator; }
        }

        #endregion

        #region ContainsId(int id)

        /// <summary>
        /// Accepts 1 through 20 inclusive, so 0 and 21 fail.
        /// </summary>
        public override bool ContainsId(int id)
        {
            return (id >= this.MinId) && (id <= this.MaxId);
        }

        #endregion

        #region GetDescription(int id)

        /// <summary>
        /// No constant here carries a Description attribute, so every id from 1 to 20 returns its
        /// field name, the same result as GetKey. Unknown ids return null. Every call scans all
        /// public static fields by reflection.
        /// </summary>
        public override string GetDescription(int id)
        {
            foreach (FieldInfo fieldInfo in typeof(PascalTokenId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (id.Equals(fieldInfo.GetValue(null)))
                {
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if ((attributes != null) && (attributes.Length > 0))
                        return attributes[0].Description;

                    return fieldInfo.Name;
                }
            }

            return null;
        }

        #endregion

        #region GetKey(int id)

        /// <summary>
        /// Only an int field of equal value matches, so 12 returns IntegerNumber. The method
        /// returns null when nothing matches.
        /// </summary>
        public override string GetKey(int id)
        {
            foreach (FieldInfo fieldInfo in typeof(PascalTokenId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (id.Equals(fieldInfo.GetValue(null)))
                    return fieldInfo.Name;
            }

            return null;
        }

        #endregion
    }
}
