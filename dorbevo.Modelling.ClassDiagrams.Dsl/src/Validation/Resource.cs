using System.Resources;

namespace dorbevo.Modelling.ClassDiagrams.Validation
{
	// Strongly-typed access to the validation messages (Validation/Resource.resx).
	internal static class Resource
	{
		/// <summary>
		/// Created on first use.
		/// </summary>
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			// The base name must match the embedded resource name. A missing key makes the
			// properties below return null.
			get { return resourceManager ?? (resourceManager = new ResourceManager("dorbevo.Modelling.ClassDiagrams.Validation.Resource", typeof(Resource).Assembly)); }
		}

		/// <summary>
		/// Each lookup uses the current UI culture at the time of the call.
		/// </summary>
		internal static string DuplicateAttributeError { get { return ResourceManager.GetString("DuplicateAttributeError"); } }
		internal static string DuplicateTypeError { get { return ResourceManager.GetString("DuplicateTypeError"); } }
		internal static string EmptyAttributeNameError { get { return ResourceManager.GetString("EmptyAttributeNameError"); } }
		internal static string EmptyTypeNameError { get { return ResourceManager.GetString("EmptyTypeNameError"); } }
		internal static string MissingAttributeTypeWarning { get { return ResourceManager.GetString("MissingAttributeTypeWarning"); } }
		internal static string OperationAndAttributeHaveSameNameError { get { return ResourceManager.GetString("OperationAndAttributeHaveSameNameError"); } }
		internal static string ValidationNoLoop { get { return ResourceManager.GetString("ValidationNoLoop"); } }
	}
}
