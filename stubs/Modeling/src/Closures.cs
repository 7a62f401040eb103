// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): element walkers, copy/delete closures,
// element groups and their prototypes, and the merge of a prototype into a target element (the toolbox's drop).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public interface IElementVisitorFilter
	{
		VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship);
		VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer);
	}

	public interface IElementVisitor
	{
		void StartTraverse(ElementWalker walker);
		bool Visit(ElementWalker walker, ModelElement element);
		void EndTraverse(ElementWalker walker);
	}

	public class ElementWalker
	{
		readonly IElementVisitor visitor;
		readonly IElementVisitorFilter filter;
		readonly bool includeLinks;

		public ElementWalker(IElementVisitor visitor, IElementVisitorFilter filter, bool includeLinks)
		{
			this.visitor = visitor; this.filter = filter; this.includeLinks = includeLinks;
		}

		internal static bool Decide(IEnumerable<VisitorFilterResult> results)
		{
			var list = results.ToList();
			return list.Contains(VisitorFilterResult.Yes) && !list.Contains(VisitorFilterResult.Never);
		}

		public void DoTraverse(ModelElement rootElement)
		{
			visitor.StartTraverse(this);
			var seen = new HashSet<ModelElement>();
			Walk(rootElement, seen);
			visitor.EndTraverse(this);
		}

		void Walk(ModelElement element, HashSet<ModelElement> seen)
		{
			if (!seen.Add(element) || !visitor.Visit(this, element)) return;
			foreach (var pair in element.roleLinks.ToList())
				foreach (var link in pair.Value.ToList())
				{
					var role = element.Store.DomainDataDirectory.GetDomainRole(pair.Key);
					if (filter.ShouldVisitRelationship(this, element, role, link.relationship, link) != VisitorFilterResult.Yes) continue;
					if (includeLinks && seen.Add(link)) visitor.Visit(this, link);
					var opposite = role.OppositeDomainRole;
					var target = link.players[opposite.Index];
					if (target != null && filter.ShouldVisitRolePlayer(this, element, link, opposite, target) == VisitorFilterResult.Yes)
						Walk(target, seen);
				}
		}
	}

	public class DepthFirstElementWalker : ElementWalker
	{
		public DepthFirstElementWalker(IElementVisitor visitor, IElementVisitorFilter filter, bool includeLinks) : base(visitor, filter, includeLinks) { }
	}

	public class EmbeddingVisitorFilter : IElementVisitorFilter
	{
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return sourceRoleInfo.IsEmbedding ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole.IsEmbedded ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	public class ChainingElementVisitorFilter : IElementVisitorFilter
	{
		readonly List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();
		public void AddFilter(IElementVisitorFilter filter) { filters.Add(filter); }

		static VisitorFilterResult Chain(IEnumerable<VisitorFilterResult> results)
		{
			var list = results.ToList();
			return list.Contains(VisitorFilterResult.Never) ? VisitorFilterResult.Never : list.Contains(VisitorFilterResult.Yes) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return Chain(filters.Select(f => f.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, domainRelationshipInfo, targetRelationship)));
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return Chain(filters.Select(f => f.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetDomainRole, targetRolePlayer)));
		}
	}

	public class CopyClosureFilter : IElementVisitorFilter
	{
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return sourceRoleInfo.PropagatesCopy != PropagatesCopyOption.DoNotPropagateCopy || sourceRoleInfo.IsEmbedding ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			var source = targetDomainRole.OppositeDomainRole;
			return source.PropagatesCopy == PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer || source.IsEmbedding ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	public class CoreCopyClosure : CopyClosureFilter
	{
	}

	public class CoreDeleteClosure : IElementVisitorFilter
	{
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole.PropagatesDelete ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	[Serializable]
	public class ProtoElementBase
	{
		internal ProtoElementBase(Guid domainClassId) { DomainClassId = domainClassId; }
		public Guid DomainClassId { get; }
		internal readonly Dictionary<Guid, object> Values = new Dictionary<Guid, object>();
		internal int[] Ends;
	}

	[Serializable]
	public class ElementGroupPrototype
	{
		internal readonly List<ProtoElementBase> protoElements = new List<ProtoElementBase>();
		internal readonly List<int> roots = new List<int>();
		[NonSerialized] readonly Store store;

		internal ElementGroupPrototype(ElementGroup group)
		{
			store = group.Partition.Store;
			var index = group.elements.Select((e, i) => new { e, i }).ToDictionary(x => x.e, x => x.i);
			foreach (var e in group.elements)
			{
				var proto = new ProtoElementBase(e.GetDomainClass().Id);
				foreach (var p in e.GetDomainClass().AllDomainProperties.Where(p => p.Kind == DomainPropertyKind.Normal))
					proto.Values[p.Id] = p.GetValue(e);
				if (e is ElementLink l)
					proto.Ends = l.players.Select(x => x != null && index.TryGetValue(x, out var i) ? i : -1).ToArray();
				protoElements.Add(proto);
			}
			roots.AddRange(group.roots.Select(r => index[r]));
		}

		public Store Store { get { return store; } }
		public ReadOnlyCollection<ProtoElementBase> RootProtoElements { get { return roots.Select(i => protoElements[i]).ToList().AsReadOnly(); } }
	}

	public class ElementGroup
	{
		internal readonly List<ModelElement> elements = new List<ModelElement>();
		internal readonly List<ModelElement> roots = new List<ModelElement>();

		public ElementGroup(Partition partition) { Partition = partition; }
		public ElementGroup(Store store) : this(store.DefaultPartition) { }

		public Partition Partition { get; }
		public ReadOnlyCollection<ModelElement> Elements { get { return elements.AsReadOnly(); } }
		public ReadOnlyCollection<ModelElement> RootElements { get { return roots.AsReadOnly(); } }

		public void Add(ModelElement element) { if (!elements.Contains(element)) elements.Add(element); }
		public void MarkAsRoot(ModelElement element) { Add(element); if (!roots.Contains(element)) roots.Add(element); }

		public ElementGroup AddGraph(ModelElement rootElement, bool isRoot)
		{
			if (isRoot) MarkAsRoot(rootElement);
			var filters = Partition.Store.DomainDataDirectory.models.Select(m => m.Instance.GetClosureFilter(ClosureType.CopyClosure, new[] { rootElement })).Where(f => f != null);
			var chain = new ChainingElementVisitorFilter();
			foreach (var f in filters) chain.AddFilter(f);
			new ElementWalker(new GroupVisitor(this), chain, true).DoTraverse(rootElement);
			return this;
		}

		public ElementGroupPrototype CreatePrototype() { return new ElementGroupPrototype(this); }

		sealed class GroupVisitor : IElementVisitor
		{
			readonly ElementGroup group;
			internal GroupVisitor(ElementGroup group) { this.group = group; }
			public void StartTraverse(ElementWalker walker) { }
			public void EndTraverse(ElementWalker walker) { }
			public bool Visit(ElementWalker walker, ModelElement element) { group.Add(element); return true; }
		}
	}

	public class ElementOperations
	{
		public ElementOperations(IServiceProvider serviceProvider, Partition partition) { ServiceProvider = serviceProvider; Partition = partition; }
		public IServiceProvider ServiceProvider { get; }
		public Partition Partition { get; }

		public virtual bool CanMerge(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype)
		{
			return elementGroupPrototype.RootProtoElements.All(r => targetElement.CallCanMerge(r, elementGroupPrototype));
		}

		public bool CanMergeElementGroupPrototype(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype) { return CanMerge(targetElement, elementGroupPrototype); }

		public virtual ElementGroup MergeElementGroupPrototype(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype)
		{
			var partition = targetElement.Partition;
			var directory = partition.DomainDataDirectory;
			var group = new ElementGroup(partition);
			var created = new ModelElement[elementGroupPrototype.protoElements.Count];
			for (int pass = 0; pass < 2; pass++)
				for (int i = 0; i < created.Length; i++)
				{
					var proto = elementGroupPrototype.protoElements[i];
					if ((proto.Ends != null) != (pass == 1) || (pass == 1 && proto.Ends.Any(x => x < 0))) continue;
					var info = directory.GetDomainClass(proto.DomainClassId);
					var props = proto.Values.Select(v => new PropertyAssignment(v.Key, v.Value)).ToArray();
					created[i] = info is DomainRelationshipInfo rel
						? rel.CreateLink(partition, rel.DomainRoles.Select((r, k) => new RoleAssignment(r.Id, created[proto.Ends[k]])).ToArray(), props)
						: info.DomainModel.Instance.CreateElement(partition, info.ImplementationClass, props);
					group.Add(created[i]);
				}
			foreach (var r in elementGroupPrototype.roots) group.MarkAsRoot(created[r]);
			MergeElementGroup(targetElement, group);
			return group;
		}

		public virtual void MergeElementGroup(ModelElement targetElement, ElementGroup elementGroup)
		{
			foreach (var root in elementGroup.RootElements) targetElement.CallMergeRelate(root, elementGroup);
			foreach (var element in elementGroup.Elements)
				if (element.GetDomainClass().NameDomainProperty?.GetValue(element) as string == string.Empty) DomainClassInfo.SetUniqueName(element);
		}
	}
}
