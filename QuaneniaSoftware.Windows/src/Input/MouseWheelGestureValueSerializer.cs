namespace QuaneniaSoftware.Windows.Input
{
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Serializes <see cref="MouseWheelGesture"/> to and from string.
    /// </summary>
    public class MouseWheelGestureValueSerializer : ValueSerializer
    {
        /// <summary>
        /// Returns a value indicating whether the specified string can be converted using the given context.
        /// </summary>
        /// <param name="value">The string to check for conversion.</param>
        /// <param name="context">The context.</param>
        /// <returns>Always true.</returns>
        public override bool CanConvertFromString(string value, IValueSerializerContext context)
        {
            // Every string is accepted here; malformed text only fails later when the type
            // converter throws.
            return true;
        }

        /// <summary>
        /// Returns a value indicating whether the specified value can be converted to a <see cref="String"/> using the given context.
        /// </summary>
        /// <param name="value">The value to check for conversion.</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// true if the specified value can be converted to a <see cref="String"/>; otherwise, false.
        /// </returns>
        public override bool CanConvertToString(object value, IValueSerializerContext context)
        {
            // The same range checks as the converter's CanConvertTo, so markup writing skips
            // gestures the converter would reject.
            MouseWheelGesture instance = value as MouseWheelGesture;
            if (instance != null)
                return ModifierKeysConverter.IsDefinedModifierKeys(instance.Modifiers) && MouseWheelGestureConverter.IsDefinedMouseWheelAction(instance.MouseWheelAction);
            return false;
        }

        /// <summary>
        /// Converts a specified string to an instance of the serialization target type, using the given context.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// A <see cref="MouseWheelGesture"/> that represents the converted value.
        /// </returns>
        public override object ConvertFromString(string value, IValueSerializerContext context)
        {
            // Parsing is delegated to the type converter registered for MouseWheelGesture so that
            // markup and type-converter paths share one format.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(MouseWheelGesture));
            if (converter != null)
                return converter.ConvertFromString(value);
            return base.ConvertFromString(value, context);
        }

        /// <summary>
        /// Converts a specified value to a <see cref="String"/>, using the given context.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// A <see cref="String"/> that represents the converted value, or null if the value cannot be converted.
        /// </returns>
        public override string ConvertToString(object value, IValueSerializerContext context)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(MouseWheelGesture));
            if (converter != null)
                return converter.ConvertToInvariantString(value);
            return base.ConvertToString(value, context);
        }
    }
}
