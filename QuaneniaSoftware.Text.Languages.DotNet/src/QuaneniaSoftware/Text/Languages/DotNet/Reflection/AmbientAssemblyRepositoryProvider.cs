/*
 * Holds one process-wide assembly repository in a static field that any caller can read or
 * replace.
 */
namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	public static class AmbientAssemblyRepositoryProvider {
		private static IAssemblyRepository repository;
		public static IAssemblyRepository Repository {
			get {
				return AmbientAssemblyRepositoryProvider.repository;
			}
			set {
				AmbientAssemblyRepositoryProvider.repository = value;
			}
		}
	}
}
