using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows {

	public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs {
		/// <summary>
		/// Leaves RoutedEvent and Source null. RoutedEvent must be set before the args are raised.
		/// </summary>
		public PropertyChangedRoutedEventArgs(T oldValue, T newValue) : this(null, oldValue, newValue, null) { }
		public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : this(routedEvent, oldValue, newValue, null) { }
		public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue, object source) : base(routedEvent, source) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public T OldValue { get; private set; }
		public T NewValue { get; private set; }
	}

	public class PropertyChangingRoutedEventArgs<T> : RoutedEventArgs {
		public PropertyChangingRoutedEventArgs(T oldValue, T newValue) : this(null, oldValue, newValue) { }
		/// <summary>
		/// There is no overload taking a source. Source is left for the raiser to set.
		/// </summary>
		public PropertyChangingRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public T OldValue { get; private set; }
		public T NewValue { get; private set; }
	}

	public class DeferrableObservableCollection<T> : ObservableCollection<T> {
		/// <summary>
		/// Items are added one at a time, so each raises its own CollectionChanged. A null sequence
		/// is ignored.
		/// </summary>
		public void AddRange(IEnumerable<T> items) {
			if (items != null)
				foreach (T item in items)
					this.Add(item);
		}
	}

	public interface ILogicalParent {
		void AddLogicalChild(object child);
		void RemoveLogicalChild(object child);
	}

	public interface IVisualParent {
		void AddVisualChild(Visual child);
		void RemoveVisualChild(Visual child);
	}

	public enum UnitType { Pixel, Percentage }

	public struct Unit {
		/// <summary>
		/// this() zeroes the struct before the auto-properties are assigned, which a struct
		/// constructor must do.
		/// </summary>
		public Unit(double value, UnitType type) : this() {
			this.Value = value;
			this.Type = type;
		}
		public double Value { get; private set; }
		public UnitType Type { get; private set; }
	}
}

namespace QuaneniaSoftware.Windows.Extensions {

	public static class LayoutExtensions {
		public static double Round(this double value, RoundMode mode) {
			// Converts through decimal to use RoundMode. NaN, infinity and values beyond decimal's
			// range throw OverflowException.
			return (double)((decimal)value).Round(mode);
		}

		/// <summary>
		/// If minValue exceeds maxValue, the result is always maxValue. Example: 12.0.Range(0, 10)
		/// is 10.
		/// </summary>
		public static double Range(this double value, double minValue, double maxValue) {
			return Math.Min(maxValue, Math.Max(minValue, value));
		}

		public static int Range(this int value, int minValue, int maxValue) {
			return Math.Min(maxValue, Math.Max(minValue, value));
		}

		// A tinted brush blends its colors halfway toward the tint color, keeping their alpha.
		public static Brush Tint(this Brush brush, Color tintColor) {
			// Example: R 200 with tint R 100 gives (200 + 100) / 2 = 150. The sum is computed as
			// an int, so it cannot overflow before the byte cast.
			Func<Color, Color> tint = color => Color.FromArgb(color.A, (byte)((color.R + tintColor.R) / 2), (byte)((color.G + tintColor.G) / 2), (byte)((color.B + tintColor.B) / 2));
			SolidColorBrush solidBrush = brush as SolidColorBrush;
			// A new brush is returned, and only Color and Opacity carry over.
			if (solidBrush != null)
				return new SolidColorBrush(tint(solidBrush.Color)) { Opacity = brush.Opacity };
			GradientBrush gradientBrush = brush as GradientBrush;
			// Other brush kinds come back unchanged, as the same instance.
			if (gradientBrush == null)
				return brush;
			// Cloning lets the stops be changed even when the source is frozen, and it leaves the
			// source as it was.
			GradientBrush result = gradientBrush.Clone();
			foreach (GradientStop stop in result.GradientStops)
				stop.Color = tint(stop.Color);
			return result;
		}

		public static CornerRadius SetCorners(this CornerRadius radius, Corners corners, double value) {
			return radius.SetCorners(corners, new CornerRadius(value));
		}

		public static CornerRadius SetCorners(this CornerRadius radius, Corners corners, CornerRadius value) {
			// Each corner flagged in corners takes value's corner, and the rest keep radius's.
			// Example: TopLeft | TopRight with 4 on (0,0,0,0) gives (4,4,0,0).
			return new CornerRadius(
				(corners & Corners.TopLeft) != 0 ? value.TopLeft : radius.TopLeft,
				(corners & Corners.TopRight) != 0 ? value.TopRight : radius.TopRight,
				(corners & Corners.BottomRight) != 0 ? value.BottomRight : radius.BottomRight,
				(corners & Corners.BottomLeft) != 0 ? value.BottomLeft : radius.BottomLeft);
		}

		public static Thickness SetSides(this Thickness thickness, Sides sides, double value) {
			return thickness.SetSides(sides, new Thickness(value));
		}

		public static Thickness SetSides(this Thickness thickness, Sides sides, Thickness value) {
			// Each side flagged in sides takes value's side, and the rest keep thickness's.
			return new Thickness(
				(sides & Sides.Left) != 0 ? value.Left : thickness.Left,
				(sides & Sides.Top) != 0 ? value.Top : thickness.Top,
				(sides & Sides.Right) != 0 ? value.Right : thickness.Right,
				(sides & Sides.Bottom) != 0 ? value.Bottom : thickness.Bottom);
		}
	}
}

namespace QuaneniaSoftware.Windows.Media {

	public struct UIColor {
		public byte A, R, G, B;

		public static UIColor FromArgb(byte a, byte r, byte g, byte b) {
			return new UIColor { A = a, R = r, G = g, B = b };
		}

		public static UIColor FromColor(Color color) {
			return FromArgb(color.A, color.R, color.G, color.B);
		}

		public static UIColor FromWebColor(string value) {
			// Accepts any text ColorConverter parses, such as #RRGGBB, #AARRGGBB or a named color,
			// and throws on anything else.
			return FromColor((Color)ColorConverter.ConvertFromString(value));
		}

		public static UIColor FromMix(Color color1, Color color2, double percentage) {
			// percentage is a fraction: 0 gives color1 and 1 gives color2. Example: channels 0 and
			// 200 at 0.25 give 50. Values outside 0 to 1 are not clamped.
			Func<byte, byte, byte> mix = (c1, c2) => (byte)Math.Round(c1 + (c2 - c1) * percentage);
			return FromArgb(mix(color1.A, color2.A), mix(color1.R, color2.R), mix(color1.G, color2.G), mix(color1.B, color2.B));
		}

		public Color ToColor() {
			return Color.FromArgb(this.A, this.R, this.G, this.B);
		}

		public string ToWebColor(bool includeAlpha) {
			// Two uppercase hex digits per channel, with alpha first when included. Example:
			// #FF102030, or #102030 without alpha.
			return includeAlpha ? string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", this.A, this.R, this.G, this.B) : string.Format("#{0:X2}{1:X2}{2:X2}", this.R, this.G, this.B);
		}
	}
}

namespace QuaneniaSoftware.Windows.Media.Animation {

	public abstract class Transition : DependencyObject { }

	public class TransitionPresenter : ContentControl { }

	public delegate Transition SelectTransitionCallback(TransitionPresenter presenter, object fromContent, object toContent);
}

namespace QuaneniaSoftware.Windows.Serialization {

	public abstract class XmlObjectBase { }
}
