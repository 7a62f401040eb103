using QuaneniaSoftware.Text.Lexing.Implementation;
using System;
using System.ComponentModel;
using System.Reflection;

namespace QuaneniaSoftware.Text.Languages.Lua {
	/// <summary>
	/// Identifies lexical states used by LuaLexer.
	/// </summary>
	public class LuaLexicalStateId : LexicalStateIdProviderBase {
		
		/// <summary>
		/// Ids run from 1 to 6 without gaps; MinId, MaxId and ContainsId assume this contiguous
		/// range, so a new state must extend it and update MaxId.
		/// </summary>
		public const int Default = 1;
		public const int SingleQuoteString = 2;
		public const int DoubleQuoteString = 3;
		public const int LongBracketString = 4;
		public const int MultiLineComment = 5;
		public const int SingleLineComment = 6;
		
		/// <summary>
		/// Gets the minimum value for valid lexical state identifiers.
		/// </summary>
		public override int MinId { get { return LuaLexicalStateId.Default; } }
		
		/// <summary>
		/// Gets the maximum value for valid lexical state identifiers.
		/// </summary>
		public override int MaxId { get { return LuaLexicalStateId.SingleLineComment; } }
		
		/// <summary>
		/// Determines whether the specified lexical state identifier belongs to the provider.
		/// </summary>
		/// <param name="id">The identifier to check.</param>
		/// <returns>
		/// <see langword="true"/> if the lexical state identifier belongs to the provider; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool ContainsId(int id) {
			// Any id outside 1 to 6 is reported as not belonging to this provider.
			return ((id >= LuaLexicalStateId.Default) && (id <= LuaLexicalStateId.SingleLineComment));
		}
		
		/// <summary>
		/// Returns a description for the specified lexical state identifier.
		/// </summary>
		/// <param name="id">The identifier for which to return the description.</param>
		/// <returns>The description for the specified lexical state identifier.</returns>
		public override string GetDescription(int id) {

			// Reflection finds the public static fields, which are the id constants, so adding a
			// constant makes it describable with no other change.
			FieldInfo[] fields = typeof(LuaLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int i = 0; i < fields.Length; i++) {
				FieldInfo field = fields[i];
				// Boxed int comparison: only an int field whose value equals id matches.
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// A DescriptionAttribute on a constant overrides the text; without one the
					// field name is used.
					if ((attributes != null) && (attributes.Length > 0))
						return ((DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			// An id with no matching constant yields null rather than an exception.
			return null;
		}
		
		/// <summary>
		/// Returns a non-localized, non-display friendly key string suitable for serializing for the specified lexical state identifier.
		/// </summary>
		/// <param name="id">The identifier for which to return the key string.</param>
		/// <returns>The key string for the specified lexical state identifier.</returns>
		public override string GetKey(int id) {
			
			// The key is always the field name, so renaming a constant changes the serialized key.
			FieldInfo[] fields = typeof(LuaLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int i = 0; i < fields.Length; i++) {
				FieldInfo field = fields[i];
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}
			// Unknown ids return null.
			return null;
		}
		
	}
	
}
