// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Design): resource attributes, the element type
// descriptor that adds extension properties, and the toolbox item carrying an element group prototype.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.VisualStudio.Modeling.Design
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DisplayNameResourceAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// The resource id itself becomes the display name; the runtime's attribute looks the text
		/// up in the named resources.
		/// </summary>
		public DisplayNameResourceAttribute(string resourceId, Type resourceType, string resourceBaseName) : base(resourceId) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DescriptionResourceAttribute : DescriptionAttribute
	{
		/// <summary>
		/// As above, the description is the bare resource id.
		/// </summary>
		public DescriptionResourceAttribute(string resourceId, Type resourceType, string resourceBaseName) : base(resourceId) { }
	}

	public class ElementTypeDescriptionProvider : TypeDescriptionProvider
	{
		public ElementTypeDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object))) { }

		public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
		{
			var parent = base.GetTypeDescriptor(objectType, instance);
			return instance is ModelElement element ? CreateTypeDescriptor(parent, element) : CreateTypeDescriptor(parent, objectType);
		}

		protected virtual ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, ModelElement element) { return new ElementTypeDescriptor(element); }
		protected virtual ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, Type modelElementType) { return new ElementTypeDescriptor(modelElementType); }
	}

	public class ElementTypeDescriptor : CustomTypeDescriptor
	{
		readonly ModelElement element;

		public ElementTypeDescriptor(ModelElement modelElement) : base(TypeDescriptor.GetProvider(typeof(object)).GetTypeDescriptor(modelElement.GetType(), modelElement))
		{ element = modelElement; ComponentType = modelElement.GetType(); }

		public ElementTypeDescriptor(Type modelElementType) : base(TypeDescriptor.GetProvider(typeof(object)).GetTypeDescriptor(modelElementType))
		{ ComponentType = modelElementType; }

		protected Type ComponentType { get; }

		public override PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			var properties = base.GetProperties(attributes).Cast<PropertyDescriptor>();
			if (element != null) properties = properties.Concat(GetExtensionProperties(element, attributes));
			return new PropertyDescriptorCollection(properties.ToArray());
		}

		protected virtual IEnumerable<PropertyDescriptor> GetExtensionProperties(ModelElement baseElement, Attribute[] attributes) { return new PropertyDescriptor[0]; }
	}

	[Serializable]
	public class ModelingToolboxItem : ToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabNameId, string tabName, string f1Keyword, string toolTip, ElementGroupPrototype prototype, ICollection filters)
		{
			Id = id;
			DisplayName = displayName;
			if (bitmap != null) Bitmap = bitmap;
			Description = toolTip;
			Prototype = prototype;
			Filter = filters;
		}

		protected ModelingToolboxItem(SerializationInfo info, StreamingContext context) { Deserialize(info, context); }

		public string Id { get { return (string)Properties["Id"]; } private set { Properties["Id"] = value; } }
		public ElementGroupPrototype Prototype { get { return (ElementGroupPrototype)Properties["Prototype"]; } private set { Properties["Prototype"] = value; } }
	}
}

namespace Microsoft.VisualStudio.Modeling.Design
{
	// Stands in for System.Drawing.Design.ToolboxItemContainer, which Mono does not implement: it carries a toolbox
	// item as the toolbox's data object and hands it back.
	[Serializable]
	public class ToolboxItemContainer
	{
		readonly ToolboxItem item;
		public ToolboxItemContainer(ToolboxItem item) { this.item = item; }

		public System.Windows.Forms.IDataObject ToolboxData
		{
			get
			{
				var data = new System.Windows.Forms.DataObject();
				data.SetData("CF_TOOLBOXITEMCONTAINER", this);
				data.SetData("CF_TOOLBOXITEMCONTAINER_HASH", GetHashCode());
				data.SetData("CF_TOOLBOXITEMCONTAINER_CONTENTS", this);
				return data;
			}
		}

		/// <summary>
		/// creators is ignored; the framework's container can build the item from them.
		/// </summary>
		public ToolboxItem GetToolboxItem(ICollection creators) { return item; }
	}
}
