using System;
using System.ComponentModel;
using QuaneniaSoftware.Text.Lexing;
using System.Reflection;

namespace QuaneniaSoftware.Text.Languages.Php {

	///  <summary>Describes all lexer state identifiers for the <see cref="PhpSyntaxLanguage" />.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase {
		
		public const int Default = 1;		[Description("Primary string")]
		public const int PrimaryString = 2;		[Description("Alternate string")]
		public const int AlternateString = 3;		[Description("Single-line comment")]
		public const int SingleLineComment = 4;		[Description("Multi-line comment")]
		public const int MultiLineComment = 5;
		
		/// <summary>Gets the minimum valid state identifier value.</summary>
		public override int MinId { get { return 1; } }

		/// <summary>Gets the maximum valid state identifier value.</summary>
		public override int MaxId { get { return 5; } }

		/// <summary>Determines whether the specified ID is contained.</summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The status indicating whether the identifier is contained in the provider.</returns>
		public override bool ContainsId(int id) {
			return ((id >= MinId) && (id <= MaxId));
		}

		/// <summary>Gets the description for the specified identifier.</summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The description for the specified identifier.</returns>
		public override string GetDescription(int id) {
			Type providerType = typeof(PhpLexicalStateId);
			FieldInfo[] fields = providerType.GetFields(BindingFlags.Static | BindingFlags.Public);
			for (int index = 0; index < fields.Length; index++) {
				FieldInfo field = fields[index];
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0)) return ((DescriptionAttribute)attributes[0]).Description;
					return field.Name;
				}
			}
			return null;
		}

		/// <summary>Gets the key for the specified identifier.</summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The key for the specified identifier.</returns>
		public override string GetKey(int id) {
			Type providerType = typeof(PhpLexicalStateId);
			FieldInfo[] fields = providerType.GetFields(BindingFlags.Static | BindingFlags.Public);
			for (int index = 0; index < fields.Length; index++) {
				FieldInfo field = fields[index];
				if (id.Equals(field.GetValue(null))) return field.Name;
			}
			return null;
		}		
	}
}
