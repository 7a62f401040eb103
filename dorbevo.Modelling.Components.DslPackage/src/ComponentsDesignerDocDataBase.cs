namespace dorbevo.Modelling.Components.DslPackage
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.ComponentModel.Composition;
	using System.ComponentModel.Composition.Primitives;
	using System.ComponentModel.Composition.Hosting;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
	using Microsoft.VisualStudio.Modeling.Shell;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Shell;
	using Microsoft.VisualStudio.Shell.Interop;
	using Microsoft.VisualStudio;
	using Microsoft.Win32;

	using dorbevo.Modelling.Components.DslPackage.ExtensionEnablement;

	/// <summary>
	/// Document data for loading/persisting the Components model file.
	/// </summary>
	internal abstract class ComponentsDesignerDocDataBase : ModelingDocData
	{
		#region Fields

		private VsValidationController validationController;
		private ErrorListObserver errorListObserver;
		protected SubordinateDocumentLockHolder diagramDocumentLockHolder;
		protected Guid diagramPartitionId = Guid.Empty;
		private ISerializerLocator serializerLocator;
		private IExtensionLocator extensionLocator;

		#endregion

		#region Constructor

		protected ComponentsDesignerDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		#endregion

		#region ModelingDocData implementation

		protected override string FormatList
		{
			get { return ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ModelFileExtensionsList"); }
		}

		/// <devdoc>
		/// We have overridden the CreateStore so we can add the CompositionService object
		/// to the Store PropertyBag. The CompositionService object is created by Visual-Studio.
		/// We want to pass this object to our user defined code in partial class. This could be
		/// done in various ways but one natural approach can be to pass this object in store. Because
		/// its available when the store will be created this way will make this object accessible
		/// right through the life cycle of document/store.
		/// </devdoc>
		protected override Store CreateStore()
		{
			// Call the base Store class constructor              
			Store s = base.CreateStore();
			// The composition service is stored in the property bag under the key
			// "CompositionService" and may be null there.
			s.PropertyBag.Add("CompositionService", this.CompositionService);
			return s;
		}

		/// <devdoc>
		/// <para>We have overridden the Initialize() so we can create our part and call
		/// to satisfy imports on it. This InitializeComposition() method does this initiaization.
		/// </para><para>
		/// Initialize the document after loading; it is now safe to link to presentation elements
		/// in Doc data. This should be followed by a call to base.CreateViewCollection().</para>
		/// </devdoc>

		public override void Initialize(Store sharedStore)
		{
			// Imports are satisfied before the base initialization, so imported parts are already
			// present while the store and views are set up.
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
			ICompositionService cs = this.CompositionService;

			// Without a composition service no imports are satisfied, and the document works
			// without extensions.
			if (cs != null)
			{
				try
				{
					ComposablePart part = AttributedModelServices.CreatePart(this);
					cs.SatisfyImportsOnce(part);
				}
				catch (Exception cex)
				{
					// This should only happen with mal-formed extensions
					if (!HandleBindingFailure(cex))
					{
						throw;
					}
				}
			}

		}

		protected virtual bool HandleBindingFailure(Exception exception)
		{
			string message = string.Format(CultureInfo.CurrentCulture, ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ExtensionBindingFailure"), new object[] { exception.ToString() });
			this.AddErrorListItem(new SimpleErrorListItem(message, FileName, TaskPriority.Normal, TaskErrorCategory.Warning));
			// This always returns true, so by default a binding failure becomes a warning in the
			// error list and is never rethrown.
			return true;
		}

		protected ISerializerLocator SerializerLocator
		{
			// A null result is not cached, so the locator is created again on each access until
			// the export provider is present.
			get { return serializerLocator ?? (serializerLocator = CreateSerializerLocator()); }
		}

		protected virtual ISerializerLocator CreateSerializerLocator()
		{
			ExportProvider exportProvider = this.ExportProvider;
			if (exportProvider == null)
				return null;
			else
				return new StandardSerializerLocator(ExportProvider);
		}

		protected IExtensionLocator ExtensionLocator
		{
			get { return extensionLocator ?? (extensionLocator = CreateExtensionLocator()); }
		}

		protected virtual IExtensionLocator CreateExtensionLocator()
		{
			ExportProvider exportProvider = this.ExportProvider;
			if (exportProvider == null)
				return null;
			else
				return new StandardExtensionLocator(ExportProvider);
		}

		public VsValidationController ValidationController
		{
			get
			{
				// The controller is created on first use together with its error list observer and
				// extension registrar.
				if (validationController == null)
				{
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
			return new VsValidationController(this.ServiceProvider, typeof(ComponentsDesignerExplorerToolWindow));
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The observer is removed from the controller before it is disposed, so the
				// controller never holds a disposed observer.
				if (validationController != null)
				{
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
				// The partition id is reset so a later call to GetDiagramPartition creates a new
				// partition instead of looking up a stale one.
				diagramPartitionId = Guid.Empty;

			}
			finally
			{
				// The base class is disposed in finally so that its cleanup runs even if cleanup
				// here throws.
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Model load and save overrides

		/// <summary>
		/// Returns a list of domain models that this loader handles. This method is called
		/// by Load() to constructor a list of domain models to be passed on to domain
		/// model file serializers.
		/// Replacing this method with one which returns the set of domain models which
		/// should be loaded by Load (example: other domain models which extend this
		/// one) will allow the loading of other files.
		/// </summary>
		/// <returns>A list of domain model types, or null to allow all found domain models
		/// to be loaded.</returns>
		protected override IList<Type> GetDomainModels()
		{
			List<Type> domainModels = new List<Type>();
			domainModels.Add(typeof(ComponentsDesignerDomainModel));
			IEnumerable<Type> extensionModels = GetExtensionDomainModels();
			// With no extension models, or none found, only this domain model is loaded.
			if (extensionModels != null && extensionModels.Count() > 0)
				domainModels.AddRange(extensionModels);

			return domainModels;
		}

		/// <summary>
		/// Returns a list of domain models that this loader handles. This method is called
		/// by Load() to constructor a list of domain models to be passed on to domain
		/// model file serializers.
		/// Replacing this method with one which returns the set of domain models which
		/// should be loaded by Load (example: other domain models which extend this
		/// one) will allow the loading of other files.
		/// </summary>
		/// <returns>A list of domain model types including those defined via MEF.</returns>
		protected virtual IEnumerable<Type> GetExtensionDomainModels()
		{
			return ExtensionLocator == null ? null : ExtensionLocator.GetExtendingDomainModels(typeof(ComponentsDesignerDomainModel));
		}

		/// <summary>
		/// Loads the model.
		/// </summary>
		/// <remarks>When writing to the <see cref="SerializationResult"/> use the <see cref="SerializationUtilities"/> class to do this.</remarks>
		/// <param name="fileName">The file to load.</param>
		/// <param name="isReload">True if this is a reload of data.</param>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			ComponentModel modelRoot = null;
			ModelElement diagram = null;
			ISchemaResolver schemaResolver = new ModelingSchemaResolver(base.ServiceProvider);
			// The root is cleared before loading so that, if loading throws, the document never
			// keeps a root from an earlier load.
			this.SetRootElement(diagram);

			// Diagram rules are switched on before the model and diagram are read, so that they
			// are active while the diagram partition is filled.
			ComponentsDesignerDomainModel.EnableDiagramRules(base.Store);

			// The diagram file name is the full model file name plus the extension, for example
			// "a.comp" gives "a.comp.diagram".
			string diagramFileName = fileName + this.DiagramExtension;
			modelRoot = ComponentsDesignerSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, GetModelPartition(), fileName, GetDiagramPartition(), diagramFileName, schemaResolver, this.ValidationController, this.SerializerLocator);

			// The error list refresh is suspended while every message is added, and the finally
			// block resumes it even if adding an item throws.
			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					this.AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
				}
			}
			finally
			{
				ResumeErrorListRefresh();
			}

			// This throws only after all messages are in the error list, so the user can still see
			// why loading failed.
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ErrorsLoading"));
			}
		// The root is set only after the failure check, so a failed load leaves the root null.
		SetRootElement(modelRoot);
		if (serializationResult.Encoding != null)
		{
			ModelingDocStore.SetEncoding(serializationResult.Encoding);
			// mark the file as dirty now that we have the correct encoding, or else it
			// might not be saved with the right encoding later
			ErrorHandler.ThrowOnFailure(SetDocDataDirty(0));
		}

		// Lock the subordinate file if any.
		if (this.Hierarchy != null && File.Exists(diagramFileName) && this.diagramDocumentLockHolder == null)
		{
			uint childItemId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, ItemId, DiagramExtension);
			// If the diagram is not a child item in the project, no lock is taken and loading goes
			// on without an error.
			if (childItemId != VSConstants.VSITEMID_NIL)
			{
				// Lock the document.
				this.diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, childItemId);
				// A child item that exists but cannot be locked is treated as a load failure.
				if (this.diagramDocumentLockHolder == null)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ComponentsDesignerDomainModel.SingletonResourceManager.GetString("LockSubordinateFileFailed"), diagramFileName));
				}
			}
		}
		}

		/// <summary>
		/// The document has finished initialization; either new or loaded from file.
		/// This is called as part of the OnDocumentLoaded base class call or after the
		/// base class OnDocumentReloaded has completed. Extensions will want to override OnDocumentLoaded().
		/// </summary>
		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			this.OnDocumentLoaded();
		}

		/// <summary>
		/// The document has been reloaded from source control.
		/// This is called in place of the OnDocumentLoaded method.
		/// Extensions will want to override the OnDocumentLoaded method instead of this one.
		/// </summary>
		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);
			this.OnDocumentLoaded();
		}

		protected virtual void OnDocumentLoaded()
		{
			// Loaded and reloaded documents are validated with the Save category so that problems
			// show in the error list at once.
			this.ValidationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Save);
		}


		/// <summary>
		/// Checks the validation results before saving. We do not want to save model files with dangling references.
		/// </summary>
		/// <returns><see langword="true" /> if save can continue; otherwise, <see langword="false" />.</returns>
		protected override bool CanSave(bool allowUserInterface)
		{
			// Without user interface a new controller is used; it has no error list observer, so
			// this check leaves the error list unchanged.
			VsValidationController eventController = allowUserInterface ? this.ValidationController : this.CreateValidationController();
			if (eventController == null)
			{
				return true;
			}

			// Save counts as blocked only when the Load category validation fails and also reports
			// at least one error message.
			bool hasErrors = !eventController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Load) && eventController.ErrorMessages.Count != 0;

			if (allowUserInterface)
			{
				// The Menu category result only decides whether to ask the user. A Yes answer
				// allows the save even when hasErrors is true.
				eventController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Menu);
				if (eventController.ErrorMessages.Count != 0)
				{
					string messageName = hasErrors ? "PartialSaveMessageWithErrors" : "PartialSaveMessage";
					return PackageUtility.ShowMessageBox(this.ServiceProvider, ComponentsDesignerDomainModel.SingletonResourceManager.GetString(messageName), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING) == DialogResult.Yes;
				}
			}

			// This is reached when the user cannot be asked or the Menu validation found no
			// errors.
			return !hasErrors;
		}

		protected override void OnDocumentSaved(EventArgs e)
		{
			base.OnDocumentSaved(e);

			// Only DocumentSavedEventArgs carries the old and new names; any other arguments mean
			// no subordinate notification.
			DocumentSavedEventArgs savedEventArgs = e as DocumentSavedEventArgs;
			if (savedEventArgs != null)
			{
				if (ServiceProvider != null)
				{
					this.NotifySubordinateDocumentSaved(savedEventArgs.OldFileName, savedEventArgs.NewFileName);
				}
			}
		}

		protected virtual void NotifySubordinateDocumentSaved(string oldFileName, string newFileName)
		{
			// Case insensitive comparison.
			if (ServiceProvider != null && 0 == StringComparer.OrdinalIgnoreCase.Compare(oldFileName, newFileName))
			{
				// Notify that the diagram file was saved.
				IVsRunningDocumentTable table = (IVsRunningDocumentTable)ServiceProvider.GetService(typeof(SVsRunningDocumentTable));
				if (table != null)
				{
					// With no lock or no subordinate document there is no cookie to notify, so
					// nothing is reported.
					if (this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null)
					{
						int hr = ErrorHandler.ThrowOnFailure(table.NotifyOnAfterSave(this.diagramDocumentLockHolder.SubordinateDocData.Cookie));
					}
				}
			}
		}

		/// <summary>
		/// Save the file.
		/// </summary>
		/// <remarks>When writing to the <see cref="SerializationResult"/> use the <see cref="SerializationUtilities"/> class to do this.</remarks>
		/// <param name="fileName">The file to save.</param>
		protected override void Save(string fileName)
		{
			// A file name that differs from FileName, ignoring case, means the model is being
			// written somewhere other than its own file.
			bool separateDiagramFile = !string.Equals(fileName, this.FileName, StringComparison.OrdinalIgnoreCase);
			IList<PresentationElement> pList = PresentationViewsSubject.GetPresentation(this.RootElement);
			// When writing elsewhere while the diagram file is locked, only the model is written
			// and the locked diagram file is left untouched.
			bool forceDocumentDirty = (separateDiagramFile && diagramDocumentLockHolder != null);
			SerializationResult serializationResult = new SerializationResult();
			ComponentModel modelRoot = (ComponentModel)this.RootElement;
			// A model with no presentation element has no diagram, so only the model file is
			// written.
			if (forceDocumentDirty || pList.Count == 0)
			{
				ComponentsDesignerSerializationHelper.Instance.SaveModel(serializationResult, modelRoot, fileName, this.Encoding);
			}
			else
			{
				// Only the first presentation element is used. If it is not a ComponentDiagram,
				// nothing is written and no message is added.
				ComponentDiagram diagram = pList[0] as ComponentDiagram;

				if (diagram != null)
				{
					// Display the diagram in its own file so that source control operations
					// don't need to refresh the diagram when the file is reloaded.
					string diagramFile = fileName + this.DiagramExtension;
					try
					{
						// File change notification for the diagram file is suspended while this
						// document writes it, so the write is not taken for an outside change; the
						// finally block always resumes it.
						this.SuspendFileChangeNotification(diagramFile);
						ComponentsDesignerSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, modelRoot, fileName, diagram, diagramFile, this.Encoding);
					}
					finally
					{
						this.ResumeFileChangeNotification(diagramFile);
					}
				}
			}

			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					this.AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
				}
			}
			finally
			{
				ResumeErrorListRefresh();
			}

			// The exception comes after the messages are listed, so the cause of the failed save
			// stays visible.
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ErrorsSaving"));
			}
		}

		public override void MarkDocumentChangedForBackup()
		{
			base.MarkDocumentChangedForBackup();

			// The locked diagram document is marked as well, so a backup is made for both files.
			if (this.diagramDocumentLockHolder != null)
			{
				// Marked the diagram as changed so that a backup file is created.
				SubordinateDocData subordinateDocData = this.diagramDocumentLockHolder.SubordinateDocData;
				if (subordinateDocData != null)
				{
					subordinateDocData.MarkDocumentChangedForBackup();
				}
			}
		}

		protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
			// Saves the subordinate file.
			SerializationResult serializationResult = new SerializationResult();
			ModelElement modelRoot = this.RootElement;
			LinkedElementCollection<PresentationElement> presentationCollection = PresentationViewsSubject.GetPresentation(modelRoot);
			// With no diagram presentation nothing is written, but the save still counts as
			// successful and is reported.
			if (presentationCollection.Count > 0)
			{
				ComponentDiagram diagram = presentationCollection[0] as ComponentDiagram;
				if (diagram != null)
				{
					// Display the diagram in its own file so that source control operations
					// don't need to refresh the diagram when the file is reloaded.
					try
					{
						this.SuspendFileChangeNotification(fileName);
						ComponentsDesignerSerializationHelper.Instance.SaveDiagram(serializationResult, diagram, fileName, this.Encoding);
					}
					finally
					{
						this.ResumeFileChangeNotification(fileName);
					}
				}
			}

			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					this.AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
				}
			}
			finally
			{
				ResumeErrorListRefresh();
			}

			// The running document table is told about the save only when serialization did not
			// fail.
			if (!serializationResult.Failed)
			{
				// Notify the document was saved.
				this.NotifySubordinateDocumentSaved(subordinateDocument.FileName, fileName);
			}
			else
			{
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ErrorsSaving"));
			}
		}
		#endregion // Model load and save overrides

		#region Properties
		/// <summary>
		/// Extension of the diagram cache file.
		/// </summary>
		protected virtual string DiagramExtension
		{
			get { return ".diagram"; }
		}

		protected override string SerializedModel
		{
			// When the root is not a ComponentModel, an empty string is returned.
			get { return RootElement is ComponentModel ? ComponentsDesignerSerializationHelper.Instance.GetSerializedModelString((ComponentModel)RootElement, this.Encoding) : string.Empty; }
		}

		#endregion // Properties

		#region Specific-file partition handling

		protected internal virtual Partition GetModelPartition()
		{
			// Without a store there is no partition, and null is returned.
			return this.Store != null ? this.Store.DefaultPartition : null;
		}

		protected internal virtual Partition GetDiagramPartition()
		{
			Partition diagramPartition = null;

			if (this.Store != null)
			{
				// See if we already have one
				if (diagramPartitionId == Guid.Empty || !this.Store.Partitions.TryGetValue(this.diagramPartitionId, out diagramPartition))
				{
					diagramPartition = new Partition(base.Store);
					diagramPartitionId = diagramPartition.Id;
				}
			}
			return diagramPartition;
		}
		#endregion // Specific-file partition handling

		#region Extension registration
		/// <summary>
		/// Allow users to extend the validation system with their own defined partners.
		/// </summary>
		private void SetValidationExtensionRegistrar(ValidationController validationController)
		{
			ICompositionService compositionService = this.CompositionService;
			// Validation extensions are registered only when there is both a controller and a
			// composition service.
			if (validationController != null && compositionService != null)
			{
				ComponentsDesignerValidationExtensionRegistrar validationRegistrar = new ComponentsDesignerValidationExtensionRegistrar();
				validationController.ValidationExtensionRegistrar = validationRegistrar;
				compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(validationController.ValidationExtensionRegistrar));
			}
		}
		#endregion //Extension registration
	}
}
