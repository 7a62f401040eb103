using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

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
					this.validationController = new VsValidationController(this.ServiceProvider, typeof(ClassDiagramsExplorerToolWindow));
					this.validationController.AddObserver(new ErrorListObserver(this.ServiceProvider));
				}
				return this.validationController;
			}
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
			ModelRoot rootElement = ClassDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store.DefaultPartition, fileName, GetDiagramPartition(), fileName + DiagramExtension, new ModelingSchemaResolver(this.ServiceProvider), null, null);
			ReportMessages(serializationResult);
			if (serializationResult.Failed)
				throw new InvalidOperationException(string.Join(Environment.NewLine, serializationResult));
			this.SetRootElement(rootElement);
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
