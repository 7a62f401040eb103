// Strongly-typed access to the plain strings of the domain model's resources (GeneratedCode/DomainModelResx.resx).
namespace dorbevo.Modelling.Components
{
	internal static class Resources
	{
		/// <summary>
		/// The lookup runs on every access; a key missing from the resources gives null.
		/// </summary>
		private static string S(string key) { return ComponentsDesignerDomainModel.SingletonResourceManager.GetString(key); }
		/// <summary>
		/// These constants are copied into the code that uses them, so changing a value means
		/// recompiling those callers.
		/// </summary>
		internal const string DomainModelAttributeVersion = "dslVersion";
		internal const string VersionStringFormat = "1.0.0.0";
		internal const string XmlDeclarationEncoding = "encoding";
		internal const string InvalidOperationExceptionTransactionActive = "InvalidOperationExceptionTransactionActive";
		internal const string MissingRelSerializerException = "relSerializer";
		internal const string MissingSourceRolePlayerException = "sourceRolePlayer";
		internal const string SerializationDiagramFileNameCannotBeNull = "diagramFileName";
		/// <summary>
		/// Looked up on every access, in the current UI culture.
		/// </summary>
		internal static string TransactionDeserializeRootElementDiagram { get { return S("TransactionDeserializeRootElementDiagram"); } }
	}

	// Names of the port shapes' image fields and the keys of their images.
	internal static class Strings
	{
		internal const string PropertyNameOutPortShapeImageField = "OutPortImage";
	}

	namespace Design
	{
		internal static class TreeControlMetaData
		{
			internal const string OutPortImage = "OutPort_bmp";
		}
	}

	namespace GeneratedCode
	{
		internal static class ResourceStrings
		{
			internal const string InPortShapeImageFieldName = "InPortImage";
			internal const string InPortShapeImagePropertyName = "InPort_bmp";
		}
	}

	namespace Dsl
	{
		internal static class SerializationResources
		{
			internal const string ComponentHasPortsXmlTag = "componentHasPorts";
			internal const string Port = "ComponentHasPorts";
		}
	}

	internal static class ComponentsDesignerHasMetadataResources
	{
		internal const string RuleExceptionElementNotPersistent = "ComponentPortShape";
	}
}
