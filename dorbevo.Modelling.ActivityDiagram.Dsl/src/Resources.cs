/*
 * Gets the serializers' XML tag names, moniker names and name format strings from the domain
 * model's singleton resource manager, using the current UI culture. The constants are resource
 * keys that callers such as ObjectInStateSerializer pass to GetString. The properties do the
 * lookup themselves on every access. The trailing constants are literal parameter names, not keys.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	using System.Globalization;

	/// <summary>
	/// Strings of the designer, read from the domain model's resources (GeneratedCode/DomainModelResx.resx).
	/// The constants are resource names for GetString; the properties return resource values.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Every call looks the name up again, so the result follows CurrentUICulture at the time
		/// of the call. ResourceManager.GetString returns null for a name it does not find.
		/// </summary>
		internal static string GetString(string name)
		{
			return ActivityDomainModel.SingletonResourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}

		/// <summary>
		/// These hold resource names, not the strings themselves; ObjectInStateSerializer passes
		/// the ObjectInStateSerializer_ keys to GetString for its XmlTagName, MonikerTagName and
		/// MonikerAttributeName.
		/// </summary>
		internal const string TaskShapeXmlTag = "TaskShapeXmlTag";
		internal const string TaskShapeMonikerTag = "TaskShapeMonikerTag";
		internal const string TaskShapeMonikerAttribute = "TaskShapeMonikerAttribute";
		internal const string ActivityDiagramDomainModelSchemaIdAttribute = "ActivityDiagramDomainModelSchemaIdAttribute";
		internal const string ObjectInStateSerializer_XmlTagName = "ObjectInStateSerializer_XmlTagName";
		internal const string ObjectInStateSerializer_MonikerTagName = "ObjectInStateSerializer_MonikerTagName";
		internal const string ObjectInStateSerializer_MonikerAttributeName = "ObjectInStateSerializer_MonikerAttributeName";

		internal static string ActivityDiagramXmlTagName { get { return GetString("ActivityDiagramXmlTagName"); } }
		internal static string ElementString { get { return GetString("ElementString"); } }
		/// <summary>
		/// Used as composite formats with string.Format under CurrentCulture: the unqualified
		/// format gets the element name, and the two-part and three-part formats get the
		/// container's qualified name, then the element name.
		/// </summary>
		internal static string ObjectInState_UnqualifiedNameFormatString { get { return GetString("ObjectInState_UnqualifiedNameFormatString"); } }
		internal static string QualifiedName_2PartsFormatString { get { return GetString("QualifiedName_2PartsFormatString"); } }
		internal static string QualifiedName_3PartsFormatString { get { return GetString("QualifiedName_3PartsFormatString"); } }
		internal static string UnexpectedMonikerSerializationMessage { get { return GetString("UnexpectedMonikerSerializationMessage"); } }
		internal static string ElementNameFormatString { get { return GetString("ElementNameFormatString"); } }
		internal static string RelativePathCompleteNameFormatString { get { return GetString("RelativePathCompleteNameFormatString"); } }
		internal static string RelativePathNameFormatString { get { return GetString("RelativePathNameFormatString"); } }
		internal static string ElementComment { get { return GetString("ElementComment"); } }
		internal static string FlowGraphHasCommentsXmlTag { get { return GetString("FlowGraphHasCommentsXmlTag"); } }
		internal static string ExceptionArgumentIsNull { get { return GetString("ExceptionArgumentIsNull"); } }
		internal static string ExceptionProcessIsNull { get { return GetString("ExceptionProcessIsNull"); } }

		// Parameter names of the serializers' argument checks.
		internal const string SerializationContextCannotBeNull = "serializationContext";
		/// <summary>
		/// Each value is the parameter name itself, as ArgumentNullException expects, so several
		/// constants hold the same string.
		/// </summary>
		internal const string ElementCannotBeNull = "element";
		internal const string ReaderCannotBeNull = "reader";
		internal const string WriterCannotBeNull = "writer";
		internal const string PartitionCannotBeNull = "partition";
		internal const string DirectoryCannotBeNull = "directory";
		internal const string CannotCreateMonikerNullSerializationContext = "serializationContext";
		internal const string CannotCreateMonikerNullReader = "reader";
		internal const string CannotCreateMonikerNullSourceRolePlayer = "sourceRolePlayer";
		internal const string CannotCreateMonikerNullParition = "partition";
		internal const string CannotQualifyNameNullDirectory = "directory";
		internal const string CannotQualifyNameNullElement = "element";
	}
}
