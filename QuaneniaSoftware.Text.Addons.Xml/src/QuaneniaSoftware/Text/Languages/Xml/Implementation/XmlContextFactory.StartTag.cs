using QuaneniaSoftware.Text;
using App.Schema;
using Localization;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	public partial class XmlContextFactory
	{
		/// <summary>
		/// Reads the start tag that ends at the reader's token backwards to its start delimiter and leaves the reader there.
		/// </summary>
		/// <param name="reader">An <see cref="ITextSnapshotReader"/> on the token that ends the start tag.</param>
		/// <returns>The <see cref="ElementInfo"/> of the start tag.</returns>
		private static ElementInfo ReadStartTagPrefixedNamespace(ITextSnapshotReader reader)
		{
			ElementInfo element = new ElementInfo();
			string attributeValue = null;
			while ((reader.Token != null) && (reader.Token.Id != XmlTokenId.StartTagStartDelimiter))
			{
				switch (reader.Token.Id)
				{
					case XmlTokenId.StartTagName:
						element.StartTagNameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
						break;
					case XmlTokenId.StartTagAttributeValueText:
						attributeValue = reader.TokenText;
						break;
					case XmlTokenId.StartTagAttributeName:
						AttributeInfo attribute = new AttributeInfo();
						attribute.NameSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
						element.Attributes.Insert(0, attribute);
						string trimmedName = reader.TokenText.Trim();
						if ((attributeValue != null) && trimmedName.StartsWith(StringLookup.GetString(5277), System.StringComparison.Ordinal))
							AnalyzeNamespaceDeclaration(element, trimmedName, attributeValue.Trim());
						attributeValue = null;
						break;
				}
				if (!reader.GoToPreviousToken())
					break;
			}
			return element;
		}
	}
}
