using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using dorbevo.Modelling.StateDiagrams.DslPackage.ExtensionEnablement;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// DocData base class of the state diagram designer: loads and saves the model with its diagram and validates it.
	/// </summary>
	internal abstract class StateDiagramsDocDataBase : ModelingDocData
	{
		private VsValidationController validationController;
		private ErrorListObserver errorListObserver;

		/// <summary>Guid of the diagram partition.</summary>
		protected Guid diagramPartitionId = Guid.Empty;

		/// <summary>Locks the diagram as shared if loading a diagram from the shell.</summary>
		protected SubordinateDocumentLockHolder diagramDocumentLockHolder;

		private ISerializerLocator serializerLocator;
		private IExtensionLocator extensionLocator;

		protected StateDiagramsDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		private static string GetString(string name)
		{
			return StateDiagramsDomainModel.SingletonResourceManager.GetString(name);
		}

		protected override Store CreateStore()
		{
			Store store = base.CreateStore();
			// The composition service goes into the store's property bag, so code that only has
			// the store can still reach it.
			store.PropertyBag.Add(typeof(ICompositionService), CompositionService);
			return store;
		}

		public override void Initialize(Store sharedStore)
		{
			// Imports are satisfied before the base initialization, so they are in place for
			// anything it calls back into.
			this.InitializeComposition();
			base.Initialize(sharedStore);
		}

		protected virtual ICompositionService CompositionService
		{
			get { return ModelingCompositionContainer.CompositionService; }
		}

		protected virtual ExportProvider ExportProvider
		{
			get { return ModelingCompositionContainer.ExportProvider; }
		}

		protected virtual void InitializeComposition()
		{
			ICompositionService compositionService = this.CompositionService;
			if (compositionService != null)
			{
				try
				{
					compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(this));
				}
				catch (Exception ex)
				{
					// The base HandleBindingFailure always returns true: the failure goes to the
					// error list and loading continues. Only an override that returns false makes
					// the exception rethrow.
					if (!HandleBindingFailure(ex))
					{
						throw;
					}
				}
			}
		}

		protected virtual bool HandleBindingFailure(Exception exception)
		{
			string errorMessage = string.Format(CultureInfo.CurrentCulture, GetString("BindingFailed"), exception.ToString());
			this.AddErrorListItem(new SimpleErrorListItem(errorMessage, this.FileName, TaskPriority.Normal, TaskErrorCategory.Error));
			return true;
		}

		protected ISerializerLocator SerializerLocator
		{
			// Cached after the first non-null result; while no export provider exists it returns
			// null and tries again on each access.
			get { return this.serializerLocator ?? (this.serializerLocator = CreateSerializerLocator()); }
		}

		protected virtual ISerializerLocator CreateSerializerLocator()
		{
			return this.ExportProvider == null ? null : new StandardSerializerLocator(this.ExportProvider);
		}

		protected IExtensionLocator ExtensionLocator
		{
			get { return this.extensionLocator ?? (this.extensionLocator = CreateExtensionLocator()); }
		}

		protected virtual IExtensionLocator CreateExtensionLocator()
		{
			return this.ExportProvider == null ? null : new StandardExtensionLocator(this.ExportProvider);
		}

		/// <summary>
		/// The controller that validates this document and shows its messages in the error list.
		/// </summary>
		public VsValidationController ValidationController
		{
			get
			{
				// Created once per document; the extension registrar and the error list observer
				// are attached only here.
				if (this.validationController == null)
				{
					this.validationController = CreateValidationController();
					SetValidationExtensionRegistrar(this.validationController);
					this.errorListObserver = new ErrorListObserver(this.ServiceProvider);
					this.validationController.AddObserver(this.errorListObserver);
				}
				return this.validationController;
			}
		}

		protected virtual VsValidationController CreateValidationController()
		{
			return new VsValidationController(this.ServiceProvider, typeof(StateDiagramsExplorerToolWindow));
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (this.validationController != null)
				{
					// Messages are cleared first so this document's entries leave the error list.
					// The observer is removed before it is disposed.
					this.validationController.ClearMessages();
					this.validationController.RemoveObserver(this.errorListObserver);
					this.validationController = null;
				}
				if (this.errorListObserver != null)
				{
					this.errorListObserver.Dispose();
					this.errorListObserver = null;
				}
				if (this.diagramDocumentLockHolder != null)
				{
					this.diagramDocumentLockHolder.Dispose();
					this.diagramDocumentLockHolder = null;
				}
				// Resetting the id makes GetDiagramPartition create a new partition if it is
				// called afterwards.
				this.diagramPartitionId = Guid.Empty;
			}
			finally
			{
				// Runs even if releasing one of the resources above throws.
				base.Dispose(disposing);
			}
		}

		protected override IList<Type> GetDomainModels()
		{
			// The main domain model always comes first; extension models follow in the locator's
			// order.
			List<Type> domainTypes = new List<Type>();
			domainTypes.Add(typeof(StateDiagramsDomainModel));
			IEnumerable<Type> extensions = GetExtensionDomainModels();
			if (extensions != null && extensions.Any())
			{
				domainTypes.AddRange(extensions);
			}
			return domainTypes;
		}

		protected virtual IEnumerable<Type> GetExtensionDomainModels()
		{
			return ExtensionLocator != null ? ExtensionLocator.GetExtendingDomainModels(typeof(StateDiagramsDomainModel)) : null;
		}

		private void ReportMessages(SerializationResult serializationResult)
		{
			// Error list refresh is suspended while many messages are added and resumed in
			// finally, even if adding one throws.
			this.SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					this.AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			}
			finally
			{
				this.ResumeErrorListRefresh();
			}
		}

		/// <summary>
		/// Loads the model file and its diagram file (file name + diagram extension).
		/// </summary>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			// The old root is cleared before loading, so a failed reload never leaves the previous
			// model as root.
			this.SetRootElement(null);
			// Diagram rules are enabled before the load, so diagram elements are kept in step
			// while they are read.
			StateDiagramsDomainModel.EnableDiagramRules(this.Store);
			// The diagram file sits beside the model: "A.sd" with extension ".diagram" gives
			// "A.sd.diagram".
			string fullDiagramFileName = fileName + this.DiagramExtension;
			StateGraph rootElement = StateDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult,
				GetModelPartition(),
				fileName,
				GetDiagramPartition(),
				fullDiagramFileName,
				new ModelingSchemaResolver(this.ServiceProvider),
				validationController,
				SerializerLocator);
			// Messages are reported before the failure check, so the error list explains why the
			// load failed.
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(GetString("NoModelLoaded"));
			}
			this.SetRootElement(rootElement);
			if (serializationResult.Encoding != null)
			{
				this.ModelingDocStore.SetEncoding(serializationResult.Encoding);
				// Setting the encoding must not leave a freshly loaded document marked as changed;
				// 0 clears the dirty flag.
				ErrorHandler.ThrowOnFailure(this.SetDocDataDirty(0));
			}
			// Locks the diagram only inside a project, when its file exists, and only once; a
			// reload keeps the existing lock.
			if (this.Hierarchy != null && File.Exists(fullDiagramFileName) && this.diagramDocumentLockHolder == null)
			{
				uint diagramId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, this.ItemId, this.DiagramExtension);
				// VSITEMID_NIL means the diagram is not a child project item; then nothing is
				// locked and no error is raised.
				if (diagramId != VSConstants.VSITEMID_NIL)
				{
					this.diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(this.ServiceProvider, this, fullDiagramFileName, diagramId);
					if (this.diagramDocumentLockHolder == null)
					{
						throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, GetString("CannotLocateSubordinateDocument"), fullDiagramFileName));
					}
				}
			}
		}

		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			this.OnDocumentLoaded();
		}

		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);
			this.OnDocumentLoaded();
		}

		protected virtual void OnDocumentLoaded()
		{
			// Loading and reloading both run the Open, Menu and Save rules, so every problem shows
			// right away.
			this.ValidationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Save);
		}

		protected override bool CanSave(bool allowUserInterface)
		{
			// Without UI a fresh controller is used; it has no error list observer, so silent
			// saves leave the error list unchanged.
			VsValidationController controller = allowUserInterface ? this.ValidationController : this.CreateValidationController();
			if (controller == null)
			{
				// With no controller nothing can block the save.
				return true;
			}
			// Only failed Save validation that produced error messages blocks a save; warnings
			// alone do not.
			bool hasErrors = !controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Save) && controller.ErrorMessages.Count != 0;
			if (allowUserInterface)
			{
				controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Menu);
				if (controller.ErrorMessages.Count != 0)
				{
					string message = hasErrors ? "CheckErrorListNoSave" : "CheckErrorListSaveAnyway";
					// The default button is No. Yes saves even when Save rules found errors.
					DialogResult answer = PackageUtility.ShowMessageBox(this.ServiceProvider, GetString(message), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING);
					return answer == DialogResult.Yes;
				}
			}
			return !hasErrors;
		}

		protected override void OnDocumentSaved(EventArgs e)
		{
			base.OnDocumentSaved(e);
			DocumentSavedEventArgs documentSavedEventArgs = e as DocumentSavedEventArgs;
			if (documentSavedEventArgs != null)
			{
				this.NotifySubordinateDocumentSaved(documentSavedEventArgs.OldFileName, documentSavedEventArgs.NewFileName);
			}
		}

		protected virtual void NotifySubordinateDocumentSaved(string oldFileName, string newFileName)
		{
			// Acts only when the file name really changed; the compare ignores case, so "A.sd" and
			// "a.sd" count as the same file.
			if (this.ServiceProvider != null && string.Compare(oldFileName, newFileName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				IVsRunningDocumentTable rdt = this.ServiceProvider.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
				if (rdt != null && this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null)
				{
					// Tells the running document table that the locked diagram document was saved
					// as well.
					ErrorHandler.ThrowOnFailure(rdt.NotifyOnAfterSave(this.diagramDocumentLockHolder.SubordinateDocData.Cookie));
				}
			}
		}

		/// <summary>
		/// Saves the model, and with a new file name (not opened as shared) its diagram beside it.
		/// </summary>
		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			// Case-insensitive, so saving to the same path with other casing is not a Save As.
			bool isSaveAs = StringComparer.OrdinalIgnoreCase.Compare(fileName, this.FileName) != 0;
			StateGraph rootElement = (StateGraph)this.RootElement;
			LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(RootElement);
			StateDiagram diagram = pels.Count > 0 ? pels[0] as StateDiagram : null;
			// The diagram is written here only on Save As when it is not held as a subordinate
			// document. Otherwise the shell saves it through SaveSubordinateFile.
			if (isSaveAs && diagramDocumentLockHolder == null && diagram != null)
			{
				string diagramFileName = fileName + this.DiagramExtension;
				try
				{
					// Our own write to the diagram file is not reported back as an outside change;
					// notification resumes in finally.
					base.SuspendFileChangeNotification(diagramFileName);
					StateDiagramsSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootElement, fileName, diagram, diagramFileName, this.Encoding, false);
				}
				finally
				{
					base.ResumeFileChangeNotification(diagramFileName);
				}
			}
			else
			{
				StateDiagramsSerializationHelper.Instance.SaveModel(serializationResult, rootElement, fileName, this.Encoding, false);
			}
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(GetString("CannotSaveModel"));
			}
		}

		public override void MarkDocumentChangedForBackup()
		{
			base.MarkDocumentChangedForBackup();
			// The diagram document is marked too, so backups keep model and diagram in step.
			if (this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null)
			{
				this.diagramDocumentLockHolder.SubordinateDocData.MarkDocumentChangedForBackup();
			}
		}

		/// <summary>
		/// Saves the diagram file when the shell saves the subordinate document.
		/// </summary>
		protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			// Without a root there is nothing to save; no messages are reported and no
			// notification is sent.
			if (this.RootElement == null)
			{
				return;
			}
			LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(this.RootElement);
			// The diagram is the root element's first presentation that is a StateDiagram.
			StateDiagram diagram = pels.Count > 0 ? pels[0] as StateDiagram : null;
			if (diagram != null)
			{
				try
				{
					this.SuspendFileChangeNotification(fileName);
					StateDiagramsSerializationHelper.Instance.SaveDiagram(serializationResult, diagram, fileName, this.Encoding, false);
				}
				finally
				{
					this.ResumeFileChangeNotification(fileName);
				}
			}
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(GetString("CannotSaveModel"));
			}
			// Notifies only after a successful write; a failure has already thrown above.
			this.NotifySubordinateDocumentSaved(subordinateDocument.FileName, fileName);
		}

		protected virtual string DiagramExtension
		{
			get { return GetString("DiagramExtension"); }
		}

		protected internal virtual Partition GetModelPartition()
		{
			return this.Store != null ? this.Store.DefaultPartition : null;
		}

		/// <summary>
		/// The partition of the diagram; created on first use and kept while it stays in the store.
		/// </summary>
		protected internal virtual Partition GetDiagramPartition()
		{
			Partition diagramPartition = null;
			// A new partition is made when none was made yet or the old one is no longer in the
			// store; returns null when there is no store.
			if (this.Store != null && (this.diagramPartitionId == Guid.Empty || !this.Store.Partitions.TryGetValue(this.diagramPartitionId, out diagramPartition)))
			{
				diagramPartition = new Partition(this.Store);
				this.diagramPartitionId = diagramPartition.Id;
			}
			return diagramPartition;
		}

		private void SetValidationExtensionRegistrar(ValidationController controller)
		{
			ICompositionService compositionService = this.CompositionService;
			if (controller != null && compositionService != null)
			{
				// The registrar is set only when a composition service exists, so validation
				// extensions are found only through composition.
				controller.ValidationExtensionRegistrar = new StateDiagramsValidationExtensionRegistrar();
				compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(controller.ValidationExtensionRegistrar));
			}
		}
	}
}
