// Stands in for the DSL Tools runtime's PropertyBagHelper: keeps the composition service a doc data hands to its store
// in the store's property bag (added for the Activity designer's ActivityDocDataBase.CreateStore in dorbevo.Modelling.ActivityDiagram.DslPackage).
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public static class PropertyBagHelper
	{
		public static void SetCompositionService(Dictionary<object, object> propertyBag, ICompositionService compositionService)
		{
			propertyBag[typeof(ICompositionService)] = compositionService;
		}
	}
}
