using System.Resources;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	// Strongly-typed access to the plain strings of the domain model's resources (GeneratedCode/DomainModelResx.resx).
	internal static class R
	{
		/// <summary>
		/// ResourceManager.GetString returns null for a key that is missing from the resources.
		/// </summary>
		internal static string S(string key) { return UseCasesDomainModel.SingletonResourceManager.GetString(key); }
	}

	internal static class DSLUseCases
	{
		/// <summary>
		/// Every getter reads the resources on each access, so the current UI culture applies.
		/// </summary>
		internal static string Model_ActorStereotype { get { return R.S("Model_ActorStereotype"); } }
		internal static string Model_AssociationStereotype { get { return R.S("Model_AssociationStereotype"); } }
		internal static string Model_CommentStereotype { get { return R.S("Model_CommentStereotype"); } }
		internal static string Model_DefaultUseCaseStereotype { get { return R.S("Model_DefaultUseCaseStereotype"); } }
		internal static string Model_ExtendStereotype { get { return R.S("Model_ExtendStereotype"); } }
		internal static string Model_GeneralizationStereotype { get { return R.S("Model_GeneralizationStereotype"); } }
		internal static string Model_IncludeStereotype { get { return R.S("Model_IncludeStereotype"); } }
		internal static string Model_UseCaseStereotype { get { return R.S("Model_UseCaseStereotype"); } }
		internal static string UseCase_Extend_UseCase { get { return R.S("UseCase_Extend_UseCase"); } }
		internal static string UseCase_Include_UseCase { get { return R.S("UseCase_Include_UseCase"); } }
	}

	internal static class UseCasesSerializationResources
	{
		internal static string ArgDirectory { get { return R.S("ArgDirectory"); } }
		internal static string ArgElement { get { return R.S("ArgElement"); } }
		internal static string SerializerIsHandledByOtherSerializer { get { return R.S("SerializerIsHandledByOtherSerializer"); } }
		internal static string XmlFmtAliasBasedQualifiedName_FullyQualifiedNames { get { return R.S("XmlFmtAliasBasedQualifiedName_FullyQualifiedNames"); } }
		internal static string XmlFmtAliasBasedQualifiedName_PartiallyQualifiedNames { get { return R.S("XmlFmtAliasBasedQualifiedName_PartiallyQualifiedNames"); } }
		internal static string XmlFmtAliasBasedQualifiedName_UnqualifiedName { get { return R.S("XmlFmtAliasBasedQualifiedName_UnqualifiedName"); } }
	}

	internal static class UseCasesResourceStrings
	{
		internal static string CannotWriteMoniker { get { return R.S("CannotWriteMoniker"); } }
		/// <summary>
		/// Reads the same key as UseCasesSerializationResources.ArgDirectory; renaming the key
		/// affects both.
		/// </summary>
		internal static string DirectoryParameterName { get { return R.S("ArgDirectory"); } }
		internal static string ElementParameterName { get { return R.S("ArgElement"); } }
	}

	internal static class UseCasesSerializationBehaviorResourceStrings
	{
		internal static string PartitionParameterName { get { return R.S("PartitionParameterName"); } }
		internal static string ReaderParameterName { get { return R.S("ReaderParameterName"); } }
		internal static string SerializationContextParameterName { get { return R.S("SerializationContextParameterName"); } }
		internal static string SourceRolePlayerParameterName { get { return R.S("SourceRolePlayerParameterName"); } }
	}

	// Names of a shape field and of its default text in the resources.
	internal static class UseCaseShapeResource
	{
		/// <summary>
		/// "name" is the name of the shape's text field, not a resource key; the default text is
		/// read through the key on the next line.
		/// </summary>
		internal const string UseCaseShape_NameDisplay = "name";
		internal const string UseCaseShape_NameDefault = "UseCaseShape_NameDefault";
	}

	internal static class ResourceStrings
	{
		internal const string ArgumentNullMessage = "ArgumentNullMessage";
		internal static string ModelExceptionMessage { get { return R.S("ArgumentNullMessage"); } }
	}

	internal static class Resources
	{
		internal enum StringId { CannotWriteMonikerForGeneralizationLink, SerializerVersionAttributeName }
		internal static ResourceManager ResourceManager { get { return UseCasesDomainModel.SingletonResourceManager; } }
		internal static string GetString(string key) { return R.S(key); }
		/// <summary>
		/// The enum member's name is the resource key, so renaming a member changes the key that is
		/// looked up.
		/// </summary>
		internal static string GetString(StringId id) { return R.S(id.ToString()); }
		internal static string CommentConnectorSerializerXmlTag { get { return R.S("CommentConnectorSerializerXmlTag"); } }
		internal static string ModelNodeQualifiedNameFormat { get { return R.S("ModelNodeQualifiedNameFormat"); } }
	}

	internal static class Strings
	{
		internal static string DomainClassUseCaseModel_TypesProperty { get { return R.S("DomainClassUseCaseModel_TypesProperty"); } }
	}

	internal static class SerializationResources
	{
		internal static string TransactionName { get { return R.S("SerializationTransactionName"); } }
	}

	internal static class SerializerResources
	{
		/// <summary>
		/// Shares its key with
		/// UseCasesSerializationResources.XmlFmtAliasBasedQualifiedName_PartiallyQualifiedNames.
		/// </summary>
		internal static string QualifiedMonikerFormatString { get { return R.S("XmlFmtAliasBasedQualifiedName_PartiallyQualifiedNames"); } }
		/// <summary>
		/// Shares the key CommentSubjectsXmlTag with CommentSubjectsSerializerResources.XmlTagName.
		/// </summary>
		internal static string RelTargetRolePlayerElementDisplayName { get { return R.S("CommentSubjectsXmlTag"); } }
		internal static string StoreMessage { get { return R.S("StoreParameterName"); } }
	}

	internal static class CommentSubjectsSerializerResources
	{
		internal static string XmlTagName { get { return R.S("CommentSubjectsXmlTag"); } }
	}

	internal static class modAssy
	{
		internal static string strExtendLink { get { return R.S("ExtendLinkXmlTag"); } }
	}

	internal static class XmlTagNameTypeResolver
	{
		internal static string IncludeSerializer { get { return R.S("IncludeXmlTag"); } }
	}

	// Joins a qualifier and a name into a moniker path.
	internal sealed class NameResponsibility
	{
		/// <summary>
		/// FormatName("Model", "Actor") gives "Model/Actor".
		/// </summary>
		internal string FormatName(params string[] parts) { return string.Join("/", parts); }
	}

	public partial class UseCasesDomainModel
	{
		// Attribute names of NamedElement's properties in the model file.
		internal const string NameDomainPropertyId = "Name";
		internal const string DescriptionDomainPropertyId = "Description";

		// Declaration only: the obfuscated string lookup's data is not part of the project.
		internal static class SingularContextLookup
		{
			internal static string cs_1632270306 { get { throw new System.NotSupportedException("The string table is not part of the project."); } }
			internal static string cs_296628071 { get { throw new System.NotSupportedException("The string table is not part of the project."); } }
			internal static string cs_2020949081 { get { throw new System.NotSupportedException("The string table is not part of the project."); } }
		}
	}

	public partial class ActorShape
	{
		internal const string ActorTextFieldResourceName = "name";
	}

	public static partial class ConnectAssociation
	{
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// && binds tighter than ||, so a null target checks the source alone. A target is
			// refused when a link already exists between the same source and target. The casts
			// assume CanAcceptSource and CanAcceptTarget accept only UseCaseElement instances; any
			// other type makes them throw.
			return CanAcceptSource(candidateSource) && (candidateTarget == null || CanAcceptTarget(candidateTarget) && Association.GetLinks((UseCaseElement)candidateSource, (UseCaseElement)candidateTarget).Count <= 0);
		}
	}

	public static partial class ConnectGeneralization
	{
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// Same rule as for associations: no second generalization between the same source and
			// target.
			return CanAcceptSource(candidateSource) && (candidateTarget == null || CanAcceptTarget(candidateTarget) && Generalization.GetLinks((UseCaseElement)candidateSource, (UseCaseElement)candidateTarget).Count <= 0);
		}
	}
}
