namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using System;

	/// <summary>
	/// Stores Xml-related <see cref="System.Int32"/> token identifiers and provides helper methods.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "13.1.581.0")]
	public class XmlTokenId : TokenIdProviderBase
	{

		// Token Type Constants

		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Default = 12000;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Entity = 12001;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Identifier = 12002;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int Whitespace = 12003;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagText = 12004;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagStartDelimiter = 12005;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagEndDelimiter = 12006;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagName = 12007;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeName = 12008;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagNextTagStartDelimiter = 12009;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeValueText = 12010;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeValueStartDelimiter = 12011;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int StartTagAttributeValueEndDelimiter = 12012;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int EndTagText = 12013;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int EndTagStartDelimiter = 12014;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int EndTagEndDelimiter = 12015;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CommentText = 12016;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CommentStartDelimiter = 12017;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CommentEndDelimiter = 12018;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int ProcessingInstructionText = 12019;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int ProcessingInstructionStartDelimiter = 12020;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int ProcessingInstructionEndDelimiter = 12021;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DeclarationText = 12022;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DeclarationStartDelimiter = 12023;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DeclarationEndDelimiter = 12024;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CDataSectionText = 12025;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CDataSectionStartDelimiter = 12026;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int CDataSectionEndDelimiter = 12027;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationStartDelimiter = 12028;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationEndDelimiter = 12029;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationInternalSubsetText = 12030;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationInternalSubsetStartDelimiter = 12031;
		/// <summary>Represents a <see cref="System.Int32"/></summary>
		public const int DocTypeDeclarationInternalSubsetEndDelimiter = 12032;

		/********************************************/
		/* Range / Checking / Description Methods   */
		/********************************************/

		/// <summary>Gets the minimum <see cref="System.Int32"/> value identifiers for this provider can represent.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		public override int MinId
		{
			get { return QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.Default; }
		}

		/// <summary>Gets the maximum <see cref="System.Int32"/> value identifiers for this provider can represent.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		public override int MaxId
		{
			get { return QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.DocTypeDeclarationInternalSubsetEndDelimiter; }
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified identifier is known to this provider.</summary>
		/// <param name="id">An <see cref="System.Int32"/> value.</param>
		/// <returns><c>true</c> if the specified identifier is known to this provider; otherwise, <c>false</c>.</returns>
		public override bool ContainsId(int id)
		{
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>Returns a readable description of the token type.</summary>
		/// <param name="id">An <see cref="System.Int32"/> value.</param>
		/// <returns>A string containing a readable description of the token type.</returns>
		public override string GetDescription(int id)
		{
			// Get the field info
			System.Reflection.FieldInfo[] fields = typeof(QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			foreach (System.Reflection.FieldInfo field in fields)
			{
				if (id.Equals(field.GetValue(null)))
				{
					// Check for description attribute
					object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					return field.Name;
				}
			}

			// Return null if lookup fails
			return null;
		}

		/// <summary>Returns the key for the specified identifier.</summary>
		/// <param name="id">An <see cref="System.Int32"/> value.</param>
		/// <returns>A string containing the key for the identifier.</returns>
		public override string GetKey(int id)
		{
			// Get the field info
			System.Reflection.FieldInfo[] fields = typeof(QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			foreach (System.Reflection.FieldInfo field in fields)
			{
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}

			// Return null if lookup fails
			return null;
		}

		/*************************************************/
		/* Language-Specific Lexical Analysis Methods    */
		/*************************************************/

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml attribute.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml attribute; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlAttributeClassificationType(int id)
		{
			return (id == StartTagAttributeName);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml attribute value.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml attribute value; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlAttributeValueClassificationType(int id)
		{
			return (id == StartTagAttributeValueText);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml cData section.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml cData section; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlCDataSectionClassificationType(int id)
		{
			return (id == CDataSectionText);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml comment.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml comment; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlCommentClassificationType(int id)
		{
			return (id == CommentText);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml declaration.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml declaration; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlDeclarationClassificationType(int id)
		{
			return (id == DeclarationText);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml delimiter.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml delimiter; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlDelimiterClassificationType(int id)
		{
			return ((id >= StartTagStartDelimiter) && (id <= StartTagEndDelimiter) ||
				(id == StartTagNextTagStartDelimiter) ||
				(id >= EndTagStartDelimiter) && (id <= EndTagEndDelimiter) ||
				(id >= ProcessingInstructionStartDelimiter) && (id <= ProcessingInstructionEndDelimiter) ||
				(id >= DeclarationStartDelimiter) && (id <= DeclarationEndDelimiter) ||
				(id >= CDataSectionStartDelimiter) && (id <= DocTypeDeclarationEndDelimiter) ||
				(id >= DocTypeDeclarationInternalSubsetStartDelimiter) && (id <= DocTypeDeclarationInternalSubsetEndDelimiter));
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml entity.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml entity; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlEntityClassificationType(int id)
		{
			return (id == Entity);
		}

		public static bool IsXmlNameClassificationType(int id)
		{
			return (id == StartTagName || id == EndTagText);
		}

		/// <summary>Returns a <see cref="bool"/> indicating if the specified token ID represents a Xml processing instruction.</summary>
		/// <value>An <see cref="System.Int32"/> value.</value>
		/// <returns>
		/// <c>true</c> if the specified token ID represents a Xml processing instruction; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsXmlProcessingInstructionClassificationType(int id)
		{
			return (id == ProcessingInstructionText);
		}

	}
}
