using System;

namespace dratenix.Dsl
{
	// Plain strings of the domain model's resources (GeneratedCode/DomainModelResx.resx) the serializers read by name.
	internal static class Utility
	{
		/// <summary>
		/// ResourceManager.GetString uses the current UI culture and returns null for an unknown
		/// key. Nothing is cached, so each property read looks the key up again.
		/// </summary>
		internal static string GetResourceString(string key)
		{
			return dratenixDomainModel.SingletonResourceManager.GetString(key);
		}
	}

	internal static class Resources
	{
		internal static string PersistentRootObjectTagName { get { return Utility.GetResourceString("PersistentRootObjectTagName"); } }
		internal static string PersistentRootObjectMonikerTagName { get { return Utility.GetResourceString("PersistentRootObjectMonikerTagName"); } }
		internal static string PersistentRootObjectMonikerAttributeName { get { return Utility.GetResourceString("PersistentRootObjectMonikerAttributeName"); } }
		/// <summary>
		/// The key is IdAttributeName, not the property's name. The key decides the text.
		/// </summary>
		internal static string PersistentRootObjectIdAttributeName { get { return Utility.GetResourceString("IdAttributeName"); } }
		internal static string XmlVersionAttribute { get { return Utility.GetResourceString("XmlVersionAttribute"); } }
		internal static string GuidFormat { get { return Utility.GetResourceString("GuidFormat"); } }
		internal static string QualifiedReferenceNoParent { get { return Utility.GetResourceString("QualifiedReferenceNoParent"); } }
		internal static string QualifiedReferenceFullyQualifiedParent { get { return Utility.GetResourceString("QualifiedReferenceFullyQualifiedParent"); } }
		internal static string QualifiedReferenceSequentialParent { get { return Utility.GetResourceString("QualifiedReferenceSequentialParent"); } }
		/// <summary>
		/// These read the parameter-name keys that SerializationMessages also reads, so changing a
		/// key's text changes both classes.
		/// </summary>
		internal static string ArgumentContextMissing { get { return Utility.GetResourceString("SerializationContextParameterName"); } }
		internal static string ArgumentDirectoryMissing { get { return Utility.GetResourceString("DirectoryParameterName"); } }
		internal static string ArgumentElementMissing { get { return Utility.GetResourceString("ElementParameterName"); } }
		internal static string ArgumentPartitionMissing { get { return Utility.GetResourceString("PartitionParameterName"); } }
		internal static string ArgumentReaderMissing { get { return Utility.GetResourceString("ReaderParameterName"); } }
		internal static string ArgumentWriterMissing { get { return Utility.GetResourceString("WriterParameterName"); } }
	}

	internal static class SerializationMessages
	{
		internal static string SerializationContextParam { get { return Utility.GetResourceString("SerializationContextParameterName"); } }
		internal static string DirectoryParam { get { return Utility.GetResourceString("DirectoryParameterName"); } }
		internal static string ElementParam { get { return Utility.GetResourceString("ElementParameterName"); } }
		internal static string PartitionParam { get { return Utility.GetResourceString("PartitionParameterName"); } }
		internal static string ReaderParam { get { return Utility.GetResourceString("ReaderParameterName"); } }
		internal static string PersistentObject { get { return Utility.GetResourceString("PersistentObjectRelationshipName"); } }
	}

	/// <summary>Text conventions of the object model's properties.</summary>
	internal static class OslSupport
	{
		/// <summary>
		/// The spaces are part of the token.
		/// </summary>
		internal const string TypeSeparationToken = " : ";
	}

	/// <summary>Codes of the object model's validation messages.</summary>
	internal static class OslError
	{
		/// <summary>
		/// These strings are the codes the validation messages carry. Changing one changes the
		/// reported code.
		/// </summary>
		internal const string PropertyTypeMissingWarning = "OSL_PropertyTypeMissing";
		internal const string PropertyNameEmptyError = "OSL_PropertyNameEmpty";
	}

	/// <summary>Thrown by a loop check to name an element on the loop.</summary>
	internal sealed class ValidationLoopException : Exception
	{
		/// <summary>
		/// The base constructor gets no message, so Message is the default one.
		/// </summary>
		internal ValidationLoopException(NamedElement problem)
		{
			Problem = problem;
		}

		/// <summary>
		/// Set only by the constructor.
		/// </summary>
		internal NamedElement Problem { get; private set; }
	}
}

namespace dratenix.Dsl.Design
{
	/// <summary>Names of the containment connector's decorators, which the diagram's decorator map looks up.</summary>
	internal static class ContainmentConnector
	{
		/// <summary>
		/// Each value must match a decorator's name exactly, because the map looks up the string.
		/// The constant names pair with the values as they stand.
		/// </summary>
		internal const string DecoratorCardinality0SingularName = "SourceMultiplicityDecorator";
		internal const string DecoratorCardinality1SingularName = "SourceRoleNameDecorator";
		internal const string DecoratorRoleAMultiplicitySingularName = "TargetRoleNameDecorator";
		internal const string DecoratorRoleBMultiplicitySingularName = "TargetMultiplicityDecorator";
	}
}
