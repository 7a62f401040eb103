// Plain stand-in for the Visual Studio IDE (devenv): its toolbox, which here only holds the selected tool. The other
// members of IToolboxService are not used by the packages and are not supported.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace DevEnv
{
	internal sealed class Toolbox : IToolboxService
	{
		private ToolboxItem selected;

		public ToolboxItem GetSelectedToolboxItem() { return selected; }
		public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) { return selected; }
		public void SetSelectedToolboxItem(ToolboxItem toolboxItem) { selected = toolboxItem; }
		public void SelectedToolboxItemUsed() { selected = null; }

		public CategoryNameCollection CategoryNames { get { throw new NotSupportedException(); } }
		public string SelectedCategory { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public void AddCreator(ToolboxItemCreatorCallback creator, string format) { throw new NotSupportedException(); }
		public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { throw new NotSupportedException(); }
		public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { throw new NotSupportedException(); }
		public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { throw new NotSupportedException(); }
		public void AddToolboxItem(ToolboxItem toolboxItem) { throw new NotSupportedException(); }
		public void AddToolboxItem(ToolboxItem toolboxItem, string category) { throw new NotSupportedException(); }
		public ToolboxItem DeserializeToolboxItem(object serializedObject) { throw new NotSupportedException(); }
		public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host) { throw new NotSupportedException(); }
		public ToolboxItemCollection GetToolboxItems() { throw new NotSupportedException(); }
		public ToolboxItemCollection GetToolboxItems(IDesignerHost host) { throw new NotSupportedException(); }
		public ToolboxItemCollection GetToolboxItems(string category) { throw new NotSupportedException(); }
		public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) { throw new NotSupportedException(); }
		public bool IsSupported(object serializedObject, IDesignerHost host) { throw new NotSupportedException(); }
		public bool IsSupported(object serializedObject, ICollection filterAttributes) { throw new NotSupportedException(); }
		public bool IsToolboxItem(object serializedObject) { throw new NotSupportedException(); }
		public bool IsToolboxItem(object serializedObject, IDesignerHost host) { throw new NotSupportedException(); }
		public void Refresh() { throw new NotSupportedException(); }
		public void RemoveCreator(string format) { throw new NotSupportedException(); }
		public void RemoveCreator(string format, IDesignerHost host) { throw new NotSupportedException(); }
		public void RemoveToolboxItem(ToolboxItem toolboxItem) { throw new NotSupportedException(); }
		public void RemoveToolboxItem(ToolboxItem toolboxItem, string category) { throw new NotSupportedException(); }
		public object SerializeToolboxItem(ToolboxItem toolboxItem) { throw new NotSupportedException(); }
		public bool SetCursor() { throw new NotSupportedException(); }
	}
}
