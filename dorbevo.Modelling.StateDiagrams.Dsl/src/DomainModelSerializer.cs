/*
 * Exposes the serialization entry points for the StateDiagrams domain model: it reports a fixed
 * XML namespace, model type and file extension, and its save and load methods check their
 * arguments before handing off to the shared StateDiagramsSerializationHelper.Instance. Saving
 * requires the root to be a StateGraph and, when a diagram is saved too, the diagram to be a
 * StateDiagram. Otherwise it throws an ArgumentException whose message is formatted from the
 * domain model's resource manager. An empty concrete subclass is exported through MEF as
 * IDomainModelSerializer and carries the same namespace and extension in its attribute.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;


namespace dorbevo.Modelling.StateDiagrams
{
	#region StateDiagramsDomainModelSerializerBase
	/// <summary>
	/// Serializer for domain model 'StateDiagrams'
	/// </summary>
	public abstract partial class StateDiagramsDomainModelSerializerBase : IDomainModelSerializer
	{
		#region IDomainModelSerializer Implementation

		/// <summary>
		/// Returns the namespace of the serializer
		/// </summary>
		public virtual string DomainModelNamespace { get { return "http://www.statemodels.example/dsltools/State"; } }

		/// <summary>
		/// The serializer is serializable
		/// </summary>
		public virtual bool IsSerializable { get { return true; } }

		/// <summary>
		/// Return the actual type of the model
		/// </summary>
		public virtual Type DomainModelType { get { return typeof(StateDiagramsDomainModel); } }

		/// <summary>
		/// File extension expected
		/// </summary>
		public string ModelFileExtension { get { return "tastate"; } }

		/// <summary>
		/// Save model in one file without a diagram
		/// </summary>
		public void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, Encoding encoding)
		{
			// Null checks run before any cast, so a null root raises ArgumentNullException rather
			// than the ArgumentException further down.
			if (serializationResult == null)  throw new ArgumentNullException("serializationResult");
			if (modelRoot == null)  throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty("fileName"))  throw new ArgumentNullException("fileName");

			// Using 'as' instead of a direct cast turns a wrong root type into a descriptive
			// ArgumentException rather than an InvalidCastException.
			var stateGraph = modelRoot as StateGraph;
			if(stateGraph == null)
			{
				// The runtime type name of the rejected root is inserted into the
				// "ErrorMessageDomainModelNotImplemented" resource string, using the current
				// culture.
				string message = string.Format(CultureInfo.CurrentCulture, StateDiagramsDomainModel.SingletonResourceManager.GetString("ErrorMessageDomainModelNotImplemented"), modelRoot.GetType().ToString());
				throw new ArgumentException(message, "modelRoot");
			}
			// The helper singleton does the actual writing and receives the narrowed StateGraph
			// rather than the general ModelElement.
			StateDiagramsSerializationHelper.Instance.SaveModel(serializationResult, stateGraph, fileName, encoding, true);
		}

		/// <summary>
		/// Load the specified model and diagram file
		/// </summary>
		public ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator)
		{
			// Loading checks the actual file name arguments with string.IsNullOrEmpty, so both
			// null and "" raise ArgumentNullException.
			if (serializationResult == null)  throw new ArgumentNullException("serializationResult");
			if (modelPartition == null)  throw new ArgumentNullException("modelPartition");
			if (string.IsNullOrEmpty(modelFileName))  throw new ArgumentNullException("modelFileName");
			if (diagramPartition == null)  throw new ArgumentNullException("diagramPartition");
			if (string.IsNullOrEmpty(diagramFileName))  throw new ArgumentNullException("diagramFileName");

			// Returns the root element produced by the helper, with the model and the diagram read
			// into their own separate partitions.
			return StateDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, modelPartition, modelFileName, diagramPartition, diagramFileName, null, null, serializerLocator);
		}


		/// <summary>
		/// Both elements are narrowed to their concrete types before the helper is called, so if
		/// either check fails the helper is never reached.
		/// </summary>
		public void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding)
		{
			if (serializationResult == null)  throw new ArgumentNullException("serializationResult");
			if (modelRoot == null)  throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty("modelFileName"))  throw new ArgumentNullException("modelFileName");
			if (diagram == null)  throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty("diagramFileName"))  throw new ArgumentNullException("diagramFileName");

			var stateGraph = modelRoot as StateGraph;
			if (stateGraph == null)
			{
				string message = string.Format(CultureInfo.CurrentCulture, StateDiagramsDomainModel.SingletonResourceManager.GetString("ErrorMessageDomainModelNotImplemented"), modelRoot.GetType().ToString());
				throw new ArgumentException(message, "modelRoot");
			}
			// The diagram gets the same 'as' check, with its own resource key and the parameter
			// name "diagram".
			var stateDiagram = diagram as StateDiagram;
			if (stateDiagram == null)
			{
				string message = string.Format(CultureInfo.CurrentCulture, StateDiagramsDomainModel.SingletonResourceManager.GetString("ErrorMessageDiagramNotImplemented"), diagram.GetType().ToString());
				throw new ArgumentException(message, "diagram");
			}
			// The encoding argument is not checked here and goes to the helper unchanged, as it
			// does in SaveModel.
			StateDiagramsSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, stateGraph, modelFileName, stateDiagram, diagramFileName, encoding, true);
		}
		#endregion
	}
	#endregion

	#region StateDiagramsDomainModelSerializer
	/// <summary>
	/// Serializer for domain model 'StateDiagrams'
	/// </summary>
	[Export(typeof(IDomainModelSerializer))]
	[DomainModelSerializer(typeof(StateDiagramsDomainModel), "http://www.statemodels.example/dsltools/State", "tastate")]
	public class StateDiagramsDomainModelSerializer : StateDiagramsDomainModelSerializerBase
	{
	}
	#endregion
}
