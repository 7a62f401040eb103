// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): model elements, links, property handlers
// and the live collections of linked elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	[DomainObjectId("4a1ed6e4-5ab9-4d7e-a9b3-b0dfa7e8ae3a")]
	public abstract class ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("4a1ed6e4-5ab9-4d7e-a9b3-b0dfa7e8ae3a");
		internal readonly Dictionary<Guid, List<ElementLink>> roleLinks = new Dictionary<Guid, List<ElementLink>>();
		internal bool initializing;

		/// <summary>
		/// Unlike the DSL Tools runtime, which throws when an element is created outside an open
		/// transaction, this stub creates the element without checking for a transaction.
		/// </summary>
		protected ModelElement(Partition partition, params PropertyAssignment[] propertyAssignments)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			Partition = partition;
			Id = Guid.NewGuid();
			var assignments = propertyAssignments ?? new PropertyAssignment[0];
			foreach (var a in assignments)
				if (a.PropertyId == ElementFactory.IdPropertyAssignment) Id = (Guid)a.Value;
			Store.AddElement(this);
			initializing = true;
			foreach (var a in assignments)
				if (a.PropertyId != ElementFactory.IdPropertyAssignment)
					Store.DomainDataDirectory.GetDomainProperty(a.PropertyId).SetValue(this, a.Value);
			initializing = false;
			if (!(this is ElementLink)) Store.RaiseAdded(this);
		}

		public Guid Id { get; private set; }
		public Partition Partition { get; internal set; }
		public Store Store { get { return Partition.Store; } }
		public bool IsDeleted { get; internal set; }
		public bool IsDeleting { get; internal set; }
		public bool IsActive { get { return !IsDeleted && !IsDeleting; } }

		public DomainClassInfo GetDomainClass() { return Store.DomainDataDirectory.GetDomainClass(GetType()); }

		internal IEnumerable<ElementLink> LinksOf(Guid roleId)
		{
			return roleLinks.TryGetValue(roleId, out var list) ? list : Enumerable.Empty<ElementLink>();
		}

		public void Delete() { Store.Delete(this); }
		public void Delete(params Guid[] domainRolesToNotPropagate) { Store.Delete(this, domainRolesToNotPropagate); }

		public TCollection GetRoleCollection<TCollection, TElement>(Guid domainRoleId)
			where TCollection : ReadOnlyLinkedElementCollection<TElement> where TElement : ModelElement
		{
			return GetRoleCollection<TCollection, TElement>(this, domainRoleId);
		}

		public static TCollection GetRoleCollection<TCollection, TElement>(ModelElement element, Guid domainRoleId)
			where TCollection : ReadOnlyLinkedElementCollection<TElement> where TElement : ModelElement
		{
			return (TCollection)Activator.CreateInstance(typeof(TCollection), element, domainRoleId);
		}

		protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype) { return false; }
		protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup) { }
		protected virtual void MergeDisconnect(ModelElement sourceElement) { }
		internal bool CallCanMerge(ProtoElementBase root, ElementGroupPrototype prototype) { return CanMerge(root, prototype); }
		internal void CallMergeRelate(ModelElement source, ElementGroup group) { MergeRelate(source, group); }
		internal void CallMergeDisconnect(ModelElement source) { MergeDisconnect(source); }
	}

	[DomainObjectId("9e9f8b44-0ed3-4bd6-9d83-8a55ec3ac3a0")]
	public abstract class ElementLink : ModelElement
	{
		public static readonly new Guid DomainClassId = new Guid("9e9f8b44-0ed3-4bd6-9d83-8a55ec3ac3a0");
		internal readonly ModelElement[] players = new ModelElement[2];
		internal DomainRelationshipInfo relationship;

		protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, null) { }

		protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			relationship = (DomainRelationshipInfo)GetDomainClass();
			foreach (var r in roleAssignments ?? new RoleAssignment[0])
			{
				var role = Store.DomainDataDirectory.GetDomainRole(r.DomainRoleId);
				if (r.RolePlayer != null) Store.SetRolePlayer(this, role, r.RolePlayer, false);
				else if (r.Moniker != null) Store.AddPendingMoniker(this, role, r.Moniker);
			}
			Store.RaiseAdded(this);
		}

		public ReadOnlyCollection<ModelElement> LinkedElements { get { return players.Where(p => p != null).ToList().AsReadOnly(); } }
		public virtual ModelElement Source { get { return players[0]; } }
		public virtual ModelElement Target { get { return players[1]; } }
	}

	[DomainObjectId("1c5e5b8f-8f62-4bd0-9f7b-3b9c5c1f0a11")]
	public abstract class ExtensionElement : ModelElement
	{
		public static readonly new Guid DomainClassId = new Guid("1c5e5b8f-8f62-4bd0-9f7b-3b9c5c1f0a11");
		public const string ExtensionElementsName = "ExtensionElements";
		protected ExtensionElement(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	public sealed class PropertyAssignment
	{
		public PropertyAssignment(Guid propertyId, object value) { PropertyId = propertyId; Value = value; }
		public Guid PropertyId { get; }
		public object Value { get; }
	}

	public sealed class RoleAssignment
	{
		public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer) { DomainRoleId = domainRoleId; RolePlayer = rolePlayer; }
		public RoleAssignment(Guid domainRoleId, Moniker moniker) { DomainRoleId = domainRoleId; Moniker = moniker; }
		public Guid DomainRoleId { get; }
		public ModelElement RolePlayer { get; }
		public Moniker Moniker { get; }
		public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId) { return new RoleAssignment(domainRoleId, (ModelElement)null); }
	}

	public abstract class DomainPropertyValueHandler
	{
		public abstract Guid DomainPropertyId { get; }
		internal abstract object GetValueAsObject(ModelElement element);
		internal abstract void SetValueAsObject(ModelElement element, object value);
	}

	public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler where TElement : ModelElement
	{
		public abstract TValue GetValue(TElement element);
		public abstract void SetValue(TElement element, TValue newValue);
		internal override object GetValueAsObject(ModelElement element) { return GetValue((TElement)element); }
		internal override void SetValueAsObject(ModelElement element, object value) { SetValue((TElement)element, (TValue)value); }
		protected virtual void OnValueChanging(TElement element, TValue oldValue, TValue newValue) { }
		protected virtual void OnValueChanged(TElement element, TValue oldValue, TValue newValue) { }
		protected void ValueChanging(TElement element, TValue oldValue, TValue newValue) { OnValueChanging(element, oldValue, newValue); }
		protected void ValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			OnValueChanged(element, oldValue, newValue);
			element.Store.OnPropertyChanged(element, element.Store.DomainDataDirectory.GetDomainProperty(DomainPropertyId), oldValue, newValue);
		}
	}

	public abstract class CalculatedPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue> where TElement : ModelElement
	{
		public sealed override void SetValue(TElement element, TValue newValue) { throw new InvalidOperationException("Calculated properties cannot be set."); }
	}

	public class ReadOnlyLinkedElementCollection<T> : IList<T>, IList where T : ModelElement
	{
		protected readonly ModelElement sourceElement;
		protected readonly DomainRoleInfo sourceRole;

		public ReadOnlyLinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
		{
			this.sourceElement = sourceElement;
			sourceRole = sourceElement.Store.DomainDataDirectory.GetDomainRole(sourceDomainRoleId);
		}

		internal List<ElementLink> Links { get { return sourceElement.LinksOf(sourceRole.Id).ToList(); } }
		List<T> Items { get { return Links.Select(l => l.players[1 - sourceRole.Index]).OfType<T>().ToList(); } }

		public int Count { get { return Items.Count; } }
		public T this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }
		public bool IsReadOnly { get { return false; } }
		public bool Contains(T item) { return Items.Contains(item); }
		public int IndexOf(T item) { return Items.IndexOf(item); }
		public T Find(Predicate<T> match) { return Items.Find(match); }
		public void CopyTo(T[] array, int arrayIndex) { Items.CopyTo(array, arrayIndex); }
		public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public virtual void Add(T item)
		{
			var assignments = new RoleAssignment[2];
			assignments[sourceRole.Index] = new RoleAssignment(sourceRole.Id, sourceElement);
			assignments[1 - sourceRole.Index] = new RoleAssignment(sourceRole.OppositeDomainRole.Id, item);
			sourceRole.DomainRelationship.CreateLink(sourceElement.Partition, assignments);
		}

		public virtual bool Remove(T item)
		{
			var link = Links.FirstOrDefault(l => l.players[1 - sourceRole.Index] == item);
			link?.Delete();
			return link != null;
		}

		public virtual void Clear() { foreach (var link in Links) link.Delete(); }
		public virtual void RemoveAt(int index) { Links[index].Delete(); }
		public virtual void Insert(int index, T item) { Add(item); Move(item, index); }

		public void Move(int oldIndex, int newIndex) { Move(this[oldIndex], newIndex); }

		public void Move(T element, int newIndex)
		{
			var link = Links.FirstOrDefault(l => l.players[1 - sourceRole.Index] == element);
			if (link != null) sourceElement.Store.MoveLink(sourceElement, sourceRole, link, newIndex);
		}

		bool IList.IsFixedSize { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
		int IList.Add(object value) { Add((T)value); return Count - 1; }
		bool IList.Contains(object value) { return value is T t && Contains(t); }
		int IList.IndexOf(object value) { return value is T t ? IndexOf(t) : -1; }
		void IList.Insert(int index, object value) { Insert(index, (T)value); }
		void IList.Remove(object value) { Remove((T)value); }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
	}

	public class LinkedElementCollection<T> : ReadOnlyLinkedElementCollection<T> where T : ModelElement
	{
		public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId) : base(sourceElement, sourceDomainRoleId) { }
	}
}
