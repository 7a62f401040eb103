namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// The model load, the encoded saves and the tag names the state diagram serializers use.
	/// </summary>
	public abstract partial class StateDiagramsSerializationHelperBase
	{
		/// <summary>Name of the encoding attribute of the XML declaration.</summary>
		public const string EncodingAttributeName = "encoding";

		/// <summary>Tag and attribute names of the state shapes.</summary>
		public static class XmlTagNames
		{
			public const string StateShapeElementName = "stateShape";
			public const string StateShapeMonikerName = "stateShapeMoniker";
			public const string IdAttribute = "Id";
			public const string VersionAttribute = "dslVersion";
		}

		public string EndShapeId
		{
			get { return "endShape"; }
		}

		public string EndShapeMonikerId
		{
			get { return "endShapeMoniker"; }
		}

		public string EndShapeMonikerReferenceId
		{
			// Same value as XmlTagNames.IdAttribute.
			get { return "Id"; }
		}

		/// <summary>
		/// Gets a string of the domain model's resources.
		/// </summary>
		public static string GetResource(string name)
		{
			// Returns null for an unknown name.
			return StateDiagramsDomainModel.SingletonResourceManager.GetString(name);
		}

		/// <summary>
		/// Loads a StateGraph from a file into the given partition; an empty file gives a new model.
		/// </summary>
		public virtual StateGraph LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (partition == null) throw new ArgumentNullException("partition");
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			// The caller must already hold an active transaction. The load then opens its own
			// nested one inside it.
			if (!partition.Store.TransactionActive)
			{
				throw new InvalidOperationException(StateDiagramsDomainModel.SingletonResourceManager.GetString("SerializationFailedNoTransactionMessage"));
			}
			StateGraph modelRoot = null;
			DomainXmlSerializerDirectory directory = this.GetDirectory(partition.Store);
			DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(StateGraph.DomainClassId);
			using (FileStream fileStream = File.OpenRead(fileName))
			{
				SerializationContext serializationContext = new SerializationContext(directory, fileStream.Name, serializationResult);
				this.InitializeSerializationContext(partition, serializationContext, true);
				TransactionContext transactionContext = new TransactionContext();
				// Code running inside the load transaction finds the serialization context under
				// TransactionContextKey.
				transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);
				// The 'true' marks the transaction as serializing. The shape bounds and change
				// rules check this and do nothing during load.
				using (Transaction t = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true, transactionContext))
				{
					// Files of 5 bytes or fewer, e.g. a 0-byte file, skip parsing and fall through
					// to creating a new model.
					if (fileStream.Length > 5)
					{
						XmlReaderSettings settings = StateDiagramsSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
						try
						{
							using (XmlReader reader = XmlReader.Create(fileStream, settings))
							{
								// The first Read lands on the XML declaration so its encoding can
								// be taken. MoveToContent then skips to the root element.
								reader.Read();
								Encoding encoding;
								if (this.TryGetEncoding(reader, out encoding))
								{
									serializationResult.Encoding = encoding;
								}
								reader.MoveToContent();
								modelRoot = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as StateGraph;
								if (modelRoot != null && !serializationResult.Failed)
								{
									this.ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
								}
							}
						}
						catch (XmlException ex)
						{
							// Malformed XML becomes an error message on the result instead of
							// escaping as an exception.
							SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
						}
					}
					// A new model is made only when nothing was read and the result has not
					// failed, so a failed load returns null.
					if (modelRoot == null && !serializationResult.Failed)
					{
						modelRoot = this.CreateModelHelper(partition);
					}
					// Commit is skipped if the transaction has already ended. An uncommitted
					// transaction is rolled back on dispose.
					if (t.IsActive)
					{
						t.Commit();
					}
				}
				// Load-category validation runs after the commit, and only for a successful load
				// with a controller.
				if (!serializationResult.Failed && validationController != null)
				{
					using (new SerializationValidationObserver(serializationResult, validationController))
					{
						validationController.Validate(partition, ValidationCategories.Load);
					}
				}
			}
			return modelRoot;
		}

		/// <summary>
		/// Saves a StateGraph to a file in the given encoding; the file is written only when serialization succeeds.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (modelRoot == null) throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			// An already-failed result writes nothing and leaves any existing file untouched.
			if (serializationResult.Failed) return;
			// Content is built in memory first, so the target file is opened, and truncated, only
			// once serialization has finished.
			using (MemoryStream content = this.InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, content, fileName, encoding);
			}
		}

		/// <summary>
		/// Saves a StateDiagram to a file in the given encoding; the file is written only when serialization succeeds.
		/// </summary>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (diagram == null) throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			if (serializationResult.Failed) return;
			using (MemoryStream content = this.InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				WriteFile(serializationResult, content, diagramFileName, encoding);
			}
		}

		private static void WriteFile(SerializationResult serializationResult, MemoryStream content, string fileName, Encoding encoding)
		{
			// FileMode.Create truncates an existing file, so this check is what keeps a failed
			// save from emptying it.
			if (!serializationResult.Failed && content != null)
			{
				using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
				using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
				{
					// Writing a byte array ignores the writer's encoding, so the content must
					// already be encoded.
					writer.Write(content.ToArray());
				}
			}
		}
	}
}
