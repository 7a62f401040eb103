namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using System.ComponentModel;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Provides lexical state ID constants for a C# language.
	/// </summary>
	/// <remarks>
	/// These values may be used in conjunction with a <see cref="SimpleLexer"/> or <see cref="Scanner"/>.
	/// </remarks>
	public class CSharpLexicalStateId : LexicalStateIdProviderBase
	{
		/// <summary>
		/// Language default.
		/// </summary>
		[Description("Default")]
		public const int Default = 10000;

		/// <summary>
		/// XML documentation comment embedded in the text.
		/// </summary>
		[Description("Documentation Comment")]
		public const int DocumentationComment = 10001;

		/// <summary>
		/// Preprocessor directive embedded in the text.
		/// </summary>
		[Description("Preprocessor Directive")]
		public const int PreprocessorDirective = 10002;

		/// <summary>
		/// Returns the minimum valid ID.
		/// </summary>
		public override int MinId
		{
			get
			{
				// The lowest constant bounds the range, so a new state added below Default must
				// also become the minimum here.
				return Default;
			}
		}

		/// <summary>
		/// Returns the maximum valid ID.
		/// </summary>
		public override int MaxId
		{
			get
			{
				// The highest constant bounds the range; a new state above PreprocessorDirective
				// must replace it here or ContainsId will reject it.
				return PreprocessorDirective;
			}
		}

		/// <summary>
		/// Returns whether the provider contains the specified ID.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		/// <returns>
		/// <c>True</c> if the ID exists; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id)
		{
			// Treats every value between the bounds as valid, so the constants must stay
			// contiguous, for example 10000 to 10002 gives exactly three IDs.
			return ((id >= MinId) && (id <= MaxId));
		}

		/// <summary>
		/// Returns the description for the specified ID.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <returns>The description.</returns>
		public override string GetDescription(int id)
		{
			// Scans the public static fields by reflection, so any other public static int field
			// would also be matched and described.
			foreach (System.Reflection.FieldInfo field in typeof(CSharpLexicalStateId).GetFields(System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				object value = field.GetValue(null);
				// Comparing through Equals on the boxed field value only matches int fields; a
				// field of another numeric type with the same number never matches.
				if (id.Equals(value))
				{
					object[] descriptionAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((descriptionAttributes != null) && (descriptionAttributes.Length > 0))
						return ((DescriptionAttribute)(descriptionAttributes[0])).Description;

					// Falls back to the field name when a constant has no Description attribute.
					return field.Name;
				}
			}
			
			// An ID with no matching constant yields null rather than throwing.
			return null;
		}

		/// <summary>
		/// Returns the key for the ID.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <returns>The key.</returns>
		public override string GetKey(int id)
		{
			foreach (System.Reflection.FieldInfo field in typeof(CSharpLexicalStateId).GetFields(System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				object value = field.GetValue(null);
				if (id.Equals(value))
					return field.Name;
			}

			return null;
		}
	}
}
