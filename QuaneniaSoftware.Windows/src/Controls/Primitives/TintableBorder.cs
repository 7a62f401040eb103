/*
 * A border whose background and border brushes are both passed through a tint whenever TintColor
 * is not transparent. The tint is applied during coercion, so the assigned brushes stay as base
 * values. Changing TintColor re-runs coercion on both brushes, and setting it back to transparent
 * restores them unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Extensions;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows.Controls.Primitives
{
	/// <summary>
	/// Represents a rectangle which can be tinted.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tintable")]
	public class TintableBorder : Border
	{
		/// <summary>
		/// Defaults to Transparent, which means no tint; any change re-coerces the two brush
		/// properties.
		/// </summary>
		public static readonly DependencyProperty TintColorProperty = 
			DependencyProperty.Register("TintColor", typeof(Color), typeof(TintableBorder),
				new FrameworkPropertyMetadata(Colors.Transparent, 
					new PropertyChangedCallback(OnIsTintableChanged)));

		// Static constructor
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TintableBorder()
		{
			// Background keeps render-affecting metadata but gains the tint coercion. It passes no
			// property-changed callback.
			Border.BackgroundProperty.OverrideMetadata(typeof(TintableBorder), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender, null, new CoerceValueCallback(OnCoerceTintableBrushValue)));
			// BorderBrush reuses the changed callback from Border's default metadata, so its
			// existing change handling still runs alongside the new coercion.
			Border.BorderBrushProperty.OverrideMetadata(typeof(TintableBorder), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender, Border.BorderBrushProperty.DefaultMetadata.PropertyChangedCallback, new CoerceValueCallback(OnCoerceTintableBrushValue)));
		}

		// Event delegation coersion of the dependency property values
		private static object OnCoerceTintableBrushValue(DependencyObject d, object baseValue)
		{
			TintableBorder tintableObject = d as TintableBorder;
			if (tintableObject != null)
			{
				Color tintColor = tintableObject.TintColor;
				// Only a color exactly equal to Colors.Transparent skips tinting. Null or
				// non-brush values pass through unchanged.
				if ((tintColor != Colors.Transparent) && 
					(baseValue is Brush))
					return ((Brush)baseValue).Tint(tintColor);
			}
			return baseValue;
		}

		// Event delegation when the TintColor dependency property is changed and needs coersion
		private	static void OnIsTintableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TintableBorder tintableObject = d as TintableBorder;
			if (tintableObject != null)
			{
				// Coercion re-reads the stored base brushes, so repeated tint changes never
				// compound on an already tinted result.
				tintableObject.CoerceValue(Border.BackgroundProperty);
				tintableObject.CoerceValue(Border.BorderBrushProperty);
			}
		}

		/// <summary>
		/// Gets or sets the color the foreground is tinted with.
		/// </summary>
		public Color TintColor
		{
			get { return (Color)GetValue(TintColorProperty); }
			set { SetValue(TintColorProperty, value); }
		}
	}
}
