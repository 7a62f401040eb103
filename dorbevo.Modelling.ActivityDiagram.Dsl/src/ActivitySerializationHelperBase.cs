using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using System.IO;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActivityDomainModel supporting classes
	#region ActivitySerializationHelperBase
	/// ActivitySerializationHelperBase class
	/// Base class for hand-written serialization helper.
	public abstract partial class ActivitySerializationHelperBase
	{
	
		#region constructor
		/// Instantiates ActivitySerializationHelperBase.
		protected ActivitySerializationHelperBase()
		{
		}
		#endregion //constructor
		
		#region public methods
		/// Initializes serialization, registering the moniker resolver and the
		/// ActivitySerializationBehavior object with the serializer directory.
		protected internal virtual void InitializeSerialization(Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			DomainXmlSerializerDirectory serializerDirectory = GetDirectory(store);
			
			// Register the moniker resolver of this domain model if none is registered yet.
			IMonikerResolver monikerResolver = store.FindMonikerResolver(ActivityDomainModel.DomainModelId);
			// A resolver already registered for this domain model is kept. The behavior is still
			// added on every call.
			if (monikerResolver == null)
			{
				monikerResolver = new ActivitySerializationBehaviorMonikerResolver(store, serializerDirectory);
				store.AddMonikerResolver(ActivityDomainModel.DomainModelId, monikerResolver);
			}
			
			// Register serialization behavior class for the root of this domain model.
			serializerDirectory.AddBehavior(ActivitySerializationBehavior.Instance);
		}
		
		/// Initializes the serialization context just before deserialization or serialization.
		protected virtual void InitializeSerializationContext(Microsoft.VisualStudio.Modeling.Partition partition, SerializationContext serializationContext, bool isLoading)
		{}
		
		/// Returns a serializer directory for serialization.
		protected virtual DomainXmlSerializerDirectory GetDirectory(Microsoft.VisualStudio.Modeling.Store store)
		{
			return store.SerializerDirectory;
		}
		
		/// Returns a collection of moniker resolvers that will be added during store
		/// initialization.
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			foreach (DomainModelInfo info in store.DomainDataDirectory.DomainModels)
			{
				// Only domain models that expose a resolver are returned.
				if (info.MonikerResolver != null)
				{
					monikerResolvers.Add(info.Id, info.MonikerResolver);
				}
			}
			return monikerResolvers;
		}
		
		//Writes the top-level extension elements
		protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{		if (serializationContext == null)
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
			
			// The true argument includes derived extension classes. Top-level extensions are those
			// not embedded in any other element.
			ReadOnlyCollection<ModelElement> extensions = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true);
			IEnumerable<ExtensionElement> topLevelExtensions = extensions.Where((e) => DomainClassInfo.FindEmbeddingElementLink(e) == null).OfType<ExtensionElement>();
			SerializationUtilities.WriteExtensions(serializationContext, writer, topLevelExtensions);
		}
		
		//Reads the top-level extension elements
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
			
			// The reader is consumed only when it sits on the extension elements node. Otherwise
			// this call does nothing.
			if(string.CompareOrdinal(reader.LocalName, Microsoft.VisualStudio.Modeling.ExtensionElement.ExtensionElementsName) == 0)
			{
				SerializationUtilities.ReadExtensions(serializationContext, reader, element.Partition);
			}
		}
		
		/// Writes the attribute string to the xml serialization output.
		internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}
		
		/// Writes the element string to the xml serialization output.
		internal virtual void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string elementName, string elementValue)
		{
			writer.WriteElementString(elementName, elementValue);
		}
		
		/// Reads the attribute string from the xml serialization input.
		internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
		{
			return reader.GetAttribute(attributeName);
		}
		
		/// Reads the content as string from the xml serialization input.
		internal virtual string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			return reader.ReadElementContentAsString();
		}
		
		/// Create an XmlReaderSettings object.
		internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
		{
			// Default reader settings leave CloseInput false, so the reader does not close the
			// file stream.
			XmlReaderSettings settings = new XmlReaderSettings();
			return settings;
		}
		
		/// Create an XmlWriterSettings object.
		internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, Encoding encoding)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			// Indented output keeps saved files line-oriented.
			settings.Indent = true;
			settings.Encoding = encoding;
			return settings;
		}
		
		//Load Model into the FlowGraph
		//This method uses the default partition of the store for the model
		public virtual FlowGraph LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, ISerializerLocator serializerLocator)
		{if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// The model is loaded into the store's default partition.
			return LoadModel(new SerializationResult(), store.DefaultPartition,
				fileName, schemaResolver, validationController, serializerLocator);
		}
		
		//Load Model into the FlowGraph
		//This method takes SerializationResult and pass it to custom members
		public virtual FlowGraph LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, ISerializerLocator serializerLocator)
		{if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			return LoadModel(serializationResult, store.DefaultPartition,
				fileName, schemaResolver, validationController, serializerLocator);
		}
		
		/// Get the encoding from the reader
		protected virtual bool TryGetEncoding(XmlReader reader, out Encoding encoding)
		{encoding = null;
			// An encoding is reported only while the reader sits on the XML declaration.
			// Encoding.GetEncoding throws ArgumentException for an unknown name, and that is not
			// caught here.
			if(reader.NodeType == XmlNodeType.XmlDeclaration)
			{
				string encodingName = reader.GetAttribute("encoding");
				if(!string.IsNullOrWhiteSpace(encodingName))
				{
					encoding = System.Text.Encoding.GetEncoding(encodingName);
					return true;
				}
			}
			return false;
		}
		
		/// Saves the modelRoot to the file using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="fileName">Absolute path to the file to save.</param>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, System.Text.Encoding.UTF8, false);
		}
		
		/// Saves the modelRoot to the file using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="fileName">Absolute path to the file to save.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties with default values are to be serialized.</param>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		
		internal MemoryStream InternalSaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
		
			// The encoding is recorded on the result before anything is written.
			serializationResult.Encoding = encoding;
			DomainXmlSerializerDirectory serializerDirectory = GetDirectory(modelRoot.Store);
			
			MemoryStream stream = new MemoryStream();
		
			SerializationContext serializationContext = new SerializationContext(serializerDirectory, fileName, serializationResult);
			
			this.InitializeSerializationContext(modelRoot.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			// Writer settings come from the shared ActivitySerializationHelper instance, not from
			// this object.
			XmlWriterSettings xmlWriterSettings = ActivitySerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, false, encoding);
			
		
			// Create XmlWriter instance around MemoryStream
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, xmlWriterSettings))
			{
				WriteRootElement(serializationContext, modelRoot, writer);
			}
			// The stream is positioned at its end. The caller owns it and must dispose it.
			return stream;
		}
		
		internal MemoryStream InternalSaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			DomainXmlSerializerDirectory serializerDirectory = GetDirectory(diagram.Store);
		
			MemoryStream stream = new MemoryStream();
		
			SerializationContext serializationContext = new SerializationContext(serializerDirectory, diagramFileName, serializationResult);
			
			this.InitializeSerializationContext(diagram.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			XmlWriterSettings xmlWriterSettings = ActivitySerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, true, encoding);
			
		
			// Create XmlWriter instance around MemoryStream
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, xmlWriterSettings))
			{
				WriteRootElement(serializationContext, diagram, writer);
			}
			return stream;
		}
	       
	                /// Function to create a model.
	                protected internal virtual FlowGraph CreateModelHelper(Microsoft.VisualStudio.Modeling.Partition modelPartition)
	                {
	                    return new FlowGraph(modelPartition);
	                }
	                    
		public virtual FlowGraph LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, ISerializerLocator serializerLocator)
		{
			SerializationResult serializationResult = new SerializationResult();
			return LoadModelAndDiagram(serializationResult, store, modelFileName, diagramFileName,
				schemaResolver, validationController, serializerLocator);
		}
		
		public virtual FlowGraph LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Every call creates a fresh diagram partition, separate from the store's default
			// partition that holds the model.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition,
				modelFileName, new Microsoft.VisualStudio.Modeling.Partition(store), diagramFileName,
				schemaResolver, validationController, serializerLocator);
		}
		
		/// Loads a model and diagram from corresponding files using specified serialization context.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelPartition">Subject partition where the model is loaded to.</param>
		/// <param name="modelFileName">Name of the model file.</param>
		/// <param name="diagramPartition">Subject partition where the diagram is loaded to.</param>
		/// <param name="diagramFileName">Name of the diagram file.</param>
		/// <param name="schemaResolver">Object resolving xml schemas.</param>
		/// <param name="validationController">Validation controller to validate model elements after load.</param>
		/// <param name="serializerLocator">ISerializerLocator object to locate custom serializers.</param>
		/// <returns>FlowGraph object.</returns>
		/// <exception cref="ArgumentNullException">serializationResult is null.</exception>
		/// <exception cref="ArgumentNullException">modelPartition is null.</exception>
		/// <exception cref="ArgumentNullException">diagramPartition is null.</exception>
		/// <exception cref="ArgumentNullException">diagramFileName is null or empty.</exception>
		/// <exception cref="InvalidOperationException">diagramPartition.Store does not have TransactionActive set to true.</exception>
		public virtual FlowGraph LoadModelAndDiagram(SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Partition modelPartition, string modelFileName, Microsoft.VisualStudio.Modeling.Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null)
			{
				throw new System.ArgumentNullException("serializationResult");
			}
			if (modelPartition == null)
			{
				throw new System.ArgumentNullException("modelPartition");
			}
			if (diagramPartition == null)
			{
				throw new System.ArgumentNullException("diagramPartition");
			}
			// An empty file name is rejected with ArgumentNullException as well.
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new System.ArgumentNullException("diagramFileName");
			}
			// The check is on the diagram partition's store. The model load above and the default
			// diagram creation both rely on it.
			if (!diagramPartition.Store.TransactionActive)
			{
				 // Creating the diagram needs to modify the store.
				 throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("SerializerTransactionRequiredMessage"));
			}
			
			// Load model
			FlowGraph model = this.LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
			// If the model failed to load, the diagram file is never opened and the diagram
			// partition is left untouched.
			if (serializationResult.Failed)
			{
				return model;
			}
			ActivityDiagram diagram = null;
		
			DomainXmlSerializerDirectory directory = this.GetDirectory(diagramPartition.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(ActivityDiagram.DomainClassId);
			if (serializer != null)
			{
				// A missing diagram file gets a default diagram built inside the caller's active
				// transaction. No load validation runs on this path.
				if (!File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, model);
				}
				else
				{
					using (FileStream stream = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(directory, stream.Name, serializationResult);
						InitializeSerializationContext(diagramPartition, serializationContext, true);
						TransactionContext diagramTransactionContext = new TransactionContext();
						diagramTransactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
						//Create\Edit the diagram
						using (Transaction t = diagramPartition.Store.TransactionManager.BeginTransaction("Activity diagram serialization", true, diagramTransactionContext))
						{
							// Files of 5 bytes or fewer are not parsed at all. Diagram stays null,
							// and a default diagram is created below as if the file were missing.
							if (stream.Length > 5)
							{
								XmlReaderSettings settings = ActivitySerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
								try
								{
								    // Create reader around FileStream without disposing the stream
									using (XmlReader reader = System.Xml.XmlReader.Create(stream, settings))
									{
										reader.MoveToContent();
										// A null result leaves diagram null, and a default diagram
										// is then created below unless a failure was recorded.
										diagram = serializer.TryCreateInstance(serializationContext, reader, diagramPartition) as ActivityDiagram;
										if (diagram != null)
										{
											this.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									// A malformed diagram file is recorded as an error on the
									// result instead of propagating, so the rollback check below
									// applies to it.
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex, new KeyValuePair<string, object>[0]);
								}
								// Any error recorded so far, including a parse error caught above,
								// discards the partly read diagram. Rolling back undoes every
								// store change made inside this transaction.
								if (serializationResult.Failed)
								{
									diagram = null;
									t.Rollback();
								}
							}
							// A failed result never gets a default diagram. The caller then sees
							// the model with no diagram attached.
							if (diagram == null && !serializationResult.Failed)
							{
								diagram = CreateDiagramHelper(diagramPartition, model);
							}
							// After a rollback the transaction is no longer active, so it is
							// committed only on the success and default-diagram paths.
							if(t.IsActive)
							{
							    t.Commit();
							}
						}
					    // Validate after the diagram transaction has completed
					    if (!serializationResult.Failed && validationController != null)
					    {
						using (new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(diagramPartition, ValidationCategories.Load);
						}
					    }
					}
				}
				// A failed result with a non-null diagram can only come from validation, which
				// runs after the commit, so the diagram stays in the store.
				if (diagram != null)
				{
					// Set up the root model element and do any postprocessing
					// that requires an already-deserialized diagram
					if (!serializationResult.Failed)
					{
						// The diagram is linked to the model only on success. On failure
						// PostDeserialization(false) runs without that link and without the orphan
						// check.
						diagram.ModelElement = model;
						// Do any postprocessing required by calling optional
						// override of PostDeserialization() in ActivityDiagram.
						diagram.PostDeserialization(true);
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						diagram.PostDeserialization(false);
					}
				}
			}
			return model;
		}
			
                /// Function to create the model diagram.
                protected internal virtual ActivityDiagram CreateDiagramHelper(Microsoft.VisualStudio.Modeling.Partition diagramPartition, Microsoft.VisualStudio.Modeling.ModelElement modelRoot)
                {
                	ActivityDiagram diagram = new ActivityDiagram(diagramPartition);
                	
                	// The default Actor swimlane is added only when the model root has no element
                	// links at all, that is, for an empty model.
                	if (DomainRoleInfo.GetAllElementLinks(modelRoot).Count == 0)
                	{
	                        Actor swimLaneRoot = CreateSwimLaneRootForActorSwimLane(modelRoot.Partition);
				ElementGroup elementGroup = new ElementGroup(modelRoot.Partition);
				elementGroup.Add(swimLaneRoot);
				elementGroup.MarkAsRoot(swimLaneRoot);
				
				// The Actor joins the model only if the model root accepts the merge.
				if(diagram.ElementOperations.CanMergeElementGroupPrototype(modelRoot, elementGroup.CreatePrototype()))
				{
				      // Merge the element group with the model root
				    diagram.ElementOperations.MergeElementGroup(modelRoot, elementGroup);
				}
				
	                }
                    
                	// Swimlanes are initialized on every new diagram, whether or not a default
                	// Actor was added.
                	diagram.InitializeSwimlanes();
                    return diagram;
                }
                    
                /// Function to create the default swim lane for a new Actor swim lane ActivityDiagram.
                protected virtual Actor CreateSwimLaneRootForActorSwimLane(Microsoft.VisualStudio.Modeling.Partition modelPartition)
                {
                   return new Actor(modelPartition);
                }
                    
		/// Saves the model and diagram to corresponding files using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="modelFileName">Absolute path to the model file to save.</param>
		/// <param name="diagram">Diagram to serialize.</param>
		/// <param name="diagramFileName">Absolute path to the diagram file to save.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot,
			string modelFileName, ActivityDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, System.Text.Encoding.UTF8, false);
		}
		
		/// Saves the model and diagram to corresponding files using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="modelFileName">Absolute path to the model file to save.</param>
		/// <param name="diagram">Diagram to serialize.</param>
		/// <param name="diagramFileName">Absolute path to the diagram file to save.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties with default values are to be serialized.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot,
			string modelFileName, ActivityDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		
		/// Saves the model and diagram to corresponding files.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="modelFileName">Absolute path to the model file to save.</param>
		/// <param name="diagram">Diagram to serialize.</param>
		/// <param name="diagramFileName">Absolute path to the diagram file to save.</param>
		/// <param name="encoding">Xml output character encoding.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties with default values are to be serialized.</param>
		/// <exception cref="ArgumentNullException">serializationResult is null.</exception>
		/// <exception cref="ArgumentNullException">diagramFileName is null or empty.</exception>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot,
			string modelFileName, ActivityDiagram diagram, string diagramFileName, Encoding encoding, 
			bool writeOptionalPropertiesWithDefaultValue)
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
				throw new ArgumentNullException("diagramFileName");
			}
			// A result that has already failed causes nothing to be written.
			if (serializationResult.Failed)
			{
				return;
			}
			// Both documents are fully serialized to memory, and both results are checked, before
			// either file is opened. A failure in either one therefore leaves both files on disk
			// unchanged.
			using(MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if(!serializationResult.Failed)
				{
					using(MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				    {
					    if(!serializationResult.Failed)
					    {
						    if(modelStream != null)
						    {
							    // FileMode.Create truncates an existing file. The bytes already
							    // carry the chosen encoding, since BinaryWriter.Write(byte[])
							    // writes raw bytes.
							    using(FileStream fileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							    {
								    using(BinaryWriter writer = new BinaryWriter(fileStream, encoding))
								    {
									    writer.Write(modelStream.ToArray());
								    }
							    }
						    }
						    if(diagramStream != null)
						    {
							    using(FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							    {
								    using(BinaryWriter writer = new BinaryWriter(fileStream, encoding))
								    {
									    writer.Write(diagramStream.ToArray());
								    }
							    }
						    }
					    }
				    }
				}
			}
		}
		
		/// Saves the diagram to corresponding files using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="diagram">Diagram to serialize.</param>
		/// <param name="diagramFileName">Absolute path to the diagram file to save.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, System.Text.Encoding.UTF8, false);
		}
		
		/// Saves the diagram to corresponding files using default serialization context settings and UTF8 character encoding.
		/// <param name="serializationResult">Serialization state information holder.</param>
		/// <param name="diagram">Diagram to serialize.</param>
		/// <param name="diagramFileName">Absolute path to the diagram file to save.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties with default values are to be serialized.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		#endregion //public methods
		
		#region protected methods
		/// Function to deserialize a root element and its direct children from a given xml stream.
		protected virtual void ReadRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlReader reader, ISchemaResolver schemaResolver)
		{
			if(serializationContext == null)
			{
				 throw new System.ArgumentNullException("serializationContext");
			}
			if(rootElement == null)
			{
				 throw new System.ArgumentNullException("rootElement");
			}
			if(reader == null)
			{
				 throw new System.ArgumentNullException("reader");
			}
			DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
			
			// We need to check the version before creating the validating reader.
			CheckVersion(serializationContext, reader);
			// If the version check recorded a failure, nothing is read and rootElement keeps only
			// what TryCreateInstance gave it.
			if (!serializationContext.Result.Failed)
			{
				// The reader variable is replaced by the validating reader when one is created and
				// is disposed here. When no schemaResolver is given, the caller's own reader is
				// disposed.
				using (reader = TryCreateValidatingReader(schemaResolver, reader, serializationContext))
				{
					serializer.Read(serializationContext, rootElement, reader);
				}
			}
		}
		
		/// Function to serialize the root element, and its potential children that
		/// have a direct link with the root element in the model.
		public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlWriter writer)
		{
			if(serializationContext == null)
			{
				 throw new System.ArgumentNullException("serializationContext");
			}
			if(rootElement == null)
			{
				 throw new System.ArgumentNullException("rootElement");
			}
			if(writer == null)
			{
				 throw new System.ArgumentNullException("writer");
			}
			DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
			// Build settings for root element
			RootElementSettings settings = new RootElementSettings();
			// Diagram files are written with no schema target namespace. Only the model root gets
			// one.
			if (!(rootElement is Diagram))
			{
				settings.SchemaTargetNamespace = @"http://dorbevo.modelling/activity";
			}
			// This must stay equal to expectedVersion in CheckVersion.
			settings.Version = new Version(@"1.0.0.0");
			serializer.Write(serializationContext, rootElement, writer, settings);
		}
		
		/// Invoked before reading members of the root element.
		/// Checks to see if version in dsl file is supported.
		protected virtual void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			if(serializationContext == null)
			{
				 throw new System.ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				 throw new System.ArgumentNullException("reader");
			}
			Version expectedVersion = new Version(@"1.0.0.0");
			string versionString = reader.GetAttribute(@"dslVersion");
			// A file without a dslVersion attribute is accepted without any version message.
			if( versionString != null)
			{
				try
				{
					// The Version constructor throws ArgumentException for fewer than two or more
					// than four parts or a negative part. It throws FormatException for a
					// non-numeric part and OverflowException for a part above int.MaxValue. All
					// three are reported as an invalid dslVersion value.
					Version modelVersion = new Version(versionString);
					if(modelVersion != expectedVersion)
					{
						//show message about wrong version
						ActivitySerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, modelVersion);
					}
				}
				catch (ArgumentException)
				{
					//arguments not in good format
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionString);
				}
				catch (FormatException)
				{
					//badly formated string
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionString);
				}
				catch (OverflowException)
				{
					//the constructed version should not be larger than int.MaxValue
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionString);
				}
			}
			return;
		}
		
		/// Creates validating reader if schemaResolver is not null.
		protected virtual XmlReader TryCreateValidatingReader(ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			if (schemaResolver == null)
			{
				return reader;
			}
			// The schema set shares the reader's name table, so element names are compared against
			// the same atomized strings.
			XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
			IEnumerable<string> namespaces = serializationContext.Directory.Namespaces.Select((n) => n.TargetNamespace);
			// Namespaces declared on the current element are added to those the directory knows.
			// Distinct then resolves each namespace once.
			namespaces = namespaces.Concat(SerializationUtilities.GetNamespacesFromCurrentNode(reader));
			bool resolvedAllSchemas = true;
			foreach (string targetNamespace in namespaces.Distinct())
			{
				// The &= operator does not short-circuit, so every namespace is resolved and every
				// missing schema is reported, even after the first one fails.
				resolvedAllSchemas &= ResolveSchema(targetNamespace, schemaSet, schemaResolver, reader, serializationContext);
			}
			// A single unresolved namespace turns validation off for the whole document, and
			// reading proceeds with the plain reader.
			if (resolvedAllSchemas && schemaSet.Count > 0)
			{
				XmlReaderSettings validatingSettings = reader.Settings.Clone();
				// The wrapped reader is already positioned on content rather than at the document
				// start, so conformance is relaxed to Auto.
				validatingSettings.ConformanceLevel = ConformanceLevel.Auto;
				validatingSettings.ValidationType = ValidationType.Schema;
				validatingSettings.Schemas = schemaSet;
				ActivitySerializationBehaviorSchemaValidationCallback schemaValidationCallback = new ActivitySerializationBehaviorSchemaValidationCallback(serializationContext);
				validatingSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(schemaValidationCallback.Handler);
				XmlReader validatingReader = XmlReader.Create(reader, validatingSettings);
				// The reader is set after the validating reader exists, so schema messages report
				// that reader's position. Until then the handler's reader is null.
				schemaValidationCallback.Reader = validatingReader;
				return validatingReader;
			}
			return reader;
		}
		
		/// Helper method to resolve a schema.
		protected static bool ResolveSchema(string targetNamespace, XmlSchemaSet schemaSet, ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			IList<string> schemaLocations = schemaResolver.ResolveSchema(targetNamespace);
			if (schemaLocations != null && schemaLocations.Count > 0)
			{
				if (schemaLocations.Count > 1)
				{
					// Ambiguous match: report it and use the first candidate.
					ActivitySerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaLocations[0]);
				}
				// Only the first location is used, whether or not the match was ambiguous.
				schemaSet.Add(targetNamespace, schemaLocations[0]);
				return true;
			}
			else
			{
				ActivitySerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
				return false;
			}
		}
		#endregion //protected methods
		/// Gets the serialized model string.
		/// <param name="modelRoot">ModelRoot to serialize.</param>
		/// <param name="encoding">Output character encoding.</param>
		/// <returns>Serialized model string.</returns>
		public virtual string GetSerializedModelString(FlowGraph modelRoot, System.Text.Encoding encoding)
		{
			// A null modelRoot, or a failed serialization, yields an empty string rather than an
			// exception.
			string serializedModelString = string.Empty;
			if(modelRoot != null)
			{
				SerializationResult serializationResult = new SerializationResult();
				MemoryStream memoryStream = null;
				// The serialization context is given an empty file name because no file is
				// written.
				string modelFileName = string.Empty;
				
				using(memoryStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, false))
				{
					
					if(!serializationResult.Failed && memoryStream != null)
					{
						// GetBuffer returns the whole internal buffer, including unused capacity
						// beyond Length. For example, 300 written bytes in a 512-byte buffer
						// decode with 212 trailing zero bytes, which TrimEnd below removes as '\0'
						// characters.
						char[] characters = encoding.GetChars(memoryStream.GetBuffer());
						serializedModelString = new String(characters);
						// Only characters before the first '<' are dropped, such as a decoded
						// byte-order mark. The XML declaration itself starts with '<' and is kept.
						int xmlDeclarationLength = serializedModelString.IndexOf('<');
						if(xmlDeclarationLength > 0)
						{
							serializedModelString = serializedModelString.Substring(xmlDeclarationLength);
						}
						serializedModelString = serializedModelString.TrimEnd(new char[]{'\0'});
					}
				}
				
			}
			return serializedModelString;
		}
		
		/// Helper function to handle orphaned shapes in ReadDiagram
		protected virtual void CheckForOrphanedShapes(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram, SerializationResult serializationResult)
		{
			List<ShapeElement> orphanedShapes = new List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement>();
			// Orphans are collected first, so OnOrphaned runs only after IterateShapes has
			// finished walking the shapes.
			OrphanedShapeIterator iterator = new OrphanedShapeIterator(orphanedShapes, diagram);
			diagram.IterateShapes(iterator);
			foreach (ShapeElement orphan in orphanedShapes)
			{
				// OnOrphaned may itself fail the result. Once it does, the remaining orphans are
				// left alone.
				if (serializationResult.Failed)
				{
					// We've failed on some previous iteration before we were able to get rid of the shape. Quit our loop
					break;
				}
				orphan.OnOrphaned(serializationResult);
			}
		}
		#region SerializationValidationObserver class
		/// <summary>
		/// This must be disposed to detach from the controller. The finalizer path only passes
		/// false and does not remove the observer.
		/// </summary>
		protected sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
            private Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController;
			
			//Constructs the observer to watch the added validation messages.
			internal SerializationValidationObserver(SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				 // Registration happens in the constructor, so the observer receives messages from
				 // the moment it is created until Dispose.
				 this.validationController.AddObserver(this);
			}
			
			//Destructor
			~SerializationValidationObserver()
			{
				Dispose(false);
			}
			
			//Called when new ValidationMessages are available.
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				// After Dispose, serializationResult is null and further messages only reach the
				// base class.
				if (addedMessage != null && this.serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(this.serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}
			
			//IDisposable Dispose method
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			
			//Dispose method
			private void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (this.validationController != null)
					{
						this.validationController.RemoveObserver(this);
						this.validationController = null;
					}
					this.serializationResult = null;
				}
			}
		}
		#endregion
		#region Helper classes
		/// SchemaValidationCallback helper class
		private sealed class ActivitySerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;
			
			internal ActivitySerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}
			
			/// Gets writable Reader
			internal XmlReader Reader 
			{
				[System.Diagnostics.DebuggerStepThrough]
				set 
				{
					this.reader = value;
				}
			}
			
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				// Each schema validation event becomes a serialization message on the context. The
				// handler never throws.
				if (this.serializationContext != null)
				{
					ActivitySerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
			}
		}
		private class OrphanedShapeIterator : IShapeIterator
		{
			private List<ShapeElement> orphanedShapes;
			private Diagram diagram;
			internal OrphanedShapeIterator (List<ShapeElement> orphanedShapes, Diagram diagram)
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
	}
	#endregion // ActivitySerializationHelperBase
	#endregion // ActivityDomainModel supporting classes
}
