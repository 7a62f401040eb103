// Resource classes the serializers and elements read their texts from, over the domain model's resources.
namespace dorbevo.Modelling.StateDiagrams
{
	using System.Resources;

	/// <summary>
	/// Only StateGraph_Could_Not_Be_Determined goes through the resource manager; every other
	/// property here returns fixed text that does not change with culture or resource files.
	/// </summary>
	internal static class ResourceStrings
	{
		/// <summary>
		/// ResourceManager.GetString looks the name up for the current UI culture and returns null
		/// when no resource has that name, so a missing entry gives callers null rather than an
		/// exception.
		/// </summary>
		private static string Get(string name) { return StateDiagramsDomainModel.SingletonResourceManager.GetString(name); }

		internal static string StateGraph_Could_Not_Be_Determined { get { return Get("StateGraph_Could_Not_Be_Determined"); } }
		internal static string AbstractImageShapeElementName { get { return "AbstractImageShape"; } }
		/// <summary>
		/// These six return plain parameter names such as serializationContext and reader, one per
		/// property.
		/// </summary>
		internal static string AbstractImageShapeSerializerSerializationContextArgumentNull { get { return "serializationContext"; } }
		internal static string AbstractImageShapeSerializerReaderArgumentNull { get { return "reader"; } }
		internal static string AbstractImageShapeSerializerSourceRolePlayerArgumentNull { get { return "sourceRolePlayer"; } }
		internal static string AbstractImageShapeSerializerPartitionArgumentNull { get { return "partition"; } }
		internal static string AbstractImageShapeSerializerDirectoryArgumentNull { get { return "directory"; } }
		internal static string AbstractImageShapeSerializerElementArgumentNull { get { return "element"; } }
	}

	internal static class SerializationResources
	{
		internal const string StateDiagramXmlTag = "stateDiagram";
		internal const string StateDiagramId = "StateDiagram";
		/// <summary>
		/// Holds the same text as DomainXmlSerializer.XmlVersionAttributeName and
		/// Constants.FileFormatVersion, so changing one of them leaves the others unchanged.
		/// </summary>
		internal const string FileVersionXmlAttributeName = "dslVersion";
	}

	internal static class DslModeling
	{
		/// <summary>
		/// Both properties return the domain model's single shared resource manager, so either name
		/// reads from the same resource set.
		/// </summary>
		internal static ResourceManager stateDiagramsSerializationResx { get { return StateDiagramsDomainModel.SingletonResourceManager; } }
		internal static ResourceManager stateDiagramsCommonMetadata { get { return StateDiagramsDomainModel.SingletonResourceManager; } }
	}

	internal static class StateDiagramsSerializationBehaviorResources
	{
		/// <summary>
		/// The relationship tag begins in lowercase, while the target tag name keeps the
		/// capitalised class form.
		/// </summary>
		internal const string StateGraphHasFlowElementsSerializerTagName = "stateGraphHasFlowElements";
		internal const string StateGraphHasFlowElementsTargetTagName = "FlowElement";
	}

	internal static class Resources
	{
		internal const string PropertyNameAttribute_FillColor = "fillColor";
	}

	internal static class SerializationMoniker
	{
		internal const string Version = "1.0.0.0";
	}

	internal static class DslShellExtensions
	{
		internal const string CommentShapeRelateBlocked = "CommentShapeRelateBlocked";
	}

	internal static class DomainXmlSerializer
	{
		internal const string XmlVersionAttributeName = "dslVersion";
	}

	internal static class Res
	{
		/// <summary>
		/// Returns the name unchanged, so a caller gets the key back as its text and no resource
		/// lookup happens.
		/// </summary>
		internal static string GetString(string name) { return name; }
	}

	internal static class DomainModelingSerializationResources
	{
		/// <summary>
		/// Each value is the plain parameter name for its field; for example, ErrorWriter gives
		/// writer.
		/// </summary>
		internal const string ErrorSerializationContext = "serializationContext";
		internal const string ErrorElement = "element";
		internal const string ErrorReader = "reader";
		internal const string ErrorPartition = "partition";
		internal const string ErrorWriter = "writer";
	}
}

namespace Microsoft.VisualStudio.Modeling
{
	internal static class Constants
	{
		internal const string FileFormatVersion = "dslVersion";
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	internal static class DiagramsUISR
	{
		internal const string CodeGenFlowConnectorXmlTag = "flowConnector";
	}

	internal static class DslDiagrams
	{
		internal static class Constants
		{
			internal const string StartShapeTagName = "startShape";
			internal const string StartShapeMonikerTag = "startShapeMoniker";
			/// <summary>
			/// The moniker attribute is named Id, which is separate from the two tag names above
			/// it.
			/// </summary>
			internal const string StartShapeMonikerAttribute = "Id";
		}
	}
}
