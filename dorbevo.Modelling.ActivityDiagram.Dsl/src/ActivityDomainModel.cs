/*
 * Implements the DSL serializer contract for the activity domain model. It reports the model's XML
 * namespace, its file extension and its model type, and forwards save and load requests to the
 * shared ActivitySerializationHelper instance. Each entry point first checks its arguments. The
 * save paths then cast the root to FlowGraph and the diagram to ActivityDiagram, throwing an
 * ArgumentException with a localized message from the domain model's resource manager when a cast
 * fails. The empty subclass carries the MEF export and the registration attribute, which repeats
 * the namespace and extension returned here.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using System;
using System.Resources;
using System.ComponentModel.Composition;

namespace dorbevo.Modelling.ActivityDiagram
{
	public abstract class ActivityDomainModelSerializerBase : IDomainModelSerializer
	{
		#region IDomainModelSerializer Members

		/// <summary>
		/// Repeats the namespace given in the DomainModelSerializer attribute on the exported
		/// subclass.
		/// </summary>
		public virtual string DomainModelNamespace
		{
			get { return "http://www.dslvendor.example/dsltools/Activity"; }
 		}

		public virtual bool IsSerializable
		{
			get { return true; }
		}

		public virtual Type DomainModelType
		{
			get { return typeof(ActivityDomainModel); }
		}

		public string ModelFileExtension
		{
			// Returned without a leading dot, in the same form as the extension in the
			// registration attribute.
			get { return "taact"; }
		}

		public void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, System.Text.Encoding encoding)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (modelRoot == null)
				throw new ArgumentNullException("modelRoot");

			// Only a FlowGraph root can be saved; any other element type produces an
			// ArgumentException whose message includes the actual runtime type name.
			FlowGraph chart = modelRoot as FlowGraph;
			if (chart == null)
			{
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("ModelRootElementMismatch"), modelRoot.GetType().ToString());
				throw new ArgumentException(message, "modelRoot");
			}
			ActivitySerializationHelper.Instance.SaveModel(serializationResult, chart, fileName, encoding, true);
		}


		public ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (modelPartition == null)
				throw new ArgumentNullException("modelPartition");
			// Empty file names are rejected as well as null ones, and both cases raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(modelFileName))
				throw new ArgumentNullException("modelFileName");
			if (diagramPartition == null)
				throw new ArgumentNullException("diagramPartition");
			if (string.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");

			// Returns whatever root element the helper loads; unlike the save paths, no FlowGraph
			// cast is made here.
			return ActivitySerializationHelper.Instance.LoadModelAndDiagram(serializationResult, modelPartition, modelFileName, diagramPartition, diagramFileName, null, null, serializerLocator);
		}


		public void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, System.Text.Encoding encoding)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (modelRoot == null)
				throw new ArgumentNullException("modelRoot");
			// Only the element arguments are checked on this path; file names and encoding go to
			// the helper as given.
			if (diagram == null)
				throw new ArgumentNullException("diagram");

			FlowGraph chart = modelRoot as FlowGraph;
			if (chart == null)
			{
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("ModelRootElementMismatch"), modelRoot.GetType().ToString());
				throw new ArgumentException(message, "modelRoot");
			}

			// Runs after the root check, so if both the root and the diagram have the wrong type,
			// only the root mismatch is reported.
			ActivityDiagram ActivityDiagram = diagram as ActivityDiagram;
			if (ActivityDiagram == null)
			{
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("DiagramElementMismatch"), diagram.GetType().ToString());
				throw new ArgumentException(message, "diagram");
			}
			ActivitySerializationHelper.Instance.SaveModelAndDiagram(serializationResult, chart, modelFileName, ActivityDiagram, diagramFileName, encoding, true);
		}
		#endregion
	}

	/// <summary>
	/// Description for ActivityDomainModelSerializer.
	/// </summary>
	[DomainModelSerializer(typeof(ActivityDomainModel), "http://www.dslvendor.example/dsltools/Activity", "taact")]
	[Export(typeof(IDomainModelSerializer))]
	public class ActivityDomainModelSerializer : ActivityDomainModelSerializerBase
	{
	}
}
