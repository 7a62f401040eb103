// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): the store, partitions, element directory and
// factory, transactions with rollback, rules fired at commit as their RuleOn attributes say, and store events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public class Store : IServiceProvider, IDisposable
	{
		readonly IServiceProvider serviceProvider;
		internal readonly List<ModelElement> elements = new List<ModelElement>();
		readonly Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
		readonly List<Tuple<ElementLink, DomainRoleInfo, Moniker>> pendingMonikers = new List<Tuple<ElementLink, DomainRoleInfo, Moniker>>();

		public Store(IServiceProvider serviceProvider, params Type[] domainModelTypes)
		{
			this.serviceProvider = serviceProvider;
			TransactionManager = new TransactionManager(this);
			DefaultPartition = new Partition(this);
			ElementDirectory = new ElementDirectory(this, null);
			SerializerDirectory = new DomainXmlSerializerDirectory(this);
			LoadDomainModels(domainModelTypes);
		}

		public Store(params Type[] domainModelTypes) : this(null, domainModelTypes) { }

		public DomainDataDirectory DomainDataDirectory { get; } = new DomainDataDirectory();
		public ElementDirectory ElementDirectory { get; }
		public ElementFactory ElementFactory { get { return new ElementFactory(this); } }
		public Partition DefaultPartition { get; }
		public Dictionary<Guid, Partition> Partitions { get; } = new Dictionary<Guid, Partition>();
		public Dictionary<object, object> PropertyBag { get; } = new Dictionary<object, object>();
		public TransactionManager TransactionManager { get; }
		public RuleManager RuleManager { get; } = new RuleManager();
		public EventManagerDirectory EventManagerDirectory { get; } = new EventManagerDirectory();
		public DomainXmlSerializerDirectory SerializerDirectory { get; }
		public bool TransactionActive { get { return TransactionManager.InTransaction; } }
		public bool InSerializationTransaction { get { return TransactionActive && TransactionManager.CurrentTransaction.IsSerializing; } }
		public bool InUndoRedoOrRollback { get; private set; }
		public bool Disposed { get; private set; }

		public Partition DefaultPartitionForClass(Guid domainClassId) { return DefaultPartition; }
		public object GetService(Type serviceType) { return serviceProvider?.GetService(serviceType); }
		public void Dispose() { Disposed = true; elements.Clear(); }

		public void LoadDomainModels(params Type[] domainModelTypes)
		{
			foreach (var type in domainModelTypes) Load(type);
		}

		void Load(Type type)
		{
			if (DomainDataDirectory.FindModel(type) != null) return;
			if (type != typeof(CoreDomainModel)) Load(typeof(CoreDomainModel));
			foreach (DependsOnDomainModelAttribute d in type.GetCustomAttributes(typeof(DependsOnDomainModelAttribute), true))
				Load(d.ExtendedDomainModelType);
			DomainDataDirectory.Add((DomainModel)Activator.CreateInstance(type, this), RuleManager);
		}

		public void AddMonikerResolver(Guid domainModelId, IMonikerResolver resolver) { resolvers[domainModelId] = resolver; }
		public IMonikerResolver FindMonikerResolver(Guid domainModelId) { return resolvers.TryGetValue(domainModelId, out var r) ? r : null; }

		internal void Record(Action undo)
		{
			if (!InUndoRedoOrRollback && TransactionActive) TransactionManager.CurrentTransaction.undo.Add(undo);
		}

		internal void AddElement(ModelElement element)
		{
			elements.Add(element);
			Record(() => { elements.Remove(element); element.IsDeleted = true; });
		}

		internal void RaiseAdded(ModelElement element) { Raise(new ElementAddedEventArgs(element), element); }

		internal void OnPropertyChanged(ModelElement element, DomainPropertyInfo property, object oldValue, object newValue)
		{
			if (element.initializing) return;
			Record(() => property.SetValue(element, oldValue));
			Raise(new ElementPropertyChangedEventArgs(element, property, oldValue, newValue), element);
		}

		internal void SetRolePlayer(ElementLink link, DomainRoleInfo role, ModelElement player, bool raise = true)
		{
			int i = role.Index;
			var old = link.players[i];
			if (old == player) return;
			Detach(link, i);
			link.players[i] = player;
			Attach(link, i, -1);
			Record(() => { Detach(link, i); link.players[i] = old; Attach(link, i, -1); });
			if (raise && old != null) Raise(new RolePlayerChangedEventArgs(link, role, old, player), link);
		}

		int Detach(ElementLink link, int i)
		{
			var player = link.players[i];
			if (player == null || !player.roleLinks.TryGetValue(link.relationship.DomainRoles[i].Id, out var list)) return -1;
			int index = list.IndexOf(link);
			list.Remove(link);
			return index;
		}

		void Attach(ElementLink link, int i, int index)
		{
			var player = link.players[i];
			if (player == null) return;
			var roleId = link.relationship.DomainRoles[i].Id;
			if (!player.roleLinks.TryGetValue(roleId, out var list)) player.roleLinks[roleId] = list = new List<ElementLink>();
			list.Insert(index < 0 || index > list.Count ? list.Count : index, link);
		}

		internal void MoveLink(ModelElement source, DomainRoleInfo role, ElementLink link, int newIndex)
		{
			var list = source.roleLinks[role.Id];
			int oldIndex = list.IndexOf(link);
			list.RemoveAt(oldIndex);
			list.Insert(newIndex, link);
			Record(() => { list.Remove(link); list.Insert(oldIndex, link); });
			Raise(new RolePlayerOrderChangedEventArgs(link, role, oldIndex, newIndex), link);
		}

		internal void AddPendingMoniker(ElementLink link, DomainRoleInfo role, Moniker moniker)
		{
			var entry = Tuple.Create(link, role, moniker);
			pendingMonikers.Add(entry);
			Record(() => pendingMonikers.Remove(entry));
		}

		internal void ResolveMonikers(SerializationContext context)
		{
			var pending = pendingMonikers.ToList();
			pendingMonikers.Clear();
			foreach (var entry in pending)
			{
				var link = entry.Item1;
				var moniker = entry.Item3;
				if (link.IsDeleted) continue;
				var classInfo = DomainDataDirectory.FindDomainClass(moniker.DomainClassId);
				var resolver = (classInfo == null ? null : FindMonikerResolver(classInfo.DomainModel.Id)) ?? resolvers.Values.FirstOrDefault();
				var simple = resolver as SimpleMonikerResolver;
				var target = resolver == null ? null : simple != null ? simple.Resolve(moniker, context) : resolver.ResolveMoniker(moniker);
				int i = entry.Item2.Index;
				if (target == null)
				{
					simple?.Unresolved(context?.Result, moniker);
					link.Delete();
				}
				else if (!link.relationship.AllowsDuplicates && link.players[1 - i] != null && target.LinksOf(entry.Item2.Id)
					.Any(l => l.GetType() == link.GetType() && l.players[1 - i] == link.players[1 - i]))
				{
					simple?.DuplicateLink(context?.Result, moniker);
					link.Delete();
				}
				else SetRolePlayer(link, entry.Item2, target, false);
			}
		}

		internal void Delete(ModelElement root, params Guid[] rolesToNotPropagate)
		{
			if (root.IsDeleted || root.IsDeleting) return;
			var roots = new List<ModelElement> { root };
			var filters = DomainDataDirectory.models.Select(m => m.Instance.GetClosureFilter(ClosureType.DeleteClosure, roots)).Where(f => f != null).ToList();
			var set = new List<ModelElement>();
			var seen = new HashSet<ModelElement>();
			var todo = new Stack<ModelElement>();
			todo.Push(root);
			while (todo.Count > 0)
			{
				var e = todo.Pop();
				if (!seen.Add(e)) continue;
				set.Add(e);
				foreach (var link in DomainRoleInfo.GetAllElementLinks(e)) todo.Push(link);
				if (e is ElementLink l)
					for (int i = 0; i < 2; i++)
						if (l.players[i] != null && !seen.Contains(l.players[i]) && !rolesToNotPropagate.Contains(l.relationship.DomainRoles[i].Id) && ElementWalker.Decide(filters.Select(f => f.ShouldVisitRolePlayer(null, e, l, l.relationship.DomainRoles[i], l.players[i]))))
							todo.Push(l.players[i]);
			}
			foreach (var e in set) e.IsDeleting = true;
			foreach (var link in set.OfType<ElementLink>())
				for (int i = 0; i < 2; i++)
				{
					int index = Detach(link, i), k = i;
					var l = link;
					Record(() => Attach(l, k, index));
				}
			foreach (var e in set)
			{
				elements.Remove(e);
				e.IsDeleting = false;
				e.IsDeleted = true;
				var x = e;
				Record(() => { elements.Add(x); x.IsDeleted = false; });
				Raise(new ElementDeletedEventArgs(e), e);
			}
		}

		internal void Raise(ElementEventArgs e, ModelElement subject)
		{
			if (InUndoRedoOrRollback) return;
			var tx = TransactionManager.CurrentTransaction;
			foreach (var rule in RuleManager.Matching(e, subject))
			{
				if (tx == null || rule.FireTime == TimeToFire.Inline) rule.Fire(e);
				else (rule.FireTime == TimeToFire.LocalCommit ? tx.local : tx.topLevel).Add(Tuple.Create(rule, e));
			}
			if (tx == null) EventManagerDirectory.Raise(e);
			else tx.events.Add(e);
		}

		internal void RunUndo(List<Action> undo)
		{
			InUndoRedoOrRollback = true;
			try { for (int i = undo.Count - 1; i >= 0; i--) undo[i](); }
			finally { InUndoRedoOrRollback = false; }
		}

		internal bool HasPendingMonikers { get { return pendingMonikers.Count > 0; } }
	}

	public sealed class Partition
	{
		public Partition(Store store)
		{
			Store = store;
			Id = Guid.NewGuid();
			ElementDirectory = new ElementDirectory(store, this);
			store.Partitions[Id] = this;
		}
		public Guid Id { get; }
		public Store Store { get; }
		public DomainDataDirectory DomainDataDirectory { get { return Store.DomainDataDirectory; } }
		public ElementDirectory ElementDirectory { get; }
	}

	public sealed class ElementDirectory
	{
		readonly Store store;
		readonly Partition partition;
		internal ElementDirectory(Store store, Partition partition) { this.store = store; this.partition = partition; }
		IEnumerable<ModelElement> All { get { return store.elements.Where(e => partition == null || e.Partition == partition); } }

		public ReadOnlyCollection<ModelElement> AllElements { get { return All.ToList().AsReadOnly(); } }
		public ModelElement FindElement(Guid id) { return All.FirstOrDefault(e => e.Id == id); }
		public ReadOnlyCollection<ModelElement> FindElements(Guid domainClassId) { return FindElements(domainClassId, true); }
		public ReadOnlyCollection<ModelElement> FindElements(Guid domainClassId, bool includeDerivedTypes)
		{
			return All.Where(e => includeDerivedTypes ? e.GetDomainClass().IsDerivedFrom(domainClassId) : e.GetDomainClass().Id == domainClassId).ToList().AsReadOnly();
		}
		public ReadOnlyCollection<T> FindElements<T>() where T : ModelElement { return All.OfType<T>().ToList().AsReadOnly(); }
	}

	public sealed class ElementFactory
	{
		public static readonly Guid IdPropertyAssignment = new Guid("76c3a1a4-0c8e-4b0e-8d1c-2b7f9a6c0d01");
		public const string IdAttributeFixedName = "Id";
		public const string IdFormatString = "D";
		readonly Store store;
		internal ElementFactory(Store store) { this.store = store; }

		public ModelElement CreateElement(Guid domainClassId, params PropertyAssignment[] propertyAssignments)
		{
			var info = store.DomainDataDirectory.GetDomainClass(domainClassId);
			return info.DomainModel.Instance.CreateElement(store.DefaultPartitionForClass(domainClassId), info.ImplementationClass, propertyAssignments);
		}
	}

	public sealed class TransactionContext
	{
		public Dictionary<object, object> ContextInfo { get; } = new Dictionary<object, object>();
		public void Add(object key, object value) { ContextInfo[key] = value; }
	}

	public sealed class TransactionManager
	{
		readonly Store store;
		internal readonly Stack<Transaction> stack = new Stack<Transaction>();
		internal TransactionManager(Store store) { this.store = store; }

		public Transaction CurrentTransaction { get { return stack.Count > 0 ? stack.Peek() : null; } }
		public bool InTransaction { get { return stack.Count > 0; } }
		public Transaction BeginTransaction() { return BeginTransaction(string.Empty); }
		public Transaction BeginTransaction(string transactionName) { return BeginTransaction(transactionName, false); }
		public Transaction BeginTransaction(string transactionName, bool isSerializing) { return BeginTransaction(transactionName, isSerializing, null); }
		public Transaction BeginTransaction(string transactionName, bool isSerializing, TransactionContext context)
		{
			var t = new Transaction(store, CurrentTransaction, transactionName, isSerializing, context ?? new TransactionContext());
			stack.Push(t);
			return t;
		}
	}

	public sealed class Transaction : IDisposable
	{
		readonly Store store;
		readonly bool serializing;
		internal readonly List<Action> undo = new List<Action>();
		internal readonly List<Tuple<RuleRegistration, ElementEventArgs>> local = new List<Tuple<RuleRegistration, ElementEventArgs>>();
		internal readonly List<Tuple<RuleRegistration, ElementEventArgs>> topLevel = new List<Tuple<RuleRegistration, ElementEventArgs>>();
		internal readonly List<ElementEventArgs> events = new List<ElementEventArgs>();

		internal Transaction(Store store, Transaction parent, string name, bool isSerializing, TransactionContext context)
		{
			this.store = store;
			Parent = parent;
			Name = name;
			serializing = isSerializing;
			Context = context;
			IsActive = true;
		}

		public string Name { get; }
		public Transaction Parent { get; }
		public Store Store { get { return store; } }
		public TransactionContext Context { get; }
		public bool IsActive { get; private set; }
		public bool IsSerializing { get { return serializing || (Parent != null && Parent.IsSerializing); } }
		public bool HasPendingChanges { get { return undo.Count > 0; } }
		public Transaction TopLevelTransaction { get { return Parent == null ? this : Parent.TopLevelTransaction; } }

		static void Fire(List<Tuple<RuleRegistration, ElementEventArgs>> queue)
		{
			var batch = queue.OrderBy(q => q.Item1.Priority).ToList();
			queue.Clear();
			foreach (var q in batch)
				if (q.Item1.Enabled) q.Item1.Fire(q.Item2);
		}

		public void Commit()
		{
			if (!IsActive) throw new InvalidOperationException("The transaction is not active.");
			while (local.Count > 0) Fire(local);
			if ((serializing || Parent == null) && store.HasPendingMonikers)
				store.ResolveMonikers(Context.ContextInfo.TryGetValue(SerializationContext.TransactionContextKey, out var c) ? c as SerializationContext : null);
			if (Parent == null)
			{
				while (local.Count > 0 || topLevel.Count > 0)
				{
					Fire(local);
					Fire(topLevel);
				}
			}
			else
			{
				Parent.topLevel.AddRange(topLevel);
				Parent.undo.AddRange(undo);
				Parent.events.AddRange(events);
			}
			End();
			if (Parent == null)
				foreach (var e in events) store.EventManagerDirectory.Raise(e);
		}

		public void Rollback()
		{
			if (!IsActive) return;
			store.RunUndo(undo);
			End();
		}

		void End()
		{
			IsActive = false;
			if (store.TransactionManager.stack.Count > 0 && store.TransactionManager.stack.Peek() == this) store.TransactionManager.stack.Pop();
		}

		public void Dispose() { if (IsActive) Rollback(); }
	}

	public abstract class ElementEventArgs : EventArgs
	{
		protected ElementEventArgs(ModelElement element) { ModelElement = element; }
		public ModelElement ModelElement { get; }
	}

	public sealed class ElementAddedEventArgs : ElementEventArgs
	{
		public ElementAddedEventArgs(ModelElement element) : base(element) { }
	}

	public sealed class ElementDeletedEventArgs : ElementEventArgs
	{
		public ElementDeletedEventArgs(ModelElement element) : base(element) { }
	}

	public sealed class ElementPropertyChangedEventArgs : ElementEventArgs
	{
		public ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo property, object oldValue, object newValue) : base(element)
		{ DomainProperty = property; OldValue = oldValue; NewValue = newValue; }
		public DomainPropertyInfo DomainProperty { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

	public sealed class RolePlayerChangedEventArgs : ElementEventArgs
	{
		/// <summary>
		/// oldRolePlayer is dropped in this stub, unlike the DSL Tools class, which exposes it as
		/// OldRolePlayer.
		/// </summary>
		public RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo role, ModelElement oldRolePlayer, ModelElement newRolePlayer) : base(link)
		{ DomainRole = role; NewRolePlayer = newRolePlayer; }
		public ElementLink ElementLink { get { return (ElementLink)ModelElement; } }
		public DomainRoleInfo DomainRole { get; }
		public DomainRelationshipInfo DomainRelationship { get { return DomainRole.DomainRelationship; } }
		public ModelElement NewRolePlayer { get; }
	}

	public sealed class RolePlayerOrderChangedEventArgs : ElementEventArgs
	{
		/// <summary>
		/// oldOrdinal and newOrdinal are dropped in this stub, unlike the DSL Tools class, which
		/// exposes them as OldOrdinal and NewOrdinal.
		/// </summary>
		public RolePlayerOrderChangedEventArgs(ElementLink link, DomainRoleInfo sourceRole, int oldOrdinal, int newOrdinal) : base(link)
		{ SourceDomainRole = sourceRole; }
		public ElementLink Link { get { return (ElementLink)ModelElement; } }
		public DomainRoleInfo SourceDomainRole { get; }
		public DomainRoleInfo CounterpartDomainRole { get { return SourceDomainRole.OppositeDomainRole; } }
		public ModelElement CounterpartRolePlayer { get { return Link.players[CounterpartDomainRole.Index]; } }
		public DomainRelationshipInfo DomainRelationship { get { return SourceDomainRole.DomainRelationship; } }
	}

	public abstract class Rule
	{
	}

	public abstract class AddRule : Rule
	{
		public virtual void ElementAdded(ElementAddedEventArgs e) { }
	}

	public abstract class DeleteRule : Rule
	{
		public virtual void ElementDeleted(ElementDeletedEventArgs e) { }
	}

	public abstract class ChangeRule : Rule
	{
		public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e) { }
	}

	public abstract class RolePlayerChangeRule : Rule
	{
		public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { }
	}

	public abstract class RolePlayerPositionChangeRule : Rule
	{
		public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e) { }
	}

	internal sealed class RuleRegistration
	{
		internal Rule Rule;
		internal Type On;
		internal TimeToFire FireTime;
		internal int Priority;
		internal bool Enabled;

		internal bool Handles(ElementEventArgs e)
		{
			switch (e)
			{
				case ElementAddedEventArgs _: return Rule is AddRule;
				case ElementDeletedEventArgs _: return Rule is DeleteRule;
				case ElementPropertyChangedEventArgs _: return Rule is ChangeRule;
				case RolePlayerChangedEventArgs _: return Rule is RolePlayerChangeRule;
				default: return Rule is RolePlayerPositionChangeRule;
			}
		}

		internal void Fire(ElementEventArgs e)
		{
			switch (e)
			{
				case ElementAddedEventArgs a: ((AddRule)Rule).ElementAdded(a); break;
				case ElementDeletedEventArgs d: ((DeleteRule)Rule).ElementDeleted(d); break;
				case ElementPropertyChangedEventArgs c: ((ChangeRule)Rule).ElementPropertyChanged(c); break;
				case RolePlayerChangedEventArgs r: ((RolePlayerChangeRule)Rule).RolePlayerChanged(r); break;
				case RolePlayerOrderChangedEventArgs o: ((RolePlayerPositionChangeRule)Rule).RolePlayerPositionChanged(o); break;
			}
		}
	}

	public sealed class RuleManager
	{
		readonly List<RuleRegistration> rules = new List<RuleRegistration>();

		internal void Register(Type ruleType)
		{
			if (ruleType.IsAbstract || rules.Any(r => r.Rule.GetType() == ruleType)) return;
			var rule = (Rule)Activator.CreateInstance(ruleType, true);
			foreach (RuleOnAttribute a in ruleType.GetCustomAttributes(typeof(RuleOnAttribute), false))
				rules.Add(new RuleRegistration { Rule = rule, On = a.TypeRuleOn, FireTime = a.FireTime, Priority = a.Priority, Enabled = !a.InitiallyDisabled });
		}

		internal IEnumerable<RuleRegistration> Matching(ElementEventArgs e, ModelElement subject)
		{
			return rules.Where(r => r.Enabled && r.On.IsInstanceOfType(subject) && r.Handles(e)).ToList();
		}

		public void EnableRule(Type ruleType) { foreach (var r in rules.Where(r => r.Rule.GetType() == ruleType)) r.Enabled = true; }
		public void DisableRule(Type ruleType) { foreach (var r in rules.Where(r => r.Rule.GetType() == ruleType)) r.Enabled = false; }
	}

	public sealed class EventManager<T> where T : EventArgs
	{
		readonly List<EventHandler<T>> handlers = new List<EventHandler<T>>();
		public void Add(EventHandler<T> handler) { handlers.Add(handler); }
		public void Add(DomainClassInfo domainClass, EventHandler<T> handler)
		{
			handlers.Add((sender, e) => { if (domainClass.ImplementationClass.IsInstanceOfType(((ElementEventArgs)(object)e).ModelElement)) handler(sender, e); });
		}
		public void Remove(EventHandler<T> handler) { handlers.Remove(handler); }
		internal void Raise(object sender, EventArgs e) { if (e is T t) foreach (var h in handlers.ToList()) h(sender, t); }
	}

	public sealed class EventManagerDirectory
	{
		public EventManager<ElementAddedEventArgs> ElementAdded { get; } = new EventManager<ElementAddedEventArgs>();
		public EventManager<ElementDeletedEventArgs> ElementDeleted { get; } = new EventManager<ElementDeletedEventArgs>();
		public EventManager<ElementPropertyChangedEventArgs> ElementPropertyChanged { get; } = new EventManager<ElementPropertyChangedEventArgs>();
		public EventManager<RolePlayerChangedEventArgs> RolePlayerChanged { get; } = new EventManager<RolePlayerChangedEventArgs>();
		public EventManager<RolePlayerOrderChangedEventArgs> RolePlayerOrderChanged { get; } = new EventManager<RolePlayerOrderChangedEventArgs>();

		internal void Raise(ElementEventArgs e)
		{
			var store = e.ModelElement.Store;
			ElementAdded.Raise(store, e);
			ElementDeleted.Raise(store, e);
			ElementPropertyChanged.Raise(store, e);
			RolePlayerChanged.Raise(store, e);
			RolePlayerOrderChanged.Raise(store, e);
		}
	}
}
