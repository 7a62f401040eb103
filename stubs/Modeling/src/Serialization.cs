// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): the XML serialization bases the generated
// serializers derive from, the serializer directory, results, messages and utilities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.Modeling
{
	public enum SerializationMessageKind { Info, Warning, Error }

	public sealed class SerializationMessage
	{
		internal SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
		{ Kind = kind; Message = message; Location = location; Line = line; Column = column; }
		public SerializationMessageKind Kind { get; }
		public string Message { get; }
		public string Location { get; }
		public int Line { get; }
		public int Column { get; }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", Location, Line, Column, Kind, Message); }
	}

	public sealed class SerializationResult : IEnumerable<SerializationMessage>
	{
		readonly List<SerializationMessage> messages = new List<SerializationMessage>();
		public bool Failed { get; set; }
		public Encoding Encoding { get; set; }
		internal void Add(SerializationMessage message)
		{
			messages.Add(message);
			if (message.Kind == SerializationMessageKind.Error) Failed = true;
		}
		public IEnumerator<SerializationMessage> GetEnumerator() { return messages.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class SerializationException : Exception
	{
		public SerializationException(SerializationResult serializationResult)
			: base(string.Join(Environment.NewLine, serializationResult.Select(m => m.ToString()))) { SerializationResult = serializationResult; }
		public SerializationResult SerializationResult { get; }
	}

	public class SerializationContext
	{
		public static readonly object TransactionContextKey = new object();
		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result)
		{ Directory = directory; Location = location; Result = result; }
		public DomainXmlSerializerDirectory Directory { get; }
		public string Location { get; }
		public SerializationResult Result { get; }
		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
	}

	public class RootElementSettings
	{
		public string SchemaTargetNamespace { get; set; }
		public Version Version { get; set; }
	}

	public interface ISchemaResolver
	{
		IList<string> ResolveSchema(string targetNamespace);
	}

	public interface IDomainModelSerializer
	{
		string DomainModelNamespace { get; }
		Type DomainModelType { get; }
		bool IsSerializable { get; }
		string ModelFileExtension { get; }
		void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, Encoding encoding);
		ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator);
		void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding);
	}

	public interface ISerializerLocator
	{
	}

	public sealed class DomainXmlSerializerDirectoryEntry
	{
		public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType) { DomainClassId = domainClassId; SerializerType = serializerType; }
		public Guid DomainClassId { get; }
		public Type SerializerType { get; }
	}

	public sealed class DomainXmlSerializerNamespaceEntry
	{
		/// <summary>
		/// domainModelType is dropped in this stub, unlike the DSL Tools entry, which keeps it as
		/// DomainModelType.
		/// </summary>
		public DomainXmlSerializerNamespaceEntry(string targetNamespace, Type domainModelType) { TargetNamespace = targetNamespace; }
		public string TargetNamespace { get; }
	}

	public abstract class DomainXmlSerializationBehavior
	{
		public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }
		public abstract ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces { get; }
	}

	public class DomainXmlSerializerDirectory
	{
		readonly Dictionary<Guid, Type> types = new Dictionary<Guid, Type>();
		readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();
		readonly List<DomainXmlSerializerNamespaceEntry> namespaces = new List<DomainXmlSerializerNamespaceEntry>();

		internal DomainXmlSerializerDirectory(Store store)
		{
			Store = store;
			types[Diagrams.PresentationViewsSubject.DomainClassId] = typeof(Diagrams.PresentationViewsSubjectSerializer);
		}

		internal Store Store { get; }
		public IEnumerable<DomainXmlSerializerNamespaceEntry> Namespaces { get { return namespaces.AsReadOnly(); } }

		public void AddBehavior(DomainXmlSerializationBehavior behavior)
		{
			foreach (var entry in behavior.AllSerializers)
			{
				types[entry.DomainClassId] = entry.SerializerType;
				serializers.Remove(entry.DomainClassId);
			}
			foreach (var ns in behavior.AllNamespaces)
				if (!namespaces.Any(n => n.TargetNamespace == ns.TargetNamespace)) namespaces.Add(ns);
		}

		public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
		{
			if (serializers.TryGetValue(domainClassId, out var s)) return s;
			if (!types.TryGetValue(domainClassId, out var type)) return null;
			s = (DomainClassXmlSerializer)Activator.CreateInstance(type, true);
			s.DomainClassId = domainClassId;
			return serializers[domainClassId] = s;
		}

		/// <summary>The serializers of the classes that pass the filter, those already made (e.g. that read the model) first:
		/// the others are made only when none of those fits.</summary>
		internal IEnumerable<DomainClassXmlSerializer> Of(Partition partition, Func<DomainClassInfo, bool> classFilter)
		{
			return types.Keys.OrderBy(id => !serializers.ContainsKey(id)).ToList().Where(id => classFilter(partition.DomainDataDirectory.GetDomainClass(id))).Select(GetSerializer);
		}
	}

	public abstract class DomainClassXmlSerializer
	{
		internal Guid DomainClassId;

		public virtual string XmlTagName { get { return string.Empty; } }
		public virtual string MonikerTagName { get { return string.Empty; } }
		public virtual string MonikerAttributeName { get { return string.Empty; } }
		public virtual void Reset() { }

		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					var before = reader.Depth + reader.LocalName;
					ReadElements(serializationContext, element, reader);
					if (reader.NodeType == XmlNodeType.Element && before == reader.Depth + reader.LocalName) SerializationUtilities.Skip(reader);
				}
			}
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }

		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (reader.NodeType != XmlNodeType.Element) return null;
			if (reader.LocalName == XmlTagName) return CreateInstance(serializationContext, reader, partition);
			return Descendant(serializationContext, partition, true, s => s.XmlTagName == reader.LocalName)?.TryCreateInstance(serializationContext, reader, partition);
		}

		DomainClassXmlSerializer Descendant(SerializationContext serializationContext, Partition partition, bool concrete, Func<DomainClassXmlSerializer, bool> match)
		{
			return partition.DomainDataDirectory.GetDomainClass(DomainClassId).AllDescendants.Where(c => !concrete || !c.ImplementationClass.IsAbstract)
				.Select(c => serializationContext.Directory.GetSerializer(c.Id)).FirstOrDefault(s => s != null && s != this && match(s));
		}

		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			var info = partition.DomainDataDirectory.GetDomainClass(DomainClassId);
			return info.DomainModel.Instance.CreateElement(partition, info.ImplementationClass, new PropertyAssignment[0]);
		}

		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (reader.NodeType != XmlNodeType.Element) return null;
			if (reader.LocalName == MonikerTagName) return CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			return Descendant(serializationContext, partition, false, s => s.MonikerTagName == reader.LocalName)?.TryCreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
		}

		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }

		public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { Write(serializationContext, element, writer, null); }

		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }
		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) { }
		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
	}

	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		public virtual bool SerializesId { get { return false; } }
		public virtual bool UsesFullForm { get { return false; } }
		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			var link = (ElementLink)element;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			var target = link.players[1];
			if (target != null)
				serializationContext.Directory.GetSerializer(target.GetDomainClass().Id)?.WriteMoniker(serializationContext, target, writer, link.players[0], this);
			WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			if (SerializesId) writer.WriteAttributeString(ElementFactory.IdAttributeFixedName, element.Id.ToString("D", CultureInfo.InvariantCulture));
		}

		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string name = monikerString;
			if (!SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				var source = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				var qualifier = source?.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (!string.IsNullOrEmpty(qualifier)) name = qualifier + SimpleMonikerResolver.PathSeparator + monikerString;
			}
			return new Moniker(new MonikerKey(name, DomainClassId, domainClassId, store), store);
		}

		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			var target = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			return target == null ? targetElement.Id.ToString("D", CultureInfo.InvariantCulture) : target.CalculateQualifiedName(serializationContext.Directory, targetElement);
		}
	}

	public static class SerializationUtilities
	{
		public const string DslVersionAttribute = "dslVersion";
		public const string ExtensionsElement = "extensions";
		public const string ExtensionCollectionLocalName = "extensions";

		static void Advance(XmlReader reader)
		{
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement && reader.Read()) { }
			if (reader.ReadState == ReadState.Error) throw new XmlException("Nothing more can be read before the end of the file.");
		}

		public static void Skip(XmlReader reader) { reader.Skip(); Advance(reader); }
		public static void SkipToFirstChild(XmlReader reader) { reader.Read(); Advance(reader); }

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, IXmlLineInfo lineInfo)
		{
			AddMessage(serializationContext.Result, serializationContext.Location, kind, message, lineInfo?.LineNumber ?? 0, lineInfo?.LinePosition ?? 0);
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, Exception exception, params KeyValuePair<string, object>[] data)
		{
			var xml = exception as XmlException;
			AddMessage(serializationContext.Result, serializationContext.Location, kind, exception.Message, xml?.LineNumber ?? 0, xml?.LinePosition ?? 0);
		}

		public static void AddMessage(SerializationResult serializationResult, string location, SerializationMessageKind kind, string message, int line, int column)
		{
			serializationResult.Add(new SerializationMessage(kind, message, location, line, column));
		}

		public static void AddValidationMessage(SerializationResult serializationResult, ValidationMessage validationMessage)
		{
			var kind = validationMessage.Type == ViolationType.Error ? SerializationMessageKind.Error : validationMessage.Type == ViolationType.Warning ? SerializationMessageKind.Warning : SerializationMessageKind.Info;
			AddMessage(serializationResult, validationMessage.File, kind, validationMessage.Description, validationMessage.Line, validationMessage.Column);
		}

		public static string GetElementName(ModelElement element)
		{
			var name = element.GetDomainClass().NameDomainProperty?.GetValue(element) as string;
			return string.IsNullOrEmpty(name) ? element.GetDomainClass().Name + " " + element.Id.ToString("D") : name;
		}

		public static bool TryGetValue<T>(SerializationContext serializationContext, string value, out T result)
		{
			result = default(T);
			try
			{
				result = typeof(T) == typeof(string) ? (T)(object)value : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
				return true;
			}
			catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException || e is InvalidCastException || e.InnerException is FormatException)
			{
				return false;
			}
		}

		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			return value is string s ? s : TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		public static IEnumerable<string> GetNamespacesFromCurrentNode(XmlReader reader)
		{
			var result = new List<string>();
			if (reader.MoveToFirstAttribute())
			{
				do
				{
					if (reader.Prefix == "xmlns" || reader.Name == "xmlns") result.Add(reader.Value);
				} while (reader.MoveToNextAttribute());
				reader.MoveToElement();
			}
			return result;
		}

		public static void WriteDomainModelNamespaces(DomainXmlSerializerDirectory directory, XmlWriter writer, string targetNamespace)
		{
			int i = 0;
			foreach (var ns in directory.Namespaces)
				if (ns.TargetNamespace != targetNamespace) writer.WriteAttributeString("xmlns", "dm" + i++, null, ns.TargetNamespace);
		}

		public static void WriteExtensions(SerializationContext serializationContext, XmlWriter writer, IEnumerable<ExtensionElement> extensions)
		{
			var list = extensions.ToList();
			if (list.Count == 0) return;
			writer.WriteStartElement(ExtensionsElement);
			foreach (var e in list) serializationContext.Directory.GetSerializer(e.GetDomainClass().Id)?.Write(serializationContext, e, writer);
			writer.WriteEndElement();
		}

		public static void ReadExtensions(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (reader.IsEmptyElement) { Skip(reader); return; }
			SkipToFirstChild(reader);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				var serializer = serializationContext.Directory.Of(partition, c => c.IsDerivedFrom(ExtensionElement.DomainClassId)).FirstOrDefault(s => s.XmlTagName == reader.LocalName);
				var element = serializer?.TryCreateInstance(serializationContext, reader, partition);
				if (element != null) serializer.Read(serializationContext, element, reader);
				else Skip(reader);
			}
			Skip(reader);
		}
	}
}
