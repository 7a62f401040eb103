namespace dorbevo.Modelling.UseCases
{

    using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Text;
	using System.Xml;
	using System.Xml.Schema;
	using System.IO;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;
	using System.Diagnostics;
    using System.Resources;
    
	
	
	#region Serialization Helper

	public abstract partial class UseCasesSerializationHelperBase
	{
        #region Constructor/Destructor
        protected UseCasesSerializationHelperBase()
        {
        }
        #endregion // Constructor/Destructor

        #region Initialization

        /// <summary>
        /// Initializes the serialization infrastructure of the store: registers the moniker
        /// resolver of this DSL if none is registered yet and adds the serialization behavior
        /// to the directory returned by <see cref="GetDirectory"/>.
        /// </summary>
        /// <param name="store">The store to use for the serialization infrastructure.</param>
        protected internal virtual void InitializeSerialization(Store store)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            DomainXmlSerializerDirectory registrar = this.GetDirectory(store);

			// Add the moniker resolver for the model.
            IMonikerResolver monikerResolver = store.FindMonikerResolver(UseCasesDomainModel.DomainModelId);
            // The resolver is registered only once per store, so a second call keeps the existing
            // one. The behavior below is added on every call.
            if (monikerResolver == null)
            {
                monikerResolver = new UseCasesSerializationBehaviorMonikerResolver(store, registrar);
                store.AddMonikerResolver(UseCasesDomainModel.DomainModelId, monikerResolver);
            }
            registrar.AddBehavior(UseCasesSerializationBehavior.Instance);
        }

        /// <summary>
        /// Initialize a SerializationContext instance with any additional
        /// information required.
        /// </summary>
        /// <param name="partition">The partition that is being loaded or saved.</param>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="isLoading">Set to true if the partition is being loaded, false if it is being saved.</param>
        protected virtual void InitializeSerializationContext(Partition partition, SerializationContext serializationContext, bool isLoading)
        {
        }
        /// <summary>
        /// Gets the directory for the DSL. This method returns the default registration
        /// instance for the store.
        /// </summary>
        /// <param name="store">The store for the DSL.</param>
        /// <returns>An instance of the serialization directory.</returns>
        protected virtual DomainXmlSerializerDirectory GetDirectory(Store store)
        {
            return store.SerializerDirectory;
        }

        /// <summary>
        /// Return the MonikerResolvers for all DomainModels that exist in the
        /// store.
        /// </summary>
        /// <param name="store">The store for which resolvers are required.</param>
        /// <returns>A collection of Monikers, for each DomainModel that
        /// requires one.</returns>
        protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
            foreach (DomainModelInfo modelInfo in store.DomainDataDirectory.DomainModels)
            {
                // Domain models without a moniker resolver are left out. The result is keyed by
                // domain model id.
                if (modelInfo.MonikerResolver != null)
                {
                    resolvers.Add(modelInfo.Id, modelInfo.MonikerResolver);
                }
            }
            return resolvers;
        }
        #endregion // Initializiation


        #region Extension Serialization

        /// <summary>
        /// Write all extension elements in the partition of <paramref name="element"/> that are not
        /// embedded in another element to <paramref name="writer"/>.
        /// </summary>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="element">The element that is being serialized.</param>
        /// <param name="writer">An XmlWriter object used for serialization.</param>
        protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Only extension elements with no embedding link are written here, so extensions
            // embedded in another element are excluded from this list.
            ReadOnlyCollection<ModelElement> extensions = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true);
            IEnumerable<ExtensionElement> serializableExtensions = extensions.Where<ModelElement>(
                delegate(ModelElement e) { return DomainClassInfo.FindEmbeddingElementLink(e) == null; }).OfType<ExtensionElement>();

            SerializationUtilities.WriteExtensions(serializationContext, writer, serializableExtensions);
        }

        /// <summary>
        /// If the reader is positioned on the extensions element, read all extensions from it
        /// into the partition of <paramref name="element"/>.
        /// </summary>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="element">The element that is being serialized.</param>
        /// <param name="reader">An XmlReader object used for deserialization.</param>
        protected internal virtual void ReadExtensions(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The name is compared ordinally. When the reader is on any other element, nothing is
            // read and the reader is not moved.
            if (String.CompareOrdinal(reader.LocalName, SerializationUtilities.ExtensionsElement) == 0)
            {
                SerializationUtilities.ReadExtensions(serializationContext, reader, element.Partition);
            }
        }

        #endregion // Extension Serialization

        #region Internal serialization extender methods

        /// <summary>
        /// Overridable hooks for reading and writing single values. The base versions pass straight
        /// through to the XmlReader or XmlWriter and ignore the context and element.
        /// </summary>
        internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
        {
            writer.WriteAttributeString(attributeName, attributeValue);
        }

        internal virtual void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string elementName, string elementValue)
        {
            writer.WriteElementString(elementName, elementValue);
        }

        internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
        {
            return reader.GetAttribute(attributeName);
        }

        internal virtual string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            return reader.ReadElementContentAsString();
        }
        internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
        {
            return new XmlReaderSettings();
        }
        internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, Encoding encoding)
        {
            return new XmlWriterSettings
            {
                Indent = true,
                Encoding = encoding,
            };
        }

		#endregion // Internal serialization extender methods

        #region Save/Load Model in current store/partition
        /// <summary>
        /// Load a <see cref="UseCaseModel"/> from the specified file into the default partition of the
        /// specified store, using a new <see cref="SerializationResult"/>.
        /// </summary>
        /// <param name="store">The store whose default partition receives the model.</param>
        /// <param name="fileName">The file to load the model from.</param>
        /// <param name="schemaResolver">An <see cref="ISchemaResolver" /> instance that will be used to find all schemas
        /// necessary to validate the documents being loaded.</param>
        /// <param name="validationController">An optional <see cref="ValidationController"/> that will be used to
        /// perform a document validation operation after the load is complete.</param>
        /// <param name="serializerLocator">An optional <see cref="ISerializerLocator" /> that can resolve schema's
        /// into serializers for late binding loading of models</param>
        /// <returns>An instance of a loaded <see cref="UseCaseModel"/>.</returns>
        public virtual UseCaseModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
        }

        /// <summary>
        /// Load a <see cref="UseCaseModel"/> from the specified file into the default partition of the
        /// specified store.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance to use to add errors to.
        /// Passing in an explicit instance allows composite code to use one result for various serialization operations.</param>
        /// <param name="store">The store whose default partition receives the model.</param>
        /// <param name="fileName">The file to load the model from.</param>
        /// <param name="schemaResolver">An <see cref="ISchemaResolver" /> instance that will be used to find all schemas
        /// necessary to validate the documents being loaded.</param>
        /// <param name="validationController">An optional <see cref="ValidationController"/> that will be used to
        /// perform a document validation operation after the load is complete.</param>
        /// <param name="serializerLocator">An optional <see cref="ISerializerLocator" /> that can resolve schema's
        /// into serializers for late binding loading of models</param>
        /// <returns>An instance of a loaded <see cref="UseCaseModel"/>.</returns>
        public virtual UseCaseModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
        }

        /// <summary>
        /// Reads the encoding named in the XML declaration the reader is positioned on.
        /// </summary>
        /// <param name="reader">The reader positioned on the XML declaration.</param>
        /// <param name="encoding">The encoding found, or null.</param>
        /// <returns>True if an encoding was found.</returns>
        protected virtual bool TryGetEncoding(XmlReader reader, out Encoding encoding)
        {
            encoding = null;
            if (reader.NodeType == XmlNodeType.XmlDeclaration)
            {
                string encodingName = reader.GetAttribute("encoding");
                // A declaration without an encoding, or with a blank one, yields false. An unknown
                // encoding name makes Encoding.GetEncoding throw ArgumentException.
                if (!String.IsNullOrWhiteSpace(encodingName))
                {
                    encoding = Encoding.GetEncoding(encodingName);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Create a new UseCaseModel in the specified partition. This method is present
        /// to allow extension or replacement of this class to be used by the serialization
        /// infrastructure with the CreateHelper attribute on the root class.
        /// </summary>
        /// <param name="modelPartition">The <see cref="Partition"/> holding the model.</param>
        /// <returns>The created <see cref="UseCaseModel"/> instance.</returns>
        protected internal virtual UseCaseModel CreateModelHelper(Partition modelPartition)
        {
            return new UseCaseModel(modelPartition);
        }

		#endregion // Save/Load Model in current store/partition

        #region Load/Save Model and Diagram at once

        /// <summary>
        /// Load a model and its diagram from two files, using a new <see cref="SerializationResult"/>.
        /// </summary>
        /// <param name="store">The store to use for loading the model and diagram partition data.</param>
        /// <param name="modelFileName">The name of the file to use for loading the model partition.</param>
        /// <param name="diagramFileName">The name of the file to use for loading the diagram partition.</param>
        /// <param name="schemaResolver">An <see cref="ISchemaResolver" /> instance that will be used to find all schemas
        /// necessary to validate the documents being loaded.</param> 
        /// <param name="validationController">An optional <see cref="ValidationController"/> that will be used to
        /// perform a document validation operation after the load is complete.</param>
        /// <param name="serializerLocator">An optional <see cref="ISerializerLocator" /> that can resolve schema's
        /// into serializers for late binding loading of models and diagrams</param>
        /// <returns>The <see cref="UseCaseModel"/> instance for the model.</returns>
        public virtual UseCaseModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
        {
            return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController, serializerLocator);
        }
        /// <summary>
        /// Load a model into the default partition of the store and its diagram into a new partition.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance to use to add errors to.
        /// Passing in an explicit instance allows composite code to use one result for various serialization operations.</param>
        /// <param name="store">The store to use for loading the model and diagram partition data.</param>
        /// <param name="modelFileName">The name of the file to use for loading the model partition.</param>
        /// <param name="diagramFileName">The name of the file to use for loading the diagram partition.</param>
        /// <param name="schemaResolver">An <see cref="ISchemaResolver" /> instance that will be used to find all schemas
        /// necessary to validate the documents being loaded.</param> 
        /// <param name="validationController">An optional <see cref="ValidationController"/> that will be used to
        /// perform a document validation operation after the load is complete.</param>
        /// <param name="serializerLocator">An optional <see cref="ISerializerLocator" /> that can resolve schema's
        /// into serializers for late binding loading of models and diagrams</param>
        /// <returns>The <see cref="UseCaseModel"/> instance for the model.</returns>
        public virtual UseCaseModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            // Every call loads the diagram into a new partition of the store.
            Partition diagramPartition = new Partition(store);
            return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, diagramPartition, diagramFileName, schemaResolver, validationController, serializerLocator);
        }
        /// <summary>
        /// Load a model and its diagram into the given partitions. If the diagram file does not exist,
        /// is nearly empty or holds no diagram, a new <see cref="UseCaseDiagram"/> is created.</summary>
        /// <remarks>
        /// If the <see cref="SerializationResult.Failed"/> flag is set after loading the model, the model
        /// is returned without a diagram. If it is set while loading the diagram, the diagram
        /// transaction is rolled back.</remarks>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance to use
        /// to add messages or exceptions to.</param>
        /// <param name="modelPartition">The partition to store the model in.</param>
        /// <param name="modelFileName">The name of the file to use for loading the model partition.</param>
        /// <param name="diagramPartition">The partition to store the diagram in.</param>
        /// <param name="diagramFileName">The name of the file to use for loading
        /// the diagram partition.</param>
        /// <param name="schemaResolver">An <see cref="ISchemaResolver" /> instance that will be used to find all schemas
        /// necessary to validate the documents being loaded.</param>
        /// <param name="validationController">An optional <see cref="ValidationController"/> that will be used to
        /// validate the diagram partition after the load is complete.</param>
        /// <param name="serializerLocator">An optional <see cref="ISerializerLocator" /> that can resolve schema's
        /// into serializers for late binding loading of models and diagrams</param>
        /// <returns>The <see cref="UseCaseModel"/> instance for the model.</returns>
        public virtual UseCaseModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
        {
            if (serializationResult == null)
            {
                throw new ArgumentNullException("serializationResult");
            }
            if (modelPartition == null)
            {
                throw new ArgumentNullException("modelPartition");
            }
            if (diagramPartition == null)
            {
                throw new ArgumentNullException("diagramPartition");
            }
            // An empty diagram file name is rejected the same way as a null one.
            if (String.IsNullOrEmpty(diagramFileName))
            {
                throw new ArgumentNullException("diagramFileName");
            }

            // The store of the diagram partition must have an active transaction.
            if (!diagramPartition.Store.TransactionActive)
            {
                throw new InvalidOperationException(UseCasesDomainModel.SingletonResourceManager.GetString("InvalidDiagramPartition"));
            }
            UseCaseModel modelRoot = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);

            // If the model fails to load, the diagram partition is left untouched and no diagram
            // is created or read.
            if (serializationResult.Failed)
            {
                return modelRoot;
            }
            UseCaseDiagram diagram = null;
            DomainXmlSerializerDirectory directory = GetDirectory(diagramPartition.Store);
            DomainClassXmlSerializer serializer = directory.GetSerializer(UseCaseDiagram.DomainClassId);
            if (serializer != null)
            {
                // Load the specified diagram if it exists, otherwise create it.
                if (!File.Exists(diagramFileName))
                {
                    // When the diagram file is missing, the diagram is created directly in the
                    // caller's transaction. No serialization context is set up and no load
                    // validation runs.
                    diagram = CreateDiagramHelper(diagramPartition, modelRoot);
                }
                else
                {
                    using (FileStream stream = File.OpenRead(diagramFileName))
                    {
                        SerializationContext diagramSerializationContext = new SerializationContext(directory, stream.Name, serializationResult);
                        InitializeSerializationContext(diagramPartition, diagramSerializationContext, true);

                        // Start a transaction that carries the serialization context.
                        TransactionContext context = new TransactionContext();
                        context.Add(SerializationContext.TransactionContextKey, diagramSerializationContext);
                        // The second argument marks this as a serializing transaction. The context
                        // added above lets code running inside it find the diagram's serialization
                        // context by its key.
                        using (Transaction t = diagramPartition.Store.TransactionManager.BeginTransaction(SerializationResources.TransactionName, true, context))
                        {
                            // Files of 5 bytes or fewer are not parsed at all. Such a diagram file
                            // gets a fresh diagram created below, in the same transaction, rather
                            // than an XML error.
                            if (stream.Length > 5) // Stream is not empty
                            {
                                // Reader and writer settings are taken from the
                                // UseCasesSerializationHelper singleton, not from this instance.
                                XmlReaderSettings settings = UseCasesSerializationHelper.Instance.CreateXmlReaderSettings(diagramSerializationContext, false);
                                try
                                {
                                    using (XmlReader reader = XmlReader.Create(stream, settings))
                                    {
                                        // Skips the XML declaration, comments and whitespace so
                                        // that the reader sits on the root element, which
                                        // TryCreateInstance and CheckVersion expect.
                                        reader.MoveToContent();
                                        // TryCreateInstance gives null when the root element is
                                        // not one this serializer recognises as a diagram. In that
                                        // case nothing is read and a new diagram is created below.
                                        diagram = serializer.TryCreateInstance(diagramSerializationContext, reader, diagramPartition) as UseCaseDiagram;
                                        if (diagram != null)
                                        {
                                            ReadRootElement(diagramSerializationContext, diagram, reader, schemaResolver);
                                        }
                                    }
                                }
                                catch (XmlException e)
                                {
                                    // Malformed XML is turned into an error message on the result.
                                    // That sets Failed and leads to the rollback below instead of
                                    // an exception reaching the caller.
                                    SerializationUtilities.AddMessage(diagramSerializationContext, SerializationMessageKind.Error, e);
                                }
                                if (serializationResult.Failed)
                                {
                                    // Discard the partially loaded diagram
                                    diagram = null;
                                    // Rolling back undoes everything read from the diagram file in
                                    // this transaction. After this, t.IsActive is false, so the
                                    // commit below is skipped and no new diagram is created
                                    // either, because Failed is already set.
                                    t.Rollback();
                                }
                            }
                            if (diagram == null && !serializationResult.Failed)
                            {
                                // Create a new diagram
                                diagram = CreateDiagramHelper(diagramPartition, modelRoot);
                            }
                            // Commit only when the transaction was not rolled back above.
                            // Committing a rolled-back transaction is not allowed.
                            if (t.IsActive)
                            {
                                t.Commit();
                            }
                        }
                        // Load validation runs only for a diagram read from an existing file, and
                        // only when nothing has failed so far. Its messages are copied into the
                        // result while the observer is registered.
                        if (!serializationResult.Failed && validationController != null)
                        {
                            // Perform the validations requested by the caller
                            using (new SerializationValidationObserver(serializationResult, validationController))
                            {
                                validationController.Validate(diagramPartition, ValidationCategories.Load);
                            }
                        }
                    }
                }
                if (diagram != null)
                {
                    // Failed can still become true here with a non-null diagram, when the load
                    // validation above adds errors to the result. The diagram is then already
                    // committed, but it is left without a model element.
                    if (!serializationResult.Failed)
                    {
                        // The diagram is attached to the loaded model only when loading and
                        // validation both succeeded.
                        diagram.ModelElement = modelRoot;
                        diagram.PostDeserialization(true);
                        CheckForOrphanedShapes(diagram, serializationResult);
                    }
                    else
                    {
                        // The diagram is not attached to its model element.
                        diagram.PostDeserialization(false);
                    }
                }
            }
            return modelRoot;
        }
        /// <summary>
        /// Create a new diagram in the specified partition.
        /// This method is present
        /// to allow extension or replacement of this class to be used by the serialization
        /// infrastructure with the CreateHelper attribute on the root class.
        /// </summary>
        protected internal virtual UseCaseDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
        {
            return new UseCaseDiagram(diagramPartition);
        }

        /// <summary>
        /// Save a UseCaseModel and UseCaseDiagram to two files in UTF-8. Properties
        /// with default values are not written.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure. If a failure is indicated on the <paramref name="serializationResult" />,
        /// then no file is written, and the save operation is aborted.</param>
        /// <param name="modelRoot">The model to serialize.</param>
        /// <param name="modelFileName">The file name for storing the model.</param>
        /// <param name="diagram">The diagram to serialize.</param>
        /// <param name="diagramFileName">The file name for storing the diagram.</param>
        public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName)
        {
            SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
        }
        /// <summary>
        /// Save a UseCaseModel and UseCaseDiagram to two files in UTF-8.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure. If a failure is indicated on the <paramref name="serializationResult" />,
        /// then no file is written, and the save operation is aborted.</param>
        /// <param name="modelRoot">The model to serialize.</param>
        /// <param name="modelFileName">The file name for storing the model.</param>
        /// <param name="diagram">The diagram to serialize.</param>
        /// <param name="diagramFileName">The file name for storing the diagram.</param>
        /// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties are written
        /// even when they have their default value.</param>
        public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
        {
            SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
        }
        /// <summary>
        /// Save a UseCaseModel and UseCaseDiagram to two files with the specified text encoding.
        /// Both documents are serialized to memory first; the files are only written if neither
        /// serialization failed.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure. If a failure is indicated on the <paramref name="serializationResult" />,
        /// then no file is written, and the save operation is aborted.</param>
        /// <param name="modelRoot">The model to serialize.</param>
        /// <param name="modelFileName">The file name for storing the model.</param>
        /// <param name="diagram">The diagram to serialize.</param>
        /// <param name="diagramFileName">The file name for storing the diagram.</param>
        /// <param name="encoding">The encoding to use for both models.</param>
        /// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties are written
        /// even when they have their default value.</param>
        public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
        {
            if (serializationResult == null)
            {
                throw new ArgumentNullException("serializationResult");
            }
            if (String.IsNullOrEmpty(modelFileName))
            {
                throw new ArgumentNullException("modelFileName");
            }
            if (diagram == null)
            {
                throw new ArgumentNullException("diagram");
            }
            if (String.IsNullOrEmpty(diagramFileName))
            {
                throw new ArgumentNullException("diagramFileName");
            }

            // A result that has already failed aborts the save without touching either file.
            if (serializationResult.Failed)
            {
                return;
            }
            // Both documents are serialized to memory first. Neither file is created or truncated
            // unless both serializations succeed. The model file is written before the diagram
            // file.
            using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
            {
                if (!serializationResult.Failed)
                {
                    using (MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
                    {
                        if (!serializationResult.Failed)
                        {
                            if (modelStream != null)
                            {
                                using (FileStream stream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    using (BinaryWriter streamWriter = new BinaryWriter(stream, encoding))
                                    {
                                        // BinaryWriter.Write(byte[]) copies the bytes as they are,
                                        // with no length prefix. The encoding given to the
                                        // BinaryWriter does not apply to byte arrays, so the text
                                        // encoding comes only from the XmlWriter. ToArray returns
                                        // just the written length, without unused buffer capacity.
                                        streamWriter.Write(modelStream.ToArray());
                                    }
                                }
                            }
                            if (diagramStream != null)
                            {
                                using (FileStream stream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    using (BinaryWriter streamWriter = new BinaryWriter(stream, encoding))
                                    {
                                        streamWriter.Write(diagramStream.ToArray());
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion // Load/Save Model and Diagram together

        #region Save model without document diagram
        /// <summary>
        /// Save a UseCaseModel to a file in UTF-8. Properties
        /// with default values are not written.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure.</param>
        /// <param name="modelRoot">The model to serialize.</param>
        /// <param name="fileName">The file name to save to.</param>
        public virtual void SaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName)
        {
            SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
        }
        /// <summary>
        /// Save a UseCaseModel to a file in UTF-8.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure.</param>
        /// <param name="modelRoot">The model to serialize.</param>
        /// <param name="fileName">The file name to save to.</param>
        /// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties are written
        /// even when they have their default value.</param>
        public virtual void SaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
        {
            SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
        }
        #endregion  // Save model without document diagram

        #region Internal Saves
        /// <summary>
        /// Internal helper function that serializes the model to a stream.
        /// </summary>
        internal MemoryStream InternalSaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
        {
            // Only a model save records the encoding on the result; InternalSaveDiagram does not.
            serializationResult.Encoding = encoding;

            DomainXmlSerializerDirectory directory = GetDirectory(modelRoot.Store);
            MemoryStream result = new MemoryStream();
            SerializationContext serializationContext = new SerializationContext(directory, fileName, serializationResult);
            InitializeSerializationContext(modelRoot.Partition, serializationContext, false);
            serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

            XmlWriterSettings settings = UseCasesSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, false, encoding);
            // Disposing the writer flushes it into the memory stream. The stream is returned
            // positioned at its end, which ToArray and GetBuffer both ignore.
            using (XmlWriter xmlWriter = XmlWriter.Create(result, settings))
            {
                WriteRootElement(serializationContext, modelRoot, xmlWriter);
            }
            return result;
        }
        /// <summary>
        /// Internal helper function that serializes the diagram to a stream.
        /// </summary>
        internal MemoryStream InternalSaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
        {
            DomainXmlSerializerDirectory directory = GetDirectory(diagram.Store);
            MemoryStream result = new MemoryStream();
            SerializationContext serializationContext = new SerializationContext(directory, diagramFileName, serializationResult);
            InitializeSerializationContext(diagram.Partition, serializationContext, false);
            serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

            XmlWriterSettings settings = UseCasesSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, true, encoding);
            using (XmlWriter xmlWriter = XmlWriter.Create(result, settings))
            {
                WriteRootElement(serializationContext, diagram, xmlWriter);
            }
            return result;
        }
        #endregion // Internal Saves

        #region Save/Load Diagram
        /// <summary>
        /// Save a UseCaseDiagram to a file in UTF-8. Properties
        /// with default values are not written.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure.</param>
        /// <param name="diagram">The diagram to serialize.</param>
        /// <param name="diagramFileName">The file name for storing the diagram.</param>
        public virtual void SaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName)
        {
            SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
        }
        /// <summary>
        /// Save a UseCaseDiagram to a file in UTF-8.
        /// </summary>
        /// <param name="serializationResult">The <see cref="SerializationResult" /> instance used to
        /// store errors and messages on failure.</param>
        /// <param name="diagram">The diagram to serialize.</param>
        /// <param name="diagramFileName">The file name for storing the diagram.</param>
        /// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties are written
        /// even when they have their default value.</param>
        public virtual void SaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
        {
            SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
        }
        #endregion  // Save/Load Diagram

        #region Root element serialization/deserialization helpers

        /// <summary>
        /// Reads the root element after checking that the file is of the correct version.
        /// If the version check succeeds, the element is read through a validating reader
        /// where schemas can be resolved.
        /// </summary>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="rootElement">The DSL root element we are serializing into.</param>
        /// <param name="reader">The XmlReader object used for deserialization.</param>
        /// <param name="schemaResolver">The resolver used to find schemas for validation.</param>
        protected virtual void ReadRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlReader reader, ISchemaResolver schemaResolver)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (rootElement == null)
            {
                throw new ArgumentNullException("rootElement");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);

            DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);

            // Check the version information and issue an error message
            // if the file is an older or newer version than the code.
            CheckVersion(serializationContext, reader);
            // A file without a version attribute passes CheckVersion unchecked. Only a present but
            // mismatching or malformed version stops the read.
            if (!serializationContext.Result.Failed)
            {
                // The reader is reassigned, so this using disposes either the new validating
                // reader or, when no schemas were attached, the very reader the caller passed in.
                using (reader = TryCreateValidatingReader(schemaResolver, reader, serializationContext))
                {
                    serializer.Read(serializationContext, rootElement, reader);
                }
            }
        }
        /// <summary>
        /// Writes the root element together with version information.
        /// </summary>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="rootElement">The DSL root element we are serializing.</param>
        /// <param name="writer">An XmlWriter object used for serialization.</param>
        public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlWriter writer)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (rootElement == null)
            {
                throw new ArgumentNullException("rootElement");
            }
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);

            DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
            RootElementSettings settings = new RootElementSettings();
            // Diagram root elements are written without a schema target namespace. Every other
            // root element gets the DSL's own namespace.
            if (!(rootElement is Diagram))
            {
                // The Dsl root element is in the namespace for the Dsl
                // Only the diagram root element is out of the Dsl's namespace.
                settings.SchemaTargetNamespace = "urn:" + "dorbevo-Modelling-UseCases";
            }
            // The version is written on every root element, and CheckVersion compares against the
            // same value on load.
            settings.Version = new Version("1.2.0.0");
            serializer.Write(serializationContext, rootElement, writer, settings);
        }

        /// <summary>
        /// Checks for a version attribute on the root element.  If so, check to make it matches
        /// the Dsl version exactly.  If not, the file was saved off of a different version of the code
        /// and we need to issue an error.
        /// </summary>
        /// <param name="serializationContext">The SerializationContext object
        ///    that contains contextual information, such as Directory, Result, and
        ///    partition information.</param>
        /// <param name="reader">The XmlReader object used for deserialization.</param>
        protected virtual void CheckVersion(SerializationContext serializationContext, XmlReader reader)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            Version schemaVersion = new Version("1.2.0.0");
            string versionString = reader.GetAttribute(SerializationUtilities.DslVersionAttribute);
            if (versionString != null)
            {
                try
                {
                    // Version throws ArgumentException for fewer than two or more than four parts
                    // or a negative part, and FormatException for a non-numeric part. It throws
                    // OverflowException for a part above Int32.MaxValue. Each case is reported as
                    // an invalid attribute value, which fails the load.
                    Version version = new Version(versionString);
                    if (version != schemaVersion)
                    {
                        // The version attribute does not match
                        UseCasesSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, schemaVersion, version);
                    }
                }
                catch (ArgumentException)
                {
                    // The version attribute is invalid
                    UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, SerializationUtilities.DslVersionAttribute, typeof(Version), versionString);
                }
                catch (FormatException)
                {
                    // The version is invalid
                    UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, SerializationUtilities.DslVersionAttribute, typeof(Version), versionString);
                }
                catch (OverflowException)
                {
                    // the version contains values greater than Int32.MaxValue
                    UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, SerializationUtilities.DslVersionAttribute, typeof(Version), versionString);
                }
            }
        }
        #region UseCasesSerializationBehaviorSchemaValidationCallback
        /// <summary>
        /// Routes schema validation events into the serialization context as SchemaValidationError
        /// messages, with the reader's position where it is known.
        /// </summary>
        private sealed class UseCasesSerializationBehaviorSchemaValidationCallback
        {
            private SerializationContext serializationContext;
            private XmlReader reader;

            internal UseCasesSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
            {
                this.serializationContext = serializationContext;
            }
            internal XmlReader Reader
            {
                [DebuggerStepThrough]
                set { this.reader = value; }
            }
            internal void Handler(object sender, ValidationEventArgs e)
            {
            	// Without a serialization context, validation events are dropped.
            	if (this.serializationContext != null)
                {
                    UseCasesSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
                }
            }
        }
        #endregion // UseCasesSerializationBehaviorSchemaValidationCallback

        /// <summary>
        /// Tries to create a validating reader. The target namespaces of the serialization
        /// directory and the namespaces declared on the current node are each resolved to a
        /// schema through the given schemaResolver. If all schemas are resolved, a validating
        /// XmlReader is created from the given reader, otherwise the given reader is
        /// simply returned without any schema information attached.
        /// </summary>
        protected virtual XmlReader TryCreateValidatingReader(ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
        {
            if (schemaResolver != null)
            {
                // The schema set shares the document reader's name table, so names from schemas
                // and from the document come from one table.
                XmlSchemaSet targetSet = new XmlSchemaSet(reader.NameTable);
                // determine what namespaces we need schemas for, gather all unique
                // target namespaces in the context, as well as all namespaces defined in
                // the document.
                IEnumerable<string> namespaces = serializationContext.Directory.Namespaces.Select(n => n.TargetNamespace);
                // Namespaces declared on the current node, the root element, are added to the
                // directory's target namespaces.
                namespaces = namespaces.Concat(SerializationUtilities.GetNamespacesFromCurrentNode(reader));

                bool gotAllSchemas = true;
                // Distinct avoids resolving, and adding to the schema set, a namespace that is
                // both a directory target and declared on the root node.
                foreach (string ns in namespaces.Distinct())
                {
                    // &= rather than && keeps ResolveSchema running for every namespace. Every
                    // missing schema is therefore reported, not just the first.
                    gotAllSchemas &= ResolveSchema(ns, targetSet, schemaResolver, reader, serializationContext);
                }
                // Validation is switched on only when every namespace resolved to a schema. One
                // missing schema, or no namespaces at all, leaves the document unvalidated, with
                // the NoSchema messages as the only trace.
                if (gotAllSchemas && targetSet.Count > 0)
                {
                    XmlReaderSettings settings = reader.Settings.Clone();
                    // The validating reader wraps a reader that is already positioned inside the
                    // document. Auto lets it accept whatever the inner reader yields from there.
                    settings.ConformanceLevel = ConformanceLevel.Auto;
                    settings.ValidationType = ValidationType.Schema; // Always perform schema reads
                    settings.Schemas = targetSet;
                    UseCasesSerializationBehaviorSchemaValidationCallback handler = new UseCasesSerializationBehaviorSchemaValidationCallback(serializationContext);
                    settings.ValidationEventHandler += new ValidationEventHandler(handler.Handler);
                    XmlReader validatingReader = XmlReader.Create(reader, settings);
                    // The handler can only be given the reader after XmlReader.Create returns.
                    // Validation messages raised before this point carry a null reader.
                    handler.Reader = validatingReader;
                    return validatingReader;
                }
            }
            return reader;
        }

        /// <summary>
        /// Resolves one namespace to a schema and adds it to the set. Returns false and reports
        /// NoSchema when there is no resolver or it returns no URI.
        /// </summary>
        protected static bool ResolveSchema(string targetNamespace, XmlSchemaSet schemaSet, ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
        {
            if (schemaResolver != null)
            {
                IList<string> schemaUris = schemaResolver.ResolveSchema(targetNamespace);
                int uriCount;
                if (schemaUris != null && (uriCount = schemaUris.Count) > 0)
                {
                    // With several URIs, only the first is used, and an ambiguity message records
                    // which one.
                    if (uriCount > 1)
                    {
                        // More than one URI was returned, use the first
                        UseCasesSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaUris[0]);
                    }
                    schemaSet.Add(targetNamespace, schemaUris[0]);
                    return true;
                }
            }
            UseCasesSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
            return false;
        }
        #endregion  // Root element serialization/deserialization helpers

        #region Public Convenience Methods

        /// <summary>
        /// Serialize the given <paramref name="modelRoot"/>, returning the string that would be saved to a model file.
        /// </summary>
        /// <param name="modelRoot">The model element tree that will be returned as a string</param>
        /// <param name="encoding">The encoding to use when serializing.</param>
        /// <returns>String containing serialized model.</returns>
        public virtual string GetSerializedModelString(UseCaseModel modelRoot, Encoding encoding)
        {
            // A null model gives an empty string, as does a failed serialization.
            string result = string.Empty;
            if (modelRoot != null)
            {
                const bool writeOptionalPropertiesWithDefaultValue = false;
                // An empty file name is used only to build the serialization context. Nothing is
                // written to disk.
                string modelFileName = string.Empty;
                SerializationResult serializationResult = new SerializationResult();
                using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
                {
                    if (!serializationResult.Failed && modelStream != null)
                    {
                        // GetBuffer returns the whole internal buffer, including unused capacity
                        // past the written length. That capacity decodes to trailing '\0'
                        // characters, which are trimmed below.
                        char[] serializedModelStream = encoding.GetChars(modelStream.GetBuffer());
                        result = new String(serializedModelStream);

                        // A byte-order mark written by the encoding decodes to a character ahead
                        // of '<'. For example, the 3 UTF-8 BOM bytes decode to U+FEFF at index 0,
                        // so '<' is at index 1 and the string is cut from there.
                        int startOfRealXMLContent = result.IndexOf('<');
                        if (startOfRealXMLContent > 0)
                        {
                            // Drop anything in front of the XML content.
                            result = result.Substring(startOfRealXMLContent);
                        }
                        // The stream buffer is padded with trailing nul characters; trim them off.
                        result = result.TrimEnd(new char[] { '\x0000' });
                    }
                }
            }

            return result;
        }

        #endregion // Public Convenience Methods

        #region Private Helper Methods

        /// <summary>
        /// Collects every shape the diagram reports as orphaned and lets each report itself into
        /// the result. Collection finishes before the first OnOrphaned call, so no handler runs
        /// while the shapes are still being walked.
        /// </summary>
        protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
        {
            List<ShapeElement> orphanedShapes = new List<ShapeElement>();
            OrphanedShapeIterator iterator = new OrphanedShapeIterator(orphanedShapes, diagram);
            ((ShapeElement)(diagram)).IterateShapes(iterator);
            foreach (ShapeElement orphanedShape in orphanedShapes)
            {
                // Stops at the first shape whose handling leaves the result failed. The remaining
                // orphans are not reported.
                if (serializationResult.Failed)
                {
                    break;
                }
                orphanedShape.OnOrphaned(serializationResult);
            }
        }

        /// <summary>
        /// Observer that copies the messages of a validation run into a serialization result
        /// while it is registered with the validation controller.
        /// </summary>
        protected sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
        {
            private SerializationResult serializationResult;
            private ValidationController validationController;

            internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
            {
                this.serializationResult = serializationResult;
                this.validationController = validationController;
                this.validationController.AddObserver(this);
            }

            /// <summary>
            /// The finalizer only drops the result reference. Removing the observer from the
            /// controller happens only through Dispose().
            /// </summary>
            ~SerializationValidationObserver()
            {
                Dispose(false);
            }

            protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
            {
                // After Dispose the result is null, so messages that arrive later are no longer
                // copied.
                if (addedMessage != null && this.serializationResult != null)
                {
                    SerializationUtilities.AddValidationMessage(this.serializationResult, addedMessage);
                }
                base.OnValidationMessageAdded(addedMessage);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (this.validationController != null)
                    {
                        this.validationController.RemoveObserver(this);
                        this.validationController = null;
                    }
                }
                this.serializationResult = null;
            }
        }

        /// <summary>
        /// Shape visitor that appends to the shared list each shape the diagram treats as orphaned,
        /// without changing anything.
        /// </summary>
        private class OrphanedShapeIterator : IShapeIterator
        {
            private List<ShapeElement> orphanedShapes;

            private Diagram diagram;

            internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
            {
                this.orphanedShapes = orphanedShapes;
                this.diagram = diagram;
            }

            public void OnShape(ShapeElement shape)
            {
                if (this.diagram.IsOrphaned(shape))
                {
                    this.orphanedShapes.Add(shape);
                }
            }
        }
        #endregion // Private Helper Methods
	}
	
	#endregion // Serialization Helper

}
