using GeneratedCode = global::System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace QuaneniaSoftware.Text.Languages.C
{

	/// <summary>
	/// Represents a set of unique lexical state ID constants and alternate values for the language.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase
	{
		/// <summary>
		/// Represents the default lexical state.
		/// </summary>
		public const int Default = 1;

		/// <summary>
		/// Represents the character lexical state.
		/// </summary>
		public const int Character = 2;

		/// <summary>
		/// Represents the string lexical state.
		/// </summary>
		public const int String = 3;

		/// <summary>
		/// Represents the comment lexical state.
		/// </summary>
		public const int Comment = 4;

		/// <summary>
		/// Represents the multi-line comment lexical state.
		/// </summary>
		public const int MultiLineComment = 5;

		/// <summary>
		/// Represents the preprocessor directive lexical state.
		/// </summary>
		public const int PreprocessorDirective = 6;

		/// <summary>
		/// Represents the preprocessor directive comment lexical state.
		/// </summary>
		public const int PreprocessorDirectiveComment = 7;

		/// <summary>
		/// Represents the include directive lexical state.
		/// </summary>
		public const int IncludeDirective = 8;

		/// <summary>
		/// Represents the path spec lexical state.
		/// </summary>
		public const int PathSpec = 9;

		/// <summary>
		/// Represents the pragma directive lexical state.
		/// </summary>
		public const int PragmaDirective = 10;

		/// <summary>
		/// Gets a value specifying the smallest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.LexicalStateId" />.
		/// </summary>
		/// <value>
		/// A value specifying the smallest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.LexicalStateId" />.
		/// </value>
		public override int MinId
		{
			get
			{
				return CLexicalStateId.Default;
			}
		}
		
		/// <summary>
		/// Gets a value specifying the largest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.LexicalStateId" />.
		/// </summary>
		/// <value>
		/// A value specifying the largest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.LexicalStateId" />.
		/// </value>
		public override int MaxId
		{
			get
			{
				return CLexicalStateId.PragmaDirective;
			}
		}
		
		/// <summary>
		/// Determines whether the specified identifier is contained within this provider.
		/// </summary>
			/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the identifier is contained within this provider; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id)
		{
			return
				(id >= this.MinId) &&
				(id <= this.MaxId);
		}
		
		/// <summary>
		/// Returns a suitable description of the specified identifier.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// The description.
		/// </returns>
		public override string GetDescription(int id)
		{
			System.Reflection.FieldInfo[] e = typeof(CLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			int p = 0;

			// Find by id
			for (; (p < e.Length); p++)
			{
				System.Reflection.FieldInfo d = e[p];
				if (id.Equals(d.GetValue(null)))
				{
					object[] m = d.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((m != null) && (m.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)m[0]).Description;
					else
						return d.Name;
				}
			}

			return null;
		}
		
		/// <summary>
		/// Returns the key for the specified id;  otherwise, <c>null</c>.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// The key if the value is found; otherwise, <c>null</c>.
		/// </returns>
		public override string GetKey(int id)
		{
			System.Reflection.FieldInfo[] e = typeof(CLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			for (int p = 0; (p < e.Length); p++)
			{
				System.Reflection.FieldInfo d = e[p];
				if (id.Equals(d.GetValue(null)))
					return d.Name;
			}

			return null;
		}
	}
}
