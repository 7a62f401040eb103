/*
 * Provides a single shared serialization behavior, created the first time Instance is read and
 * reused after that; the private constructor keeps other code from making more.
 */
namespace dorbevo.Modelling.Components
{
    // Behavior class for ComponentsDesignerSerializationBehavior.
    // The singleton instance is accessiible through
    // ComponentsDesignerSerializationBehavior.Instance.
    public sealed class ComponentsDesignerSerializationBehavior : ComponentsDesignerSerializationBehaviorBase
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ComponentsDesignerSerializationBehavior Instance
        {
            get
            {
                // The object is built only on the first read, and later reads return the same one
                // from the static field.
                if (instance == null)
                {
                    instance = new ComponentsDesignerSerializationBehavior();
                }
                return instance;
            }
        }

        private ComponentsDesignerSerializationBehavior()
        {
        }

        private static ComponentsDesignerSerializationBehavior instance;
    }
}
