using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ResolverResults {
	internal static class GenericTypeHelper {
		public static bool IsExpressionType(ITypeDefinition typeDefinition) {
			// True only for Expression with exactly one type argument.
			return (typeDefinition.FullName == "System.Linq.Expressions.Expression") && (typeDefinition.TypeArguments.Count == 1);
		}
	}
}
