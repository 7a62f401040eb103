namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Represents the ids of all the lexical states in the Assembly language.
	/// </summary>
	public class AssemblyLexicalStateId : LexicalStateIdProviderBase
	{
		/// <summary>
		/// The id for the default state.
		/// </summary>
		public const int Default = 1;
		/// <summary>
		/// The id for the <b>PrimaryString</b> state.
		/// </summary>
		[Description("Primary string")]
		public const int PrimaryString = 2;
		/// <summary>
		/// The id for the <b>AlternateString</b> state.
		/// </summary>
		[Description("Alternate string")]
		public const int AlternateString = 3;
		/// <summary>
		/// The id for the <b>SingleLineComment</b> state.
		/// </summary>
		[Description("Single-line comment")]
		public const int SingleLineComment = 4;
		
		/// <summary>
		/// Gets the minimum valid id.
		/// </summary>
		/// <value>The minimum valid id.</value>
		public override int MinId { 
			// Ids run contiguously from Default (1) up to SingleLineComment (4), so the range
			// check in ContainsId covers every declared state; a new state must take the next
			// number and become MaxId.
			get { return Default; }
		}

		/// <summary>
		/// Gets the maximum valid id.
		/// </summary>
		/// <value>The maximum valid id.</value>
		public override int MaxId { 
			// Must stay the highest state constant; a state numbered above it would be reported as
			// not contained.
			get { return SingleLineComment; }
		}
	
		/// <summary>
		/// Returns a value indicating whether this <see cref="IIdProvider">id provider</see> contains the specified id.
		/// </summary>
		/// <param name="id">The contextual keyword id.</param>
		/// <returns>
		/// <c>true</c> if this <see cref="IIdProvider">id provider</see> contains the specified id; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			// Range test rather than a lookup, valid only while the ids 1 to 4 have no gaps.
			return ((id >= MinId) && (id <= MaxId));
		}
		
		/// <summary>
		/// Gets the description for the specified id.
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The description for the specified id.</returns>
		public override string GetDescription(int id) {
			// FlattenHierarchy also yields public static fields of base classes, so any inherited
			// constant with a matching int value could be matched first.
			foreach (FieldInfo field in typeof(AssemblyLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)) {
				// id is boxed and compared with the boxed field value, so only int constants can
				// match; fields of another type never equal an int.
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// Default has no Description attribute, so its description falls back to the
					// field name "Default".
					if ((attributes != null) && (attributes.Length > 0))
						return ((DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			
			// Ids that match no field, such as 0, give null rather than throwing.
			return null;
		}
		
		/// <summary>
		/// Gets the key for the specified id.
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The key for the specified id.</returns>
		public override string GetKey(int id) {
			// Same reflection scan as GetDescription; the key is always the field name, never the
			// Description text.
			foreach (FieldInfo field in typeof(AssemblyLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)) {
				if (id.Equals(field.GetValue(null))) {
					return field.Name;
				}
			}
			
			// Unknown ids give null.
			return null;
		}
	}
}
