namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;

	public abstract partial class ActivitySerializationHelperBase
	{
		/// <summary>
		/// Loads a FlowGraph from the file into the partition, in a serializing transaction; an empty file gives a new model.
		/// </summary>
		public virtual FlowGraph LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			FlowGraph modelRoot = null;
			DomainXmlSerializerDirectory directory = GetDirectory(partition.Store);
			DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(FlowGraph.DomainClassId);
			using (FileStream fileStream = File.OpenRead(fileName))
			{
				SerializationContext serializationContext = new SerializationContext(directory, fileStream.Name, serializationResult);
				InitializeSerializationContext(partition, serializationContext, true);
				TransactionContext transactionContext = new TransactionContext();
				// Serializers reach the context through the transaction under this key.
				transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
				using (Transaction t = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true, transactionContext))
				{
					// Files of 5 bytes or fewer count as empty: nothing is parsed, and a new model
					// is created below.
					if (fileStream.Length > 5)
					{
						try
						{
							using (XmlReader reader = XmlReader.Create(fileStream, ActivitySerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false)))
							{
								// The first Read lands on the XML declaration, if there is one,
								// where the encoding is found. MoveToContent then skips ahead to
								// the root element.
								reader.Read();
								Encoding encoding;
								if (TryGetEncoding(reader, out encoding))
									serializationResult.Encoding = encoding;
								reader.MoveToContent();
								modelRoot = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as FlowGraph;
								// The rest of the root is read only if the root was created and
								// nothing has failed yet.
								if (modelRoot != null && !serializationResult.Failed)
									ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
							}
						}
						catch (XmlException xEx)
						{
							// Malformed XML becomes an error message instead of an exception, and
							// that error fails the result.
							SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, xEx);
						}
						if (serializationResult.Failed)
						{
							modelRoot = null;
							// Rolls back every element created so far. modelRoot is cleared so
							// that no partly read model is returned.
							t.Rollback();
						}
					}
					// Also reached for an empty file. A failed load never gets a fresh model.
					if (modelRoot == null && !serializationResult.Failed)
						modelRoot = CreateModelHelper(partition);
					// After a rollback the transaction is no longer active, so only a live one is
					// committed.
					if (t.IsActive)
						t.Commit();
				}
				// Validation runs after the commit, outside the transaction, and only for a model
				// that loaded without failure.
				if (modelRoot != null && !serializationResult.Failed && validationController != null)
				{
					using (new SerializationValidationObserver(serializationResult, validationController))
					{
						validationController.Validate(partition, ValidationCategories.Load);
					}
				}
			}
			// A failed load returns null and sets no file name.
			if (modelRoot != null)
				modelRoot.ModelFile = fileName;
			return modelRoot;
		}

		/// <summary>
		/// Saves the model to the file in the given encoding; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// The content is built in memory first, so a failed save leaves the existing file
			// untouched.
			using (MemoryStream newFileContent = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, newFileContent, fileName);
			}
		}

		/// <summary>
		/// Saves the diagram to the file in the given encoding; nothing is written when serialization fails.
		/// </summary>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			using (MemoryStream newFileContent = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, newFileContent, diagramFileName);
			}
		}

		private static void WriteFile(SerializationResult serializationResult, MemoryStream content, string fileName)
		{
			if (!serializationResult.Failed)
			{
				File.WriteAllBytes(fileName, content.ToArray());
			}
		}
	}
}
