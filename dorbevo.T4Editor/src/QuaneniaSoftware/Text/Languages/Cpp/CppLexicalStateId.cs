namespace QuaneniaSoftware.Text.Languages.Cpp
{
	using System;
	using System.Reflection;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppLexicalStateId : LexicalStateIdProviderBase {
		
		// Constants
		public const int Default = 1;
		public const int Character = 2;
		public const int String = 3;
		public const int Comment = 4;
		public const int MultiLineComment = 5;
		public const int PreprocessorDirective = 6;
		public const int PreprocessorDirectiveComment = 7;
		public const int IncludeDirective = 8;
		public const int PathSpec = 9;
		public const int PragmaDirective = 10;
		
		/// <summary>
		/// Gets the minimum ID for this provider.
		/// </summary>
		public override int MinId {
			get { return 1; }
		}

		/// <summary>
		/// Gets the maximum ID for this provider.
		/// </summary>
		public override int MaxId {
			get { return 10; }
		}

		/// <summary>
		/// Returns a value indicating whether the specified ID is contained in this provider.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		/// <returns><see langword="true"/> if the identifier is contained by the provider; otherwise, <see langword="false"/>.</returns>
		public override bool ContainsId(int id) {
			return ((id >= MinId) && (id <= MaxId));
		}
		
		/// <summary>
		/// Gets the description of the specified identifier.
		/// </summary>
		/// <param name="id">The ID for which to obtain a description.</param>
		/// <returns>The description of the specified ID.</returns>
		public override string GetDescription(int id) {
			foreach (FieldInfo fieldInfo in typeof(CppLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public))
				if (id.Equals(fieldInfo.GetValue(null))) {
					object[] attribs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attribs != null) && (attribs.Length > 0))
						return ((DescriptionAttribute)attribs[0]).Description;
					else
						return fieldInfo.Name;
				}
				
			return null;
		}

		/// <summary>
		/// Gets the name of the specified identifier.
		/// </summary>
		/// <param name="id">The ID for which to obtain a name</param>
		/// <returns>The name of the specified ID.</returns>
		public override string GetKey(int id) {		
			foreach (FieldInfo fieldInfo in typeof(CppLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public))
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
				
			return null;
		}
		
	}
}
