#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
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
using Microsoft.VisualStudio.TextTemplating.VSHost;

using dorbevo.Modelling.ActivityDiagram.ExtensionEnablement;

#endregion

namespace dorbevo.Modelling.ActivityDiagram {
	/// <summary>
	/// Base class for the document that owns and controls a store.
	/// </summary>
	internal abstract class ActivityDocDataBase
        : ModelingDocData {
		#region Fields.

		private VsValidationController validationController;
		private ErrorListObserver errorListObserver;
		protected SubordinateDocumentLockHolder diagramDocumentLockHolder;
		private ISerializerLocator serializerLocator;
		private IExtensionLocator extensionLocator;

		#endregion

		#region Constructors/Destructors.

		/// <summary>
		/// Constructs a new document instance.
		/// </summary>
		/// <param name="serviceProvider">Services available to the document.</param>
		/// <param name="editorFactoryId"></param>
		protected ActivityDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId) :
			base(serviceProvider, editorFactoryId) {
		}

		#endregion

		#region Partitions.
		/// <summary>
		/// Id of the partition that contains the diagram.
		/// The default partition holds the model.
		/// </summary>
		protected Guid diagramPartitionId = Guid.Empty;
		#endregion

		#region FormatList property

		/// <summary>
		/// The format list returned to the File.Open and File.SaveAs dialogs
		/// </summary>
		protected override string FormatList {
			get { return ActivityDomainModel.SingletonResourceManager.GetString("FileTypeFilter"); }
		}
		#endregion

		#region CreateStore method
		/// <summary>
		/// Create the store for this document.
		/// </summary>
		/// <returns>A new Store instance</returns>
		protected override Store CreateStore() {
			Store store = base.CreateStore();
			// The composition service goes into the property bag as soon as the store exists,
			// before any load or rule can look it up.
			PropertyBagHelper.SetCompositionService(store.PropertyBag, this.CompositionService);
			return store;
		}
		#endregion CreateStore method

		#region Initialize method

		/// <summary>
		/// Normally, a document creates a new store.  In this case, the
		/// serialized file contains the diagram.  We need to create a
		/// store that contains all of the domain models we care about - the
		/// core domain model, plus the shape domain model.  CreateStore
		/// is normally called before a document is loaded, so nothing 
		/// interesting happens at that point.  Next Initialize is called
		/// (before loading), which gives us the opportunity to create a
		/// new store, and then correctly set its value onto the document.
		/// </summary>
		/// <param name="sharedStore">A Store instance created for this document.</param>
		public override void Initialize(Store sharedStore) {
			// Imports must be satisfied before the base initialization, because the base may
			// already use composed parts.
			this.InitializeComposition();
			base.Initialize(sharedStore);
		}

		#endregion

		#region MEF Support
		protected virtual ICompositionService CompositionService {
			get {
				// The default composition service for design tools
				return ModelingCompositionContainer.CompositionService;
			}
		}

		protected virtual ExportProvider ExportProvider {
			get {
				// The default export provider for design tools
				return ModelingCompositionContainer.ExportProvider;
			}
		}

		/// <summary>
		/// Initializes the current document data object for MEF composition.  For example,
		/// by satisfying certain document data imports. 
		/// </summary>
		protected virtual void InitializeComposition() {
			ICompositionService composition = this.CompositionService;
			if (composition != null) {
				try {
					composition.SatisfyImportsOnce(AttributedModelServices.CreatePart(this));
				} catch (Exception exception) {
					// The base handler reports the failure to the error list and returns true, so
					// binding failures are swallowed. An override returning false rethrows the
					// exception with its original stack.
					if (!this.HandleBindingFailure(exception)) throw;
				}
			}
		}

		/// <summary>
		/// Method to handle MEF binding failures.
		/// </summary>
		/// <param name="exception"></param>
		/// <returns></returns>
		protected virtual bool HandleBindingFailure(Exception exception) {
			// The full exception text, including the stack trace, goes into the message.
			string message = string.Format(CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("SerializationExtensionLoadFailureMessageFormat"), new object[] { exception.ToString() });
			this.AddErrorListItem(new SimpleErrorListItem(message, this.FileName, TaskPriority.High, TaskErrorCategory.Error));
			return true;
		}
		#endregion

		#region FlowGraph-specific methods.

		/// <summary>
		/// ISerializerLocator for this document.
		/// </summary>
		protected ISerializerLocator SerializerLocator {
			get {
				// If creation returns null, it is retried on every access instead of being cached.
				if (this.serializerLocator == null) {
					this.serializerLocator = this.CreateSerializerLocator();
				}
				return this.serializerLocator;
			}
		}

		/// <summary>
		/// Creates a serialization locator for locating serializers.
		/// </summary>
		/// <returns>The new serialization locator instance.</returns>
		protected virtual ISerializerLocator CreateSerializerLocator() {
			// With no export provider there is no serializer locator. Load then receives null.
			if (this.ExportProvider == null) {
				return null;
			}
			return new StandardSerializerLocator(this.ExportProvider);
		}

		/// <summary>
		/// IExtensionLocator for this document.
		/// </summary>
		protected IExtensionLocator ExtensionLocator {
			get {
				if (this.extensionLocator == null) {
					this.extensionLocator = this.CreateExtensionLocator();
				}
				return this.extensionLocator;
			}
		}

		/// <summary>
		/// Creates an extension locator for locating model extensions.
		/// </summary>
		/// <returns>The new extension locator instance.</returns>
		protected virtual IExtensionLocator CreateExtensionLocator() {
			if (this.ExportProvider == null) {
				return null;
			}
			return new StandardExtensionLocator(this.ExportProvider);
		}

		/// <summary>
		/// ValidationController for this document.
		/// </summary>
		/// <remarks>
		/// Only a single ValidationController exists for the document, since it would
		/// not be desirable to validate only a subset of the model that was loaded.
		/// </remarks>
		public VsValidationController ValidationController {
			get {
				if (this.validationController == null) {
					// The observer and the registrar are attached once, when the controller is
					// first created. Dispose relies on this single observer.
					this.validationController = this.CreateValidationController();

					this.errorListObserver = new ErrorListObserver(this.ServiceProvider);
					this.validationController.AddObserver(this.errorListObserver);

					this.SetValidationExtensionRegistrar(validationController);
				}
				return this.validationController;
			}
		}

		/// <summary>
		/// Creates the validation controller for this document.
		/// </summary>
		/// <returns>The created validation controller.</returns>
		protected virtual VsValidationController CreateValidationController() {
			// Validation results are tied to the ActivityExplorerToolWindow type.
			return new VsValidationController(this.ServiceProvider, typeof(ActivityExplorerToolWindow));
		}

		/// <summary>
		/// Disposes data owned by the document.  Called by the framework.
		/// </summary>
		/// <param name="disposing">True if resources should be released.</param>
		protected override void Dispose(bool disposing) {
			try {
				// The observer is removed from the controller before it is disposed, so the
				// controller never notifies a disposed observer.
				if (this.validationController != null) {
					this.validationController.ClearMessages();
					this.validationController.RemoveObserver(this.errorListObserver);
					validationController = null;
				}
				if(this.errorListObserver != null) {
					this.errorListObserver.Dispose();
					errorListObserver = null;
				}
				if(this.diagramDocumentLockHolder != null)
				{
					diagramDocumentLockHolder.Dispose();
					diagramDocumentLockHolder = null;
				}
				// Clearing the id makes any later GetDiagramPartition call create a new partition
				// instead of looking up a stale one.
				diagramPartitionId = Guid.Empty;
			} finally {
				// Runs even if cleanup throws, so the base always releases the store.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Gets the type of all domain models used by this DocData. This method is called when a diagram is loaded.</summary>
		/// <returns>The read-only list of all domain models used.</returns>
		protected override System.Collections.Generic.IList<Type> GetDomainModels() {
			List<Type> modelsList = new List<Type>();
			modelsList.Add(typeof(ActivityDomainModel));

			IEnumerable<Type> extendingModels = GetExtensionDomainModels();
			// A null or empty result leaves only the core model. Extensions always follow it in
			// the list.
			if (extendingModels != null && extendingModels.Count() > 0) {
				modelsList.AddRange(extendingModels);
			}
			return modelsList;
		}

		/// <summary>Return any domain models that extend ActivityDomainModel</summary>
		/// <returns>List of domain model types that extend ActivityDomainModel</returns>
		protected virtual IEnumerable<Type> GetExtensionDomainModels() {
			// The locator is null when there is no export provider. In that case no extension
			// models are loaded.
			if (ExtensionLocator == null) {
				return null;
			}
			return ExtensionLocator.GetExtendingDomainModels(typeof(ActivityDomainModel));
		}

		/// <summary>
		/// Called when loading a document. This call is forwarded to the SerializationHelper.
		/// </summary>
		/// <param name="fileName">The absolute path and name of the file to load</param>
		/// <param name="isReload">Whether this is being called to reload only</param>
		protected override void Load(string fileName, bool isReload) {
			SerializationResult result = new SerializationResult();

			// Register the Activity diagram schema resolver for the reload operation only when doing a primary document reload (isReload == false) because normal file loads are done with a custom schema resolver.
			ISchemaResolver currentSchemaResolver = !isReload ? new ModelingSchemaResolver(this.ServiceProvider) : null;

			FlowGraph newModel = null;
			// The root is cleared first so that a failed load does not leave the previous model as
			// the root.
			SetRootElement(null);

			// Enable diagram rules
			ActivityDomainModel.EnableDiagramRules(Store);

			// For example, "Model.xml" gives "Model.xml.diagram".
			string diagramFileName = fileName + DiagramExtension;

			newModel = ActivitySerializationHelper.Instance.LoadModelAndDiagram(result, GetModelPartition(), fileName, GetDiagramPartition(), diagramFileName, currentSchemaResolver, ValidationController, SerializerLocator);

			// Messages are added as one batch. The finally block resumes refresh even if adding an
			// item throws.
			this.SuspendErrorListRefresh();
			try {
				foreach(SerializationMessage message in result) {
					this.AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			} finally {
				this.ResumeErrorListRefresh();
			}

			// Messages are reported before throwing, so the error list shows why the load failed.
			if(result.Failed) {
				throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("ModelSerializationFatalErrorMessage"));
			}

			SetRootElement(newModel);
			if(result.Encoding != null) {
				ModelingDocStore.SetEncoding(result.Encoding);
				// Passing 0 leaves the document clean, so adopting the file's encoding does not
				// count as an edit.
				ErrorHandler.ThrowOnFailure(SetDocDataDirty(0));
			}

			// The lock is taken only when the document is in a hierarchy, the diagram file exists
			// and no lock is held yet. A reload keeps the existing lock.
			if (Hierarchy != null && File.Exists(diagramFileName) && diagramDocumentLockHolder == null) {
				uint subordinateFileId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				// Nil means the diagram is not a child project item, so no lock is taken.
				if (subordinateFileId != (uint)VSConstants.VSITEMID.Nil) {
					// The dsl designer will un-persist the diagram from the document using the LoadDocData method which in turn
					// calls the diagrams Load method.  The Load method can only be called once so the diagram can only be persisted once.
					diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, subordinateFileId);
					// Failing to lock the diagram fails the whole load.
					if (diagramDocumentLockHolder == null) {
						throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("LoadDiagramDocDataLockSubordinateFailMessage"), diagramFileName));
					}
				}
			}
		}
		/// <summary>Invoked by framework.</summary>
		/// <param name="e">Event args.</param>
		protected override void OnDocumentLoaded(EventArgs e) {
			base.OnDocumentLoaded(e);
			this.OnDocumentLoaded();
		}

		/// <summary>Invoked by framework.</summary>
		/// <param name="e">Event args.</param>
		protected override void OnDocumentReloaded(EventArgs e) {
			base.OnDocumentReloaded(e);
			this.OnDocumentLoaded();
		}

		/// <summary>
		/// Invoked any time the document is loaded or reloaded.
		/// </summary>
		protected virtual void OnDocumentLoaded() {
			// Runs Load validation after both a load and a reload, and creates the controller if
			// needed.
			ValidationController validationController = this.ValidationController;
			validationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Load);
		}
				
		/// <summary>Utility method for quick save with UI</summary>
		/// <param name="allowUserInterface">Whether to allow UI to be used</param>
		/// <returns>Whether the document may be saved</returns>
		protected override bool CanSave(bool allowUserInterface) {
			// Without UI, a fresh controller is used that has no error list observer and no
			// extension registrar. Silent save checks therefore leave the document's error list
			// alone.
			VsValidationController validationController = allowUserInterface ? this.ValidationController : this.CreateValidationController();
			if (validationController == null) {
				return true;
			}

			// Perform batch validation first. This prevents missing errors that are detected only in batch mode. 
			bool hasErrors = !validationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Save) && validationController.ErrorMessages.Count != 0;

			if (allowUserInterface) {
				validationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Menu);
				// Once any error is shown, the user's answer decides the save even if Save
				// validation passed. The default button is No, so the safe choice is to not save.
				if (validationController.ErrorMessages.Count != 0) {
					string messageKey = hasErrors ? "ModelValidationErrorsOnSavePrompt" : "ModelValidationErrorsOnSaveCancelPrompt";
					DialogResult result = PackageUtility.ShowMessageBox(base.ServiceProvider, ActivityDomainModel.SingletonResourceManager.GetString(messageKey), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING);
					return result == DialogResult.Yes;
				}
			}

			return !hasErrors;
		}

		/// <summary>
		/// Invoked by framework.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected override void OnDocumentSaved(EventArgs e) {
			base.OnDocumentSaved(e);

			// Only DocumentSavedEventArgs carry the old and new names. Other event args skip the
			// notification.
			DocumentSavedEventArgs docSavedEventArgs = e as DocumentSavedEventArgs;
			if (docSavedEventArgs != null) {
				//Temporary fix to ensure that the subordinate document is marked as being saved in the running document table. The RDT Save Options
				//dialog will keep the subordinate document then dirty. Would normally not be an issue but the problem is that the diagram doc will
				//not be automatically persisted if selection is made by the user because the DSL framework relies on the subordinate doc being tracked
				//as being dirty by the RDT.
				if (this.ServiceProvider != null)
					this.NotifySubordinateDocumentSaved(docSavedEventArgs.OldFileName, docSavedEventArgs.NewFileName);
			}
		}

		/// <summary>
		/// Method called from OnDocumentSaved to notify subordinate documents that they have been saved.
		/// If not done the doc data of the diagram will not be reported as saved and the DSL tools will not save the diagram because of that.
		/// </summary>
		 protected virtual void NotifySubordinateDocumentSaved(String oldFileName, String newFileName) {
			 // File names are compared ordinal and case-insensitively, so a case-only change
			 // counts as the same file.
			 if (StringComparer.OrdinalIgnoreCase.Compare(oldFileName, newFileName) != 0) {
				 IVsRunningDocumentTable rdt = (IVsRunningDocumentTable)this.ServiceProvider.GetService(typeof(SVsRunningDocumentTable));
				 // Needs the running document table, a held lock and its subordinate doc data.
				 // Otherwise nothing is notified.
				 if (rdt != null && this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null) {
					 ErrorHandler.ThrowOnFailure(rdt.NotifyOnAfterSave(diagramDocumentLockHolder.SubordinateDocData.Cookie));
				 }
			 }
		}

		/// <summary>
		/// Save the model and diagram to disk.
		/// </summary>
		/// <param name="fileName"></param>
		protected override void Save(string fileName) {
			bool fileNamesDiffer = !StringComparer.OrdinalIgnoreCase.Equals(fileName, this.FileName);
			SerializationResult result = new SerializationResult();
			FlowGraph model = this.RootElement as FlowGraph;
			IList<PresentationElement> views = PresentationViewsSubject.GetPresentation(this.RootElement);
			// The model and the diagram are written together unless this is a save to a new name
			// while the diagram is held as a locked subordinate. In that case only the model is
			// written here. Only the first presentation view is saved.
			if (views.Count > 0 && (!fileNamesDiffer || this.diagramDocumentLockHolder == null)) {
				ActivityDiagram diagram = views[0] as ActivityDiagram;
				if (diagram != null) {
					string diagramFileName = fileName + DiagramExtension;
					try {
						SuspendFileChangeNotification(diagramFileName);
						ActivitySerializationHelper.Instance.SaveModelAndDiagram(result, model, fileName, diagram, diagramFileName, this.Encoding, false);
					} finally {
						ResumeFileChangeNotification(diagramFileName);
					}
				}
			} else {
				// On a rename while the diagram is locked, the diagram is left to
				// SaveSubordinateFile.
				ActivitySerializationHelper.Instance.SaveModel(result, model, fileName, this.Encoding, false);
			}

			this.SuspendErrorListRefresh();
			try {
				foreach (SerializationMessage message in result) {
					this.AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			} finally {
				this.ResumeErrorListRefresh();
			}
			// Messages are shown first, then the save fails.
			if (result.Failed) {
				throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("ModelSerializationFatalErrorMessage"));
			}
		}

		/// <summary>
		/// Marks the locked diagram document, if any, and this document as changed for backup.
		/// </summary>
		public override void MarkDocumentChangedForBackup() {
			// The locked diagram is marked before this document.
			if (this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null) {
				this.diagramDocumentLockHolder.SubordinateDocData.MarkDocumentChangedForBackup();
			}
			base.MarkDocumentChangedForBackup();
		}

		/// <summary>
		/// Invoked by the framework to save a subordinate document (i.e. diagram).
		/// </summary>
		/// <param name="subordinateDocument"></param>
		/// <param name="fileName"></param>
		protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName) {
			SerializationResult result = new SerializationResult();
			
			IList<PresentationElement> views = PresentationViewsSubject.GetPresentation(this.RootElement);
			// With no ActivityDiagram view nothing is written and the result is empty, so this
			// counts as success.
			if (views.Count > 0) {
				ActivityDiagram diagram = views[0] as ActivityDiagram;
				if (diagram != null) {
					try {
						SuspendFileChangeNotification(fileName);
						ActivitySerializationHelper.Instance.SaveDiagram(result, diagram, fileName, this.Encoding, false);
					} finally {
						ResumeFileChangeNotification(fileName);
					}
				}
			}

			this.SuspendErrorListRefresh();
			try {
				foreach (SerializationMessage message in result) {
					this.AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			} finally {
				this.ResumeErrorListRefresh();
			}
			if (!result.Failed) {
				// Passes the subordinate's current name and the target name. The running document
				// table is notified only when they differ.
				this.NotifySubordinateDocumentSaved(subordinateDocument.FileName, fileName);
			} else {
				throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("ModelSerializationFatalErrorMessage"));
			}
		}

		/// <summary>
		/// The file extension for the diagram.
		/// </summary>
		protected virtual string DiagramExtension {
			get { return ".diagram"; }
		}

		/// <summary>
		/// Returns a serialization of the domain model as a string.
		/// </summary>
		protected override string SerializedModel {
			get {
				// Returns string.Empty when the root is missing or is not a FlowGraph.
				return this.RootElement is FlowGraph ? ActivitySerializationHelper.Instance.GetSerializedModelString((FlowGraph)this.RootElement, this.Encoding) : string.Empty;
			}
		}

		/// <summary>
		/// Callback method to return a partition for the domain model.
		/// </summary>
		/// <returns>The domain model's partition (no partitions in this case).</returns>
		protected internal virtual Partition GetModelPartition() {
			// The model always lives in the default partition. Without a store this returns null.
			return Store != null ? Store.DefaultPartition : null;
		}

		/// <summary>
		/// Callback method to return a partition for the diagram.
		/// </summary>
		/// <returns>A partition for the diagram, or null on failure.</returns>
		protected internal virtual Partition GetDiagramPartition() {
			Partition result = null;

			// Reuses the diagram partition while its id is set and the store still holds it.
			// Otherwise a new partition is created and its id remembered, so every later call in
			// this document gets the same partition. With no store this returns null.
			if (Store != null && (diagramPartitionId == Guid.Empty || !Store.Partitions.TryGetValue(diagramPartitionId, out result))) {
				// More than one diagram per file is not supported, create a new partition per open
				result = new Partition(Store);
				diagramPartitionId = result.Id;
			}

			return result;
		}

		/// <summary>
		/// Register the shape validation registrar for the validation controller
		/// </summary>
		/// <param name="validationController">The validation controller</param>
		private void SetValidationExtensionRegistrar(ValidationController validationController) {
			if (validationController != null) {
				ICompositionService compositionService = this.CompositionService;
				if (compositionService != null) {
					// The registrar is set only when a composition service exists, and its imports
					// come from that service.
					validationController.ValidationExtensionRegistrar = new ActivityValidationExtensionRegistrar();
					compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(validationController.ValidationExtensionRegistrar));
				}
			}
		}
        #endregion
	}
}
