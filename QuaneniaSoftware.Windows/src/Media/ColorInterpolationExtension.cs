using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Windows.Markup;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Media {

	/// <summary>
	/// Represents a markup extension that can interpolate between two colors and provide the resulting color.
	/// </summary>
	[MarkupExtensionReturnType(typeof(Color))]
	[TypeConverter(typeof(ColorInterpolationExtensionConverter))]
	public class ColorInterpolationExtension : MarkupExtension {

		private Color color1;
		private Color color2;
		private double percentage;

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorInterpolationExtension"/> class.
		/// </summary>
		public ColorInterpolationExtension() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorInterpolationExtension"/> class.
		/// </summary>
		/// <param name="color1">A value that indicates the first color to interpolate from.</param>
		/// <param name="color2">A value that indicates the second color to interpolate to.</param>
		/// <param name="percentage">A value that indicates the percentage between the two colors to return.</param>
		public ColorInterpolationExtension(Color color1, Color color2, double percentage) {
			this.color1 = color1;
			this.color2 = color2;
			this.percentage = percentage;
		}

		/// <summary>
		/// Gets or sets the first color to interpolate from.
		/// </summary>
		[ConstructorArgument("color1")]
		public Color Color1 {
			get { return color1; }
			set { color1 = value; }
		}

		/// <summary>
		/// Gets or sets the second color to interpolate to.
		/// </summary>
		[ConstructorArgument("color2")]
		public Color Color2 {
			get { return color2; }
			set { color2 = value; }
		}

		/// <summary>
		/// When implemented in a derived class, returns an object that is set as the value of the target property for this markup extension.
		/// </summary>
		/// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
		/// <returns>
		/// The object value to set on the property where the extension is applied.
		/// </returns>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			// Only this local copy is clamped, so the Percentage property keeps whatever value was
			// assigned.
			double p = this.percentage;
			// Clamping keeps the mix in the 0 to 1 range, so 1.5 becomes 1 and -0.2 becomes 0
			// before the blend.
			p = Math.Min(1d, p);
			p = Math.Max(0d, p);
			return UIColor.FromMix(this.color1, this.color2, p).ToColor();
		}

		/// <summary>
		/// Gets or sets a value that indicates the percentage between the two colors to return.
		/// </summary>
		[ConstructorArgument("percentage")]
		public double Percentage {
			get { return percentage; }
			set { percentage = value; }
		}

		/// <summary>
		/// Contains the type converter for the <see cref="ColorInterpolationExtension"/> type.
		/// </summary>
		internal class ColorInterpolationExtensionConverter : TypeConverter {

			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				// Supporting InstanceDescriptor lets serializers rebuild the extension through its
				// three-argument constructor instead of property setters.
				return ((destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) || base.CanConvertTo(context, destinationType));
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the arguments.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>The converted object.</returns>
			[SecuritySafeCritical]
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					ColorInterpolationExtension cie = value as ColorInterpolationExtension;
					// Only a ColorInterpolationExtension can be described, so any other value is
					// rejected here.
					if (cie == null)
						throw new ArgumentException(TypeDescriptorResources.GetString("CannotConvertType"));

					// These parameter types must match the three-argument constructor exactly, or
					// the descriptor is built with no constructor.
					ConstructorInfo constructorInfo = typeof(ColorInterpolationExtension).GetConstructor(new Type[] {
						typeof(Color),
						typeof(Color),
						typeof(double)
					});

					// The argument order must follow the constructor's parameters and the
					// ConstructorArgument names on the properties.
					return new InstanceDescriptor(constructorInfo, new object[] {
						cie.Color1,
						cie.Color2,
						cie.Percentage
					});
				}

				// Any other destination type is left to the base converter.
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}
}
