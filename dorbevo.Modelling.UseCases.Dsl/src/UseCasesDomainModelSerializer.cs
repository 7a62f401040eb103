using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Scope = "namespace", Target = "dorbevo.Modelling.UseCases", Justification = "The UseCasesXmlSerializer class is really the only place that I can see this")]

namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Xml.XPath;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Validation;
    using dorbevo.Modelling.UseCases;

    /// <summary>
    /// A class that can be used to serialize .tauc files.
    /// </summary>
    public abstract class UseCasesDomainModelSerializerBase : IDomainModelSerializer
    {
        #region Public Instance Properties
        #region DomainModelNamespace
        /// <summary>
        /// Gets the Namespace of the Domain-Model that the serializer supports.
        /// </summary>
        public virtual string DomainModelNamespace
        {
            // The namespace string here must match the one in the DomainModelSerializer attribute
            // on UseCasesDomainModelSerializer; changing one without the other leaves the exported
            // metadata and the instance property disagreeing.
            [DebuggerStepThrough]
            [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "A lot of global knowledge required to put the pieces together")]
            get { return "http://www.modeltools.example/dsltools/Classes"; }
        }
        #endregion DomainModelNamespace

        #region IsSerializable
        /// <summary>
        /// Gets a boolean flag indicating that this serializer can be used to
        /// serialize a Domain-Model instance.
        /// </summary>
        public virtual bool IsSerializable
        {
            // Always true, so hosts may hand any UseCasesDomainModel instance to this serializer.
            [DebuggerStepThrough]
            get { return true; }
        }
        #endregion IsSerializable

        #region DomainModelType
        /// <summary>
        /// Gets the Type of the Domain-Model that the serializer supports.
        /// </summary>
        public virtual Type DomainModelType
        {
            // Hosts match loaded domain models against this type when picking a serializer.
            [DebuggerStepThrough]
            get { return typeof(UseCasesDomainModel); }
        }
        #endregion DomainModelType

        #region ModelFileExtension
        /// <summary>
        /// Gets the registered file extension of the model file which is provided by this
        /// serializer.
        /// </summary>
        public string ModelFileExtension
        {
            // The extension is given without a leading dot and must match the "tauc" passed to the
            // DomainModelSerializer attribute on the derived class.
            [DebuggerStepThrough]
            get { return "tauc"; }
        }
        #endregion ModelFileExtension
        #endregion Public Instance Properties

        #region Public Instance Methods
        #region SaveModel
        /// <summary>
        /// Serializes a ModelElement into a file.
        /// </summary>
        /// <param name="serializationResult">Serialization context.</param>
        /// <param name="modelRoot">ModelElement instance that needs to be serialized.</param>
        /// <param name="fileName">Name of the file where the model needs to be serialized.</param>
        /// <param name="encoding">Encoding type.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="We are not sure how to reduce the coupling")]
        public void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, Encoding encoding)
        {
            // All null checks run before the type check below, so a null argument always reports
            // ArgumentNullException and never reaches modelRoot.GetType().
            if (serializationResult == null) 
            { 
				throw new System.ArgumentNullException("serializationResult"); 
            }

            if (modelRoot == null) 
            { 
				throw new System.ArgumentNullException("modelRoot"); 
			}

            // Validate the current instance.
            UseCaseModel root = modelRoot as UseCaseModel;
            // Any ModelElement that is not a UseCaseModel is refused here with an
            // ArgumentException naming the actual runtime type, so the helper only ever receives
            // the expected root type.
            if (root == null)
            {
                // The message text comes from the domain model's resource manager and is formatted
                // with the current culture, so the wording follows the user's UI language.
                string errorString = string.Format(
                    CultureInfo.CurrentCulture,
                    UseCasesDomainModel.SingletonResourceManager.GetString("XmlModelSaveInvalidModelRoot"),
                    modelRoot.GetType().ToString());
                throw new ArgumentException(errorString, "modelRoot");
            }

            // Serialize the instance.
			UseCasesSerializationHelper.Instance.SaveModel(serializationResult, root, fileName, encoding, true);
        }
        #endregion SaveModel

        #region LoadModelAndDiagram
        /// <summary>
        /// Deserialize the contents of a file and populate a ModelElement instance.
        /// </summary>
        /// <param name="serializationResult">Deserialization context.</param>
        /// <param name="modelPartition">Partition to use for deserialization of model instance.</param>
        /// <param name="modelFileName">File that contains the model instance.</param>
        /// <param name="diagramPartition">Partition to use for deserialization of diagram instance.</param>
        /// <param name="diagramFileName">File that contains the diagram instance.</param>
        /// <param name="serializerLocator">Provider for optional serializers; required to resolve proxies to other models.</param>
        public ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Partition modelPartition, string modelFileName, Microsoft.VisualStudio.Modeling.Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator)
        {
            if (serializationResult == null) 
            { 
				throw new System.ArgumentNullException("serializationResult"); 
            }

            if (modelPartition == null) 
            { 
				throw new System.ArgumentNullException("modelPartition"); 
			}

            // An empty file name is rejected the same way as null, with ArgumentNullException
            // rather than ArgumentException, so callers catching either type see the same
            // exception for both cases.
            if (string.IsNullOrEmpty(modelFileName))
            {
                throw new System.ArgumentNullException("modelFileName");
            }
            if (diagramPartition == null) 
            { 
				throw new System.ArgumentNullException("diagramPartition"); 
			}

            // As with the model file, both null and empty diagram file names raise
            // ArgumentNullException before any partition or file is touched.
            if (string.IsNullOrEmpty(diagramFileName))
            {
                throw new System.ArgumentNullException("diagramFileName");
            }

			// Perform Serialization
			return UseCasesSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, modelPartition, modelFileName, diagramPartition, diagramFileName, null, null, serializerLocator);
		}
        #endregion LoadModelAndDiagram

        #region SaveModelAndDiagram
        /// <summary>
        /// Serializes a model and its corresponding diagram into separate files.
        /// </summary>
        /// <param name="serializationResult">Serialization context.</param>
        /// <param name="modelRoot">Model root being serialized.</param>
        /// <param name="modelFileName">File name where the model needs to be serialized.</param>
        /// <param name="diagram">Diagram being serialized.</param>
        /// <param name="diagramFileName">File name where the diagram needs to be serialized.</param>
        /// <param name="encoding">Encoding type.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "We are not sure how to reduce the coupling")]
        public void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding)
        {
            // modelFileName, diagramFileName and encoding are not checked here, unlike in
            // LoadModelAndDiagram; only the objects being saved are required.
            if (serializationResult == null) 
            { 
				throw new System.ArgumentNullException("serializationResult"); 
            }

            if (modelRoot == null) 
            { 
				throw new System.ArgumentNullException("modelRoot"); 
			}

            if (diagram == null) 
            { 
				throw new System.ArgumentNullException("diagram"); 
			}

			// Validate model instance.
			UseCaseModel rootModel = modelRoot as UseCaseModel;
            // The model is checked before the diagram, so when both have the wrong type the caller
            // sees the modelRoot error first.
            if (rootModel == null)
            {
                string errorString = string.Format(
                    CultureInfo.CurrentCulture,
                    UseCasesDomainModel.SingletonResourceManager.GetString("XmlModelSaveInvalidModelRoot"),
                    modelRoot.GetType().ToString());
                throw new ArgumentException(errorString, "modelRoot");
            }

            // Validate diagram instance.
            UseCaseDiagram diagramRoot = diagram as UseCaseDiagram;
            // The diagram must be a UseCaseDiagram; any other element type is refused with a
            // message built from the "XmlModelSaveInvalidDiagramRoot" resource.
            if (diagramRoot == null)
            {
                string errorString = string.Format(
                    CultureInfo.CurrentCulture,
                    UseCasesDomainModel.SingletonResourceManager.GetString("XmlModelSaveInvalidDiagramRoot"),
                    diagram.GetType().ToString());
                throw new ArgumentException(errorString, "diagram");
            }

			// The helper writes the model and the diagram to their own separate files, taking the
			// already cast roots.
			UseCasesSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootModel, modelFileName, diagramRoot, diagramFileName, encoding, true);
		}
        #endregion SaveModelAndDiagram
        #endregion Public Instance Methods
    }

    /// <summary>
    /// A class that can be used to serialize .tauc files.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "We are not sure how to reduce the coupling")]
	[Export(typeof(IDomainModelSerializer))]
    [DomainModelSerializer(typeof(UseCasesDomainModel), "http://www.modeltools.example/dsltools/Classes", "tauc")]
    public class UseCasesDomainModelSerializer : UseCasesDomainModelSerializerBase
    {
    }
}
