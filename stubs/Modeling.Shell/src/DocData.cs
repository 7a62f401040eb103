// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): the document data that loads
// and saves a model through the designer's overrides. Done here instead of by Visual Studio: there is no running document
// table, so the doc data saves its .diagram subordinate file itself after the model; the Error List is the console;
// message boxes print their text and take the default button.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>
	/// Loading creates a store from the designer's domain models when Initialize has not set one,
	/// runs the designer's Load inside one transaction and raises DocumentLoaded only after the
	/// commit. Saving first asks CanSave, which counts as interactive unless the flags say silent
	/// save. It then calls the designer's Save and SaveSubordinateFile with the model name plus
	/// .diagram (model.taact gives model.taact.diagram), clears the dirty flag and calls
	/// OnDocumentSaved with the same name as old and new.
	/// </summary>
	public abstract class DocData : IDisposable
	{
		public string FileName { get; protected set; }
		public uint Cookie { get; set; }

		public virtual void MarkDocumentChangedForBackup() { }

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing) { }
	}

	public class SubordinateDocData : DocData
	{
		public SubordinateDocData(string fileName)
		{
			FileName = fileName;
		}
	}

	public abstract class ModelingDocData : DocData, IVsPersistDocData
	{
		private const string DiagramExtension = ".diagram";
		private readonly Guid editorFactoryId;
		private bool dirty;

		protected ModelingDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
		{
			ServiceProvider = serviceProvider;
			this.editorFactoryId = editorFactoryId;
			Encoding = Encoding.UTF8;
		}

		public IServiceProvider ServiceProvider { get; private set; }
		public Guid EditorFactoryId { get { return editorFactoryId; } }
		public Store Store { get; private set; }
		public ModelElement RootElement { get; private set; }
		public Encoding Encoding { get; internal set; }
		/// <summary>
		/// In Visual Studio this is the project hierarchy the document is registered under; this
		/// stub always gives null.
		/// </summary>
		public IVsHierarchy Hierarchy { get { return null; } }
		public uint ItemId { get { return VSConstants.VSITEMID_NIL; } }
		public ModelingDocStore ModelingDocStore { get { return new ModelingDocStore(this); } }

		/// <summary>Raised after a load or reload; the doc views load their view then.</summary>
		public event EventHandler DocumentLoaded;

		protected virtual string FormatList { get { return string.Empty; } }
		protected virtual string SerializedModel { get { return string.Empty; } }

		protected abstract IList<Type> GetDomainModels();
		protected abstract void Load(string fileName, bool isReload);
		protected abstract void Save(string fileName);

		protected virtual Store CreateStore()
		{
			Store store = new Store(ServiceProvider, new Type[0]);
			store.LoadDomainModels(GetDomainModels().ToArray());
			return store;
		}

		public virtual void Initialize(Store sharedStore)
		{
			Store = sharedStore ?? CreateStore();
		}

		protected void SetRootElement(ModelElement rootElement)
		{
			RootElement = rootElement;
		}

		protected virtual bool CanSave(bool allowUserInterface) { return true; }
		protected virtual void OnDocumentSaved(EventArgs e) { }
		protected virtual void SaveSubordinateFile(DocData subordinateDocument, string fileName) { }

		protected virtual void OnDocumentLoaded(EventArgs e)
		{
			DocumentLoaded?.Invoke(this, e);
		}

		protected virtual void OnDocumentReloaded(EventArgs e)
		{
			DocumentLoaded?.Invoke(this, e);
		}

		public virtual IEnumerable<ModelElement> GetAllElementsForValidation()
		{
			return Store.ElementDirectory.AllElements;
		}

		protected void AddErrorListItem(ErrorListItem item)
		{
			Console.WriteLine(item);
		}

		protected void SuspendErrorListRefresh() { }
		protected void ResumeErrorListRefresh() { }
		protected void SuspendFileChangeNotification(string fileName) { }
		protected void ResumeFileChangeNotification(string fileName) { }

		protected int SetDocDataDirty(int isDirty)
		{
			dirty = isDirty != 0;
			return VSConstants.S_OK;
		}

		public int LoadDocData(string pszMkDocument)
		{
			if (Store == null)
				Initialize(null);
			FileName = pszMkDocument;
			using (Transaction t = Store.TransactionManager.BeginTransaction("Load", true))
			{
				Load(pszMkDocument, false);
				t.Commit();
			}
			OnDocumentLoaded(EventArgs.Empty);
			return VSConstants.S_OK;
		}

		public int SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
		{
			pbstrMkDocumentNew = FileName;
			pfSaveCanceled = 0;
			if (!CanSave(dwSave != VSSAVEFLAGS.VSSAVE_SilentSave))
			{
				pfSaveCanceled = 1;
				return VSConstants.S_OK;
			}
			Save(FileName);
			string diagramFileName = FileName + DiagramExtension;
			SaveSubordinateFile(new SubordinateDocData(diagramFileName), diagramFileName);
			dirty = false;
			OnDocumentSaved(new DocumentSavedEventArgs(FileName, FileName));
			return VSConstants.S_OK;
		}

		public int GetGuidEditorType(out Guid pClassID) { pClassID = editorFactoryId; return VSConstants.S_OK; }
		public int IsDocDataDirty(out int pfDirty) { pfDirty = dirty ? 1 : 0; return VSConstants.S_OK; }
		public int SetUntitledDocPath(string pszDocDataPath) { return VSConstants.S_OK; }
		public int Close() { Dispose(); return VSConstants.S_OK; }
		public int OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew) { Cookie = docCookie; return VSConstants.S_OK; }
		public int RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew) { return VSConstants.E_NOTIMPL; }
		public int IsDocDataReloadable(out int pfReloadable) { pfReloadable = 0; return VSConstants.S_OK; }
		public int ReloadDocData(uint grfFlags) { return VSConstants.E_NOTIMPL; }
	}

	public class ModelingDocStore
	{
		private readonly ModelingDocData docData;

		internal ModelingDocStore(ModelingDocData docData)
		{
			this.docData = docData;
		}

		public void SetEncoding(Encoding encoding)
		{
			docData.Encoding = encoding;
		}
	}

	public class DocumentSavedEventArgs : EventArgs
	{
		public DocumentSavedEventArgs(string oldFileName, string newFileName)
		{
			OldFileName = oldFileName;
			NewFileName = newFileName;
		}

		public string OldFileName { get; private set; }
		public string NewFileName { get; private set; }
	}

	/// <summary>An entry of the Error List, written to the console.</summary>
	public abstract class ErrorListItem
	{
		protected ErrorListItem(string text, string document, TaskErrorCategory category)
		{
			Text = text;
			Document = document;
			ErrorCategory = category;
		}

		public string Text { get; private set; }
		public string Document { get; private set; }
		public TaskErrorCategory ErrorCategory { get; private set; }

		public override string ToString()
		{
			return Document + ": " + ErrorCategory + ": " + Text;
		}
	}

	public class SimpleErrorListItem : ErrorListItem
	{
		public SimpleErrorListItem(string message, string fileName, TaskPriority priority, TaskErrorCategory category)
			: base(message, fileName, category)
		{
		}
	}

	public class SerializationErrorListItem : ErrorListItem
	{
		public SerializationErrorListItem(IServiceProvider serviceProvider, SerializationMessage message)
			: base(message.Message, message.Location + "(" + message.Line + "," + message.Column + ")",
				message.Kind == SerializationMessageKind.Error ? TaskErrorCategory.Error : TaskErrorCategory.Warning)
		{
		}
	}

	public sealed class SubordinateDocumentLockHolder : IDisposable
	{
		public SubordinateDocData SubordinateDocData { get; private set; }
		public void Dispose() { }
	}

	/// <summary>Subordinate files are project items; there is no project here.</summary>
	public static class SubordinateFileHelper
	{
		public static uint GetChildProjectItemId(IVsHierarchy hierarchy, uint itemId, string extension)
		{
			return VSConstants.VSITEMID_NIL;
		}

		public static SubordinateDocumentLockHolder LockSubordinateDocument(IServiceProvider serviceProvider, DocData parentDocument, string fileName, uint itemId)
		{
			// The DSL shell locks the subordinate document and hands back its holder; this stub
			// always returns null.
			return null;
		}
	}

	public static class PackageUtility
	{
		public static DialogResult ShowMessageBox(IServiceProvider serviceProvider, string message, OLEMSGBUTTON buttons, OLEMSGDEFBUTTON defaultButton, OLEMSGICON icon)
		{
			Console.WriteLine(message);
			bool first = defaultButton == OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST;
			if (buttons == OLEMSGBUTTON.OLEMSGBUTTON_YESNO)
				return first ? DialogResult.Yes : DialogResult.No;
			return DialogResult.OK;
		}
	}
}
