namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	using System;

	/// <summary>
	/// Stores Xml-related <see cref="int"/> lexical state IDs and provides helper methods.
	/// </summary>
	public class XmlLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase
	{

		// Lexer States

		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Default = 1;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTag = 2;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeDoubleQuoteValue = 3;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeSingleQuoteValue = 4;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int EndTag = 5;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Comment = 6;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int ProcessingInstruction = 7;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclaration = 8;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationInternalSubset = 9;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Declaration = 10;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CDataSection = 11;

		/********************************************/
		/* Range / Checking / Description Methods   */
		/********************************************/

		/// <summary>Gets the minimum <see cref="int"/> value identifiers for this provider can represent.</summary>
		/// <value>An <see cref="int"/> value.</value>
		public override int MinId
		{
			// Must name the lowest state, so ContainsId(0) is false while ContainsId(1) is true.
			get { return QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlLexicalStateId.Default; }
		}

		/// <summary>Gets the maximum <see cref="int"/> value identifiers for this provider can represent.</summary>
		/// <value>An <see cref="int"/> value.</value>
		public override int MaxId
		{
			// Must name the highest state. A state added after CDataSection needs this updated, or
			// ContainsId rejects it.
			get { return QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlLexicalStateId.CDataSection; }
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified identifier is known to this provider.</summary>
		/// <param name="id">An <see cref="int"/> value.</param>
		/// <returns><c>true</c> if the specified identifier is known to this provider; otherwise, <c>false</c>.</returns>
		public override bool ContainsId(int id)
		{
			// This holds only while the IDs run without gaps from Default to CDataSection. An ID
			// added in a gap would pass here with no field behind it, and GetKey and
			// GetDescription would return null.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>Returns a readable description of the lexical state.</summary>
		/// <param name="id">An <see cref="int"/> value.</param>
		/// <returns>A string containing a readable description of the lexical state.</returns>
		public override string GetDescription(int id)
		{
			// Get the field info
			System.Reflection.FieldInfo[] fields = typeof(QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			// Reflection runs on every call, so repeated lookups cost a field scan each time. The
			// first field whose value matches wins.
			foreach (System.Reflection.FieldInfo field in fields)
			{
				// Int32.Equals(object) is true only for a boxed int with the same value, so a
				// field of any other type never matches.
				if (id.Equals(field.GetValue(null)))
				{
					// Check for description attribute
					object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					// A Description attribute, when present, overrides the field name. Without
					// one, GetKey and GetDescription return the same text.
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					return field.Name;
				}
			}

			// Return null if lookup fails
			return null;
		}

		/// <summary>Returns the key for the specified identifier.</summary>
		/// <param name="id">An <see cref="int"/> value.</param>
		/// <returns>A string containing the key for the identifier.</returns>
		public override string GetKey(int id)
		{
			// Get the field info
			System.Reflection.FieldInfo[] fields = typeof(QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			foreach (System.Reflection.FieldInfo field in fields)
			{
				// Returns the constant's name, for example 6 gives "Comment". An ID outside 1 to
				// 11 falls through to null.
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}

			// Return null if lookup fails
			return null;
		}

	}
}
