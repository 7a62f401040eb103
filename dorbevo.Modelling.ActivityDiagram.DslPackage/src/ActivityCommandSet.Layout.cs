using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	internal partial class ActivityCommandSet
	{
		/// <summary>
		/// Lays out the shapes of the current diagram in one transaction.
		/// </summary>
		internal void OnLayoutDiagram(object sender, EventArgs e)
		{
			Diagram diagram = base.CurrentDocView.CurrentDiagram;
			if (diagram == null)
			{
				return;
			}
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Layout Diagram"))
			{
				diagram.AutoLayoutShapeElements(diagram.NestedChildShapes);
				if (t.HasPendingChanges)
				{
					t.Commit();
				}
			}
		}
	}
}
