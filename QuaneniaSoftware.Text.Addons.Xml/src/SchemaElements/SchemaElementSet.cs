/*
 * Holds XML schema elements as a set, so adding one already present changes nothing, and carries a
 * qualified name that only this class can assign.
 */
#define CODE_ANALYSIS

namespace SchemaElements
{
	internal class SchemaElementSet : System.Collections.Generic.HashSet<System.Xml.Schema.XmlSchemaElement>
	{
		private System.Xml.XmlQualifiedName qualifiedName;

		/// <summary>
		/// The attribute stays in the compiled assembly only because CODE_ANALYSIS is defined at
		/// the top of this file.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public System.Xml.XmlQualifiedName QualifiedName
		{
			get
			{
				return qualifiedName;
			}
			private set
			{
				qualifiedName = value;
			}
		}
	}
}
