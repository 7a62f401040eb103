// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): domain models and their metadata,
// read from the generated DomainModel classes' tables and the attributes on the generated classes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling
{
	public abstract class DomainModel
	{
		protected DomainModel(Store store, Guid id) { Store = store; Id = id; }
		public Store Store { get; }
		internal Guid Id { get; }
		protected virtual Type[] GetGeneratedDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual Type[] GetCustomDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual DomainMemberInfo[] GetGeneratedDomainProperties() { return new DomainMemberInfo[0]; }
		protected virtual DomainRolePlayerInfo[] GetGeneratedDomainRoles() { return new DomainRolePlayerInfo[0]; }
		internal IEnumerable<Type> AllTypes { get { return GetGeneratedDomainModelTypes().Concat(GetCustomDomainModelTypes() ?? Type.EmptyTypes); } }
		internal DomainMemberInfo[] Properties { get { return GetGeneratedDomainProperties(); } }
		internal DomainRolePlayerInfo[] Roles { get { return GetGeneratedDomainRoles(); } }

		public virtual ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			return (ModelElement)Activator.CreateInstance(elementType, partition, propertyAssignments);
		}

		public virtual ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			return (ElementLink)Activator.CreateInstance(elementLinkType, partition, roleAssignments, propertyAssignments);
		}

		public virtual IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements) { return null; }
		public virtual ResourceManager ResourceManager { get { return null; } }

		public sealed class DomainMemberInfo
		{
			public DomainMemberInfo(Type implementationClass, string propertyName, Guid id, Type handlerType)
			{ ImplementationClass = implementationClass; PropertyName = propertyName; Id = id; HandlerType = handlerType; }
			internal Type ImplementationClass, HandlerType;
			internal string PropertyName;
			internal Guid Id;
		}

		public sealed class DomainRolePlayerInfo
		{
			public DomainRolePlayerInfo(Type implementationClass, string propertyName, Guid id)
			{ ImplementationClass = implementationClass; PropertyName = propertyName; Id = id; }
			internal Type ImplementationClass;
			internal string PropertyName;
			internal Guid Id;
		}
	}

	[DomainObjectId("0fb4cd31-7b45-4ce2-8c08-4a1b5b2ec1a3")]
	public class CoreDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("0fb4cd31-7b45-4ce2-8c08-4a1b5b2ec1a3");
		public CoreDomainModel(Store store) : base(store, DomainModelId) { }
		protected override Type[] GetGeneratedDomainModelTypes() { return new[] { typeof(ModelElement), typeof(ElementLink), typeof(ExtensionElement) }; }
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			return type == ClosureType.CopyClosure ? (IElementVisitorFilter)new CoreCopyClosure() : new CoreDeleteClosure();
		}
	}

	public abstract class DomainObjectInfo
	{
		internal DomainObjectInfo(DomainModelInfo model, Guid id, string name) { DomainModel = model; Id = id; Name = name; }
		public Guid Id { get; }
		public string Name { get; }
		public DomainModelInfo DomainModel { get; }
		public override string ToString() { return Name; }
	}

	public sealed class DomainModelInfo : DomainObjectInfo
	{
		internal DomainModelInfo(DomainModel model, DomainDataDirectory directory) : base(null, model.Id, model.GetType().Name)
		{ Instance = model; Directory = directory; }
		internal DomainModel Instance;
		internal DomainDataDirectory Directory;
		public Type ImplementationType { get { return Instance.GetType(); } }
		public IMonikerResolver MonikerResolver { get { return Instance.Store.FindMonikerResolver(Id); } }
	}

	public class DomainClassInfo : DomainObjectInfo
	{
		internal readonly List<DomainClassInfo> children = new List<DomainClassInfo>();
		internal readonly List<DomainPropertyInfo> properties = new List<DomainPropertyInfo>();
		internal readonly List<DomainRoleInfo> rolesPlayed = new List<DomainRoleInfo>();

		internal DomainClassInfo(DomainModelInfo model, Type type, Guid id) : base(model, id, type.Name) { ImplementationClass = type; }

		public Type ImplementationClass { get; }
		public DomainClassInfo BaseDomainClass { get; internal set; }

		public ReadOnlyCollection<DomainClassInfo> AllDescendants
		{
			get
			{
				var all = new List<DomainClassInfo>();
				for (int i = -1; i < all.Count; i++)
					all.AddRange((i < 0 ? this : all[i]).children);
				return all.AsReadOnly();
			}
		}

		public ReadOnlyCollection<DomainPropertyInfo> AllDomainProperties
		{
			get { return (BaseDomainClass == null ? properties : BaseDomainClass.AllDomainProperties.Concat(properties)).ToList().AsReadOnly(); }
		}

		public ReadOnlyCollection<DomainRoleInfo> AllDomainRolesPlayed
		{
			get { return (BaseDomainClass == null ? rolesPlayed : BaseDomainClass.AllDomainRolesPlayed.Concat(rolesPlayed)).ToList().AsReadOnly(); }
		}

		public DomainPropertyInfo NameDomainProperty { get { return AllDomainProperties.FirstOrDefault(p => p.IsElementName); } }

		public DomainPropertyInfo FindDomainProperty(string propertyName, bool includeBaseClasses)
		{
			for (var c = this; c != null; c = includeBaseClasses ? c.BaseDomainClass : null)
			{
				var p = c.properties.FirstOrDefault(x => x.Name == propertyName);
				if (p != null) return p;
			}
			return null;
		}

		public bool IsDerivedFrom(Guid domainClassId)
		{
			for (var c = this; c != null; c = c.BaseDomainClass)
				if (c.Id == domainClassId) return true;
			return false;
		}

		public static ModelElement FindEmbeddingElement(ModelElement embeddedElement)
		{
			var link = FindEmbeddingElementLink(embeddedElement);
			return link == null ? null : link.players[0];
		}

		public static ElementLink FindEmbeddingElementLink(ModelElement embeddedElement)
		{
			foreach (var pair in embeddedElement.roleLinks)
				foreach (var link in pair.Value)
					if (link.relationship.IsEmbedding && link.relationship.DomainRoles[1].Id == pair.Key) return link;
			return null;
		}

		public static bool HasNameProperty(ModelElement element) { return element.GetDomainClass().NameDomainProperty != null; }

		public static void SetUniqueName(ModelElement element) { SetUniqueName(element, element.GetDomainClass().Name); }

		public static void SetUniqueName(ModelElement element, string baseName)
		{
			var nameProperty = element.GetDomainClass().NameDomainProperty;
			if (nameProperty == null) return;
			var parent = FindEmbeddingElement(element);
			IEnumerable<ModelElement> siblings = parent == null
				? element.Partition.ElementDirectory.FindElements(element.GetDomainClass().Id, true)
				: parent.roleLinks.SelectMany(p => p.Value).Where(l => l.relationship.IsEmbedding && l.players[0] == parent).Select(l => l.players[1]);
			var used = new HashSet<string>(siblings.Where(s => s != element && s != null && nameProperty.DomainClass.ImplementationClass.IsInstanceOfType(s)).Select(s => nameProperty.GetValue(s) as string));
			int n = 1;
			while (used.Contains(baseName + n)) n++;
			nameProperty.SetValue(element, baseName + n);
		}
	}

	public sealed class DomainRelationshipInfo : DomainClassInfo
	{
		internal DomainRelationshipInfo(DomainModelInfo model, Type type, Guid id) : base(model, type, id) { }
		internal readonly List<DomainRoleInfo> roles = new List<DomainRoleInfo>();
		public ReadOnlyCollection<DomainRoleInfo> DomainRoles
		{
			get { return (roles.Count == 0 && BaseDomainClass is DomainRelationshipInfo b ? b.DomainRoles : roles.OrderBy(r => r.IsSource ? 0 : 1).ToList().AsReadOnly()); }
		}
		public bool IsEmbedding { get; internal set; }
		public bool AllowsDuplicates { get; internal set; }
		internal ElementLink CreateLink(Partition partition, RoleAssignment[] roles, PropertyAssignment[] properties = null)
		{
			return DomainModel.Instance.CreateElementLink(partition, ImplementationClass, roles, properties ?? new PropertyAssignment[0]);
		}
	}

	public sealed class DomainRoleInfo : DomainObjectInfo
	{
		internal DomainRoleInfo(DomainModelInfo model, Guid id, string name) : base(model, id, name) { }
		public DomainRelationshipInfo DomainRelationship { get; internal set; }
		public DomainClassInfo RolePlayer { get; internal set; }
		public bool IsSource { get; internal set; }
		public Multiplicity Multiplicity { get; internal set; }
		public PropagatesCopyOption PropagatesCopy { get; internal set; }
		public bool PropagatesDelete { get; internal set; }
		public string PropertyName { get; internal set; }
		public DomainRoleInfo OppositeDomainRole { get { return DomainRelationship.DomainRoles[IsSource ? 1 : 0]; } }
		public bool IsEmbedding { get { return DomainRelationship.IsEmbedding && IsSource; } }
		public bool IsEmbedded { get { return DomainRelationship.IsEmbedding && !IsSource; } }
		internal int Index { get { return IsSource ? 0 : 1; } }

		static DomainRoleInfo Role(ModelElement element, Guid roleId) { return element.Store.DomainDataDirectory.GetDomainRole(roleId); }

		public static ReadOnlyCollection<T> GetElementLinks<T>(ModelElement element, Guid domainRoleId) where T : ElementLink
		{
			return element.LinksOf(domainRoleId).OfType<T>().ToList().AsReadOnly();
		}

		public static ReadOnlyCollection<ElementLink> GetElementLinks(ModelElement element, Guid domainRoleId) { return GetElementLinks<ElementLink>(element, domainRoleId); }

		public static ReadOnlyCollection<ElementLink> GetAllElementLinks(ModelElement element)
		{
			return element.roleLinks.SelectMany(p => p.Value).Distinct().ToList().AsReadOnly();
		}

		public static ModelElement GetLinkedElement(ModelElement element, Guid sourceRoleId)
		{
			var link = element.LinksOf(sourceRoleId).FirstOrDefault();
			return link == null ? null : link.players[1 - Role(element, sourceRoleId).Index];
		}

		public static void SetLinkedElement(ModelElement element, Guid sourceRoleId, ModelElement value)
		{
			var role = Role(element, sourceRoleId);
			foreach (var link in element.LinksOf(sourceRoleId).ToList())
			{
				if (link.players[1 - role.Index] == value) return;
				link.Delete();
			}
			if (value == null) return;
			var assignments = new RoleAssignment[2];
			assignments[role.Index] = new RoleAssignment(sourceRoleId, element);
			assignments[1 - role.Index] = new RoleAssignment(role.OppositeDomainRole.Id, value);
			role.DomainRelationship.CreateLink(element.Partition, assignments);
		}

		public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId) { return link.players[Role(link, domainRoleId).Index]; }

		public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer)
		{
			link.Store.SetRolePlayer(link, Role(link, domainRoleId), rolePlayer);
		}

		public static void SetRolePlayerMoniker(ElementLink link, Guid domainRoleId, Moniker moniker)
		{
			link.Store.AddPendingMoniker(link, Role(link, domainRoleId), moniker);
		}

		public LinkedElementCollection<ModelElement> GetLinkedElements(ModelElement element) { return new LinkedElementCollection<ModelElement>(element, Id); }
	}

	public sealed class DomainPropertyInfo : DomainObjectInfo
	{
		internal DomainPropertyInfo(DomainModelInfo model, Guid id, string name) : base(model, id, name) { }
		public DomainClassInfo DomainClass { get; internal set; }
		public Type PropertyType { get; internal set; }
		public DomainPropertyKind Kind { get; internal set; }
		public bool IsElementName { get; internal set; }
		internal DomainPropertyValueHandler Handler;
		internal PropertyInfo Property;
		public object GetValue(ModelElement element) { return Handler != null ? Handler.GetValueAsObject(element) : Property.GetValue(element, null); }
		/// <summary>
		/// This stub sets the value without checking for a transaction, whereas the DSL Tools
		/// runtime throws when a domain property is changed outside an open transaction.
		/// </summary>
		public void SetValue(ModelElement element, object value)
		{
			if (Handler != null) Handler.SetValueAsObject(element, value);
			else Property.SetValue(element, value, null);
		}
		public void NotifyValueChange(ModelElement element)
		{
			var value = GetValue(element);
			element.Store.OnPropertyChanged(element, this, value, value);
		}
	}

	public sealed class DomainDataDirectory
	{
		readonly Dictionary<Guid, DomainObjectInfo> byId = new Dictionary<Guid, DomainObjectInfo>();
		readonly Dictionary<Type, DomainClassInfo> byType = new Dictionary<Type, DomainClassInfo>();
		internal readonly List<DomainModelInfo> models = new List<DomainModelInfo>();

		public ReadOnlyCollection<DomainModelInfo> DomainModels { get { return models.AsReadOnly(); } }

		public DomainClassInfo FindDomainClass(Guid id) { return byId.TryGetValue(id, out var o) ? o as DomainClassInfo : null; }
		public DomainClassInfo FindDomainClass(Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				if (byType.TryGetValue(t, out var c)) return c;
			return null;
		}
		public DomainClassInfo GetDomainClass(Guid id) { return FindDomainClass(id) ?? throw new ArgumentException("Unknown domain class " + id); }
		public DomainClassInfo GetDomainClass(Type type) { return FindDomainClass(type) ?? throw new ArgumentException("Unknown domain class " + type); }
		public DomainRoleInfo GetDomainRole(Guid id) { return byId.TryGetValue(id, out var o) ? o as DomainRoleInfo : throw new ArgumentException("Unknown domain role " + id); }
		public DomainPropertyInfo FindDomainProperty(Guid id) { return byId.TryGetValue(id, out var o) ? o as DomainPropertyInfo : null; }
		public DomainPropertyInfo GetDomainProperty(Guid id) { return FindDomainProperty(id) ?? throw new ArgumentException("Unknown domain property " + id); }
		internal DomainModelInfo FindModel(Type modelType) { return models.FirstOrDefault(m => m.ImplementationType == modelType); }

		static Guid IdOf(MemberInfo member)
		{
			var a = member.GetCustomAttribute<DomainObjectIdAttribute>(true);
			if (a != null) return a.Id;
			var f = (member as Type)?.GetField("DomainClassId", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return f != null ? (Guid)f.GetValue(null) : Guid.Empty;
		}

		internal void Add(DomainModel model, RuleManager rules)
		{
			var info = new DomainModelInfo(model, this);
			models.Add(info);
			byId[info.Id] = info;
			var added = new List<DomainClassInfo>();
			foreach (var type in model.AllTypes)
			{
				if (typeof(Rule).IsAssignableFrom(type)) { rules.Register(type); continue; }
				if (!typeof(ModelElement).IsAssignableFrom(type) || byType.ContainsKey(type)) continue;
				var rel = type.GetCustomAttribute<DomainRelationshipAttribute>(false);
				DomainClassInfo c = typeof(ElementLink).IsAssignableFrom(type) && type != typeof(ElementLink)
					? new DomainRelationshipInfo(info, type, IdOf(type)) { IsEmbedding = rel != null && rel.IsEmbedding, AllowsDuplicates = rel != null && rel.AllowsDuplicates }
					: new DomainClassInfo(info, type, IdOf(type));
				byType[type] = c;
				byId[c.Id] = c;
				added.Add(c);
			}
			foreach (var c in added)
			{
				c.BaseDomainClass = FindDomainClass(c.ImplementationClass.BaseType);
				c.BaseDomainClass?.children.Add(c);
			}
			foreach (var m in model.Properties)
			{
				var pi = m.ImplementationClass.GetProperty(m.PropertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				var handler = m.HandlerType?.GetField("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as DomainPropertyValueHandler;
				var p = new DomainPropertyInfo(info, m.Id, m.PropertyName)
				{
					DomainClass = GetDomainClass(m.ImplementationClass),
					PropertyType = pi?.PropertyType,
					Property = pi,
					Handler = handler,
					Kind = pi?.GetCustomAttribute<DomainPropertyAttribute>()?.Kind ?? DomainPropertyKind.Normal,
					IsElementName = pi != null && pi.IsDefined(typeof(ElementNameAttribute), true),
				};
				p.DomainClass.properties.Add(p);
				byId[p.Id] = p;
			}
			foreach (var r in model.Roles)
			{
				var pi = r.ImplementationClass.GetProperty(r.PropertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				var a = pi.GetCustomAttribute<DomainRoleAttribute>();
				var relationship = (DomainRelationshipInfo)GetDomainClass(r.ImplementationClass);
				var role = new DomainRoleInfo(info, r.Id, r.PropertyName)
				{
					DomainRelationship = relationship,
					RolePlayer = GetDomainClass(a.RolePlayer ?? pi.PropertyType),
					IsSource = a.Order == DomainRoleOrder.Source,
					Multiplicity = a.Multiplicity,
					PropagatesCopy = a.PropagatesCopy,
					PropagatesDelete = a.PropagatesDelete,
					PropertyName = a.PropertyName,
				};
				relationship.roles.Add(role);
				role.RolePlayer.rolesPlayed.Add(role);
				byId[role.Id] = role;
			}
		}
	}
}
