using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	internal static class NameFormatter {
		/// <summary>
		/// Lookup ignores case, so "integer" and "INTEGER" both map to System.Int32.
		/// </summary>
		private static readonly Dictionary<string, string> intrinsicTypeNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
			{ "Boolean", "System.Boolean" }, { "Byte", "System.Byte" }, { "Char", "System.Char" }, { "Date", "System.DateTime" },
			{ "Decimal", "System.Decimal" }, { "Double", "System.Double" }, { "Integer", "System.Int32" }, { "Long", "System.Int64" },
			{ "Object", "System.Object" }, { "SByte", "System.SByte" }, { "Short", "System.Int16" }, { "Single", "System.Single" },
			{ "String", "System.String" }, { "UInteger", "System.UInt32" }, { "ULong", "System.UInt64" }, { "UShort", "System.UInt16" }
		};

		public static string NormalizeName(string keyword) {
			string typeName;
			// Surrounding whitespace is trimmed first; a null or unknown keyword gives null.
			return ((keyword != null) && intrinsicTypeNames.TryGetValue(keyword.Trim(), out typeName)) ? typeName : null;
		}

		public static bool IsKeywordTokenId(int id) {
			// Keyword token ids must form one unbroken range between these two members, or ids
			// outside it are missed.
			return (id >= VBTokenId.ContextualKeywordAggregate) && (id <= VBTokenId.KeywordXor);
		}

		public static bool IsLiteralTokenId(int id) {
			return (id >= VBTokenId.LiteralDecimalInteger) && (id <= VBTokenId.LiteralXml);
		}

		public static string Format(string modifier, bool isTypeDeclaration) {
			return modifier;
		}
	}
}
