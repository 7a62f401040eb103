using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// BoundsRules for the sync bar: the shorter side keeps a fixed thickness.
	/// </summary>
	public class SyncBarBoundsRule : global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules
	{
		/// <summary>
		/// Keeps the bar at a fixed thickness, upright or lying across depending on its proposed proportions.
		/// </summary>
		public override RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds)
		{
			// Fixed thickness of the bar.
			double height = (double)(0.1);
			// Upright bar: fix the width.
			if (proposedBounds.Height > proposedBounds.Width)
			{
				// The proposed location is kept as it is, so the top-left corner stays put while
				// the thin side snaps to 0.1.
				return new RectangleD(proposedBounds.Location, new SizeD(height, proposedBounds.Height));
			}
			// Equal width and height fall through to here, so a square proposal becomes a bar
			// lying across.
			return new RectangleD(proposedBounds.Location, new SizeD(proposedBounds.Width, height));
		}
	}
}
