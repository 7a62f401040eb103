using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using dorbevo.Modelling.UseCases.ExtensionEnablement;

namespace dorbevo.Modelling.UseCases
{
	#region UseCasesDocDataBase class

	/// <summary>
	/// DocData base class containing all overrides
	/// to be externally implemented by the DSL user.
	/// </summary>
	/// <remarks>This class is a strong candidate for extensibility.</remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	internal abstract class UseCasesDocDataBase : ModelingDocData
	{
		#region Private fields
		private VsValidationController validationController;	// The controller that handles core validation for this dsl, and handles the validation error list
		private ErrorListObserver errorListObserver;			// When not null, shows Validation messages in the VS errorlist window

		/// <summary>Guid of UseCaseDomainModelDiagram partition</summary>
		protected Guid diagramPartitionId = Guid.Empty;

		/// <summary>Locks the diagram as shared if loading a diagram from the shell.</summary>
		protected SubordinateDocumentLockHolder diagramDocumentLockHolder;

		private ISerializerLocator serializerLocator;
		private IExtensionLocator extensionLocator;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">document service provider</param>
		/// <param name="editorFactoryId">editor factoryId</param>
		protected UseCasesDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// FormatList
		/// </summary>
		protected override string FormatList
		{
			get { return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("UseCasesDocumentFileFormat"); }
		}

		/// <summary>
		/// Called when a brand new file is created.
		/// </summary>
		protected override Store CreateStore()
		{
			Store store = base.CreateStore();
			// The composition service goes into the property bag so serializers and rules working
			// on the store can reach it.
			store.PropertyBag.Add(typeof(ICompositionService), CompositionService);
			return store;
		}
		
		/// <summary>
		/// Called when a file container with subordinates finishes loading
		/// </summary>
		public override void Initialize(Store sharedStore)
		{
			// Imports must be satisfied before base initialization, which may load and need the
			// bound extensions.
			this.InitializeComposition();
			base.Initialize(sharedStore);
		}

		/// <summary>The composition service to be used for deserialization.</summary>
		protected virtual ICompositionService CompositionService
		{
			get { return ModelingCompositionContainer.CompositionService; }
		}

		/// <summary>The export provider to be used for deserialization.</summary>
		protected virtual ExportProvider ExportProvider
		{
			get { return ModelingCompositionContainer.ExportProvider; }
		}

		/// <summary>
		/// Satisfies imports of this store's docdata extensions.  This gives the serializers a path
		/// to satisfy imports that use this docdata as the handler for instances of extendable types.
		/// This results in these imports being non-subscribable.
		/// </summary>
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
					// The default handler logs the failure to the error list and returns true, so
					// binding failures do not stop the document from opening.
					if (!HandleBindingFailure(ex))
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Called when an exception occurs while this DocData instance is bound to itself as a handler for imports
		/// of this store's doc data extensions.  The return value indicates whether the exception has been handled
		/// and the calling code should continue.  The default is to handle the exception by adding it to the error list,
		/// and continue.
		/// </summary>
		/// <param name="exception">The exception that occurred.</param>
		/// <returns>If true, continue execution, if false, rethrow the exception.</returns>
		protected virtual bool HandleBindingFailure(Exception exception)
		{
			string errorMessage = string.Format(CultureInfo.CurrentCulture, UseCasesDomainModel.SingletonResourceManager.GetString("BindingFailed"), exception.ToString());
			this.AddErrorListItem(new SimpleErrorListItem(errorMessage, this.FileName, TaskPriority.Normal, TaskErrorCategory.Error));
			return true;
		}

		/// <summary>
		/// Serializer locator for this store
		/// </summary>
		protected ISerializerLocator SerializerLocator
		{
			get 
			{
				// Created once and cached; a null result is not cached, so creation is retried on
				// every access.
				if (this.serializerLocator == null)
				{
					this.serializerLocator = CreateSerializerLocator();
				}
				return this.serializerLocator; 
			}
		}

		/// <summary>
		/// Create a serializer locator for use with this doc data instance.  The default is to
		/// get the serializer locator from the ExportProvider.  This must return a non-null value.
		/// </summary>
		/// <returns>The new serializer locator.</returns>
		protected virtual ISerializerLocator CreateSerializerLocator()
		{
			ExportProvider exportProvider = this.ExportProvider;
			if (exportProvider == null)
			{
				return null;
			}
			return new StandardSerializerLocator(this.ExportProvider);
		}
		
		/// <summary>
		/// Extension locator for use with this doc data instance
		/// </summary>
		protected IExtensionLocator ExtensionLocator
		{
			get
			{
				if (this.extensionLocator == null)
				{
					this.extensionLocator = CreateExtensionLocator();
				}
				return this.extensionLocator;
			}
		}

		/// <summary>
		/// Create an extension locator for use with this doc data instance.  The default is to
		/// get the extension locator from the ExportProvider.  This must return a non-null value.
		/// </summary>
		/// <returns>The new extension locator.</returns>
		protected virtual IExtensionLocator CreateExtensionLocator()
		{
			ExportProvider exportProvider = this.ExportProvider;
			if (exportProvider == null)
			{
				return null;
			}
			return new StandardExtensionLocator(this.ExportProvider);
		}

		/// <summary>
		/// ValidationController
		/// </summary>
		public VsValidationController ValidationController
		{
			get
			{
				if (this.validationController == null)
				{
					this.validationController = CreateValidationController();
					SetValidationExtensionRegistrar(validationController);
					this.errorListObserver = new ErrorListObserver(this.ServiceProvider);
					this.validationController.AddObserver(this.errorListObserver);
				}

				return this.validationController;
			}
		}

		/// <summary>
		/// Create a validation controller for use with this doc data instance.  This must return
		/// a non-null validation controller.
		/// </summary>
		/// <returns>The new controller.</returns>
		protected virtual VsValidationController CreateValidationController()
		{
			return new VsValidationController(this.ServiceProvider, typeof(UseCasesExplorerToolWindow));
		}

		/// <summary>
		/// Our own resource release, hosted inside base doc data's dispose
		/// </summary> 
		protected override void Dispose(bool disposing)
		{
			try
			{
				//Avoid use of a store after disposal has begun
				//by clearing messages from the validation controller, which will 
				//release all element references (and push changes the diagram, which
				//in the case of certain link delete can trigger creation of a lot of new
				//elements or link connections.)
				if (this.validationController != null)
				{
					this.validationController.ClearMessages();
					// The observer is detached before it is disposed so the controller never
					// notifies a disposed observer.
					this.validationController.RemoveObserver(errorListObserver);
					this.validationController = null;
				}
				//Remove the errorListObserver.
				if (this.errorListObserver != null)
				{
					this.errorListObserver.Dispose();
					this.errorListObserver = null;
				}

				if (diagramDocumentLockHolder != null)
				{
					this.diagramDocumentLockHolder.Dispose();
					this.diagramDocumentLockHolder = null;
				}
				this.diagramPartitionId = Guid.Empty;
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Load methods
		/// <summary>
		/// Construct and return a list of the domain models for this doc data. The default must include the Domain Model for this DSL. Generally,
		/// it also includes the domain models of all other DSLs that this package extends. This might also include
		/// other domain models that this DSL will use as part of the load process, such as library domain models.
		/// </summary>
		/// <returns></returns>
		protected override IList<Type> GetDomainModels()
		{
			List<Type> domainTypes = new List<Type>();
		   domainTypes.Add(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel));
			IEnumerable<Type> extensions = GetExtensionDomainModels();
			// The base DSL domain model always comes first; extensions are added only when
			// present, and null is allowed.
			if (extensions != null && extensions.Count() > 0)
			{
				domainTypes.AddRange(extensions);
			}

			return domainTypes;
		}

		/// <summary>
		/// Return an enumerable of domain models that extend this DSL.  To determine if any are
		/// present, code should check Enumerable.Any() != false. Returning null is fair game.
		/// </summary>
		/// <returns></returns>
		protected virtual IEnumerable<Type> GetExtensionDomainModels()
		{
			return ExtensionLocator != null ? ExtensionLocator.GetExtendingDomainModels(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel)) : null;
		}

		/// <summary>
		/// Load the content of the document - serialized state in this example
		/// </summary>
		/// <param name="fileName">The document file name</param>
		/// <param name="isReload">An indication if this is file load (false) or reload (true)</param>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();

			UseCaseModel rootElement = null;
			Partition modelPartition = GetModelPartition();

			ModelingSchemaResolver resolver = new ModelingSchemaResolver(this.ServiceProvider);

			ModelElement modelRoot = null;

			// Clears the root before loading so nothing refers to a previous model while the new
			// one is read.
			SetRootElement(modelRoot);

			// Diagram rules must be on before deserialization so the diagram is built as elements
			// are created.
			UseCasesDomainModel.EnableDiagramRules(this.Store);

			string fullDiagramFileName = fileName + this.DiagramExtension;

			// Passes the field, not the property, so loading never creates the validation
			// controller or its error list observer; on first load it is null.
			rootElement = (UseCaseModel)UseCasesSerializationHelper.Instance.LoadModelAndDiagram(serializationResult,
				modelPartition,
				fileName,
				GetDiagramPartition(),
				fullDiagramFileName,
				resolver,
				validationController,
				SerializerLocator);

			// Report messages, even if the returned model is null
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

			// If the load failed, fail the file load
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("NoModelLoaded"));
			}

			// Now set the new root element
			this.SetRootElement(rootElement);

			// Set the encoding based on what was detected (or not) by the XML parser
			if (serializationResult.Encoding != null)
			{
				//Set storage encoding to encoding used on load
				this.ModelingDocStore.SetEncoding(serializationResult.Encoding);
				// Setting the encoding marks the document dirty; clearing the flag keeps a freshly
				// loaded file from looking modified.
				ErrorHandler.ThrowOnFailure(this.SetDocDataDirty(0));
			}

			// The diagram is locked only once, and only when the file exists and the project has
			// it as a child item; a missing item leaves it unlocked rather than failing.
			if (this.Hierarchy != null && File.Exists(fullDiagramFileName) && this.diagramDocumentLockHolder == null)
			{
				uint diagramId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, this.ItemId, this.DiagramExtension);
				if (diagramId != VSConstants.VSITEMID_NIL)
				{
					this.diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(this.ServiceProvider, this, fullDiagramFileName, diagramId);
					// A child item that exists but cannot be locked fails the load.
					if (this.diagramDocumentLockHolder == null)
					{
						throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, UseCasesDomainModel.SingletonResourceManager.GetString("CannotLocateSubordinateDocument"), fullDiagramFileName));
					}
				}
			}
		}

		/// <summary>
		/// Called after document is loaded.
		/// </summary>
		/// <param name="e">The event arguements.</param>
		protected override void OnDocumentLoaded(EventArgs e)
		{
			// The base call must come first so the UI is notified before validation runs.
			base.OnDocumentLoaded(e);

			//the base OnDocumentLoaded implementation will call NotifyUI() so subsequently
			//we call our code.
			this.OnDocumentLoaded();

		}

		/// <summary>
		/// Called after document is reloaded.
		/// </summary>
		/// <param name="e">The event arguements.</param>
		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);

			this.OnDocumentLoaded();
		}

		/// <summary>
		/// A hook for inheriting DocData's to take action after document is loaded or reloaded.
		/// </summary>
		protected virtual void OnDocumentLoaded()
		{
			// Runs after load and after reload with Open, Menu and Save categories together, so
			// the error list shows everything a later save or menu validation would report.
			this.ValidationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Save);
		}
		#endregion

		#region Save methods
		/// <summary>
		/// CanSave
		/// </summary>
		protected override bool CanSave(bool allowUserInterface)
		{
			// When interactive use the document's controller; otherwise run validation on a separate controller.
			VsValidationController controller = allowUserInterface ? this.ValidationController : this.CreateValidationController();

			if (controller == null)
			{
				// With no controller, validation cannot run and the save is allowed.
				return true;
			}

			// Validate all elements for save.
			bool hasErrors = !controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Save) && controller.ErrorMessages.Count != 0;

			// if interactive, report that there are errors, and let the user decide.
			if (allowUserInterface)
			{
				// The second pass adds Menu category results to the same controller, so the prompt
				// can also appear when Save validation passed but Menu validation found errors.
				controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Menu);
				if (controller.ErrorMessages.Count != 0)
				{
					// The resource key differs by whether Save validation failed, but either way
					// the user's Yes answer allows the save.
					string message = hasErrors ? "CheckErrorListNoSave" : "CheckErrorListSaveAnyway";
					DialogResult answer = PackageUtility.ShowMessageBox(this.ServiceProvider, UseCasesDomainModel.SingletonResourceManager.GetString(message), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING);
					return answer == DialogResult.Yes;
				}
			}

			// Reached when non-interactive, or interactive with no error messages after both
			// passes.
			return !hasErrors;
		}

		/// <summary>
		/// Transform the content to save into serialized state
		/// </summary>
		/// <param name="e">Event arguments for the OnDocumentSaved event.  In this DSL's
		/// implementation, we detect clear File As and ignore the calling of NotifySubordinateOfDocumentSaved.</param>
		protected override void OnDocumentSaved(System.EventArgs e)
		{
			base.OnDocumentSaved(e);
			DocumentSavedEventArgs documentSavedEventArgs;

			// If not a SaveAs or a SaveCopyAs
			if (e != null && (documentSavedEventArgs = e as DocumentSavedEventArgs) != null)
			{
				this.NotifySubordinateDocumentSaved(documentSavedEventArgs.OldFileName, documentSavedEventArgs.NewFileName);
			}
		}

		protected virtual void NotifySubordinateDocumentSaved(string oldFileName, string newFileName)
		{
			// For a SaveAs or a rename of the file we need to give the subordinate file a
			// chance to handle the save on its own, so we call this internal API.
			if (this.ServiceProvider != null)
			{
				// This code falls in accordance with the shell's guidance that if
				// the document name hasn't changed for a document data with subordinates
				// not to notify the subordinates that they should save on their own.
				// For a SaveAs or and actual name change we do want to give the subordinates
				// a chance to act, since we have custom handlers for saving subordinate data 
				if (String.Compare(oldFileName, newFileName, StringComparison.OrdinalIgnoreCase) != 0)
				{
					IVsRunningDocumentTable rdt = this.ServiceProvider.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
					// Requires the running document table and a locked subordinate with its doc
					// data; otherwise nothing is notified.
					if (rdt != null && this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null)
					{
						ErrorHandler.ThrowOnFailure(rdt.NotifyOnAfterSave(this.diagramDocumentLockHolder.SubordinateDocData.Cookie));
					}
				}
			}
		}

		/// <summary>
		/// Save all models as one file.
		/// </summary>
		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();

			// A different target name, ignoring case, is treated as SaveAs or a rename.
			bool isSaveAs = StringComparer.OrdinalIgnoreCase.Compare(fileName, this.FileName) != 0;
			UseCaseModel rootElement = (UseCaseModel)this.RootElement;

			// Only save diagram data if a diagram exists
			LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(RootElement);
			// The root's first presentation element is taken as the diagram; with none, only the
			// model file is written.
			if (pels.Count > 0)
			{
				// Use SaveModelAndDiagram (new format) if this is a 'SaveAs' and we're
				// not opened as shared (both the model and diagram are owned by this window).
				// Otherwise, use SaveModel (old format).
				if (isSaveAs && diagramDocumentLockHolder == null)
				{
					// Assume a single diagram
					UseCaseDiagram diagram = pels[0] as UseCaseDiagram;
					if (diagram != null)
					{
						string filename = fileName + this.DiagramExtension;
						try
						{
							// Suspends change notification for the diagram file so writing it does
							// not look like an outside edit and prompt a reload.
							base.SuspendFileChangeNotification(filename);
							UseCasesSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootElement, fileName, diagram, filename, this.Encoding, false);
						}
						finally
						{
							base.ResumeFileChangeNotification(filename);
						}
					}
				}
				else
				{
					UseCasesSerializationHelper.Instance.SaveModel(serializationResult, rootElement, fileName, this.Encoding, false);
				}
			}
			else
			{
				// No diagram yet
				UseCasesSerializationHelper.Instance.SaveModel(serializationResult, rootElement, fileName, this.Encoding, false);
			}

			// Report messages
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

			// If the save failed, alert the caller
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("CannotSaveModel"));
			}
		}

		/// <summary>
		/// MarkDocumentChangedForBackup
		/// </summary> 
		public override void MarkDocumentChangedForBackup()
		{
			base.MarkDocumentChangedForBackup();
			// Forwards the backup mark so the locked diagram is backed up together with the model.
			if (this.diagramDocumentLockHolder != null && this.diagramDocumentLockHolder.SubordinateDocData != null)
			{
				this.diagramDocumentLockHolder.SubordinateDocData.MarkDocumentChangedForBackup();
			}
		}

		/// <summary>
		/// Called when it is time to save the subordinate file.
		/// </summary>
		/// <param name="subordinateDocument">The subordinate document that needs saving.</param>
		/// <param name="fileName">File name to save the subordinate file as.</param>
		protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();

			ModelElement rootElmt = this.RootElement;
			// With no root element nothing is written and no messages are reported.
			if (rootElmt != null)
			{
				LinkedElementCollection<PresentationElement> pw = PresentationViewsSubject.GetPresentation(rootElmt);
				if (pw.Count > 0)
				{
					UseCaseDiagram diagram = pw[0] as UseCaseDiagram;
					if (diagram != null)
					{
						try
						{
							this.SuspendFileChangeNotification(fileName);
							UseCasesSerializationHelper.Instance.SaveDiagram(serializationResult, diagram, fileName, this.Encoding, false);
						}
						finally
						{
							this.ResumeFileChangeNotification(fileName);
						}
					}
				}

				// Report messages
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

				// The subordinate is notified only after a successful write; on failure messages
				// are already reported and an exception is raised.
				if (!serializationResult.Failed)
				{
					this.NotifySubordinateDocumentSaved(subordinateDocument.FileName, fileName);
				}
				else
				{
					// If the save failed, alert the caller
					throw new InvalidOperationException(global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("CannotSaveModel"));
				}
			}
		}
		#endregion

		/// <summary>
		/// The extension for the subordinate diagram file
		/// </summary>
		protected virtual string DiagramExtension
		{
			get { return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("DiagramExtension"); }
		}

		/// <summary>
		/// Retrieves the entire model as a string, used for unit tests
		/// </summary>
		protected override string SerializedModel
		{
			get
			{
				UseCaseModel rootElement = this.RootElement as UseCaseModel;
				string modelString = string.Empty;
				if (rootElement != null)
				{
					modelString = UseCasesSerializationHelper.Instance.GetSerializedModelString(rootElement, this.Encoding);
				}
				return modelString;
			}
		}

		/// <summary>
		/// Select a model partition in which to store the tool's model instance
		/// </summary>
		protected internal virtual Partition GetModelPartition()
		{
			// Returns null when no store exists yet.
			return this.Store != null ? this.Store.DefaultPartition : null;
		}

		/// <summary>
		/// Select a diagram partition in which to store the tool's diagram instance
		/// </summary>
		protected internal virtual Partition GetDiagramPartition()
		{
			Partition diagramPartition = null;

			// Should defer creation of utility diagram partitions, as this will artificially set the
			// diagram view dirty flag when this method is called (this is still problematic for
			// corrupt diagrams, where there is no diagram in the file.)
			if (this.Store != null)
			{
				Guid diagramPartitionId = this.diagramPartitionId;
				// A new partition is created when none was recorded or the recorded one is no
				// longer in the store, and its id is kept so later calls reuse it.
				if (diagramPartitionId == Guid.Empty || !(this.Store.Partitions.TryGetValue(this.diagramPartitionId, out diagramPartition)))
				{
					diagramPartition = new Partition(this.Store);
					this.diagramPartitionId = diagramPartition.Id;
				}
			}
			return diagramPartition;
		}		

		/// Set the validation extension registrar once validation controller is constructed and CompositionService is available.
		/// Satisfy the imports of the extension registrars if available
		private void SetValidationExtensionRegistrar(Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			if (validationController != null)
			{
				ICompositionService compositionService = this.CompositionService;

				if (compositionService != null)
				{
					// Instantiate and set our specialized partial validation extension registrar to distribute new validation
					// controllers based on whether or not view model extensions are enabled for this dsl.
					validationController.ValidationExtensionRegistrar = new UseCasesValidationExtensionRegistrar();
					compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(validationController.ValidationExtensionRegistrar));
				}
			}
		}
		#endregion
	}
	#endregion
}
