namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	
	/// <summary>
	/// Provides lexical state constant id values for the language.
	/// </summary>
	public class VBLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase {

		/// <summary>Represents a Default lexical state section inside the Visual Basic language.</summary>
		[System.ComponentModel.Description("Default")]
		public const int Default = 11000;
		
		/// <summary>Represents an Imports Statement lexical state section inside the Visual Basic language.</summary>
		[System.ComponentModel.Description("Imports Statement")]
		public const int ImportsStatement = 11001;
		
		/// <summary>Represents an XML Namespace Imports Clause lexical state section inside the Visual Basic language.</summary>
		[System.ComponentModel.Description("XML Namespace Imports Clause")]
		public const int XmlNamespaceImportsClause = 11002;
		
		/// <summary>Represents a Documentation Comment lexical state section inside the Visual Basic language.</summary>
		[System.ComponentModel.Description("Documentation Comment")]
		public const int DocumentationComment = 11003;
		
		/// <summary>Represents a Preprocessor Directive lexical state section inside the Visual Basic language.</summary>
		[System.ComponentModel.Description("Preprocessor Directive")]
		public const int PreprocessorDirective = 11004;

		/// <summary>
		/// Gets the minimum state id value.
		/// </summary>
		/// <value>
		/// The minimum state id value.
		/// </value>
		public override int MinId {
			get { return VBLexicalStateId.Default; }
		}

		/// <summary>
		/// Gets the maximum state id value.
		/// </summary>
		/// <value>
		/// The maximum state id value.
		/// </value>
		public override int MaxId {
			// If a state is added above 11004, this must return it, or ContainsId will reject the
			// new id.
			get { return VBLexicalStateId.PreprocessorDirective; }
		}
		
		/// <summary>
		/// Returns whether the state id is contained by the instance.
		/// </summary>
		/// <param name="id">The state id.</param>
		/// <returns>
		/// <see langword="true" /> if the instance contains the state id; otherwise, <see langword="false" />.
		/// </returns>
		public override bool ContainsId(int id) {
			// The range is inclusive at both ends, 11000 through 11004. This is correct only while
			// the ids stay contiguous and Default and PreprocessorDirective remain the lowest and
			// highest.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}
		
		/// <summary>
		/// Gets the description for a state id.
		/// </summary>
		/// <param name="id">The state id.</param>
		/// <returns>
		/// The description for the state id; <see langword="null" /> if the state id is not recognized.
		/// </returns>
		public override string GetDescription(int id) {
			// Public const fields are static, so this scan also sees the five state ids. Every
			// public static field of this class is matched against the id, so a new public static
			// field of another kind could also be matched.
			foreach (System.Reflection.FieldInfo field in typeof(VBLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				// The boxed field value is compared with Int32.Equals(object), which is true only
				// for a boxed int of equal value. For example, 11003 matches DocumentationComment.
				if (id.Equals(field.GetValue(null))) {

					// Search for a description attribute and return the value if found
					object[] descriptionAttributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					// A matched field without a Description attribute falls back to its field
					// name, so GetDescription never returns null for a matched id.
					if ((descriptionAttributes != null) && (descriptionAttributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)descriptionAttributes[0]).Description;
					
					// No description was found, so just return the field name itself
					else
						return field.Name;
				}
			}

			// The state id wasn't found so return null
			return null;
		}

		/// <summary>
		/// Gets the key for a state id.
		/// </summary>
		/// <param name="id">The state id.</param>
		/// <returns>The key for the state id; <see langword="null" /> if the state id is not recognized.</returns>
		public override string GetKey(int id) {
			// This returns the name of the first matching field, so two constants sharing one
			// value would always report the first one found.
			foreach (System.Reflection.FieldInfo field in typeof(VBLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}

			// The state id wasn't found so return null
			return null;
		}
	}
}
