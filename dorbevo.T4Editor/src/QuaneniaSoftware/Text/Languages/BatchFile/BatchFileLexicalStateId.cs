namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using System.ComponentModel;

	/// <summary>
	/// Identifies the lexical state of the executing lexer.
	/// </summary>
	public class BatchFileLexicalStateId : LexicalStateIdProviderBase
	{
		/// <summary>
		/// The default lexical state.
		/// </summary>
		public const int Default = 1;

		/// <summary><c>String</c>.</summary>
		[Description("Primary string")]
		public const int PrimaryString = Default + 1;

		/// <summary>The <c>Single-line Comment</c> lexical state.</summary>
		[Description("Single-line comment")]
		public const int SingleLineComment = PrimaryString + 1;
		/// <summary>
		/// Gets the maximum valid identifier.
		/// </summary>
		/// <value>An integer representing an identifier.</value>
		public override int MaxId { get { return SingleLineComment; } }

		/// <summary>
		/// Gets the minimum valid identifier.
		/// </summary>
		/// <value>An integer representing an identifier.</value>
		public override int MinId { get { return Default; } }
		
		/// <summary>
		/// Gets whether the <paramref name="id"/> is contained in the catalog.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the <paramref name="id"/> is contained in the catalog; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			// Valid IDs are the contiguous range 1 to 3, so any new lexical state must be declared
			// after SingleLineComment and MaxId moved to it, or this check rejects the new state.
			return (id >= this.MinId) && (id <= this.MaxId);
		}

		/// <summary>
		/// Returns the description associated with an identifier.  The identifier must exist in the catalog or <c>null</c> is returned.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// The name of the description of associated with the <paramref name="id"/> parameter.
		/// </returns>
		public override string GetDescription(int id) {
			// Reflection over every public static field is rebuilt on each call, so each lookup is
			// a linear scan; the only such fields here are the int constants.
			System.Reflection.FieldInfo[] fields = typeof(BatchFileLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			for (int index = 0; index < fields.Length; index++) {
				System.Reflection.FieldInfo field = fields[index];
				// The boxed int from GetValue is compared through Equals, which matches only a
				// boxed int of the same value, so a constant of another numeric type would never
				// match.
				if (id.Equals(field.GetValue(null))) {
					object[] customAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// Only the first DescriptionAttribute is used; Default has none and therefore
					// falls back to its field name.
					if ((customAttributes != null) && (customAttributes.Length > 0)) {
						return ((DescriptionAttribute)customAttributes[0]).Description;
					}
					else {
						return field.Name;
					}
				}
			}
			// Reached for IDs outside the catalog, such as 0 or 4, so callers must expect null
			// rather than an exception.
			return null;
		}

		/// <summary>
		/// Returns the key associated with an identifier.  The identifier must exist in the catalog or <c>null</c> is returned.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// The name of the key associated with the <paramref name="id"/> parameter.
		/// </returns>
		public override string GetKey(int id) {
			System.Reflection.FieldInfo[] fields = typeof(BatchFileLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			for (int index = 0; index < fields.Length; index++) {
				System.Reflection.FieldInfo field = fields[index];
				if (id.Equals(field.GetValue(null))) {
					// Returns the constant's field name, for example "PrimaryString" for 2,
					// independent of any Description attribute.
					return field.Name;
				}
			}
			return null;
		}
	}
}
