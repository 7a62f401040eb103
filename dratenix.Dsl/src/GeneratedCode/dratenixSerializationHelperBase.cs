using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl
{
	/// <summary>
	/// Loads and saves .dratenix models and their diagrams.
	/// </summary>
	public abstract class dratenixSerializationHelperBase
	{
		protected dratenixSerializationHelperBase()
		{
		}

		#region Initialization
		protected internal virtual void InitializeSerialization(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			DomainXmlSerializerDirectory directory = GetDirectory(store);
			// A resolver is registered only if none exists, so calling this again leaves the first
			// one in place.
			if (store.FindMonikerResolver(dratenixDomainModel.DomainModelId) == null)
				store.AddMonikerResolver(dratenixDomainModel.DomainModelId, new dratenixSerializationBehaviorMonikerResolver(store, directory));
			directory.AddBehavior(dratenixSerializationBehavior.Instance);
		}

		protected virtual void InitializeSerializationContext(Partition partition, SerializationContext serializationContext, bool isLoading)
		{
		}

		protected virtual DomainXmlSerializerDirectory GetDirectory(Store store)
		{
			return store.SerializerDirectory;
		}

		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
			foreach (DomainModelInfo modelInfo in store.DomainDataDirectory.DomainModels)
				if (modelInfo.MonikerResolver != null)
					resolvers.Add(modelInfo.Id, modelInfo.MonikerResolver);
			return resolvers;
		}
		#endregion

		#region Extensions and single values
		protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Searches the element's whole partition and writes every extension element that is
			// not embedded anywhere, not only those below this element.
			IEnumerable<ExtensionElement> extensions = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true)
				.Where(e => DomainClassInfo.FindEmbeddingElementLink(e) == null).OfType<ExtensionElement>();
			SerializationUtilities.WriteExtensions(serializationContext, writer, extensions);
		}

		internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}

		internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
		{
			return reader.GetAttribute(attributeName);
		}

		internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
		{
			return new XmlReaderSettings();
		}

		internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, Encoding encoding)
		{
			return new XmlWriterSettings { Indent = true, Encoding = encoding };
		}
		#endregion

		#region Load
		public virtual PersistentObjectModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (store == null) throw new ArgumentNullException("store");
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
		}

		public virtual PersistentObjectModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (partition == null) throw new ArgumentNullException("partition");
			// An empty file name is rejected with the same exception as null.
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			PersistentObjectModel modelRoot = null;
			DomainXmlSerializerDirectory directory = GetDirectory(partition.Store);
			DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(PersistentObjectModel.DomainClassId);
			using (FileStream fileStream = File.OpenRead(fileName))
			{
				SerializationContext serializationContext = new SerializationContext(directory, fileStream.Name, serializationResult);
				InitializeSerializationContext(partition, serializationContext, true);
				TransactionContext transactionContext = new TransactionContext();
				transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
				// The serialization context rides on the transaction under TransactionContextKey.
				// The transaction is flagged as serializing.
				using (Transaction t = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true, transactionContext))
				{
					// Files of 5 bytes or fewer are not parsed. For example, a 0-byte file skips
					// reading and gets a fresh model below.
					if (fileStream.Length > 5)
					{
						try
						{
							using (XmlReader reader = XmlReader.Create(fileStream, CreateXmlReaderSettings(serializationContext, false)))
							{
								// Read first so the reader sits on the XML declaration, where
								// TryGetEncoding can see its encoding attribute. MoveToContent
								// then advances to the root element.
								reader.Read();
								Encoding encoding;
								if (TryGetEncoding(reader, out encoding))
									serializationResult.Encoding = encoding;
								reader.MoveToContent();
								// Null when the root element does not create a
								// PersistentObjectModel. If no error was recorded, a new empty
								// model is created below.
								modelRoot = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as PersistentObjectModel;
								if (modelRoot != null && !serializationResult.Failed)
									ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
							}
						}
						catch (XmlException xEx)
						{
							// Malformed XML is recorded as an error in the result instead of
							// escaping as an exception. That error makes Failed true and triggers
							// the rollback.
							SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, xEx);
						}
						if (serializationResult.Failed)
						{
							modelRoot = null;
							// Rollback discards every element created while reading. IsActive is
							// then false, so no commit follows.
							t.Rollback();
						}
					}
					// Reached for a short file, or for an unrecognised root with no errors; the
					// caller still gets a usable model.
					if (modelRoot == null && !serializationResult.Failed)
						modelRoot = CreateModelHelper(partition);
					if (t.IsActive)
						t.Commit();
				}
				// Validation runs only after the transaction has ended, and only on success. The
				// observer copies each validation message into the result.
				if (modelRoot != null && !serializationResult.Failed && validationController != null)
				{
					using (new SerializationValidationObserver(serializationResult, validationController))
						validationController.Validate(partition, ValidationCategories.Load);
				}
			}
			if (modelRoot != null)
				modelRoot.ModelFile = fileName;
			return modelRoot;
		}

		protected virtual bool TryGetEncoding(XmlReader reader, out Encoding encoding)
		{
			encoding = null;
			if (reader.NodeType == XmlNodeType.XmlDeclaration)
			{
				string encodingName = reader.GetAttribute("encoding");
				if (!string.IsNullOrWhiteSpace(encodingName))
				{
					// GetEncoding throws ArgumentException for a name it does not recognise.
					encoding = Encoding.GetEncoding(encodingName);
					return true;
				}
			}
			return false;
		}

		protected internal virtual PersistentObjectModel CreateModelHelper(Partition modelPartition)
		{
			return new PersistentObjectModel(modelPartition);
		}

		public virtual PersistentObjectModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (modelPartition == null) throw new ArgumentNullException("modelPartition");
			if (diagramPartition == null) throw new ArgumentNullException("diagramPartition");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			// The caller must already have a transaction open on the diagram partition's store.
			if (!diagramPartition.Store.TransactionActive)
				throw new InvalidOperationException(dratenixDomainModel.SingletonResourceManager.GetString("InvalidDiagramPartition"));
			PersistentObjectModel modelRoot = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
			// A failed model load stops here, so no diagram is read or created. The model root is
			// null after a rollback.
			if (serializationResult.Failed)
				return modelRoot;
			dratenixDiagram diagram = null;
			DomainXmlSerializerDirectory directory = GetDirectory(diagramPartition.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(dratenixDiagram.DomainClassId);
			// A missing diagram file is not an error; a new diagram is created instead.
			if (!File.Exists(diagramFileName))
			{
				diagram = CreateDiagramHelper(diagramPartition, modelRoot);
			}
			else
			{
				using (FileStream stream = File.OpenRead(diagramFileName))
				{
					SerializationContext diagramSerializationContext = new SerializationContext(directory, stream.Name, serializationResult);
					InitializeSerializationContext(diagramPartition, diagramSerializationContext, true);
					TransactionContext context = new TransactionContext();
					context.Add(SerializationContext.TransactionContextKey, diagramSerializationContext);
					using (Transaction t = diagramPartition.Store.TransactionManager.BeginTransaction("Load diagram", true, context))
					{
						if (stream.Length > 5)
						{
							try
							{
								using (XmlReader reader = XmlReader.Create(stream, CreateXmlReaderSettings(diagramSerializationContext, true)))
								{
									// No Read before MoveToContent here, so the diagram's encoding
									// is never captured and the result keeps the model's encoding.
									reader.MoveToContent();
									diagram = serializer.TryCreateInstance(diagramSerializationContext, reader, diagramPartition) as dratenixDiagram;
									if (diagram != null)
										ReadRootElement(diagramSerializationContext, diagram, reader, schemaResolver);
								}
							}
							catch (XmlException e)
							{
								SerializationUtilities.AddMessage(diagramSerializationContext, SerializationMessageKind.Error, e);
							}
							if (serializationResult.Failed)
							{
								diagram = null;
								t.Rollback();
							}
						}
						if (diagram == null && !serializationResult.Failed)
							diagram = CreateDiagramHelper(diagramPartition, modelRoot);
						if (t.IsActive)
							t.Commit();
					}
				}
			}
			if (diagram != null)
			{
				if (!serializationResult.Failed)
				{
					// The diagram is bound to the model root before post-processing and the orphan
					// check run.
					diagram.ModelElement = modelRoot;
					diagram.PostDeserialization(true);
					CheckForOrphanedShapes(diagram, serializationResult);
				}
				else
				{
					diagram.PostDeserialization(false);
				}
			}
			return modelRoot;
		}

		protected internal virtual dratenixDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			return new dratenixDiagram(diagramPartition);
		}
		#endregion

		#region Save
		public virtual void SaveModel(SerializationResult serializationResult, PersistentObjectModel modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}

		public virtual void SaveModel(SerializationResult serializationResult, PersistentObjectModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (modelRoot == null) throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			if (serializationResult.Failed)
				return;
			// The output is built entirely in memory first. The file is opened, and so truncated,
			// only if serialization did not fail, so a failed save leaves the existing file
			// untouched.
			using (MemoryStream content = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
				WriteFile(serializationResult, content, fileName, encoding);
		}

		public virtual void SaveDiagram(SerializationResult serializationResult, dratenixDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (diagram == null) throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			if (serializationResult.Failed)
				return;
			using (MemoryStream content = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				WriteFile(serializationResult, content, diagramFileName, encoding);
		}

		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, PersistentObjectModel modelRoot, string modelFileName, dratenixDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (string.IsNullOrEmpty(modelFileName)) throw new ArgumentNullException("modelFileName");
			if (diagram == null) throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			if (serializationResult.Failed)
				return;
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			using (MemoryStream diagramStream = serializationResult.Failed ? null : InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				// Both files are written only after both have been serialized, so a serialization
				// error writes neither.
				WriteFile(serializationResult, modelStream, modelFileName, encoding);
				WriteFile(serializationResult, diagramStream, diagramFileName, encoding);
			}
		}

		internal MemoryStream InternalSaveModel(SerializationResult serializationResult, PersistentObjectModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Only the model save records the encoding in the result.
			serializationResult.Encoding = encoding;
			return InternalSave(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue, false);
		}

		internal MemoryStream InternalSaveDiagram(SerializationResult serializationResult, dratenixDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			return InternalSave(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue, true);
		}

		private MemoryStream InternalSave(SerializationResult serializationResult, ModelElement root, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue, bool isDiagram)
		{
			MemoryStream result = new MemoryStream();
			SerializationContext serializationContext = new SerializationContext(GetDirectory(root.Store), fileName, serializationResult);
			InitializeSerializationContext(root.Partition, serializationContext, false);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			// Disposing the writer flushes all output into the stream before it is returned.
			// ToArray later ignores the stream position.
			using (XmlWriter xmlWriter = XmlWriter.Create(result, CreateXmlWriterSettings(serializationContext, isDiagram, encoding)))
				WriteRootElement(serializationContext, root, xmlWriter);
			return result;
		}

		private static void WriteFile(SerializationResult serializationResult, MemoryStream content, string fileName, Encoding encoding)
		{
			if (serializationResult.Failed || content == null)
				return;
			// FileMode.Create truncates an existing file. BinaryWriter writes the bytes unchanged,
			// since the encoding applies only to string writes and the XmlWriter has already
			// encoded the text.
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
			using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
				writer.Write(content.ToArray());
		}
		#endregion

		#region Root element
		protected virtual void ReadRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlReader reader, ISchemaResolver schemaResolver)
		{
			DomainClassXmlSerializer serializer = GetDirectory(rootElement.Store).GetSerializer(rootElement.GetDomainClass().Id);
			CheckVersion(serializationContext, reader);
			// A version error stops the body from being read.
			if (!serializationContext.Result.Failed)
				serializer.Read(serializationContext, rootElement, reader);
		}

		public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlWriter writer)
		{
			DomainClassXmlSerializer serializer = GetDirectory(rootElement.Store).GetSerializer(rootElement.GetDomainClass().Id);
			RootElementSettings settings = new RootElementSettings();
			// Diagram files are written without the schema target namespace.
			if (!(rootElement is Diagram))
				settings.SchemaTargetNamespace = dratenixSerializationBehaviorBase.DomainModelXmlNamespace;
			// Must equal the version CheckVersion expects, or files written here fail to load.
			settings.Version = new Version("1.0.0.0");
			serializer.Write(serializationContext, rootElement, writer, settings);
		}

		protected virtual void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			Version schemaVersion = new Version("1.0.0.0");
			string versionString = reader.GetAttribute(SerializationUtilities.DslVersionAttribute);
			// Files without a version attribute are accepted unchecked.
			if (versionString == null)
				return;
			Version version;
			if (!Version.TryParse(versionString, out version))
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, SerializationUtilities.DslVersionAttribute, typeof(Version), versionString);
			else if (version != schemaVersion)
				dratenixSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, schemaVersion, version);
		}
		#endregion

		#region Private helpers
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			// Orphans are collected during the walk and handled afterwards, so OnOrphaned never
			// runs inside IterateShapes.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			((ShapeElement)diagram).IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement orphanedShape in orphanedShapes)
			{
				// Stops at the first orphan whose handling fails the result.
				if (serializationResult.Failed)
					break;
				orphanedShape.OnOrphaned(serializationResult);
			}
		}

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

			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				// Each validation message is copied into the serialization result as it is raised.
				if (addedMessage != null && serializationResult != null)
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				base.OnValidationMessageAdded(addedMessage);
			}

			/// <summary>
			/// Detaches from the controller so later validation runs no longer report into this
			/// result. The fields are cleared, so a second Dispose does nothing.
			/// </summary>
			public void Dispose()
			{
				if (validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				serializationResult = null;
			}
		}

		private class OrphanedShapeIterator : IShapeIterator
		{
			private readonly List<ShapeElement> orphanedShapes;
			private readonly Diagram diagram;

			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			public void OnShape(ShapeElement shape)
			{
				if (diagram.IsOrphaned(shape))
					orphanedShapes.Add(shape);
			}
		}
		#endregion
	}
}
