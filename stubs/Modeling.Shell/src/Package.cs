// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): package and editor factory,
// built on the real Microsoft.VisualStudio.Shell.Package. Done here instead of by the real Shell assembly:
// - siting: the real IVsPackage.SetSite needs WPF's dispatcher (ThreadHelper), which Mono lacks; the package takes the
//   host's System.IServiceProvider and initializes itself; the host's services are asked first (under Mono the real
//   Package answers some services it does not have with its menu command service);
// - tool windows: the real FindToolWindow needs IVsUIShell; the package keeps its tool windows itself;
// - toolbox content: the real IVsToolboxItemProvider hands COM memory; GetToolboxItemContent hands the object (and
//   names the format itself: Mono's DataFormats.GetFormat needs an X display).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using OleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public abstract class ModelingPackage : Package, IVsPackage
	{
		private IServiceProvider site;
		private readonly Dictionary<Type, object> toolWindows = new Dictionary<Type, object>();

		int IVsPackage.SetSite(OleServiceProvider sp)
		{
			site = sp as IServiceProvider;
			Initialize();
			return VSConstants.S_OK;
		}

		int IVsPackage.QueryClose(out int canClose) { canClose = 1; return VSConstants.S_OK; }
		int IVsPackage.Close() { Dispose(true); return VSConstants.S_OK; }
		int IVsPackage.GetAutomationObject(string propName, out object auto) { auto = null; return VSConstants.E_NOTIMPL; }
		int IVsPackage.CreateTool(ref Guid persistenceSlot) { return VSConstants.E_NOTIMPL; }
		int IVsPackage.ResetDefaults(uint grfFlags) { return VSConstants.S_OK; }
		int IVsPackage.GetPropertyPage(ref Guid rguidPage, VSPROPSHEETPAGE[] ppage) { return VSConstants.E_NOTIMPL; }

		protected override object GetService(Type serviceType)
		{
			return site?.GetService(serviceType) ?? base.GetService(serviceType);
		}

		protected virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			return new List<ModelingToolboxItem>();
		}

		protected void SetupDynamicToolbox()
		{
			CreateToolboxItems();
		}

		/// <summary>The toolbox data of an item in the given clipboard format, as the IDE's toolbox asks for it.</summary>
		public object GetToolboxItemContent(string itemId, string format)
		{
			return GetToolboxItemData(itemId, new DataFormats.Format(format, 0));
		}

		protected void AddToolWindow(Type toolWindowType)
		{
			if (!toolWindows.ContainsKey(toolWindowType))
				toolWindows.Add(toolWindowType, null);
		}

		public object GetToolWindow(Type toolWindowType, bool create)
		{
			object window;
			toolWindows.TryGetValue(toolWindowType, out window);
			if (window == null && create)
				toolWindows[toolWindowType] = window = Activator.CreateInstance(toolWindowType, (IServiceProvider)this);
			return window;
		}
	}

	public abstract class ModelingEditorFactory : IVsEditorFactory
	{
		protected ModelingEditorFactory(IServiceProvider serviceProvider)
		{
			ServiceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider { get; private set; }

		public abstract ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId);

		protected abstract ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption);

		public int CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting,
			out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
		{
			ModelingDocData docData = punkDocDataExisting != IntPtr.Zero
				? (ModelingDocData)Marshal.GetObjectForIUnknown(punkDocDataExisting)
				: CreateDocData(pszMkDocument, pvHier, itemid);
			ModelingDocView docView = CreateDocView(docData, pszPhysicalView, out pbstrEditorCaption);
			ppunkDocView = Marshal.GetIUnknownForObject(docView);
			ppunkDocData = punkDocDataExisting != IntPtr.Zero ? IntPtr.Zero : Marshal.GetIUnknownForObject(docData);
			pguidCmdUI = GetType().GUID;
			pgrfCDW = 0;
			return VSConstants.S_OK;
		}

		public int SetSite(OleServiceProvider psp) { return VSConstants.S_OK; }
		public int Close() { return VSConstants.S_OK; }

		public int MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
		{
			pbstrPhysicalView = null;
			return VSConstants.S_OK;
		}
	}

	/// <summary>The Visual Studio MEF catalog of modelling extensions; there is none here.</summary>
	public static class ModelingCompositionContainer
	{
		public static ICompositionService CompositionService { get { return null; } }
		public static ExportProvider ExportProvider { get { return null; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class RegisterAsDslToolsEditorAttribute : RegistrationAttribute
	{
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	public enum RelatedFileType
	{
		FileName = 1,
		EmbeddedFileType = 2
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideRelatedFileAttribute : RegistrationAttribute
	{
		public ProvideRelatedFileAttribute(string primaryFileExtension, string relatedFileExtension)
		{
		}

		public string ProjectSystem { get; set; }
		public RelatedFileType FileOptions { get; set; }

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}
}
