namespace dorbevo.Modelling.Components
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;

	public abstract partial class ComponentsDesignerSerializationHelperBase
	{
		/// <summary>
		/// Loads a ComponentModel from the file into the partition, in a serializing transaction; an empty file gives a new model.
		/// </summary>
		public virtual ComponentModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			// An empty file name is reported as ArgumentNullException too.
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (partition == null)
				throw new ArgumentNullException("partition");
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			ComponentModel modelRoot = null;
			DomainXmlSerializerDirectory directory = GetDirectory(partition.Store);
			DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(ComponentModel.DomainClassId);
			// The file stays open until validation has finished.
			using (FileStream fileStream = File.OpenRead(fileName))
			{
				SerializationContext serializationContext = new SerializationContext(directory, fileStream.Name, serializationResult);
				InitializeSerializationContext(partition, serializationContext, true);
				TransactionContext transactionContext = new TransactionContext();
				transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
				using (Transaction t = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true, transactionContext))
				{
					// A file of 5 bytes or fewer, for example a 0- or 3-byte file, is not parsed;
					// a new model is created below.
					if (fileStream.Length > 5)
					{
						XmlReaderSettings settings = ComponentsDesignerSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
						try
						{
							using (XmlReader reader = XmlReader.Create(fileStream, settings))
							{
								// The first Read lands on the XML declaration, if there is one, so
								// its encoding is taken before MoveToContent skips to the root
								// element.
								reader.Read();
								Encoding encoding;
								if (TryGetEncoding(reader, out encoding))
									serializationResult.Encoding = encoding;
								reader.MoveToContent();
								// A root element that is not a ComponentModel gives null. No
								// children are read, and if nothing failed a new model is created
								// below.
								modelRoot = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as ComponentModel;
								if (modelRoot != null && !serializationResult.Failed)
									ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
							}
						}
						catch (XmlException xEx)
						{
							SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, xEx);
						}
						// Rolling back discards every element read so far, and the method returns
						// null.
						if (serializationResult.Failed)
						{
							modelRoot = null;
							t.Rollback();
						}
					}
					if (modelRoot == null && !serializationResult.Failed)
						modelRoot = CreateModelHelper(partition);
					// After a rollback the transaction is no longer active, so only a live one is
					// committed.
					if (t.IsActive)
						t.Commit();
				}
				// Validation runs after the commit and outside the transaction, and only for a
				// model that was read or created.
				if (modelRoot != null && !serializationResult.Failed && validationController != null)
				{
					using (new SerializationValidationObserver(serializationResult, validationController))
					{
						validationController.Validate(partition, ValidationCategories.Load);
					}
				}
			}
			if (modelRoot != null)
				modelRoot.ModelFile = fileName;
			return modelRoot;
		}

		protected static string GetResourceString(string key)
		{
			return ComponentsDesignerDomainModel.SingletonResourceManager.GetString(key);
		}

		/// <summary>
		/// Saves the model to the file in the given encoding; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (modelRoot == null)
				throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			// A result that has already failed skips serializing altogether.
			if (serializationResult.Failed)
				return;
			// The whole content is built in memory first, so the file is replaced only if
			// serializing succeeds; WriteFile checks Failed again.
			using (MemoryStream newFileContent = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, newFileContent, fileName, encoding);
			}
		}

		/// <summary>
		/// Saves the diagram to the file in the given encoding; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (diagram == null)
				throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");
			if (serializationResult.Failed)
				return;
			using (MemoryStream newFileContent = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, newFileContent, diagramFileName, encoding);
			}
		}

		/// <summary>
		/// These overloads leave out optional properties that hold their default values.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, Encoding encoding)
		{
			SaveModel(serializationResult, modelRoot, fileName, encoding, false);
		}

		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, Encoding encoding)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, encoding, false);
		}

		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName, Encoding encoding)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, encoding, false);
		}

		private static void WriteFile(SerializationResult serializationResult, MemoryStream content, string fileName, Encoding encoding)
		{
			if (serializationResult.Failed || content == null)
				return;
			// Create truncates an existing file, and FileShare.None shuts out other readers while
			// it is written.
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
			using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
			{
				// BinaryWriter's encoding does not apply to a byte array, so the content must
				// already be encoded.
				writer.Write(content.ToArray());
			}
		}
	}
}
