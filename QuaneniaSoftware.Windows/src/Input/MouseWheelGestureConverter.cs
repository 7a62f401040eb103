namespace QuaneniaSoftware.Windows.Input
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Converts a <see cref="MouseWheelGesture"/> into a string and vice versa.
    /// </summary>
    public class MouseWheelGestureConverter : TypeConverter
    {
        /// <summary>
        /// Separates the modifier part from the action part in the text form, for example
        /// "Control+WheelUp".
        /// </summary>
        private const char splitChar = '+';

        /// <summary>
        /// Accepts the contiguous range from None through WheelDown; this assumes no
        /// MouseWheelAction value lies outside or between those ends.
        /// </summary>
        internal static bool IsDefinedMouseWheelAction(MouseWheelAction mouseWheelAction)
        {
            return (mouseWheelAction >= MouseWheelAction.None) &&
                (mouseWheelAction <= MouseWheelAction.WheelDown);
        }

        /// <summary>
        /// Returns a value indicating whether this converter can convert an object in
        /// the given source type to a <see cref="MouseWheelGesture"/> instance using the
        /// specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want
        /// to convert from.</param>
        /// <returns>
        /// true if this object can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string));
        }

        /// <summary>
        /// Returns a value indicating whether this converter can convert the object to the specified type,
        /// using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Conversion to string is offered only when the context carries a gesture whose
            // modifiers and action are both in range.
            if ((context != null) && (context.Instance != null) && (destinationType == typeof(string)))
            {
                // Simply test to see if we can convert to a string and pass-through
                MouseWheelGesture instance = context.Instance as MouseWheelGesture;
                if (instance != null)
                    return ModifierKeysConverter.IsDefinedModifierKeys(instance.Modifiers) && IsDefinedMouseWheelAction(instance.MouseWheelAction);
            }
            return false;
        }

        /// <summary>
        /// Converts the given value to the type of this converter.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <returns>
        /// An <see cref="object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="NotSupportedException">Conversion could not be completed.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value != null)
            {
                string text = value as string;
                if (text != null)
                {
                    // Blank or whitespace-only text yields an inert gesture rather than an error.
                    text = text.Trim();
                    if (string.IsNullOrEmpty(text))
                        return new MouseWheelGesture(MouseWheelAction.None, ModifierKeys.None);

                    string leftString;
                    string rightString;

                    // The last '+' is used as the split point, so all modifiers stay together on
                    // the left, for example "Control+Shift+WheelDown" becomes "Control+Shift" and
                    // "WheelDown".
                    int lastIndex = text.LastIndexOf(MouseWheelGestureConverter.splitChar);
                    if (lastIndex >= 0)
                    {
                        leftString = text.Substring(0, lastIndex);
                        rightString = text.Substring(lastIndex + 1);
                    }
                    else
                    {
                        // Text with no '+' is read as an action with no modifiers.
                        leftString = string.Empty;
                        rightString = text;
                    }

                    // MouseWheelAction
                    TypeConverter actionConverter = TypeDescriptor.GetConverter(typeof(MouseWheelAction));
                    if (actionConverter != null)
                    {
                        object convertedAction = actionConverter.ConvertFrom(context, culture, rightString);
                        if (convertedAction != null)
                        {
                            // A trailing or leading '+' leaves an empty side: an empty left side
                            // means no modifiers, while an empty right side is passed as-is to the
                            // action converter.
                            if (!string.IsNullOrEmpty(leftString))
                            {
                                // Modifiers
                                TypeConverter modifiersConverter = TypeDescriptor.GetConverter(typeof(ModifierKeys));
                                if (modifiersConverter != null)
                                {
                                    object convertedModifiers = modifiersConverter.ConvertFrom(context, culture, leftString);
                                    // If the modifier text does not convert, control falls to the
                                    // base call, which throws NotSupportedException.
                                    if (convertedModifiers is ModifierKeys)
                                        return new MouseWheelGesture((MouseWheelAction)convertedAction, (ModifierKeys)convertedModifiers);
                                }
                            }
                            else
                            {
                                return new MouseWheelGesture((MouseWheelAction)convertedAction);
                            }
                        }
                    }
                }
            }
            // Reached for non-string input or for text whose parts failed to convert.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the
        /// specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the
        /// current culture is assumed.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the
        /// <paramref name="value"/> parameter to.</param>
        /// <returns>
        /// An <see cref="Object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="ArgumentNullException">The <paramref name="destinationType"/>
        /// parameter is null.</exception>
        /// <exception cref="NotSupportedException">The conversion could not be performed.</exception>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException(Resources.GetString("Common_ArgumentNull_DestinationType"));

            if (destinationType == typeof(string))
            {
                // A null gesture becomes an empty string, which ConvertFrom reads back as an inert
                // gesture.
                if (value == null)
                    return string.Empty;

                MouseWheelGesture instance = value as MouseWheelGesture;
                if (instance != null)
                {
                    string returnString = string.Empty;

                    // ModifierKeys
                    TypeConverter modifiersConverter = TypeDescriptor.GetConverter(typeof(ModifierKeys));
                    if (modifiersConverter != null)
                    {
                        // The '+' is appended only when the modifier text is non-empty, so a
                        // gesture without modifiers is written as the action alone.
                        returnString += modifiersConverter.ConvertTo(context, culture, instance.Modifiers, destinationType);
                        if (!string.IsNullOrEmpty(returnString))
                            returnString += MouseWheelGestureConverter.splitChar;
                    }

                    // MouseWheelAction
                    TypeConverter displayConverter = TypeDescriptor.GetConverter(typeof(MouseWheelAction));
                    if (displayConverter != null)
                        returnString += (displayConverter.ConvertTo(context, culture, instance.MouseWheelAction, destinationType) as string);
                    return returnString;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
