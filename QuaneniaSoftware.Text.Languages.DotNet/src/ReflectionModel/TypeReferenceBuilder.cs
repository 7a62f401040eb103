using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel {
	internal static class TypeReferenceBuilder {
		/// <summary>
		/// Pointers wrap first, then arrays in list order, so level 1 with ranks {2} gives a rank-2
		/// array of T*.
		/// </summary>
		public static ITypeReference Create(ITypeDefinition typeDefinition, int pointerLevel, IList<int> arrayRanks) {
			for (int level = 0; level < pointerLevel; level++)
				typeDefinition = new PointerTypeDefinition(typeDefinition);
			if (arrayRanks != null) {
				foreach (int rank in arrayRanks)
					typeDefinition = new ArrayTypeDefinition(typeDefinition, rank);
			}
			return typeDefinition;
		}
	}
}
