/*
 * Adorner that draws a small black triangle over an element, such as a column header, pointing up
 * for ascending and down for descending sort.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace dorbevo.TemplateGallery.Client.WPF
{
	public class SortAdorner : Adorner
	{
		private static readonly Geometry AscGeometry =
			Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");

		private static readonly Geometry DescGeometry =
			Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

		public ListSortDirection Direction { get; private set; }

		public SortAdorner(UIElement element, ListSortDirection dir)
				: base(element)
		{
			this.Direction = dir;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			// Elements narrower than 20 units get no arrow.
			if (AdornedElement.RenderSize.Width < 20)
				return;

			// The adorned element must be a Control; the arrow sits 5 units from the left for
			// right-aligned content, else 15 from the right edge, and 12 above the bottom for
			// bottom-aligned content, else (height - 5) / 2 down, so 10 for height 25.
			drawingContext.PushTransform(
				new TranslateTransform(
					(AdornedElement as Control).HorizontalContentAlignment == HorizontalAlignment.Right
					? 5
					: AdornedElement.RenderSize.Width - 15,
					(AdornedElement as Control).VerticalContentAlignment == VerticalAlignment.Bottom
					? AdornedElement.RenderSize.Height - 12
					: (AdornedElement.RenderSize.Height - 5) / 2));

			drawingContext.DrawGeometry(Brushes.Black, null,
					this.Direction == ListSortDirection.Ascending ? AscGeometry : DescGeometry);

			drawingContext.Pop();
		}
	}
}
