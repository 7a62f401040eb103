using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.Components
{
	#region ComponentsDesignerSerializationHelperBase
	/// <summary>
	/// Base class for serializing and deserializing models.
	/// </summary>
	public abstract partial class ComponentsDesignerSerializationHelperBase
	{
	#region Serialization Behaviors'n Such

		#region InitializeSerialization()
		/// <summary>
		/// Called during <see cref="Initialize"/> to register the behavior and monikerResolver during deserialization.
		/// This is the extensibility point for initializing serialization explicitly.
		/// </summary>
		/// <param name="store">An instance of Store.</param>
		protected internal virtual void InitializeSerialization(Store store)
		{
			if(store == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			// The directory is taken through GetDirectory so that a derived class's directory is
			// used here as well.
			DomainXmlSerializerDirectory directory = GetDirectory(store); // base class allows overriding
			// Get the default moniker resolver implicitly provided by the current domain model:
			IMonikerResolver monikerResolver = store.FindMonikerResolver(ComponentsDesignerDomainModel.DomainModelId);
			// If not found, create a default moniker resolver using an implementation that exists in registered behavior assemblies:
			if (monikerResolver == null)
			{
				monikerResolver = new ComponentsDesignerSerializationBehaviorMonikerResolver(store, directory);
				// Register a new default current domain moniker resolver into the store
				store.AddMonikerResolver(ComponentsDesignerDomainModel.DomainModelId, monikerResolver);
			}
			directory.AddBehavior(ComponentsDesignerSerializationBehavior.Instance);
		}
		#endregion

		#region InitializeSerializationContext()
		/// <summary>
		/// Setup any source-targets
		/// between behavioral elements. (provides base implementation; MAY BE Overridden)
		/// </summary>
		protected virtual void InitializeSerializationContext(Partition partition, SerializationContext serializationContext, bool isLoading)
		{
		}
		#endregion

		#region GetDirectory()
		/// <summary>
		/// Retrieve the <see cref="DomainXmlSerializerDirectory"/> from the specified <see cref="Store"/>;
		/// OVERRIDE in a derived class to include the invariant aspects provided by the serialization mechanism in that class.
		/// </summary>
		protected virtual DomainXmlSerializerDirectory GetDirectory(Store store)
		{
			return store.SerializerDirectory;
		}
		#endregion

		#region GetMonikerResolvers()
		/// <summary>
		/// Retrieve all the <see cref="IMonikerResolver">monikerResolvers</see>
		/// from all the loaded models (DomainModel's) so when readers need to
		/// reference a model element, they can find it. (OVERRIDable method)
		/// </summary>
		/// <returns></returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			// check all models (DomainModel's) that are loaded to find an IMonikerResolver that will work.
			foreach (DomainModelInfo domainModelInfo in store.DomainDataDirectory.DomainModels)
			{
				// Domain models without a moniker resolver are left out of the result.
				if (domainModelInfo.MonikerResolver != null)
				{
					monikerResolvers.Add(domainModelInfo.Id, domainModelInfo.MonikerResolver);
				}
			}
			return monikerResolvers;
		}
		#endregion

	#endregion

	#region Extension Serialization
		#region WriteExtensions()
		/// <summary>
		/// Extensibility point for writing extension elements as additional Xml elements to the specified writer; called for every element serialized. (OVERRIDE to use)
		/// </summary>
		/// <param name="serializationContext">Context for serialization.</param>
		/// <param name="element">The <see cref="ModelElement"/> being serialized.</param>
		/// <param name="writer">The Xml writer being serialized to.</param>
		protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			// Query for not embedded relationships
			ReadOnlyCollection<ModelElement> extensionElements = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true);
			// The query covers the whole partition, not just the given element. Every extension
			// element without an embedding link is written on each call.
			IEnumerable<ExtensionElement> extensionElementsToWrite =  (from e in extensionElements where DomainClassInfo.FindEmbeddingElementLink(e) == null select e).OfType<ExtensionElement>();
						
			SerializationUtilities.WriteExtensions(serializationContext, writer, extensionElementsToWrite);
		}
		#endregion

		#region ReadExtensions()
		/// <summary>
		/// Extensibility point for reading extension elements from the specified reader; called for every element serialized. (OVERRIDE to use)
		/// </summary>
		/// <param name="serializationContext">Context for serialization.</param>
		/// <param name="element">The <see cref="ModelElement"/> being deserialized.</param>
		/// <param name="reader">The Xml reader being deserialized from.</param>
		protected internal virtual void ReadExtensions(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// Reading only happens when the reader is on the extension collection element.
			// Otherwise this does nothing and leaves the reader where it was.
			if (string.CompareOrdinal(reader.LocalName, SerializationUtilities.ExtensionCollectionLocalName) == 0)
			{
				SerializationUtilities.ReadExtensions(serializationContext, reader, element.Partition);
			}
		}
		#endregion
	#endregion

	#region Internal DomainModel Serialization Xml Wrapper Utility

		// define ATTRIBUTES, used only in this class, *not* on domain classes

		#region WriteAttributeString()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, String attributeName, String attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}
		#endregion

		#region WriteElementString()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, String elementName, String elementValue)
		{
			writer.WriteElementString(elementName, elementValue);
		}
		#endregion

		#region ReadAttribute()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
		{
			return reader.GetAttribute(attributeName);
		}
		#endregion

		#region ReadElementContentAsString()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			return reader.ReadElementContentAsString();
		}
		#endregion

		#region CreateXmlReaderSettings()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			return settings;
		}
		#endregion

		#region CreateXmlWriterSettings()
		/// <summary>
		/// (INTERNAL: This method will be removed or changed!)
		/// </summary>
		internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, Encoding encoding)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			// Indentation applies to both model and diagram files, because every save goes through
			// these settings.
			settings.Indent = true;
			settings.Encoding = encoding;
			return settings;
		}
		#endregion
	#endregion

	#region Internal DomainModel SAVE/LOAD serialization

		#region DomainModel.LoadModel()
		/// <summary>
		/// Deserialize the specified Object Model from the Xml file specified by
		/// fileName using the specified <see cref="ISchemaResolver">schema resolver</see>
		/// and report status on the validationController. (OVERRIDable)
		/// </summary>
		/// <exception cref="ArgumentNullException">if the Store is null</exception>
		/// <param name="store">The model deserialized into the default partition of this store.</param>
		/// <param name="fileName">The name of the file where the model is serialized.</param>
		/// <param name="schemaResolver">
		/// (optional, can be null) The object model writer uses the provided schema resolver, if any,
		/// to resolve the namespaces used by the behaviors.
		/// </param>
		/// <param name="validationController">(optional, can be null) controller that receives the errors while reading the model.</param>
		/// <param name="serializerLocator">
		/// (optional, can be null) an ISerializerLocator instance that should be used to resolve custom namespaces
		/// that are unknown to the current serializer directory. This may be null.
		/// </param>
		/// <returns><see cref="ComponentModel"/></returns>
		public virtual ComponentModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			return this.LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
		}
		#endregion

		#region LoadModel()
		/// <summary>
		/// Deserialize the specified Object Model from the Xml file
		/// specified by fileName using the specified schemaResolver and validationController. (OVERRIDable, CANNOT WITHOUT API)
		/// </summary>
		/// <exception cref="ArgumentNullException">if the Store is null</exception>
		/// <param name="serializationResult">Information about the success of this operation.</param>
		/// <param name="store">The model deserialized into the default partition of this store.</param>
		/// <param name="fileName">The name of the file where the model is serialized.</param>
		/// <param name="schemaResolver">
		/// (optional, can be null) The object model writer uses the provided schema resolver, if any,
		/// to resolve the namespaces used by the behaviors.
		/// </param>
		/// <param name="validationController">(optional, can be null) controller that receives the errors while reading the model.</param>
		/// <param name="serializerLocator">
		/// (optional, can be null) an ISerializerLocator instance that should be used to resolve custom namespaces
		/// that are unknown to the current serializer directory. This may be null.
		/// </param>
		/// <returns><see cref="ComponentModel"/></returns>
		public virtual ComponentModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			return this.LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
		}
		#endregion

		#region TryGetEncoding()
		/// <summary>
		/// Attempts to get the encoding from the Xml Reader.
		/// </summary>
		/// <param name="reader">The Xml reader to query.</param>
		/// <param name="encoding">The encoding found.</param>
		/// <returns>True on success, false otherwise.</returns>
		protected virtual bool TryGetEncoding(XmlReader reader, out Encoding encoding)
		{
			encoding = null;
			// Only an XML declaration is examined. When it has no encoding attribute, the method
			// returns false and leaves the choice of default to the caller.
			if (reader.NodeType == XmlNodeType.XmlDeclaration)
			{	// the default encoding for XML is UTF-8 so if nothing is
				// specified in the file header then use that.
				string encodingString = reader.GetAttribute(Resources.XmlDeclarationEncoding);
				if (!string.IsNullOrWhiteSpace(encodingString))
				{
					// Encoding.GetEncoding throws ArgumentException for an encoding name it does
					// not know.
					encoding = Encoding.GetEncoding(encodingString);
					return true;
				}
			}
			return false;
		}
		#endregion

		#region CreateModelHelper()
		/// <summary>
		/// Creates the helper for creating a model.
		/// </summary>
		/// <param name="modelPartition">A Partition.</param>
		/// <returns>A new <see cref="ComponentModel"/>.</returns>
		protected internal virtual ComponentModel CreateModelHelper(Partition modelPartition)
		{
			return new ComponentModel(modelPartition);
		}
		#endregion

		#region LoadModelAndDiagram()
		/// <summary>
		/// Deserialize the specified Object Model and Diagram from the Xml files specified by modelFileName and diagramFileName.
		/// (OVERRIDable)
		/// </summary>
		/// <param name="store">The model deserialized into the default partition of this store.</param>
		/// <param name="modelFileName">The name of the file where the model is serialized.</param>
		/// <param name="diagramFileName">The name of the file where the diagram is serialized.</param>
		/// <param name="schemaResolver">
		/// (optional, can be null) The object model writer uses the provided
		/// schema resolver, if any, to resolve the namespaces used by the
		/// behaviors.
		/// </param>
		/// <param name="validationController">(optional, can be null) controller that receives the errors while reading the model.</param>
		/// <param name="serializerLocator">
		/// (optional, can be null) an ISerializerLocator instance that should be used to resolve custom namespaces
		/// that are unknown to the current serializer directory. This may be null.
		/// </param>
		/// <returns><see cref="ComponentModel"/></returns>
		public virtual ComponentModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			SerializationResult serializationResult = new SerializationResult();
			return LoadModelAndDiagram(serializationResult, store, modelFileName, diagramFileName, schemaResolver, validationController, serializerLocator);
		}
		/// <summary>
		/// Deserialize the specified Object Model and Diagram from the Xml
		/// files specified by modelFileName and diagramFileName. (OVERRIDable)
		/// </summary>
		/// <exception cref="ArgumentNullException">if the Store is null</exception>
		/// <param name="serializationResult">Information about the success of this operation.</param>
		/// <param name="store">The model deserialized into the default partition of this store.</param>
		/// <param name="modelFileName">The name of the file where the model is serialized.</param>
		/// <param name="diagramFileName">The name of the file where the diagram is serialized.</param>
		/// <param name="schemaResolver">
		/// (optional, can be null) The object model writer uses the provided
		/// schema resolver, if any, to resolve the namespaces used by the
		/// behaviors.
		/// </param>
		/// <param name="validationController">(optional, can be null) controller that receives the errors while reading the model.</param>
		/// <param name="serializerLocator">
		/// (optional, can be null) an ISerializerLocator instance that should be used to resolve custom namespaces
		/// that are unknown to the current serializer directory. This may be null.
		/// </param>
		/// <returns><see cref="ComponentModel"/></returns>
		public virtual ComponentModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException(GetResourceString("ArgumentNullExceptionMessageStringFormat"));
			}
			// The diagram is loaded into a new partition, kept apart from the default partition
			// that holds the model.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, new Partition(store), diagramFileName, schemaResolver, validationController, serializerLocator);
		}
		#endregion

		#region LoadModelAndDiagram()
		/// <summary>
		/// Deserialize the specified Object Model and Diagram from the Xml files specified by
		/// modelFileName and diagramFileName. (OVERRIDable, MAY REQUIRE A DSL API CHANGE!!)
		/// </summary>
		/// <param name="serializationResult">Information about the success of this operation.</param>
		/// <param name="modelPartition">A Partition where the Model will be loaded.</param>
		/// <param name="modelFileName">The name of the file where the model is serialized.</param>
		/// <param name="diagramPartition">A Partition where the Diagram will be loaded.</param>
		/// <param name="diagramFileName">The name of the file where the diagram is serialized.</param>
		/// <param name="schemaResolver">
		/// (optional, can be null) The object model writer uses the provided
		/// schema resolver, if any, to resolve the namespaces used by the
		/// behaviors.
		/// </param>
		/// <param name="validationController">(optional, can be null) controller that receives the errors while reading the model.</param>
		/// <param name="serializerLocator">
		/// (optional, can be null) an ISerializerLocator instance that should be used to resolve custom namespaces
		/// that are unknown to the current serializer directory. This may be null.
		/// </param>
		/// <returns><see cref="ComponentModel"/></returns>
		public virtual ComponentModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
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
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException(Resources.SerializationDiagramFileNameCannotBeNull);
			}
			// The caller must already have a transaction open. If the diagram file does not exist,
			// the default diagram is created directly in that outer transaction.
			if (!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString(Resources.InvalidOperationExceptionTransactionActive));
			}
			ComponentModel modelRoot = this.LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
			// If the model failed to load, the diagram partition is not touched and the partly
			// loaded model root is returned.
			if (serializationResult.Failed)
			{
				return modelRoot;
			}

			ComponentDiagram diagram = null;
			DomainXmlSerializerDirectory directory = this.GetDirectory(diagramPartition.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(ComponentDiagram.DomainClassId);
			// When no serializer is registered for the diagram class, no diagram is loaded or
			// created, and only the model is returned.
			if (serializer != null)
			{
				// A missing diagram file is not an error; a fresh default diagram is created
				// instead.
				if (!File.Exists(diagramFileName))
				{
					diagram = this.CreateDiagramHelper(diagramPartition, modelRoot);
				}
				else
				{
					using (FileStream stream = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(directory, stream.Name, serializationResult);
						InitializeSerializationContext(diagramPartition, serializationContext, true);
						TransactionContext transactionContext = new TransactionContext();
						transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);

						// Creating and Reading the diagram is done within a single transaction
						using (Transaction transaction = diagramPartition.Store.TransactionManager.BeginTransaction(Resources.TransactionDeserializeRootElementDiagram, true, transactionContext))
						{
							// A diagram file of 5 bytes or fewer is not parsed at all. The load
							// falls through to the default diagram created below, as long as no
							// error has been recorded.
							if (stream.Length > 5)
							{
								// we don't use InternalXmlReader because we use serializationReader.GetEncoding() (the default implementation is XmlReader)
								XmlReaderSettings readerSettings = ComponentsDesignerSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
								try
								{
									using (XmlReader reader = XmlReader.Create(stream, readerSettings))
									{
										// MoveToContent skips the XML declaration and leading
										// whitespace, so the encoding declaration cannot be read
										// from this reader afterwards.
										reader.MoveToContent();
										// A root element the serializer does not recognise yields
										// null here. That case falls into the default-diagram path
										// below, not into an error.
										diagram = serializer.TryCreateInstance(serializationContext, reader, diagramPartition) as ComponentDiagram;
										if (diagram != null)
										{
											this.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
								}
								// On failure the diagram is dropped and everything created in this
								// transaction is rolled back. Because diagram is now null, no
								// default diagram is created and PostDeserialization is not
								// called.
								if(serializationResult.Failed)
								{
									diagram = null;
									transaction.Rollback();
								}
							}
							if (diagram == null && !serializationResult.Failed)
							{
								// Create default diagram (no error has been generated while loading: .di is probably empty)
								diagram = this.CreateDiagramHelper(diagramPartition, modelRoot);
							}
							// After a rollback the transaction is no longer active, so Commit is
							// only called when reading succeeded or a default diagram was created.
							if (transaction.IsActive) // either the transaction got rolled back or has yet to be committed
							{
								transaction.Commit();
							}
						}
						// Load validation runs only after a successful load. The observer copies
						// every validation message into serializationResult and is detached when
						// the block ends.
						if (!serializationResult.Failed && validationController != null)
						{
							using (SerializationValidationObserver observer = new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				if(diagram != null)
				{
					// Only a successful load links the diagram to the model root and checks for
					// orphaned shapes. A failed load still gets PostDeserialization(false).
					if (serializationResult.Failed == false)
					{
						diagram.ModelElement = modelRoot;
						diagram.PostDeserialization(true);
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						diagram.PostDeserialization(false);
					}
				}
			}

			return modelRoot;
		}
		#endregion

		#region CreateDiagramHelper()
		/// <summary>
		/// Creates a helper for creating a Diagram.
		/// </summary>
		/// <param name="diagramPartition">A <see cref="Partition"/>.</param>
		/// <param name="modelRoot">A <see cref="ModelElement"/>.</param>
		/// <returns>A <see cref="ComponentDiagram"/></returns>
		protected internal virtual ComponentDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// modelRoot is ignored here; the diagram is linked to the model after loading, in
			// LoadModelAndDiagram.
			return new ComponentDiagram(diagramPartition);
		}
		#endregion

		#region SaveModel()
		/// <summary>
		/// Serializes the specified <see cref="ComponentModel">modelRoot</see> as a homologous Xml file in UTF8, which is put at the specifed location.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="fileName">Filename and path indicating where the root element will be serialized.</param>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName)
		{
			this.SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue: false);
		}
		#endregion

		#region SaveModel()
		/// <summary>
		/// Serializes the specified <see cref="ComponentModel">modelRoot</see> as a homologous Xml file in UTF8,
		/// which is put at the specifed location.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="fileName">Filename and path indicating where the root element will be serialized.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Write elements for properties of the root element that are flagged as optional,
		/// but have not been modified from the default value (if any).
		/// </param>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		#endregion

		#region InternalSaveModel()
		internal MemoryStream InternalSaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Only the model save records the encoding in the result; InternalSaveDiagram does not
			// set it.
			serializationResult.Encoding = encoding;
			DomainXmlSerializerDirectory directory = this.GetDirectory(modelRoot.Store); // base class allows overriding
			MemoryStream memoryStream = new MemoryStream();
			SerializationContext serializationContext = new SerializationContext(directory, fileName, serializationResult);
			InitializeSerializationContext(modelRoot.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			XmlWriterSettings writerSettings = ComponentsDesignerSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, false, encoding);
			// The writer is disposed before the stream is returned, so all buffered output is
			// flushed into the stream. The stream is left positioned at its end.
			using (XmlWriter writer = XmlWriter.Create(memoryStream, writerSettings))
			{
				this.WriteRootElement(serializationContext, modelRoot, writer);
			}
			return memoryStream;
		}
		#endregion

		#region InternalSaveDiagram()
		internal MemoryStream InternalSaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			DomainXmlSerializerDirectory directory = this.GetDirectory(diagram.Store); // base class allows overriding
			MemoryStream memoryStream = new MemoryStream();
			SerializationContext serializationContext = new SerializationContext(directory, diagramFileName, serializationResult);
			InitializeSerializationContext(diagram.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			XmlWriterSettings writerSettings = ComponentsDesignerSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, true, encoding);
			using (XmlWriter writer = XmlWriter.Create(memoryStream, writerSettings))
			{
				this.WriteRootElement(serializationContext, diagram, writer);
			}
			return memoryStream;
		}
		#endregion

		#region SaveModelAndDiagram()
		/// <summary>
		/// Serializes the specified <see cref="ComponentModel">model</see> and <see cref="ComponentDiagram">diagram</see> as 
		/// homologous Xml files in UTF8, which are put at the
		/// specifed locations.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="modelFileName">Filename and path indicating where the model will be serialized.</param>
		/// <param name="diagram">A <see cref="ComponentDiagram"/> being deserialized.</param>
		/// <param name="diagramFileName">Filename and path indicating where the diagram will be serialized.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName)
		{
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue: false);
		}
		#endregion

		#region SaveModelAndDiagram()
		/// <summary>
		/// Serializes the specified <see cref="ComponentModel">model</see> and <see cref="ComponentDiagram">diagram</see> as 
		/// homologous Xml files in UTF8, which are put at the
		/// specifed locations.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="modelFileName">Filename and path indicating where the model will be serialized.</param>
		/// <param name="diagram">A <see cref="ComponentDiagram"/> being deserialized.</param>
		/// <param name="diagramFileName">Filename and path indicating where the diagram will be serialized.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Write elements for properties of the root element that are flagged as optional,
		/// but have not been modified from the default value (if any).
		/// </param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		#endregion

		#region SaveModelAndDiagram()
		/// <summary>
		/// Serializes the specified <see cref="ComponentModel">modelRoot</see> and <see cref="ComponentDiagram">diagram</see> as 
		/// homologous Xml files using the specified encoding, which are put at the
		/// specifed locations.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="modelFileName">Filename and path indicating where the model will be serialized.</param>
		/// <param name="diagram">A <see cref="ComponentDiagram"/> being deserialized.</param>
		/// <param name="diagramFileName">Filename and path indicating where the diagram will be serialized.</param>
		/// <param name="encoding">The encoding to serialize the model and diagram with.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Write elements for properties of the root element that are flagged as optional,
		/// but have not been modified from the default value (if any).
		/// </param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if (diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException(Resources.SerializationDiagramFileNameCannotBeNull);
			}
			if (serializationResult.Failed)
			{
				return;
			}
			// The model and the diagram are both serialized into memory before any file is
			// touched. Neither file is written unless both serializations succeed.
			using (MemoryStream model = this.InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (serializationResult.Failed)
				{
					return;
				}
				using (MemoryStream diag = this.InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed)
					{
						if (model != null)
						{
							// FileMode.Create truncates an existing file. The model file is
							// replaced before the diagram file, so if writing the diagram fails,
							// the new model sits next to the old diagram.
							using (FileStream fileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, encoding))
								{
									// BinaryWriter.Write(byte[]) copies the bytes unchanged; its
									// encoding only applies to string writes. The file encoding,
									// including any byte-order mark, comes from the XmlWriter
									// settings.
									binaryWriter.Write(model.ToArray());
								}
							}
						}
						if (diag != null)
						{
							using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, encoding))
								{
									binaryWriter.Write(diag.ToArray());
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region SaveDiagram()
		/// <summary>
		/// Serializes the specified <see cref="ComponentDiagram">diagram</see> as an Xml file in UTF8, which is put at the specifed location.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="diagram">A <see cref="ComponentDiagram">diagram</see> being deserialized.</param>
		/// <param name="diagramFileName">Filename and path indicating where the diagram will be serialized.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue: false);
		}
		#endregion

		#region SaveDiagram()
		/// <summary>
		/// Serializes the specified <see cref="ComponentDiagram">diagram</see> as an Xml file in UTF8, which is put at the specifed location.
		/// </summary>
		/// <param name="serializationResult">Transactional context for serialization.</param>
		/// <param name="diagram">A <see cref="ComponentDiagram">diagram</see> being deserialized.</param>
		/// <param name="diagramFileName">Filename and path indicating where the diagram will be serialized.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Write elements for properties of the root element that are flagged as optional,
		/// but have not been modified from the default value (if any).
		/// </param>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		#endregion

		#region ReadRootElement()
		/// <summary>
		/// Deserialize a root element (see the [RootClass()] attribute on the DomainModel class.)
		/// </summary>
		/// <param name="serializationContext">
		/// Transactional context that provides error reporting and resolution
		/// </param>
		/// <param name="rootElement">
		/// The root element of the model root will be deserialized into.
		/// </param>
		/// <param name="reader">The Xml reader (for the whole file) to read the root element from.</param>
		/// <param name="schemaResolver">The <see cref="ISchemaResolver"/> to use to resolve namespaces.</param>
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
			// get the Directory from the rootElement because we may have a differnt directory if we're deserializing a diag
			DomainXmlSerializerDirectory directory = this.GetDirectory(rootElement.Store); // base class allows overriding
			DomainClassXmlSerializer rootElementSerializer = directory.GetSerializer(rootElement.GetDomainClass().Id);

			// The version is checked before validation and reading. If the version messages mark
			// the result failed, the root element is not read at all.
			this.CheckVersion(serializationContext, reader);
			if(serializationContext.Result.Failed == false)
			{
				// The reader is disposed when this block ends. If no validating reader was
				// created, the caller's own reader is disposed here too.
				using (reader = this.TryCreateValidatingReader(schemaResolver, reader, serializationContext))
				{
					rootElementSerializer.Read(serializationContext, rootElement, reader);
				}				
			}
		}
		#endregion

		#region WriteRootElement()
		/// <summary>
		/// Serializes the specified rootElement (see the [RootClass()] attribute on the DomainModel class.)
		/// </summary>
		/// <param name="serializationContext">
		/// Transactional context that provides error reporting and resolution
		/// </param>
		/// <param name="rootElement">
		/// The root element to serialize; it is the root element of the model being serialized.
		/// </param>
		/// <param name="writer">Xml writer that provides access to the Xml stream.</param>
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
			// get the Directory from the rootElement because we may have a differnt directory if we're deserializing a diag
			DomainXmlSerializerDirectory directory = this.GetDirectory(rootElement.Store); // base class allows overriding
			DomainClassXmlSerializer rootElementSerializer = directory.GetSerializer(rootElement.GetDomainClass().Id);

			RootElementSettings rootElementSettings = new RootElementSettings();
			// Diagrams don't need to set the target namespace.
			if (!(rootElement is Diagram))
			{
				rootElementSettings.SchemaTargetNamespace = ComponentsDesignerSerializationBehavior.DomainModelXmlNamespace;
			}
			// This is the same version that CheckVersion compares against, so a file written here
			// passes the check on load.
			rootElementSettings.Version = new Version(Resources.VersionStringFormat);
			rootElementSerializer.Write(serializationContext, rootElement, writer, rootElementSettings);
		}
		#endregion

		#region CheckVersion()
		/// <summary>
		/// Check that the current and most compatible version match for the Xml root.
		/// </summary>
		/// <param name="serializationContext">Transactional context to store any errors.</param>
		/// <param name="reader">The Xml reader (for the whole file) to get the version info from.</param>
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
			Version version = new Version(Resources.VersionStringFormat);

			string domVersion = reader.GetAttribute(Resources.DomainModelAttributeVersion);
			// A file with no version attribute is accepted without any message.
			if (domVersion != null)
			{
				try
				{
					// Version needs at least two components, and equality is exact. "1" throws
					// ArgumentException, "1.x" throws FormatException, and "1.0" is not equal to
					// "1.0.0" because the unset build number is -1, not 0.
					Version readerVersion = new Version(domVersion);
					if (readerVersion != version)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, readerVersion);
					}
				}
				catch (ArgumentException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.DomainModelAttributeVersion, typeof(Version), domVersion);
				}
				catch (FormatException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.DomainModelAttributeVersion, typeof(Version), domVersion);
				}
				catch (OverflowException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.DomainModelAttributeVersion, typeof(Version), domVersion);
				}
			}
		}
		#endregion

		#region TryCreateValidatingReader()
		/// <summary>
		/// Gets a validating (Xml) reader (if the <paramref name="schemaResolver"/> returns
		/// non-null values for the namespaces the model and diagram elements are written in).
		/// The method returns the passed-in reader if validating reads are not supported.
		/// </summary>
		/// <param name="schemaResolver">
		/// Resolves namespaces to the Xsds that may provide schemas for serialized model
		/// and diagram elements.
		/// </param>
		/// <param name="reader">The Xml reader (for the whole files) to get the schema info from.</param>
		/// <param name="serializationContext">The serialization context used for tolerant reads; can be null.</param>
		protected virtual XmlReader TryCreateValidatingReader(ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			if (schemaResolver != null)
			{
				XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
				// The namespaces checked are those known to the directory plus those declared on
				// the current node, with duplicates removed below.
				IEnumerable<string> nameSpaces = serializationContext.Directory.Namespaces.Select(n => n.TargetNamespace);
				nameSpaces = nameSpaces.Concat(SerializationUtilities.GetNamespacesFromCurrentNode(reader));
				bool reportedSchemaErrors = true;
				foreach (string targetNamespace in nameSpaces.Distinct())
				{
					// The non-short-circuit '&' makes ResolveSchema run for every namespace, so
					// each missing schema is reported, not just the first. Despite its name,
					// reportedSchemaErrors stays true only if every namespace resolved.
					reportedSchemaErrors = ResolveSchema(targetNamespace, schemaSet, schemaResolver, reader, serializationContext) &
					                       reportedSchemaErrors;
				}
				// Only return a validating reads if no errors during resolution were reported,
				// and it is not an empty document require the validating reader or we get an exception
				// if the deserialization ends up doing a read after the document is finished.
				if (reportedSchemaErrors && (schemaSet.Count > 0))
				{
					XmlReaderSettings settings = reader.Settings.Clone();
					// Auto conformance is used because the wrapped reader is already positioned on
					// content rather than at the start of a document.
					settings.ConformanceLevel = ConformanceLevel.Auto;
					settings.ValidationType = ValidationType.Schema;
					settings.Schemas = schemaSet;
					ComponentsDesignerSerializationBehaviorSchemaValidationCallback callback = new ComponentsDesignerSerializationBehaviorSchemaValidationCallback(serializationContext);
					settings.ValidationEventHandler += callback.Handler;
					XmlReader validatingReader = XmlReader.Create(reader, settings);
					// The handler reports positions from this reader. It must be assigned before
					// the first Read, because validation events only fire while reading.
					callback.Reader = validatingReader;
					return validatingReader;
				}
			}
			return reader;
		}
		#endregion

		#region ResolveSchema()
		/// <summary>
		/// Tries to resolve the schema for the specified target namespace and add
		/// the schema (if any was found) to the schema set.
		/// </summary>
		/// <param name="targetNamespace">The target namespace to resolve the schema for.</param>
		/// <param name="schemaSet">The schema set to add the resolved schema to.</param>
		/// <param name="schemaResolver">The resolver used to resolve the schemas.</param>
		/// <param name="reader">The Xml reader used to resolve any related errors.</param>
		/// <param name="serializationContext">Transactional context used to store any errors.</param>
		/// <returns>True, if no errors occurred; otherwise false.</returns>
		protected static bool ResolveSchema(string targetNamespace, XmlSchemaSet schemaSet, ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			IList<string> schemaFiles = schemaResolver.ResolveSchema(targetNamespace);
			// If no schema can be found, an error is reported and false is returned, which turns
			// off validation for the whole file.
			if (schemaFiles == null || schemaFiles.Count == 0)
			{
				// Unable to get schemas for the namespace
				ComponentsDesignerSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
				return false;
			}
			// If several schemas are found, a message is reported and the first one is used; the
			// method still returns true.
			if (schemaFiles.Count > 1)
			{
				// Unable to avoid ambuigity in which schema should be used to validate
				ComponentsDesignerSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaFiles[0]);
			}
			schemaSet.Add(targetNamespace, schemaFiles[0]);
			return true;
		}
		#endregion

		#region GetSerializedModelString()
		/// <summary>
		/// Get the serialized output of the model UTF-8 string.
		/// </summary>
		/// <param name="modelRoot">A <see cref="ComponentModel">modelRoot</see> being deserialized.</param>
		/// <param name="encoding">The encoding.</param>
		/// <returns>A string with the model content.</returns>
		public virtual string GetSerializedModelString(ComponentModel modelRoot, Encoding encoding)
		{
			// A null model root yields an empty string, and so does a failed serialization.
			string modelContent = string.Empty;
			if (modelRoot != null)
			{
				SerializationResult serializationResult = new SerializationResult();
				// An empty file name is passed because the output goes only to memory and never to
				// a file.
				using (MemoryStream stream = this.InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, writeOptionalPropertiesWithDefaultValue: false))
				{
					if (!serializationResult.Failed && stream != null)
					{
						// GetBuffer returns the whole internal array, including unused capacity
						// past the written length, so the decoded text carries trailing zero
						// characters. With UTF-8, a 256-byte buffer holding 200 written bytes
						// decodes to 56 extra '\0' characters, which the trim below strips.
						char[] chars = encoding.GetChars(stream.GetBuffer());
						modelContent = new string(chars);
						// Anything in front of the first '<' is dropped, such as a decoded
						// byte-order mark. When no '<' is found, the index is -1 and the text is
						// kept as is.
						int index = modelContent.IndexOf('<');
						if (index > 0)
						{
							modelContent = modelContent.Substring(index);
						}
						// This only removes the zero padding from the buffer's unused capacity.
						// Real content never ends in '\0', so nothing from the model is lost.
						modelContent = modelContent.TrimEnd(new char[] { (char)0 });
					}
				}
			}
			return modelContent;
		}
		#endregion
	#endregion

	#region Internal Diagram SAVE LOAD Serialization Utility
		#region CheckForOrphanedShapes()
		/// <summary>
		/// Checks for any orphaned shapes.
		/// </summary>
		/// <param name="diagram">The diagram to test for orphaned shapes.</param>
		/// <param name="serializationResult">Information about the success of this operation.</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			// Orphaned shapes are collected first and handled afterwards, so OnOrphaned never runs
			// while the shape tree is being walked.
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement shape in orphanedShapes)
			{
				// Handling stops at the first failure; any remaining orphaned shapes are not
				// reported.
				if (serializationResult.Failed)
				{
					break;
				}
				shape.OnOrphaned(serializationResult);
			}
		}
		#endregion

		#region OrphanedShapeIterator
		/// <summary>
		/// Collects every shape the diagram reports as orphaned into the shared list; it does not
		/// change the diagram itself.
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
		#endregion
	#endregion

	#region ComponentsDesignerSerializationBehaviorSchemaValidationCallback
		/// <summary>
		/// Forwards schema validation events into the serialization context as messages. If the
		/// context is null, the events are dropped.
		/// </summary>
		private sealed class ComponentsDesignerSerializationBehaviorSchemaValidationCallback
		{
      private SerializationContext serializationContext;
      private XmlReader reader;
			internal ComponentsDesignerSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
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
				if (this.serializationContext != null)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
			}
		}
	#endregion

	#region class ComponentsDesignerSerializationHelperBase.SerializationValidationObserver
	/// <summary>
	/// Handle MessageObserver events during Serialization
	/// </summary>
	protected sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
	{
        private SerializationResult serializationResult;
        private ValidationController validationController;

		#region SerializationValidationObserver(constructor)
		internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
		{
			this.serializationResult = serializationResult;
			this.validationController = validationController;
			// Attaching happens in the constructor, so the observer stays registered until it is
			// disposed.
			this.validationController.AddObserver(this);
		}
		#endregion

		#region ~SerializationValidationObserver(Finalizer)
		~SerializationValidationObserver()
		{
			// The finalizer cannot detach from the controller, because Dispose(false) skips
			// RemoveObserver. Only an explicit Dispose detaches.
			Dispose(false);
		}
		#endregion

		#region OnValidationMessageAdded()
		/// <summary>
		/// Override this to get access to any messages that get added to the controller
		/// </summary>
		protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
		{
			if (addedMessage != null && this.serializationResult != null)
			{
				SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
			}
			base.OnValidationMessageAdded(addedMessage);
		}
		#endregion

		/// <summary>
		/// Detaches the observer from the validation controller.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Dispose has already done all the cleanup, so the finalizer has nothing left to do.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Detaches the observer and releases the references it holds.
		/// </summary>
		/// <param name="disposing">Whether this is being called from <see cref="Dispose()">Dispose()</see> or the finalizer.</param>
		private void Dispose(bool disposing)
		{
			if (disposing && this.validationController != null)
			{
				this.validationController.RemoveObserver(this);
				this.validationController = null;
			}
			// Once this is cleared, any later messages are no longer copied into the result.
			this.serializationResult = null;
		}
	}
	#endregion
	}
	#endregion
}
