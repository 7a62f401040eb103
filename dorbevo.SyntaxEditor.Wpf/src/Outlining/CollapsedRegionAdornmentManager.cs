using System;
using System.Windows;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

#pragma warning disable 1591
namespace Outlining
{
	/// <summary>Manages <see cref="CollapsedRegionAdornment"/> instances in an <see cref="ITextView"/> object.</summary>
	internal class CollapsedRegionAdornmentManager : IntraTextAdornmentManagerBase<ITextView, OutliningManager.CollapsedRegionTag>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CollapsedRegionAdornmentManager"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		public CollapsedRegionAdornmentManager(ITextView view) : base(view, AdornmentLayerDefinitions.CollapsedRegion, false)
		{
		}

		/// <summary>
		/// Creates the provider and adds it to the adorned structure for the specified text.
		/// </summary>
		/// <param name="line">The line the adornment element is adorning.</param>
		/// <param name="collapsedRegionTag">The corresponding <see cref="OutliningManager.CollapsedRegionTag"/>.</param>
		/// <param name="lineTextBounds">The text bounds for the line.</param>
		protected override void AddAdornment(ITextViewLine line, TagSnapshotRange<OutliningManager.CollapsedRegionTag> collapsedRegionTag, TextBounds lineTextBounds)
		{
			// Validate
			if (collapsedRegionTag == null)
				throw new ArgumentNullException("range");

			// Get the overall bounds
			var tagBounds = line.GetOverallBounds(collapsedRegionTag.StartOffset, collapsedRegionTag.Length);
			// Height is taken from the whole line's text bounds rather than the tag's own bounds,
			// so the box fills the line vertically; rounding to whole units keeps the border edges
			// sharp.
			var tagBoundsHeight = Math.Round(lineTextBounds.Height);

			// Create the collapsed adornment for the specified collapsed tag
			var element = new CollapsedRegionAdornment(collapsedRegionTag) {
				Width = Math.Round(tagBounds.Width), Height = tagBoundsHeight, Content = collapsedRegionTag.Tag.Text, 
				FontFamily = View.SyntaxEditor.FontFamily,
				FontSize = View.SyntaxEditor.FontSize,
				Padding = new Thickness(0, View.SyntaxEditor.FontSize > 12 ? 0 : 1, 0, 0),
			};

			// Update brushes with the correct foreground color
			var registry = View.SyntaxEditor.HighlightingStyleRegistryResolved;
			// The registry may have no style for collapsed text, or a style without a foreground.
			// In either case the adornment keeps its default brushes.
			var collapsedTextStyle = registry[HighlightKeys.CollapsedText];
			if ((collapsedTextStyle != null) && (collapsedTextStyle.Foreground != null)) {
				// The border and the text share one brush, so the box outline always matches the
				// placeholder text color.
				element.BorderBrush = collapsedTextStyle.Foreground;
				element.Foreground = collapsedTextStyle.Foreground;
			}

			// Add the adornment element to the adornment layer
			AdornmentLayer.AddAdornment(element, new Point(Math.Round(tagBounds.Left), Math.Round(lineTextBounds.Top)), collapsedRegionTag.Tag.Key);
		}

		/// <summary>Returns the instance for the specified text view, creating one first if necessary.</summary>
		/// <param name="view">The <see cref="ITextView"/> to return an instance of.</param>
		/// <returns>An instance of <see cref="CollapsedRegionAdornmentManager"/>.</returns>
		public static CollapsedRegionAdornmentManager GetOrCreate(ITextView view)
		{
			// Only one manager is kept per view. Later calls return the stored instance instead of
			// attaching a second set of adornments.
			var container = (CollapsedRegionAdornmentManager)GetInternal(view);
			if (container == null) {
				container = new CollapsedRegionAdornmentManager(view);
				SetInternal(view, container);
			}
			return container;
		}

		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed()
		{
			// Adornments are removed before the base close runs, so no boxed placeholders remain
			// in the layer once the manager is gone.
			AdornmentLayer.RemoveAllAdornments();
			base.OnClosed();
		}
	}
}
