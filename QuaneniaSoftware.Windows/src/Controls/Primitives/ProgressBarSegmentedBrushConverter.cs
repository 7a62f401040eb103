/*
 * Builds a drawing brush of black cells, 6 units wide with 2-unit gaps, for a bar of the given
 * width and height along its orientation. When the bar is not expanded the cells are drawn one by
 * one. When it is expanded they merge into solid rectangles. When the optional seventh value is
 * true, a brush transform is also animated, by steps or smoothly, to move the pattern. Invalid or
 * badly typed input yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Controls.Primitives
{
	/// <summary>
	/// Represents a converter that transforms a foreground brush to a segmented highlight brush.
	/// </summary>
	public class ProgressBarSegmentedBrushConverter : IMultiValueConverter
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Six values are required: expanded flag, orientation, width, height, progress and
			// indeterminate progress. A seventh, optional value is checked below.
			if ((values == null) ||
				(values.Length < 6) || 
				(values.Length > 7) ||
				(values[0] == null) || 
				(values[1] == null) || 
				(values[2] == null) || 
				(values[3] == null) || 
				(values[4] == null) || 
				(values[5] == null) || 
				(!typeof(bool).IsAssignableFrom(values[0].GetType())) || 
				(!typeof(Orientation).IsAssignableFrom(values[1].GetType())) || 
				(!typeof(double).IsAssignableFrom(values[2].GetType())) ||
				(!typeof(double).IsAssignableFrom(values[3].GetType())) ||
				(!typeof(double).IsAssignableFrom(values[4].GetType())) ||
				(!typeof(double).IsAssignableFrom(values[5].GetType()))
				)
				return null;
			
			if (values.Length == 7)
			{
				if ((values[6] == null) ||
					(!typeof(bool).IsAssignableFrom(values[6].GetType()))
					)
					return null;
			}
			
			bool isExpanded = (bool)values[0];
			bool isHorizontal = ((Orientation)values[1] == Orientation.Horizontal);
			double width = (double)values[2];
			double height = (double)values[3];
			double progress = (double)values[4];
			double indeterminateProgress = (double)values[5];
			// With only six values the counter animation is off, so the brush is static.
			bool hasCounter = (values.Length == 7) ? (bool)values[6] : false;

			// Non-positive, infinite or NaN sizes would produce a degenerate viewbox, so null is
			// returned.
			if ((width <= 0) || (Double.IsInfinity(width)) || (Double.IsNaN(width)) ||
				(height <= 0) || (Double.IsInfinity(height)) || (Double.IsNaN(height)))
				return null; // invalid
			
			// Define the highlight brush;
			var brush = new DrawingBrush()
			{
				Viewport = new Rect(0, 0, width, height),
				Viewbox = new Rect(0, 0, width, height),
				ViewboxUnits = BrushMappingMode.Absolute,
				ViewportUnits = BrushMappingMode.Absolute,
				TileMode = TileMode.None,
				Stretch = Stretch.None
			};

			// Every cell step is spacing = 6 + 2 = 8 units; all loops and animations below advance
			// by this amount.
			const double xOffset = 0;
			const double cellWidth = 6;
			const double gapWidth = 2;
			var dg = new DrawingGroup();
			using (var dc = dg.Open())
			{
				DoubleAnimationUsingKeyFrames anim;
				TranslateTransform t;

				double xOffsetValue = 0;
				double spacing = cellWidth + gapWidth;

				// Define the segmented indeterminate animation
				if (hasCounter)
				{
					// The animated path covers 30% of the bar's length. The viewbox is extended to
					// start at a negative offset, so content drawn there can be translated into
					// view.
					if (isHorizontal)
					{
						// Horizontal
						double pathWidth = width * 0.3d;

						if (isExpanded)
						{
							xOffsetValue = -width;
							brush.Viewport = brush.Viewbox = new Rect(xOffsetValue, 0, pathWidth - xOffsetValue, height);
							// Duration scales with progress but is capped by Math.Max. For
							// progress 400: 400 / 8 × (17000 / 400) = 50 × 42.5 = 2125 ms to glide
							// smoothly to X = 400.
							TimeSpan tsH = TimeSpan.FromMilliseconds(progress / spacing * (17000/Math.Max(progress, 300)));
							anim = new DoubleAnimationUsingKeyFrames()
							{ 
								Duration = new Duration(tsH),
								RepeatBehavior = RepeatBehavior.Forever, 
							};
							anim.KeyFrames.Add(new LinearDoubleKeyFrame(progress, tsH));
						}
						else
						{
							// The offset is whole cells. For width 100: ceil(100 / 8) = 13 cells,
							// offset -104, and the duration is 13 × 17000 / max(progress, 300) ms.
							int widthCounter = (int)Math.Ceiling(width / spacing);
							xOffsetValue = -widthCounter * spacing;
							brush.Viewport = brush.Viewbox = new Rect(xOffsetValue, 0, pathWidth - xOffsetValue, height);
							anim = new DoubleAnimationUsingKeyFrames()
							{ 
								Duration = new Duration(TimeSpan.FromMilliseconds(widthCounter * (17000/Math.Max(progress, 300)))),
								RepeatBehavior = RepeatBehavior.Forever, 
							};
							
							// Discrete uniform key frames jump one spacing at a time (8, 16, …
							// 104), so the pattern moves a whole cell per step.
							for (int i = 1; i <= widthCounter; i++)
							{
								anim.KeyFrames.Add(new DiscreteDoubleKeyFrame(i * spacing, KeyTime.Uniform));
							}
						}


						t = new TranslateTransform();
						t.BeginAnimation(TranslateTransform.XProperty, anim);
						brush.Transform = t;

						// The expanded path is a solid block. Afterwards width shrinks to the path
						// width and the offset resets, so the background drawn below covers only
						// 0..pathWidth.
						if (isExpanded)
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(xOffsetValue + xOffset, 0, pathWidth, height));

							while (xOffsetValue + xOffset + cellWidth < pathWidth)
							{
								dc.DrawRectangle(Brushes.Black, null, new Rect(xOffsetValue + xOffset, 0, cellWidth, height));
								
								xOffsetValue += spacing;
							}
							width = pathWidth;
							xOffsetValue = 0;
						}
					}
					else
					{
						// Vertical
						double pathHeight = height * 0.3d;

						if (isExpanded)
						{
							xOffsetValue = -height;
							brush.Viewport = brush.Viewbox = new Rect(0, xOffsetValue, width, pathHeight - xOffsetValue);
							// Vertical expanded mode drops from indeterminateProgress at time zero
							// to 0 over indeterminateProgress / 8 × 100 ms.
							anim = new DoubleAnimationUsingKeyFrames()
							{ 
								Duration = new Duration(TimeSpan.FromMilliseconds(indeterminateProgress / spacing * 100)),
								RepeatBehavior = RepeatBehavior.Forever, 
							};

							anim.KeyFrames.Add(new LinearDoubleKeyFrame(indeterminateProgress, KeyTime.FromTimeSpan(TimeSpan.Zero)));
							anim.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromMilliseconds(indeterminateProgress / spacing * 100)));
						}
						else
						{
							// For height 40: ceil(40 / 8) = 5 cells, offset -40, and a 500 ms
							// cycle.
							int heightCounter = (int)Math.Ceiling(height / spacing);
							xOffsetValue = -heightCounter * spacing;
							brush.Viewport = brush.Viewbox = new Rect(0, xOffsetValue, width, pathHeight - xOffsetValue);
							anim = new DoubleAnimationUsingKeyFrames()
							{ 
								Duration = new Duration(TimeSpan.FromMilliseconds(heightCounter * 100)),
								RepeatBehavior = RepeatBehavior.Forever, 
							};

							// Key frames run downward (40, 32, 24, 16, 8 for height 40), so the Y
							// translation steps the opposite way to the horizontal case.
							for (int i = heightCounter; i >= 1; i--)
							{
								anim.KeyFrames.Add(new DiscreteDoubleKeyFrame(i * spacing, 
									KeyTime.Uniform));
							}
						}


						t = new TranslateTransform();
						t.BeginAnimation(TranslateTransform.YProperty, anim);
						brush.Transform = t;

						// As in the horizontal case, the height is reduced to the path height and
						// the offset reset before the background is drawn.
						if (isExpanded)
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(0, xOffsetValue + xOffset, width, pathHeight));

							while (xOffsetValue + xOffset + cellWidth < pathHeight)
							{
								dc.DrawRectangle(Brushes.Black, null, new Rect(0, xOffsetValue + xOffset, width, cellWidth));

								xOffsetValue += spacing;
							}
							height = pathHeight;
							xOffsetValue = 0;
						}
					}

				}

				// Background
				if (isExpanded)
				{
					// Expanded mode fills the whole, possibly reduced, area with one rectangle
					// instead of cells.
					dc.DrawRectangle(Brushes.Black, null, new Rect(0, 0, width, height));
				}
				else
				{
					// Segmented style

					if (isHorizontal)
					{
						// Cells are only drawn while a full 6-unit cell fits. After the counter
						// branch the offset may start negative, so cells also cover the area
						// reached by translation.
						while (xOffsetValue + cellWidth < width)
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(xOffsetValue, 0, cellWidth, height));
							
							xOffsetValue += spacing;
						}
						
						// For width 30, cells sit at 0, 8 and 16, the loop stops at 24, and
						// lastWidth is 6. The tail is added only without a counter and when
						// progress equals the width.
						double lastWidth = width - xOffsetValue;
						// Correct single tail-end gliph from disappearing
						if ((!hasCounter) && (lastWidth > 0) && (Math.Abs(width - progress) < Double.Epsilon))
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(xOffsetValue, 0, lastWidth, height));
						}
					}
					else
					{
						// Vertical cells are laid from the bottom up. For height 30 they sit at Y
						// 24, 16 and 8, and the loop ends with offset 24.
						while (height - (xOffsetValue + cellWidth) > 0)
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(0, height - (xOffsetValue + cellWidth), width, cellWidth));

							xOffsetValue += spacing;
						}
						// The vertical tail test compares the height with indeterminateProgress,
						// not with progress.
						double lastHeight = height - xOffsetValue;
						// Correct single tail-end gliph from disappearing
						if ((!hasCounter) && (lastHeight > 0) && (Math.Abs(height - indeterminateProgress) < Double.Epsilon))
						{
							dc.DrawRectangle(Brushes.Black, null, new Rect(0, height - (xOffsetValue + lastHeight), width, lastHeight));
						}
					}
				}
			}

			// The drawing is attached only after the context is closed by the using block.
			brush.Drawing = dg;
			return brush;
		}

		/// <summary>
		/// Only one-way conversion is supported; null is returned.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
