using System;
using System.Collections;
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

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateDiagramsSerializationHelperBase
	/// <summary>
	/// Serialization helper base class containing methods that do the serialization work.
	/// </summary>
	public abstract partial class StateDiagramsSerializationHelperBase
	{
		#region Initialization

		/// <summary>
		/// Initialize serialization by retrieving the serializer directory for the given store
		/// and registering the moniker resolver and the serialization behavior.
		/// </summary>
		/// <param name="store">The store in which serialization takes place.</param>
		protected internal virtual void InitializeSerialization(Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}

			// Add the serializer directory and behaviors and create the monikerResolvers
			Guid domainModelId = StateDiagramsDomainModel.DomainModelId;
			
			DomainXmlSerializerDirectory serializerDirectory = this.GetDirectory(store);
			// A resolver is created only if the store has none for this domain model. Repeated
			// initialization of the same store keeps the first one.
			IMonikerResolver monikerResolver = store.FindMonikerResolver(domainModelId);
			if (monikerResolver == null)
			{
				// The resolver works on the same directory that GetDirectory returns for this
				// store.
				monikerResolver = new StateDiagramsSerializationBehaviorMonikerResolver(store, serializerDirectory);
				store.AddMonikerResolver(domainModelId, monikerResolver);
			}
			
			// The behavior is added on every call, including repeated calls for the same store.
			serializerDirectory.AddBehavior(StateDiagramsSerializationBehavior.Instance);
		}

		/// <summary>
		/// Initializes the context for serialization.
		/// </summary>
		/// <param name="partition">The partition being serialized.</param>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="isLoading">Whether we are initializing for serialization loading.</param>
		protected virtual void InitializeSerializationContext(Partition partition, SerializationContext serializationContext, bool isLoading)
		{
		}

		/// <summary>
		/// Get the directory for the given store
		/// </summary>
		/// <param name="store">the store</param>
		/// <returns>the serialization directory</returns>
		protected virtual DomainXmlSerializerDirectory GetDirectory(Store store)
		{
			return store.SerializerDirectory;
		}

		/// <summary>
		/// Get the monikerResolvers for the given store
		/// </summary>
		/// <param name="store">the store</param>
		/// <returns>the moniker resolvers keyed by domain model id</returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if( store == null )
			{
				throw new ArgumentNullException("store");
			}
			// A new dictionary is built on every call, and domain models without a resolver are
			// left out. Add throws if two models report the same Id.
			Dictionary<Guid, IMonikerResolver> monikerResolverCache = new Dictionary<Guid, IMonikerResolver>();
			foreach( DomainModelInfo modelInfo in store.DomainDataDirectory.DomainModels )
			{
				if( modelInfo.MonikerResolver != null )
				{
					monikerResolverCache.Add(modelInfo.Id, modelInfo.MonikerResolver);
				}
			}
			return monikerResolverCache;
		}

		/// <summary>
		/// Write metadata associated with elements in the model assembly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Owner element of metadata section.</param>
		/// <param name="writer">Xml writer.</param>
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
			// The search covers the whole partition, not just the children of element. The true
			// argument includes classes derived from ExtensionElement.
			ReadOnlyCollection<ModelElement> metadataElements = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true);
			IEnumerable<ExtensionElement> extensions = metadataElements
				.Where((e) =>
				{
					return DomainClassInfo.FindEmbeddingElementLink(e) == null; // only select top level elements, other's should be written by the embedding extension
				})
				.OfType<ExtensionElement>();
			SerializationUtilities.WriteExtensions(serializationContext, writer, extensions);
		}

		/// <summary>
		/// Read embedded metadata associated with the model assembly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to which the extensions are to be applied.</param>
		/// <param name="reader">Xml reader.</param>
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

			// The comparison is ordinal, case-sensitive and on the local name only. On any other
			// element nothing is read and the reader does not move.
			if (string.CompareOrdinal(reader.LocalName, "Extensions") == 0)
			{
				SerializationUtilities.ReadExtensions(serializationContext, reader, element.Partition);
			}
		}

		/// <summary>
		/// Write the attribute using the XmlWriter provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element whose attribute is being written.</param>
		/// <param name="writer">The writer to write to.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="attributeValue">The value of the attribute.</param>
		internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}

		/// <summary>
		/// Write the element using the XmlWriter provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being written.</param>
		/// <param name="writer">The writer to write to.</param>
		/// <param name="elementName">The name of the element.</param>
		/// <param name="elementValue">The value of the element.</param>
		internal virtual void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string elementName, string elementValue)
		{
			writer.WriteElementString(elementName, elementValue);
		}

		/// <summary>
		/// Read an attribute using the XmlReader provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to read the attribute.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>the attribute value</returns>
		internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
		{
			// GetAttribute returns null when the attribute is absent.
			return reader.GetAttribute(attributeName);
		}

		/// <summary>
		/// Reads an element as a string using the XmlReader provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <returns>the element value</returns>
		internal virtual string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Leaves the reader positioned after the element's end tag.
			return reader.ReadElementContentAsString();
		}

		/// <summary>
		/// Default settings; override to change how model and diagram files are parsed.
		/// </summary>
		internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
		{
			return new XmlReaderSettings() { };
		}

		internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, System.Text.Encoding encoding)
		{
			// Indentation is on for both model and diagram, and isDiagram does not change the
			// result here.
			return new XmlWriterSettings()
			{
				Indent = true,
				Encoding = encoding
			};
		}
		#endregion //Initialization
		#region Model Deserialization

		/// <summary>
		/// Loads a StateGraph from a file on disk.
		/// </summary>
		/// <param name="store">The store to locate and manage the model root instance.</param> 
		/// <param name="fileName">The file name where the model is to be loaded from.</param> 
		/// <param name="schemaResolver">The xml schema resolver to use for resolving validating schemas when deserializing.</param> 
		/// <param name="validationController">The validation controller to use for validation or null to forgo validation.</param> 
		/// <param name="serializerLocator">Serializer locator used to get the directory of serializers.</param>
		/// <returns>The model root instance.</returns>
		public virtual StateGraph LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// A fresh result is created here, so failures are visible only through the overload
			// that takes a serializationResult.
			return this.LoadModel(new SerializationResult(), store, fileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads a StateGraph from a file on disk.
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="store">The store to locate and manage the model root instance.</param> 
		/// <param name="fileName">The file name where the Model is to be loaded from.</param> 
		/// <param name="schemaResolver">The xml schema resolver to use for resolving validating schemas when deserializing.</param> 
		/// <param name="validationController">The validation controller to use for validation or null to forgo validation.</param> 
		/// <param name="serializerLocator">Serializer locator used to get the directory of serializers.</param>
		/// <returns>The model root instance.</returns>
		public virtual StateGraph LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// The model is loaded into the store's default partition.
			return this.LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Attempts to gets encoding from the XmlDeclaration node.
		/// </summary>
		/// <param name="reader">The reader to use to read the XmlDeclaration node in order to find the encoding attribute.</param> 
		/// <param name="encoding">The returned encoding.</param> 
		/// <returns>True if the XmlDeclaration node was found (encoding is set), false otherwise.</returns>
		protected virtual bool TryGetEncoding(XmlReader reader, out System.Text.Encoding encoding)
		{
			encoding = null;
			// The reader must still stand on the declaration, before MoveToContent. On any other
			// node the method returns false with encoding null.
			if (reader.NodeType == XmlNodeType.XmlDeclaration)
			{
				string encodingName = reader.GetAttribute(StateDiagramsSerializationHelper.EncodingAttributeName);
				// A declaration without an encoding attribute, or with a blank one, returns false.
				if (!string.IsNullOrWhiteSpace(encodingName))
				{
					// Encoding.GetEncoding throws ArgumentException for a name it does not know,
					// and that exception is not caught here.
					encoding = System.Text.Encoding.GetEncoding(encodingName);
					return true;
				}
			}
			return false;
		}
		#endregion //Model Deserialization
		#region Model Serialization

		/// <summary>
		/// Saves a StateGraph to a file on disk.
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="modelRoot">The ModelRoot to save.</param> 
		/// <param name="fileName">The filename in which to save the model.</param> 
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName)
		{
			this.SaveModel(serializationResult, modelRoot, fileName, System.Text.Encoding.UTF8, false); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}

		/// <summary>
		/// Saves a StateGraph to a file on disk.
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="modelRoot">The ModelRoot to save.</param> 
		/// <param name="fileName">The filename in which to save the model.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModel(serializationResult, modelRoot, fileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}

		/// <summary>
		/// Internal method for saving a model to a memory stream.
		/// </summary>
		/// <param name="serializationResult">Used to store results in.</param>
		/// <param name="modelRoot">The model root element we are serializing.</param>
		/// <param name="fileName">The model file name.</param>
		/// <param name="encoding">Encoding to use when writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		internal MemoryStream InternalSaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// The chosen encoding is recorded in the result before anything is written.
			serializationResult.Encoding = encoding;
			DomainXmlSerializerDirectory directory = this.GetDirectory(modelRoot.Store);

			MemoryStream modelMemoryStream = new MemoryStream();
			SerializationContext serializationContext = new SerializationContext(directory, fileName, serializationResult);
			this.InitializeSerializationContext(modelRoot.Partition, serializationContext, false);
			// Assigned after InitializeSerializationContext, so this argument wins over any value
			// an override of that method sets.
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

			// Settings come from the shared StateDiagramsSerializationHelper.Instance rather than
			// from this object, so a CreateXmlWriterSettings override counts only through that
			// instance.
			XmlWriterSettings writerSettings = StateDiagramsSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, false, encoding);
			// Use a using construct to ensure Dispose is called on all paths when serializationResult.Failed.
			using (XmlWriter writer = XmlWriter.Create(modelMemoryStream, writerSettings))
			{
				// Entry point to the serializers, follow this to understand the root model element serialization pipeline.
				this.WriteRootElement(serializationContext, modelRoot, writer);
			}

			// XmlWriterSettings leaves CloseOutput false, so disposing the writer flushes it but
			// keeps this stream open. The caller owns and disposes the stream. Its position is at
			// the end, which does not affect ToArray or GetBuffer.
			return modelMemoryStream;
		}

		/// <summary>
		/// Internal method for saving a diagram to a memory stream.
		/// </summary>
		/// <param name="serializationResult">Used to store results in.</param>
		/// <param name="diagram">The diagram we are serializing.</param>
		/// <param name="diagramFileName">The diagram file name.</param>
		/// <param name="encoding">Encoding to use when writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		internal MemoryStream InternalSaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			serializationResult.Encoding = encoding;

			DomainXmlSerializerDirectory directory = this.GetDirectory(diagram.Store);

			MemoryStream diagramMemoryStream = new MemoryStream();
			SerializationContext serializationContext = new SerializationContext(directory, diagramFileName, serializationResult);
			this.InitializeSerializationContext(diagram.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

			XmlWriterSettings writerSettings = StateDiagramsSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, true, encoding);
			// Use a using construct to ensure Dispose is called on all paths when serializationResult.Failed.
			using (XmlWriter writer = XmlWriter.Create(diagramMemoryStream, writerSettings))
			{
				this.WriteRootElement(serializationContext, diagram, writer);
			}

			// As with InternalSaveModel, the caller owns and disposes the returned stream.
			return diagramMemoryStream;
		}

		/// <summary>
		/// Helper function for CreateModel so that derived custom semantics can inject a subclass if necessary.
		/// </summary>
		/// <param name="modelPartition">The partition in which to create the ModelRoot instance.</param> 
		/// <returns>The ModelRoot instance.</returns>
		protected internal virtual StateGraph CreateModelHelper(Partition modelPartition)
		{
			return new StateGraph(modelPartition);
		}
		#endregion // Model Serialization
		#region Diagram Serialization

		/// <summary>
		/// Loads the serialized model in the given store and create the diagram by reading from the corresponding domain xml file.
		/// </summary>
		/// <param name="store">The store to create the diagram in.</param>
		/// <param name="modelFileName">The file name containing the serialized model.</param>
		/// <param name="diagramFileName">The file name containing the serialized diagram.</param>
		/// <param name="schemaResolver">Used to get the list of schemas to resolve when deserializing.</param>
		/// <param name="validationController">The validation controller to use for validation or null to forgo validation.</param>
		/// <param name="serializerLocator">The serializer locator to grab the serializer directory from.</param>
		/// <returns>The model root.</returns>
		public virtual StateGraph LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			SerializationResult serializationResult = new SerializationResult();
			return LoadModelAndDiagram(serializationResult, store, modelFileName, diagramFileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads the serialized model in the given store and create the diagram by reading from the corresponding domain xml file.
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param>
		/// <param name="store">The store to create the diagram in.</param>
		/// <param name="modelFileName">The file name containing the serialized model.</param>
		/// <param name="diagramFileName">The file name containing the serialized diagram.</param>
		/// <param name="schemaResolver">Used to get the list of schemas to resolve when deserializing.</param>
		/// <param name="validationController">The validation controller to use for validation or null to forgo validation.</param>
		/// <param name="serializerLocator">The serializer locator to grab the serializer directory from.</param>
		/// <returns>The model root.</returns>
		public virtual StateGraph LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Diagram elements go into a new partition of their own, apart from the model in the
			// default partition.
			return this.LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, new Partition(store), diagramFileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads the serialized model in the specified model partition and the diagram in the diagram partition by reading from the corresponding domain xml file.
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param>
		/// <param name="modelPartition">The partition to create the model in and load it from.  Typically an empty partition is used, but in tests or scenarios where you want to aggregate your loads into one partition that defines the scope of the aggregation.</param>
		/// <param name="modelFileName">The file name containing the serialized model.</param>
		/// <param name="diagramPartition">The partition to create the diagram in and load it from.  Typically an empty partition is used, but in tests or scenarios where you want to aggregate your loads into one partition that defines the scope of the aggregation.</param>
		/// <param name="diagramFileName">The file name containing the serialized diagram.</param>
		/// <param name="schemaResolver">Used to get the list of schemas to resolve when deserializing.</param>
		/// <param name="validationController">The validation controller to use for validation or null to forgo validation.</param>
		/// <param name="serializerLocator">The serializer locator to grab the serializer directory from.</param>
		/// <returns>The model root.</returns>
		public virtual StateGraph LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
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
			else if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			else if (!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(StateDiagramsDomainModel.SingletonResourceManager.GetString("SerializationFailedNoTransactionMessage"));
			}

			// A failed model load returns the possibly partial root at once, and the diagram file
			// is never opened.
			StateGraph modelRoot = this.LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
			if (serializationResult.Failed)
			{
				return modelRoot;
			}

			StateDiagram diagram = null;
			DomainXmlSerializerDirectory directory = this.GetDirectory(diagramPartition.Store);
			DomainClassXmlSerializer diagramSerializer = directory.GetSerializer(StateDiagram.DomainClassId);

			// Without a serializer for StateDiagram no diagram is created at all, and only the
			// model root is returned.
			if (diagramSerializer != null)
			{
				// A missing diagram file is not an error. An empty diagram is created without a
				// deserialization transaction and without load validation.
				if (!System.IO.File.Exists(diagramFileName))
				{
					diagram = this.CreateDiagramHelper(diagramPartition, modelRoot); // empty diagram
				}
				else
				{
					using (FileStream diagramStream = System.IO.File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(directory, diagramStream.Name, serializationResult);
						this.InitializeSerializationContext(diagramPartition, serializationContext, true);

						TransactionContext inContext = new TransactionContext();
						inContext.Add(SerializationContext.TransactionContextKey, serializationContext); // Passing the context into the transaction, so we can use the serialization error logging APIs to propagate errors
						using (Transaction deserializationTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("Diagram Deserialization", true, inContext))
						{
							// Files of five bytes or fewer are not parsed. With no failure
							// recorded, an empty diagram is then created below.
							if (diagramStream.Length > 5) // if the diagram file is very small we consider it empty
							{
								XmlReaderSettings readerSettings = StateDiagramsSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
								try
								{
									// Use a using construct to ensure Dispose is called on all paths when serializationResult.Failed.
									using (XmlReader reader = XmlReader.Create(diagramStream, readerSettings))
									{
										// Skips the XML declaration, comments and whitespace, so
										// the reader stands on the root element that
										// TryCreateInstance inspects.
										reader.MoveToContent();
										// Use TryCreateInstance here since there's a small possibility we might have an old diagram that we're trying to deserialize
										// but the diagram class has been renamed, which means the corresponding serializer doesn't exist any more.
										diagram = diagramSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as StateDiagram;

										// A null here means the root element did not yield a
										// StateDiagram. That case falls through to the empty
										// diagram below.
										if (diagram != null)
										{
											this.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex) // it's possible that we happen to be given a badly formatted xml file
								{
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
								}

								// The model load returns early on failure, so a failure here comes
								// from reading the diagram. Rolling back discards every element
								// the partial read created in the diagram partition.
								if (serializationResult.Failed) // if we have failed on read, don't use this diagram
								{
									diagram = null;
									deserializationTransaction.Rollback();
								}
							}

							// After a rollback the result has failed, so no empty diagram replaces
							// the discarded one and the caller gets the model without a diagram.
							if (diagram == null && !serializationResult.Failed) // Empty file, too small, or diagram serializer not there.
							{
								diagram = this.CreateDiagramHelper(diagramPartition, modelRoot); // empty diagram
							}

							// Rollback ends the transaction, so Commit is reached only when the
							// read succeeded or was skipped.
							if( deserializationTransaction.IsActive )
							{
								deserializationTransaction.Commit();
							}
						}

						// Validation runs only when the diagram file existed and was read without
						// failure. For the duration of the call, the observer copies its messages
						// into serializationResult.
						if (!serializationResult.Failed && validationController != null)
						{
							using (new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}

				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						diagram.ModelElement = modelRoot; // associate the model only once the diagram deserialization has completed
						diagram.PostDeserialization(true);

						this.CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						// This branch runs when load validation reported errors after the commit.
						// The diagram stays in its partition but is never linked to the model
						// root.
						diagram.PostDeserialization(false);
					}
				}
			}

			return modelRoot; // if diagram is invalid, we should produce no diagram at all
		}

		/// <summary>
		/// Helper function for CreateDiagram so that derived custom semantics can inject a subclass if necessary.
		/// </summary>
		/// <param name="diagramPartition">The partition in which to create the diagram instance.</param> 
		/// <param name="modelRoot">The model to create a diagram for.</param> 
		/// <returns>The diagram instance.</returns>
		protected internal virtual StateDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// A bare diagram. LoadModelAndDiagram links it to modelRoot after loading; this method
			// does not.
			return new StateDiagram(diagramPartition);
		}
		#endregion //Diagram Serialization
		#region Model and Diagram Serialization

		/// <summary>
		/// Saves a model and its diagram to files on disk.  
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="modelRoot">The model root to save.</param> 
		/// <param name="modelFileName">The file name to save the model to.</param> 
		/// <param name="diagram">The diagram to save.</param> 
		/// <param name="diagramFileName">The file name to save the diagram to.</param> 
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName)
		{
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, System.Text.Encoding.UTF8, false); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}

		/// <summary>
		/// Saves a model and its diagram to files on disk.  
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="modelRoot">The model root to save.</param> 
		/// <param name="modelFileName">The file name to save the model to.</param> 
		/// <param name="diagram">The diagram to save.</param> 
		/// <param name="diagramFileName">The file name to save the diagram to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}

		/// <summary>
		/// Saves a model and its diagram to files on disk.  
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="modelRoot">The model root to save.</param> 
		/// <param name="modelFileName">The file name to save the model to.</param> 
		/// <param name="diagram">The diagram to save.</param> 
		/// <param name="diagramFileName">The file name to save the diagram to.</param>
		/// <param name="encoding">Encoding to use when writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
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
			else if (string.IsNullOrEmpty(diagramFileName)) 
			{ 
				throw new ArgumentNullException("diagramFileName"); 
			}

			// A result that already carries a failure from earlier work stops the save before
			// anything is serialized.
			if (serializationResult.Failed)
			{
				return;
			}

			// save model and diagram to two separate memory streams (don't touch the file system yet, in case we fail)
			using (MemoryStream memoryOfModel = this.InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				// Nothing reaches the disk until both the model and the diagram have been
				// serialized in memory without failure. A failed serialization therefore leaves
				// both existing files untouched.
				if (serializationResult.Failed) { return; } // early exit if we fail on save, before writing to disk
				using (MemoryStream memoryOfDiagram = this.InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed) // another early exit test
					{
						if (memoryOfModel != null)
						{
							// FileMode.Create truncates an existing file. The model file is
							// replaced before the diagram file is opened, so an I/O exception on
							// the diagram file leaves a new model beside the old diagram.
							using (FileStream modelFileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(modelFileStream, encoding))
								{
									// Write(byte[]) copies the bytes as they are, and the
									// BinaryWriter's encoding applies only to char and string
									// writes. The file keeps the encoding the XmlWriter used.
									bw.Write(memoryOfModel.ToArray());
								}
							}
						}

						if (memoryOfDiagram != null)
						{
							using (FileStream diagramFileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(diagramFileStream, encoding))
								{
									bw.Write(memoryOfDiagram.ToArray());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves a diagram to a file on disk.  
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="diagram">The diagram to save.</param> 
		/// <param name="diagramFileName">The file name to save the diagram to.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, System.Text.Encoding.UTF8, false); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}

		/// <summary>
		/// Saves a diagram to a file on disk.  
		/// </summary>
		/// <param name="serializationResult">Returns information about the success of the serialization.</param> 
		/// <param name="diagram">The diagram to save.</param> 
		/// <param name="diagramFileName">The file name to save the diagram to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Whether optional properties should be serialized or not.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue); // By Default Save File With UTF-8 to Preserve Unicode Characters
		}
		#endregion // Model and Diagram Serialization
		#region Root Element

		/// <summary>
		/// Reads the root element for the model assembly.  This method is useful for customization scenarios.
		/// The method can be overridden, for example, to check what elements exist in the file to determine whether to sue a different serializer or to run different rules after loading.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="rootElement">The root element to be loaded.</param>
		/// <param name="reader">An xml reader to read from.</param>
		/// <param name="schemaResolver">The schema resolver to use for resolving validating schemas.</param>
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

			DomainXmlSerializerDirectory directory = this.GetDirectory(rootElement.Store);
			DomainClassXmlSerializer rootSerializer = directory.GetSerializer((rootElement.GetDomainClass() as DomainClassInfo).Id);
			// The version is checked before any content is read. If the result has failed by then,
			// nothing is read.
			this.CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				// The using disposes whatever TryCreateValidatingReader returns, which is the
				// caller's own reader when no validation is set up.
				using (reader = this.TryCreateValidatingReader(schemaResolver, reader, serializationContext))
				{
					// Request to the directory to deserialize the root element passing the reader.
					rootSerializer.Read(serializationContext, rootElement, reader);
				}
			}
		}

		/// <summary>
		/// Writes the root element for the model or the diagram.  
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="rootElement">The root element to be written.</param>
		/// <param name="writer">An xml writer to use for writing.</param>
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

			DomainXmlSerializerDirectory directory = this.GetDirectory(rootElement.Store);
			DomainClassXmlSerializer rootSerializer = directory.GetSerializer((rootElement.GetDomainClass() as DomainClassInfo).Id);
			RootElementSettings rootElementSettings = new RootElementSettings();
			if (!(rootElement is Diagram)) // no namespace for diagram
			{
				rootElementSettings.SchemaTargetNamespace = StateDiagramsDomainModel.SchemaNamespace; // Add namespace to model root element.
			}
			// CheckVersion compares against this same SerializationMoniker.Version, so a file
			// written here passes the version check on load.
			rootElementSettings.Version = new Version(SerializationMoniker.Version);

			// Request to the directory to serialize the root element passing the writer.
			rootSerializer.Write(serializationContext, rootElement, writer, rootElementSettings);
		}

		/// <summary>
		/// Checks the version specified by the xml element on the reader with the version specified in the serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An xml reader to read from.</param>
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

			Version serializerVersion = new Version(SerializationMoniker.Version);
			
			string value = reader.GetAttribute(StateDiagramsSerializationBehavior.VersionAttributeName);
			if (value != null) // if this is null, we assume that the element doesn't carry the version at all, so we don't check anything.
			{
				try
				{
					Version fileVersion = new Version(value);
					// Version equality compares all four components, and an absent component is
					// -1. So "1.0" in the file against "1.0.0" in the serializer counts as a
					// mismatch, and older and newer files are both reported.
					if (fileVersion != serializerVersion)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader,
							serializerVersion, fileVersion);
					}
				}
				catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
				{
					// ArgumentException means fewer than two components or a negative one,
					// FormatException a non-numeric part, and OverflowException a part above
					// Int32.MaxValue. All three are reported as an invalid attribute value instead
					// of being thrown.
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationBehavior.VersionAttributeName, typeof(Version), value);
				}
			}
		}

		/// <summary>
		/// Try creating a validating reader using the respective schema from xml namespaces
		/// and the xsi:schemaLocation hint if available.
		/// If no schemas available, return the non validating reader passed in.
		/// </summary>
		/// <param name="schemaResolver">Used to resolve schemas for different target namespaces.</param>
		/// <param name="reader">non validating reader.</param>
		/// <param name="serializationContext">Serialization context.</param>
		/// <returns>an XmlValidatingReader</returns>
		protected virtual XmlReader TryCreateValidatingReader(ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			if (schemaResolver != null)
			{
				// The schema set shares the reader's name table, so names atomized by the reader
				// and by the schemas are the same instances.
				XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);

				// Schemas from namespaces the serializers might have.
				IEnumerable<string> namespaces = serializationContext.Directory.Namespaces.Select((n) => n.TargetNamespace);

				// Schemas from our own owned namespaces.
				// Should only need these for meta model serialization.
				namespaces = namespaces.Concat(SerializationUtilities.GetNamespacesFromCurrentNode(reader));

				bool resolveSuccessful = true;
				// Distinct stops a namespace listed both by the directory and by the current node
				// from being resolved and added to the schema set twice.
				foreach (string targetNamespace in namespaces.Distinct())
				{
					// The &= does not short-circuit, so every namespace is still resolved and each
					// unresolved one gets its own NoSchema warning.
					resolveSuccessful &= StateDiagramsSerializationHelperBase.ResolveSchema(targetNamespace, schemaSet, schemaResolver, reader, serializationContext);
				}
				// A single namespace without a schema turns validation off for the whole document,
				// and the plain reader is returned.
				if (resolveSuccessful && schemaSet.Count > 0)
				{
					// Works on a copy, so the settings of the wrapped reader are left as they
					// were.
					System.Xml.XmlReaderSettings settings = reader.Settings.Clone();
					settings.ConformanceLevel = ConformanceLevel.Auto;
					settings.ValidationType = ValidationType.Schema;
					settings.Schemas = schemaSet;
					StateDiagramsSerializationHelperBase.StateDiagramsSerializationBehaviorSchemaValidationCallback schemaValidationCallback = new StateDiagramsSerializationHelperBase.StateDiagramsSerializationBehaviorSchemaValidationCallback(serializationContext);
					settings.ValidationEventHandler += new ValidationEventHandler(schemaValidationCallback.Handler);
					XmlReader validatingReader = XmlReader.Create(reader, settings);
					// The callback reports positions from the validating reader, which exists only
					// after Create, so the reference is assigned afterwards.
					schemaValidationCallback.Reader = validatingReader;
					return validatingReader;
				}
				else
				{
					return reader;
				}
			}
			return reader;
		}

		/// <summary>
		/// Forwards schema validation events from the validating reader into the serialization
		/// messages of the context.
		/// </summary>
		private sealed class StateDiagramsSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;

			internal StateDiagramsSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader
			{
				[System.Diagnostics.DebuggerStepThrough]
				set
				{
					this.reader = value;
				}
			}

			/// <summary>
			/// Reports messages from schema validation events.
			/// </summary>
			/// <param name="sender">Sender reference.</param>
			/// <param name="e">Validation event arguments.</param>
			internal void Handler(object sender, ValidationEventArgs e)
			{
				if (this.serializationContext != null)
				{
					// Every validation event, warning or error alike, goes through
					// SchemaValidationError; e.Severity is not consulted.
					StateDiagramsSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
			}
		}

		/// <summary>
		/// Helper class used to hook validation notifications for a partition and produce warnings (e.g. invalid model after load or fixup) during serialization.
		/// </summary>
		protected sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
			private ValidationController validationController;

			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// The observer is live from construction until Dispose, so it belongs in a using
				// block around the validation call.
				this.validationController.AddObserver(this);
			}

			/// <summary>
			/// The finalizer only drops the result reference. The controller is a managed object
			/// and is touched only from Dispose.
			/// </summary>
			~SerializationValidationObserver()
			{
				this.Dispose(false);
			}

			/// <summary>
			/// Adds a result to the serialization result whenever a validation message is added.
			/// </summary>
			/// <param name="addedMessage">The newly added message.</param>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				if (null != addedMessage)
				{
					if (null != this.serializationResult)
					{
						SerializationUtilities.AddValidationMessage(this.serializationResult, addedMessage);
					}
				}

				base.OnValidationMessageAdded(addedMessage);
			}

			/// <summary>
			/// Removes and disposes the observer.
			/// </summary>
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				if (disposing) // we can use managed objects
				{
					if (null != this.validationController)
					{
						this.validationController.RemoveObserver(this);
						this.validationController = null;
					}
				}
				// Cleared on both paths, so no message reaches the result after disposal.
				this.serializationResult = null;
			}
		}

		/// <summary>
		/// Collects the shapes that diagram.IsOrphaned reports, for CheckForOrphanedShapes.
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
				// Shapes are only collected here. OnOrphaned runs after IterateShapes returns,
				// never during the iteration.
				if (diagram.IsOrphaned(shape))
				{
					orphanedShapes.Add(shape);
				}
			}
		}
		#endregion //Root Element

		#region XML Processing
		/// <summary>
		/// Check that we have a schema for the given namespace. If the schema exists, add it to the schemaSet.
		/// Failure to resolve will return false.
		/// </summary>
		/// <param name="targetNamespace">Namespace to resolve a schema for</param>
		/// <param name="schemaSet">Schema set to add the schema to</param>
		/// <param name="schemaResolver">Used to resolve schemas for different target namespaces.</param>
		/// <param name="reader">The xml reader</param>
		/// <param name="serializationContext">The serialization context</param>
		/// <returns>true on resolve success, false otherwise</returns>
		protected static bool ResolveSchema(string targetNamespace, XmlSchemaSet schemaSet, ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
		{
			bool success = false;
			if (schemaResolver != null)
			{
				IList<string> schemaLocations = schemaResolver.ResolveSchema(targetNamespace);
				if (schemaLocations != null && schemaLocations.Count > 0)
				{
					// Several locations for one namespace are not an error. A warning names the
					// first one, and that is the one added.
					if (schemaLocations.Count > 1)
					{
						// Create warning before using just the first one.
						// This is not an error.  Pick the first one and move on.
						StateDiagramsSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaLocations[0]);
					}
					schemaSet.Add(targetNamespace, schemaLocations[0]);
					success = true;
				}
			}

			// Also reached when the resolver is null or returns null or an empty list.
			if (!success)
			{
				// Issue warning to warn of no schema resolution.
				StateDiagramsSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
			}
			return success;
		}

		/// <summary>
		/// Returns the serialized model in the form of a string.
		/// </summary>
		/// <param name="modelRoot">The Model to store.</param> 
		/// <param name="encoding">The Xml Encoding.</param> 
		/// <returns>A string containing the serialized Model .</returns>
		public virtual string GetSerializedModelString(StateGraph modelRoot, System.Text.Encoding encoding)
		{
			// A null modelRoot or a failed save yields an empty string rather than an exception.
			string result = string.Empty;
			if (modelRoot != null)
			{
				SerializationResult serializationResult = new SerializationResult();
				// An empty file name is passed because this text never goes to a file.
				using (MemoryStream memoryOfModel = this.InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
				{
					if (!serializationResult.Failed)
					{
						if (memoryOfModel != null)
						{
							// GetBuffer returns the whole backing array, not just the written
							// Length. The bytes past the end of the XML are zeros that decode to
							// '\0' characters, and the TrimEnd below removes them.
							Char[] chars = encoding.GetChars(memoryOfModel.GetBuffer());
							result = new string(chars);
							// With UTF-8 the writer emits a three-byte preamble, which decodes to
							// one U+FEFF character. That puts '<' at index 1, so the Substring
							// drops that single character. If no '<' is found, index is -1 and the
							// text is kept whole.
							int index = result.IndexOf('<');

							// Drop anything that precedes the first element
							if (index > 0)
							{
								result = result.Substring(index);
							}

							// Remove nil chars from file if they exist
							result = result.TrimEnd((char)0x00);

						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Reports the shapes of the diagram that no longer have a model element.
		/// </summary>
		/// <param name="diagram">The diagram to check.</param>
		/// <param name="serializationResult">Receives the messages about orphaned shapes.</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement orphanedShape in orphanedShapes)
			{
				// Once an orphan handler marks the result failed, the remaining orphaned shapes
				// are not handled.
				if (serializationResult.Failed)
				{
					break;
				}
				orphanedShape.OnOrphaned(serializationResult);
			}
		}
		#endregion // XML Processing
	}
	#endregion //StateDiagramsSerializationHelperBase
}
