// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling): metadata attributes and enumerations.
using System;

namespace Microsoft.VisualStudio.Modeling
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DomainObjectIdAttribute : Attribute
	{
		public DomainObjectIdAttribute(string id) { Id = new Guid(id); }
		public Guid Id { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DomainModelOwnerAttribute : Attribute
	{
		public DomainModelOwnerAttribute(Type domainModelType) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class DependsOnDomainModelAttribute : Attribute
	{
		public DependsOnDomainModelAttribute(Type extendedDomainModelType) { ExtendedDomainModelType = extendedDomainModelType; }
		public Type ExtendedDomainModelType { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DomainModelSerializerAttribute : Attribute
	{
		public DomainModelSerializerAttribute(Type domainModelType, string xmlNamespace, string schemaName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DomainRelationshipAttribute : Attribute
	{
		public bool IsEmbedding { get; set; }
		public bool AllowsDuplicates { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DomainRoleAttribute : Attribute
	{
		public DomainRoleAttribute(DomainRoleOrder order) { Order = order; }
		public DomainRoleOrder Order { get; }
		public Multiplicity Multiplicity { get; set; } = Multiplicity.ZeroMany;
		public PropagatesCopyOption PropagatesCopy { get; set; }
		public bool PropagatesDelete { get; set; }
		public string PropertyDisplayNameKey { get; set; }
		public string PropertyName { get; set; }
		public Type RolePlayer { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DomainPropertyAttribute : Attribute
	{
		public DomainPropertyKind Kind { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ElementNameAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RuleOnAttribute : Attribute
	{
		public RuleOnAttribute(Type typeRuleOn) { TypeRuleOn = typeRuleOn; }
		public Type TypeRuleOn { get; }
		public TimeToFire FireTime { get; set; } = TimeToFire.TopLevelCommit;
		public bool InitiallyDisabled { get; set; }
		public int Priority { get; set; }
	}

	public enum DomainRoleOrder { Source = 0, Target = 1, SourceRole = 0, TargetRole = 1 }

	public enum Multiplicity { ZeroMany, One, ZeroOne, OneMany }

	public enum PropagatesCopyOption
	{
		DoNotPropagateCopy,
		PropagatesCopyToLinkOnly,
		PropagatesCopyToLinkAndOppositeRolePlayer,
		DoNotPropagate = DoNotPropagateCopy,
		PropagateCopyToLinkAndOppositeRolePlayer = PropagatesCopyToLinkAndOppositeRolePlayer,
	}

	public enum DomainPropertyKind { Normal, Calculated, CustomStorage }

	public enum TimeToFire { TopLevelCommit, LocalCommit, Inline }

	public enum ClosureType { CopyClosure, DeleteClosure }

	public enum VisitorFilterResult { DoNotCare, Yes, Never }
}
