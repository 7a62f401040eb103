/*
 * Turns a foreground brush and two sizes into a drawing brush that shows one block sliding across
 * a span, repeating forever. The block is filled with the foreground brush, and invalid input
 * yields null. Only one-way conversion is supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Controls.Primitives
{
	/// <summary>
	/// Represents a converter that transforms a foreground brush to an animated highlight brush.
	/// </summary>
	public class ProgressBarHighlightBrushConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Exactly three values are accepted, in order: a brush, the span size and the
			// indicator size, both doubles.
			if ((values != null) &&
				(values.Length == 3) && 
				(values[0] != null) && 
				(values[1] != null) && 
				(values[2] != null) && 
				(typeof(Brush).IsAssignableFrom(values[0].GetType())) && 
				(typeof(Double).IsAssignableFrom(values[1].GetType())) &&
				(typeof(Double).IsAssignableFrom(values[2].GetType()))
				)
			{
				Brush foreBrush = (Brush)values[0];
				double size = (double)values[1];
				double indicatorSize = (double)values[2];

				// Zero, negative, infinite or NaN sizes would give an empty or unbounded viewbox,
				// so null is returned instead.
				if ((size <= 0) || (Double.IsInfinity(size)) || (Double.IsNaN(size)) ||
					(indicatorSize <= 0) || (Double.IsInfinity(indicatorSize)) || (Double.IsNaN(indicatorSize)))
					return null; // invalid

				double fullSize = size * 2;
				// Viewbox and viewport share one absolute rectangle from -size to +size, so
				// drawing units map one to one with no stretch.
				var brush = new DrawingBrush()
				{
					Viewport = new Rect(-size, 0, fullSize, indicatorSize),
					Viewbox = new Rect(-size, 0, fullSize, indicatorSize),
					ViewboxUnits = BrushMappingMode.Absolute,
					ViewportUnits = BrushMappingMode.Absolute,
					TileMode = TileMode.None,
					Stretch = Stretch.None
				};
				
				var dg = new DrawingGroup();
				using (var dc = dg.Open())
				{
					dc.DrawRectangle(foreBrush, null, new Rect(-size, 0, size, indicatorSize));

					TimeSpan ts = TimeSpan.FromSeconds(1.5);
					// With no From value the animation starts at the transform's base X of 0. It
					// reaches 2 × size at 1.5 s, and the 2 s duration holds it there for 0.5 s.
					// For size 100 the block moves from -100..0 to 100..200, crossing 0..100.
					var anim = new DoubleAnimationUsingKeyFrames()
					{
						BeginTime = TimeSpan.Zero, 
						Duration = new Duration(ts + TimeSpan.FromSeconds(.5)), 
						RepeatBehavior = RepeatBehavior.Forever, 
					};
					anim.KeyFrames.Add(new LinearDoubleKeyFrame(fullSize, ts));
					var t = new TranslateTransform();
					t.BeginAnimation(TranslateTransform.XProperty, anim);
					brush.Transform = t;
				}
				brush.Drawing = dg;
				
				return brush;
			}
			else
			{
				return null;
			}
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
