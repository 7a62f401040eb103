using System;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace dorbevo.T4Editor.VSPackage
{
    /// <summary>
    /// Stores a name/value pair. Useful in the context of a property grid.
    /// </summary>
    [Serializable]
    public class ParameterStorage
    {
        private string _name;
        private string _value;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Value of the parameter.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override string ToString()
        {
            // Every item shows this same text, so entries are not told apart by name in the
            // collection editor list.
            return "Parameter storage";
        }
    }

    /// <summary>
    /// The collection editor for the ParameterStorage collection;
    /// just to get the handling a little bit better.
    /// </summary>
    public class ParameterStorageCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Forces the underlying source to be updated with the edited value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The base editor may hand back the same collection instance it was given, so without
            // writing it back here the grid would not see the change.
            object result = base.EditValue(context, provider, value);

            // This throws if the editor is used without a property descriptor, so it only works
            // when opened from a property grid.
            context.PropertyDescriptor.SetValue(context.Instance, result);

            return result;
        }

        public ParameterStorageCollectionEditor(Type type) : base(type) { }
    }
}
