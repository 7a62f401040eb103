namespace dorbevo.Modelling.ClassDiagrams
{
	// Declaration only: the obfuscated string table it reads is not part of the project.
	internal static class StringDecryptor
	{
		internal static string Decrypt(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}

	// Plain resources of the domain model (GeneratedCode/DomainModelResx.resx).
	internal static class Resources
	{
		internal static string MultiplicityPropertyStorageDefaultValue { get { return ClassDiagramsDomainModel.SingletonResourceManager.GetString("MultiplicityPropertyStorageDefaultValue"); } }
	}
}

// Declaration only: the obfuscated string table it reads is not part of the project. Read from the namespaces
// dorbevo.Modelling.ClassDiagrams (AssociationConnector) and Hardware (SystemIdentity).
internal static class ResourceStrings
{
	internal static string dl(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
}
