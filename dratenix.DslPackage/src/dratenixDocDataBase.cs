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
using dratenix.Dsl;
using dratenix.DslPackage.ExtensionEnablement;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Document data of a .dratenix file: loads and saves the model and its diagram, and validates it.
	/// </summary>
	internal abstract class dratenixDocDataBase : ModelingDocData
	{
		private VsValidationController validationController;
		private ErrorListObserver errorListObserver;
		protected Guid diagramPartitionId = Guid.Empty;
		protected SubordinateDocumentLockHolder diagramDocumentLockHolder;
		private ISerializerLocator serializerLocator;
		private IExtensionLocator extensionLocator;

		protected dratenixDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		protected override Store CreateStore()
		{
			Store store = base.CreateStore();
			// The composition service is keyed by its interface type, so store code can look it up
			// from the property bag.
			store.PropertyBag.Add(typeof(ICompositionService), CompositionService);
			return store;
		}

		public override void Initialize(Store sharedStore)
		{
			InitializeComposition();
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
			ICompositionService compositionService = CompositionService;
			if (compositionService == null)
				return;
			try
			{
				compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(this));
			}
			catch (Exception ex)
			{
				// The default HandleBindingFailure always returns true, so this rethrow is reached
				// only through an override that returns false.
				if (!HandleBindingFailure(ex))
					throw;
			}
		}

		protected virtual bool HandleBindingFailure(Exception exception)
		{
			// The exception itself is passed as {0} of the resource format.
			string errorMessage = string.Format(CultureInfo.CurrentCulture, dratenixDomainModel.SingletonResourceManager.GetString("BindingFailed"), exception);
			AddErrorListItem(new SimpleErrorListItem(errorMessage, FileName, TaskPriority.Normal, TaskErrorCategory.Error));
			return true;
		}

		protected ISerializerLocator SerializerLocator
		{
			// The locator is created once on first use. While CreateSerializerLocator returns
			// null, it is called again on every access.
			get { return serializerLocator ?? (serializerLocator = CreateSerializerLocator()); }
		}

		protected virtual ISerializerLocator CreateSerializerLocator()
		{
			return ExportProvider == null ? null : new StandardSerializerLocator(ExportProvider);
		}

		protected IExtensionLocator ExtensionLocator
		{
			get { return extensionLocator ?? (extensionLocator = CreateExtensionLocator()); }
		}

		protected virtual IExtensionLocator CreateExtensionLocator()
		{
			return ExportProvider == null ? null : new StandardExtensionLocator(ExportProvider);
		}

		public VsValidationController ValidationController
		{
			get
			{
				if (validationController == null)
				{
					// The controller, its extension registrar and the error list observer are set
					// up together, once. Dispose releases the controller and the observer.
					validationController = CreateValidationController();
					SetValidationExtensionRegistrar(validationController);
					errorListObserver = new ErrorListObserver(ServiceProvider);
					validationController.AddObserver(errorListObserver);
				}
				return validationController;
			}
		}

		protected virtual VsValidationController CreateValidationController()
		{
			return new VsValidationController(ServiceProvider, typeof(dratenixExplorerToolWindow));
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (validationController != null)
				{
					// Messages are cleared and the observer detached before the observer is
					// disposed below.
					validationController.ClearMessages();
					validationController.RemoveObserver(errorListObserver);
					validationController = null;
				}
				if (errorListObserver != null)
				{
					errorListObserver.Dispose();
					errorListObserver = null;
				}
				if (diagramDocumentLockHolder != null)
				{
					diagramDocumentLockHolder.Dispose();
					diagramDocumentLockHolder = null;
				}
				// Resetting the id makes a later GetDiagramPartition create a new partition.
				diagramPartitionId = Guid.Empty;
			}
			finally
			{
				// The base dispose runs even if the cleanup above throws.
				base.Dispose(disposing);
			}
		}

		#region Load
		protected override IList<Type> GetDomainModels()
		{
			// This domain model always comes first. Extension models follow, and there are none
			// when no extension locator exists.
			List<Type> domainTypes = new List<Type> { typeof(dratenixDomainModel) };
			IEnumerable<Type> extensions = GetExtensionDomainModels();
			if (extensions != null)
				domainTypes.AddRange(extensions);
			return domainTypes;
		}

		protected virtual IEnumerable<Type> GetExtensionDomainModels()
		{
			return ExtensionLocator != null ? ExtensionLocator.GetExtendingDomainModels(typeof(dratenixDomainModel)) : null;
		}

		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			SetRootElement(null);
			dratenixDomainModel.EnableDiagramRules(Store);
			// The extension is appended to the full model file name, so the model's own extension
			// stays inside the diagram file name.
			string fullDiagramFileName = fileName + DiagramExtension;
			PersistentObjectModel rootElement = dratenixSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, GetModelPartition(), fileName,
				GetDiagramPartition(), fullDiagramFileName, new ModelingSchemaResolver(ServiceProvider), validationController, SerializerLocator);
			// Messages reach the error list before the failure check, so a failed load still shows
			// its causes.
			AddErrorListItems(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(dratenixDomainModel.SingletonResourceManager.GetString("NoModelLoaded"));
			SetRootElement(rootElement);
			if (serializationResult.Encoding != null)
			{
				ModelingDocStore.SetEncoding(serializationResult.Encoding);
				// After the encoding is set, the document is marked not dirty (0).
				ErrorHandler.ThrowOnFailure(SetDocDataDirty(0));
			}
			// The diagram is locked as a subordinate document only inside a project hierarchy,
			// only when its file exists, and only once; a reload keeps an existing lock.
			if (Hierarchy != null && File.Exists(fullDiagramFileName) && diagramDocumentLockHolder == null)
			{
				uint diagramId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				if (diagramId != VSConstants.VSITEMID_NIL)
					diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, fullDiagramFileName, diagramId);
			}
		}

		private void AddErrorListItems(SerializationResult serializationResult)
		{
			// The resume is in finally, so a failure while adding items cannot leave error list
			// refresh suspended.
			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
					AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
			}
			finally
			{
				ResumeErrorListRefresh();
			}
		}

		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			OnDocumentLoaded();
		}

		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);
			OnDocumentLoaded();
		}

		protected virtual void OnDocumentLoaded()
		{
			// Load and reload both run the Open, Menu and Save validation categories.
			ValidationController.Validate(GetAllElementsForValidation(), ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Save);
		}
		#endregion

		#region Save
		protected override bool CanSave(bool allowUserInterface)
		{
			// Without UI, a fresh controller is used, so its messages do not go through this
			// document's error list observer.
			VsValidationController controller = allowUserInterface ? ValidationController : CreateValidationController();
			if (controller == null)
				return true;
			// Saving counts as blocked only when Save validation fails and at least one error
			// message exists.
			bool hasErrors = !controller.Validate(GetAllElementsForValidation(), ValidationCategories.Save) && controller.ErrorMessages.Count != 0;
			if (allowUserInterface)
			{
				// With UI, the Menu category also runs. Any error then makes the user's answer
				// decide the result; the default button is the second one (No).
				controller.Validate(GetAllElementsForValidation(), ValidationCategories.Menu);
				if (controller.ErrorMessages.Count != 0)
				{
					string message = hasErrors ? "CheckErrorListNoSave" : "CheckErrorListSaveAnyway";
					return PackageUtility.ShowMessageBox(ServiceProvider, dratenixDomainModel.SingletonResourceManager.GetString(message), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING) == DialogResult.Yes;
				}
			}
			return !hasErrors;
		}

		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			PersistentObjectModel rootElement = (PersistentObjectModel)RootElement;
			dratenixDiagram diagram = PresentationViewsSubject.GetPresentation(RootElement).OfType<dratenixDiagram>().FirstOrDefault();
			// Model and diagram are written together only when a diagram exists and its file is
			// not locked as a subordinate document. Otherwise only the model is written here.
			if (diagram != null && diagramDocumentLockHolder == null)
			{
				string diagramFileName = fileName + DiagramExtension;
				try
				{
					// File change notification for the diagram file is suspended during the write
					// and resumed in finally, so this document's own write is not reported as an
					// outside change.
					SuspendFileChangeNotification(diagramFileName);
					dratenixSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootElement, fileName, diagram, diagramFileName, Encoding, false);
				}
				finally
				{
					ResumeFileChangeNotification(diagramFileName);
				}
			}
			else
			{
				dratenixSerializationHelper.Instance.SaveModel(serializationResult, rootElement, fileName, Encoding, false);
			}
			AddErrorListItems(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(dratenixDomainModel.SingletonResourceManager.GetString("CannotSaveModel"));
		}

		protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			dratenixDiagram diagram = RootElement == null ? null : PresentationViewsSubject.GetPresentation(RootElement).OfType<dratenixDiagram>().FirstOrDefault();
			// Without a root element or diagram, nothing is written and no error is reported.
			if (diagram == null)
				return;
			try
			{
				SuspendFileChangeNotification(fileName);
				dratenixSerializationHelper.Instance.SaveDiagram(serializationResult, diagram, fileName, Encoding, false);
			}
			finally
			{
				ResumeFileChangeNotification(fileName);
			}
			AddErrorListItems(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(dratenixDomainModel.SingletonResourceManager.GetString("CannotSaveModel"));
		}
		#endregion

		protected virtual string DiagramExtension
		{
			get { return dratenixDomainModel.SingletonResourceManager.GetString("DiagramExtension"); }
		}

		protected internal virtual Partition GetModelPartition()
		{
			return Store != null ? Store.DefaultPartition : null;
		}

		protected internal virtual Partition GetDiagramPartition()
		{
			Partition diagramPartition = null;
			// The known partition is reused while its id is still in the store. Otherwise a new
			// partition is made and its id remembered. With no store, the result is null.
			if (Store != null && (diagramPartitionId == Guid.Empty || !Store.Partitions.TryGetValue(diagramPartitionId, out diagramPartition)))
			{
				diagramPartition = new Partition(Store);
				diagramPartitionId = diagramPartition.Id;
			}
			return diagramPartition;
		}

		private void SetValidationExtensionRegistrar(ValidationController controller)
		{
			ICompositionService compositionService = CompositionService;
			if (controller == null || compositionService == null)
				return;
			controller.ValidationExtensionRegistrar = new dratenixValidationExtensionRegistrar();
			compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(controller.ValidationExtensionRegistrar));
		}
	}
}
