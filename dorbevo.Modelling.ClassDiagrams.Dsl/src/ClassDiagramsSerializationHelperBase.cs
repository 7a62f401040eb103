using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Helper of the serialization of class models (.tacls) and their diagrams (.tacls.diagram).
	/// </summary>
	public abstract class ClassDiagramsSerializationHelperBase
	{
		/// <summary>
		/// Registers the serializers and the moniker resolver of the domain model in the store.
		/// </summary>
		protected internal virtual void InitializeSerialization(Store store)
		{
			if (store == null)
				throw new ArgumentNullException("store");
			// The check keeps a second call on the same store from registering another resolver
			// for this domain model.
			if (store.FindMonikerResolver(ClassDiagramsDomainModel.DomainModelId) == null)
				store.AddMonikerResolver(ClassDiagramsDomainModel.DomainModelId, new ClassDiagramsSerializationBehaviorMonikerResolver(store, store.SerializerDirectory));
			store.SerializerDirectory.AddBehavior(ClassDiagramsSerializationBehavior.Instance);
		}

		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			// Holds the resolver of every domain model loaded in the store, keyed by model id.
			// Models without a resolver are left out, so an empty store gives an empty dictionary.
			Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
			foreach (DomainModelInfo modelInfo in store.DomainDataDirectory.DomainModels)
				if (modelInfo.MonikerResolver != null)
					resolvers.Add(modelInfo.Id, modelInfo.MonikerResolver);
			return resolvers;
		}

		protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Writes every ExtensionElement in the element's partition, not only those tied to the
			// element.
			SerializationUtilities.WriteExtensions(serializationContext, writer, element.Partition.ElementDirectory.FindElements<ExtensionElement>());
		}

		/// <summary>
		/// Property attributes and the NamedElement and MultipleAssociation monikers are written
		/// through here, so an override changes all of them at once.
		/// </summary>
		internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}

		internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
		{
			return reader.GetAttribute(attributeName);
		}

		/// <summary>
		/// Reads the given domain properties from the attributes named as the properties.
		/// </summary>
		internal void ReadProperties(SerializationContext serializationContext, ModelElement element, XmlReader reader, params Guid[] propertyIds)
		{
			foreach (Guid id in propertyIds)
			{
				DomainPropertyInfo property = element.Store.DomainDataDirectory.GetDomainProperty(id);
				string value = ReadAttribute(serializationContext, element, reader, property.Name);
				// A missing attribute leaves the property at its current value, which is the
				// default for a newly created element. Once the result has failed, the remaining
				// properties are skipped.
				if (value == null || serializationContext.Result.Failed)
					continue;
				// Number converters report bad text as a plain Exception wrapping a
				// FormatException, which is why the filter also checks the inner exception. Any
				// other exception propagates.
				try
				{
					// Strings are taken as read. Other types are parsed with the invariant
					// culture, matching WriteProperties, so a value reads back the same whatever
					// the machine's culture.
					property.SetValue(element, property.PropertyType == typeof(string) ? value : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value));
				}
				catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException || e.InnerException is FormatException)
				{
					// The bad value is reported, the property keeps its value, and reading goes on
					// with the next property.
					ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, property.Name, property.PropertyType, value);
				}
			}
		}

		/// <summary>
		/// Writes the given domain properties as attributes, leaving out empty ones.
		/// </summary>
		internal void WriteProperties(SerializationContext serializationContext, ModelElement element, XmlWriter writer, params Guid[] propertyIds)
		{
			foreach (Guid id in propertyIds)
			{
				DomainPropertyInfo property = element.Store.DomainDataDirectory.GetDomainProperty(id);
				object value = property.GetValue(element);
				// A null value gives no text. Non-string values are converted with the invariant
				// culture.
				string text = value as string ?? (value == null ? null : TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
				// Empty text is left out unless the context asks for optional values. In that case
				// an empty attribute is written.
				if (!string.IsNullOrEmpty(text) || serializationContext.WriteOptionalPropertiesWithDefaultValue)
					WriteAttributeString(serializationContext, element, writer, property.Name, text ?? string.Empty);
			}
		}

		/// <summary>
		/// Loads a model; an empty file gives a new model. Call inside a transaction.
		/// </summary>
		public virtual ModelRoot LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			// ReadFile returns null for a near-empty file and on failure. The cast also gives null
			// when the root is not a ModelRoot.
			ModelRoot modelRoot = ReadFile(serializationResult, partition, fileName, ModelRoot.DomainClassId) as ModelRoot;
			// An empty file yields a new model, but a failed read does not.
			if (modelRoot == null && !serializationResult.Failed)
				modelRoot = new ModelRoot(partition);
			if (modelRoot != null)
				modelRoot.ModelFile = fileName;
			// Load validation runs only after a successful load.
			if (modelRoot != null && !serializationResult.Failed && validationController != null)
				validationController.Validate(partition, ValidationCategories.Load);
			return modelRoot;
		}

		/// <summary>
		/// Loads a model and its diagram; a missing diagram file gives a new diagram. Call inside a transaction.
		/// </summary>
		public virtual ModelRoot LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			ModelRoot modelRoot = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
			// The diagram is not read when the model failed.
			if (serializationResult.Failed)
				return modelRoot;
			// A missing diagram file gives a new diagram. A missing model file instead makes
			// File.OpenRead throw.
			ClassDiagramsDiagram diagram = File.Exists(diagramFileName) ? ReadFile(serializationResult, diagramPartition, diagramFileName, ClassDiagramsDiagram.DomainClassId) as ClassDiagramsDiagram : null;
			if (diagram == null && !serializationResult.Failed)
				diagram = new ClassDiagramsDiagram(diagramPartition);
			if (diagram != null)
			{
				// The diagram is bound to the model only on success. PostDeserialization is told
				// which case applies.
				if (!serializationResult.Failed)
					diagram.ModelElement = modelRoot;
				diagram.PostDeserialization(!serializationResult.Failed);
				// Iterates a copy so that any changes OnOrphaned makes to the nested shapes do not
				// disturb the enumeration.
				foreach (ShapeElement shape in new List<ShapeElement>(diagram.NestedChildShapes))
					if (diagram.IsOrphaned(shape))
						shape.OnOrphaned(serializationResult);
			}
			return modelRoot;
		}

		private ModelElement ReadFile(SerializationResult serializationResult, Partition partition, string fileName, Guid rootClassId)
		{
			// Loading must run inside the caller's transaction. The load transaction below nests
			// in it.
			if (!partition.Store.TransactionActive)
				throw new InvalidOperationException(ClassDiagramsDomainModel.SingletonResourceManager.GetString("SerializationFailedNoTransaction"));
			ModelElement root = null;
			using (FileStream stream = File.OpenRead(fileName))
			{
				// Files of 5 bytes or fewer count as empty: no error, and the caller creates a new
				// root.
				if (stream.Length <= 5)
					return null;
				SerializationContext serializationContext = new SerializationContext(partition.Store.SerializerDirectory, stream.Name, serializationResult);
				TransactionContext transactionContext = new TransactionContext();
				// Code running inside the transaction finds the serialization context under
				// TransactionContextKey.
				transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
				using (Transaction t = partition.Store.TransactionManager.BeginTransaction("Load " + fileName, true, transactionContext))
				{
					try
					{
						using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings()))
						{
							reader.MoveToContent();
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rootClassId);
							root = serializer.TryCreateInstance(serializationContext, reader, partition);
							if (root != null)
								serializer.Read(serializationContext, root, reader);
						}
					}
					catch (XmlException e)
					{
						// Only XML errors are recorded. Other exceptions propagate, and disposing
						// the uncommitted transaction rolls back.
						SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, e);
					}
					// Without Commit, disposal rolls back, so a failed load leaves no partial
					// elements in the partition.
					if (!serializationResult.Failed)
						t.Commit();
				}
			}
			// Returns null on failure even if a root was created.
			return serializationResult.Failed ? null : root;
		}

		/// <summary>
		/// Saves a model and its diagram; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ModelRoot modelRoot, string modelFileName, ClassDiagramsDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Both documents are built in memory first, so a serialization failure leaves both
			// files untouched.
			byte[] model = WriteRoot(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue);
			byte[] diagramContent = serializationResult.Failed ? null : WriteRoot(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue);
			if (serializationResult.Failed)
				return;
			File.WriteAllBytes(modelFileName, model);
			File.WriteAllBytes(diagramFileName, diagramContent);
		}

		/// <summary>
		/// Saves a model; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, ModelRoot modelRoot, string fileName)
		{
			// Always written as UTF-8, leaving out empty optional values.
			byte[] model = WriteRoot(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
			if (!serializationResult.Failed)
				File.WriteAllBytes(fileName, model);
		}

		private byte[] WriteRoot(SerializationResult serializationResult, ModelElement rootElement, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			serializationResult.Encoding = encoding;
			SerializationContext serializationContext = new SerializationContext(rootElement.Store.SerializerDirectory, fileName, serializationResult);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			RootElementSettings settings = new RootElementSettings { Version = new Version(1, 0, 0, 0) };
			// Only the model root carries the schema namespace; the diagram does not.
			if (!(rootElement is Diagram))
				settings.SchemaTargetNamespace = "http://schemas.dorbevo.com/dsltools/ClassDiagrams";
			using (MemoryStream stream = new MemoryStream())
			{
				// The writer is disposed before ToArray so its buffered output reaches the stream.
				using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = encoding }))
					serializationContext.Directory.GetSerializer(rootElement.GetDomainClass().Id).Write(serializationContext, rootElement, writer, settings);
				return stream.ToArray();
			}
		}
	}
}
