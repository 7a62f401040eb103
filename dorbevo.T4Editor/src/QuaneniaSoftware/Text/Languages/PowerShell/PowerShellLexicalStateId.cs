using QuaneniaSoftware.Text.Lexing.Implementation;
using System;
using System.ComponentModel;
using System.Reflection;
namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>Contains the IDs for lexical states in the PowerShell language.</summary>
	/// <preliminary />
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellLexicalStateId : LexicalStateIdProviderBase
	{
		/// <summary>Indicates the default lexical state.</summary>
		public const int Default = 1;

        /// <summary>Lexical state that occurs within a delimited string that can expand escape sequences and interpret embedded variables.</summary>
        [Description("Primary string")]
        public const int PrimaryString = 2;

        /// <summary>Lexical state that occurs within a delimited string that cannot expand escape sequences and uses ’strings-as-is’ mode.</summary>
        [Description("Alternate string")]
        public const int AlternateString = 3;

        /// <summary>Lexical state that occurs within a single-line comment.</summary>
        [Description("Single-line comment")]
        public const int SingleLineComment = 4;


		/// <summary>
		/// Returns the minimum valid lexical state identifier for the associated language.
		/// </summary>
		/// <value>The minimum valid lexical state identifier for the associated language.</value>
		public override int MinId
		{
			get
			{
				// Lexical state identifiers start at 1, matching Default.
				return 1;
			}
		}
		
		/// <summary>
		/// Returns the maximum valid lexical state identifier for the associated language.
		/// </summary>
		/// <value>The maximum valid lexical state identifier for the associated language.</value>
		public override int MaxId
		{
			get
			{
				// Must equal the largest state constant, SingleLineComment; adding a state without
				// raising this leaves the new id rejected by ContainsId.
				return 4;
			}
		}
		
		/// <summary>
		/// Determines whether the lexical state is valid for a given lexical state id.
		/// </summary>
		/// <param name="id">The lexical state id to check.</param>
		/// <returns>
		/// <b>true</b> if the given lexical state id is valid for this lexical state identifier provider; otherwise, <b>false</b>.
		/// </returns>
		public override bool ContainsId(int id)
		{
			// The range check assumes the identifiers are contiguous from MinId to MaxId with no
			// gaps.
			return (id >= this.MinId) && (id <= this.MaxId);
		}
		
		/// <summary>
		/// Gets the description for a given lexical state id.
		/// </summary>
		/// <param name="id">The lexical state id.</param>
		/// <returns>The description for a given lexical state id.</returns>
		public override string GetDescription(int id)
		{
			// A linear reflection scan over the public static fields runs on every call; the boxed
			// constant is compared through Equals, which matches only int values.
			foreach (FieldInfo tokenIdFieldInfo in typeof(PowerShellLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (id.Equals(tokenIdFieldInfo.GetValue(null)))
				{
					object[] descriptionAttributes = tokenIdFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// Falls back to the field name when a state has no Description attribute, as
					// Default does.
					if ((descriptionAttributes != null) && (descriptionAttributes.Length > 0))
						return ((DescriptionAttribute)descriptionAttributes[0]).Description;
					else
						return tokenIdFieldInfo.Name;
				}
			}

			// Returns null for an id that matches no constant, including 0 and anything above 4.
			return null;
		}
		
		/// <summary>
		/// Gets the key for a given lexical state id.
		/// </summary>
		/// <param name="id">The lexical state id.</param>
		/// <returns>The key for a given lexical state id.</returns>
		public override string GetKey(int id)
		{
			foreach (FieldInfo tokenIdFieldInfo in typeof(PowerShellLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (id.Equals(tokenIdFieldInfo.GetValue(null)))
					return tokenIdFieldInfo.Name;

			// Returns null when no constant has this value.
			return null;
		}
	}
}
