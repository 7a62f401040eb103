using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell.Interop;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	/// <summary>
	/// DocData base of the class diagram designer: loads and saves the model (.tacls) with its diagram
	/// (.tacls.diagram) and validates it.
	/// </summary>
	internal abstract class ClassDiagramsDocDataBase : ModelingDocData
	{
		private const string DiagramExtension = ".diagram";
		private VsValidationController validationController;
		private Guid diagramPartitionId = Guid.Empty;

		protected ClassDiagramsDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		/// <summary>
		/// The controller validating this document; its messages go to the error list.
		/// </summary>
		public VsValidationController ValidationController
		{
			get
			{
				if (this.validationController == null)
				{
					this.validationController = this.CreateValidationController();
					this.validationController.AddObserver(new ErrorListObserver(this.ServiceProvider));
				}
				return this.validationController;
			}
		}

		protected virtual VsValidationController CreateValidationController()
		{
			return new VsValidationController(this.ServiceProvider, typeof(ClassDiagramsExplorerToolWindow));
		}

		protected override IList<Type> GetDomainModels()
		{
			return new Type[] { typeof(ClassDiagramsDomainModel) };
		}

		/// <summary>
		/// Loads the model file and its diagram file; throws when the model cannot be loaded.
		/// </summary>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			this.SetRootElement(null);
			ClassDiagramsDomainModel.EnableDiagramRules(this.Store);
			ModelRoot rootElement = ClassDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store.DefaultPartition, fileName, GetDiagramPartition(), fileName + DiagramExtension, new ModelingSchemaResolver(this.ServiceProvider), this.ValidationController, null);
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(string.Join(Environment.NewLine, serializationResult));
			this.SetRootElement(rootElement);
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

		/// <summary>
		/// Invoked any time the document is loaded or reloaded.
		/// </summary>
		protected virtual void OnDocumentLoaded()
		{
			this.ValidationController.Validate(this.GetAllElementsForValidation(), ValidationCategories.Open);
		}

		/// <summary>
		/// Whether the document may be saved: not with errors of the Save category; with errors of the Menu category the
		/// user is asked.
		/// </summary>
		protected override bool CanSave(bool allowUserInterface)
		{
			VsValidationController controller = allowUserInterface ? this.ValidationController : this.CreateValidationController();
			if (controller == null)
				return true;
			bool hasErrors = !controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Save) && controller.ErrorMessages.Count != 0;
			if (allowUserInterface)
			{
				controller.Validate(this.GetAllElementsForValidation(), ValidationCategories.Menu);
				if (controller.ErrorMessages.Count != 0)
				{
					string messageKey = hasErrors ? "ModelValidationErrorsOnSavePrompt" : "ModelValidationErrorsOnSaveCancelPrompt";
					return PackageUtility.ShowMessageBox(this.ServiceProvider, ClassDiagramsDomainModel.SingletonResourceManager.GetString(messageKey), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING) == DialogResult.Yes;
				}
			}
			return !hasErrors;
		}

		/// <summary>
		/// Saves the model and its diagram beside it; throws when saving fails.
		/// </summary>
		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			ClassDiagramsDiagram diagram = null;
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(this.RootElement))
				diagram = diagram ?? presentation as ClassDiagramsDiagram;
			ClassDiagramsSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, (ModelRoot)this.RootElement, fileName, diagram, fileName + DiagramExtension, this.Encoding, false);
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(string.Join(Environment.NewLine, serializationResult));
		}

		private void ReportMessages(SerializationResult serializationResult)
		{
			foreach (SerializationMessage message in serializationResult)
				this.AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
		}

		/// <summary>
		/// The partition of the diagram; created on first use and kept while it stays in the store.
		/// </summary>
		internal Partition GetDiagramPartition()
		{
			Partition diagramPartition = null;
			if (this.Store != null && (this.diagramPartitionId == Guid.Empty || !this.Store.Partitions.TryGetValue(this.diagramPartitionId, out diagramPartition)))
			{
				diagramPartition = new Partition(this.Store);
				this.diagramPartitionId = diagramPartition.Id;
			}
			return diagramPartition;
		}
	}
}
