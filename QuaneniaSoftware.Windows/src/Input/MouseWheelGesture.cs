namespace QuaneniaSoftware.Windows.Input
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Represents a gesture using the mouse wheel.
    /// </summary>
    [TypeConverter(typeof(MouseWheelGestureConverter))]
    [ValueSerializer(typeof(MouseWheelGestureValueSerializer))]
    public class MouseWheelGesture : InputGesture
    {
        /// <summary>
        /// Holds the required modifier set; only values accepted by
        /// ModifierKeysConverter.IsDefinedModifierKeys reach it through the constructor or the
        /// setter.
        /// </summary>
        private ModifierKeys modifiers;
        private MouseWheelAction mouseWheelAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseWheelGesture"/> class.
        /// </summary>
        public MouseWheelGesture()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseWheelGesture"/> class.
        /// </summary>
        /// <param name="mouseWheelAction">The mouse wheel action to attach to.</param>
        public MouseWheelGesture(MouseWheelAction mouseWheelAction)
            : this(mouseWheelAction, ModifierKeys.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseWheelGesture"/> class.
        /// </summary>
        /// <param name="mouseWheelAction">The mouse wheel action to attach to.</param>
        /// <param name="modifiers">The modifiers key needed in conjuction with MouseWheel.</param>
        public MouseWheelGesture(MouseWheelAction mouseWheelAction, ModifierKeys modifiers)
        {
            // Validate
            if (!MouseWheelGestureConverter.IsDefinedMouseWheelAction(mouseWheelAction))
                throw new InvalidEnumArgumentException(Resources.GetString("MouseWheelGesture_InvalidParam_MouseWheelAction"), (int)mouseWheelAction, typeof(MouseWheelAction));
            // Both arguments are checked before either field is assigned, so a rejected call
            // leaves no half-built gesture behind.
            if (!ModifierKeysConverter.IsDefinedModifierKeys(modifiers))
                throw new InvalidEnumArgumentException(Resources.GetString("MouseWheelGesture_InvalidParam_Modifiers"), (int)modifiers, typeof(ModifierKeys));
            
            // Initialize
            this.modifiers = modifiers;
            this.mouseWheelAction = mouseWheelAction;
        }

        /// <summary>
        /// Determines whether the gesture matches the input associated with the specified input event arguments.
        /// </summary>
        /// <param name="targetElement">The target element to process event matching for.</param>
        /// <param name="inputEventArgs">The input event args to use in the gesture matching process.</param>
        /// <returns>
        /// true if the gesture matches; otherwise, false.
        /// </returns>
        public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
        {
            // A gesture with no action never fires, which is how the empty string parsed by the
            // converter stays inert.
            if (this.MouseWheelAction == MouseWheelAction.None)
                return false;
            // Modifiers must match exactly, so Ctrl+Shift held down does not satisfy a gesture
            // that asks only for Ctrl.
            if (this.Modifiers != Keyboard.Modifiers)
                return false;

            // Non-wheel input, and a wheel event with zero delta, fall through to false.
            MouseWheelEventArgs mouseWheelEventArgs = inputEventArgs as MouseWheelEventArgs;
            if (mouseWheelEventArgs != null)
            {
                // Only the sign of Delta matters: a delta of 120 and one of 240 match the same
                // gesture.
                int rotationDirection = mouseWheelEventArgs.Delta;
                // Positive rotation matches every action except NegativeDelta, and negative
                // rotation matches every action except PositiveDelta; None was already excluded
                // above.
                if (rotationDirection > 0)
                    return (this.MouseWheelAction != MouseWheelAction.NegativeDelta);
                if (rotationDirection < 0)
                    return (MouseWheelAction.PositiveDelta != this.MouseWheelAction);
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the modifiers key needed in conjuction with MouseWheel.
        /// </summary>
        /// <value>The modifiers.</value>
        public ModifierKeys Modifiers
        {
            get { return this.modifiers; }
            // The setter repeats the constructor's check, so the default constructor's None values
            // are the only state not validated on entry.
            set
            {
                // Validate
                if (!ModifierKeysConverter.IsDefinedModifierKeys(value))
                    throw new InvalidEnumArgumentException(Resources.GetString("MouseWheelGesture_InvalidParam_Modifiers"), (int)value, typeof(ModifierKeys));

                this.modifiers = value;
            }
        }

        /// <summary>
        /// Gets or sets the mouse wheel action to attach to.
        /// </summary>
        /// <value>The mouse wheel action.</value>
        public MouseWheelAction MouseWheelAction
        {
            get { return this.mouseWheelAction; }
            // The range check here relies on IsDefinedMouseWheelAction, which treats every value
            // from None through WheelDown as valid.
            set
            {
                // Validate
                if (!MouseWheelGestureConverter.IsDefinedMouseWheelAction(value))
                    throw new InvalidEnumArgumentException(Resources.GetString("MouseWheelGesture_InvalidParam_MouseWheelAction"), (int)value, typeof(MouseWheelAction));

                this.mouseWheelAction = value;
            }
        }
    }
}
