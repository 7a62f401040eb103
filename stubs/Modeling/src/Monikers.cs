// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): monikers (references by qualified name read
// from a file) and their resolution at the commit of the serialization transaction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.VisualStudio.Modeling
{
	public interface IMonikerResolver
	{
		ModelElement ResolveMoniker(Moniker moniker);
	}

	public sealed class MonikerKey
	{
		/// <summary>
		/// domainRelationshipId is dropped in this stub, unlike the DSL Tools MonikerKey, which
		/// keeps it as DomainRelationshipId.
		/// </summary>
		public MonikerKey(string monikerName, Guid domainRelationshipId, Guid domainClassId, Store store)
		{ MonikerName = monikerName; DomainClassId = domainClassId; Store = store; }
		public string MonikerName { get; }
		public Guid DomainClassId { get; }
		public Store Store { get; }
	}

	public sealed class Moniker
	{
		public Moniker(MonikerKey key, Store store) { Key = key; Store = store; }
		public MonikerKey Key { get; }
		public Store Store { get; }
		public string MonikerName { get { return Key.MonikerName; } }
		public Guid DomainClassId { get { return Key.DomainClassId; } }
		public string Location { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
	}

	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element) : base(moniker) { Moniker = moniker; Element = element; }
		public string Moniker { get; }
		public ModelElement Element { get; }
	}

	public abstract class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		public const string PathSeparator = "/";
		public const string RootLabel = "";
		public const string MonikerNameDelimiter = "/";
		public const string FullyQualifiedTagFormat = "/{0}/{1}";
		public const string PartiallyQualifiedTagFormat = "{0}/{1}";
		public const string QualifiedTagFormat = "{0}/{1}";

		protected SimpleMonikerResolver(Store store) { Store = store; }
		public Store Store { get; }
		protected bool IsDisposed { get; private set; }
		public void Dispose() { IsDisposed = true; }

		public static bool IsFullyQualified(string moniker) { return moniker != null && moniker.StartsWith(PathSeparator, StringComparison.Ordinal); }

		static string Normalize(string name) { return Regex.Replace(name ?? string.Empty, @"[/\\]+", "/").TrimStart('.', '/').TrimEnd('/'); }

		protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo) { return true; }
		protected virtual string CalculateQualifiedName(ModelElement element) { return string.Empty; }
		protected virtual string UnresolvedMonikerExceptionMessage { get { return "Moniker '{0}' could not be resolved."; } }
		protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			throw new AmbiguousMonikerException(moniker, element2);
		}

		readonly Dictionary<string, ModelElement> processed = new Dictionary<string, ModelElement>();

		public void ProcessAddedElement(ModelElement element)
		{
			if (!CanBeMonikerized(element.GetDomainClass())) return;
			var name = Normalize(CalculateQualifiedName(element));
			if (name.Length == 0) return;
			if (processed.TryGetValue(name, out var other) && other != element) throw new AmbiguousMonikerException(name, other);
			processed[name] = element;
		}

		public void Reset() { processed.Clear(); }

		public ModelElement ResolveMoniker(Moniker moniker) { return Resolve(moniker, null); }

		internal ModelElement Resolve(Moniker moniker, SerializationContext context)
		{
			var name = Normalize(moniker.MonikerName);
			var matches = Store.ElementDirectory.FindElements(moniker.DomainClassId, true)
				.Where(e => CanBeMonikerized(e.GetDomainClass()) && Normalize(CalculateQualifiedName(e)) == name).ToList();
			if (matches.Count > 1) OnAmbiguousMoniker(context, moniker.MonikerName, matches[0], matches[1]);
			return matches.FirstOrDefault();
		}

		internal void Unresolved(SerializationResult result, Moniker moniker)
		{
			if (result == null) throw new InvalidOperationException(string.Format(UnresolvedMonikerExceptionMessage ?? "{0}", moniker.MonikerName));
			OnUnresolvedMoniker(result, moniker);
		}

		internal void DuplicateLink(SerializationResult result, Moniker moniker) { OnMonikerResolvedToDuplicateLink(result, moniker); }
	}
}
