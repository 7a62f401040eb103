#pragma warning disable 1591

namespace dorbevo.Modelling.ClassDiagrams {
	#region Domain Classes
	
	/// <summary>
	/// DomainClass Generalization.
	/// </summary>
	[System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[global::System.CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.DomainObjectId("a480802d-882f-42b5-8a8b-9396f149c6f4")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Generalization.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Generalization.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	public partial class Generalization : Microsoft.VisualStudio.Modeling.ElementLink, IExtensiblePropertiesObject
	{
		
		#region Constructor, Domain-specific

		/// <summary>
		/// Generalization domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa480802d, 0x882f, 0x42b5, 0x8a, 0x8b, 0x93, 0x96, 0xf1, 0x49, 0xc6, 0xf4);
		
		/// <summary>
		/// Generalization domain role Superclass id.
		/// </summary>
		public static readonly global::System.Guid SuperclassDomainRoleId = new global::System.Guid(0x225e5ca5, 0x6ccb, 0x4b8c, 0xa5, 0x7, 0xe4, 0xf1, 0x17, 0x52, 0x22, 0x92);
		
		/// <summary>
		/// Generalization domain role Subclass id.
		/// </summary>
		public static readonly global::System.Guid SubclassDomainRoleId = new global::System.Guid(0x9f46797c, 0x55a9, 0x45c1, 0xa8, 0x5, 0x58, 0xbf, 0x29, 0x32, 0xa7, 0xd7);
		
		/// <summary>
		/// Generalization domain property Discriminator id.
		/// </summary>
		public static readonly global::System.Guid DiscriminatorDomainPropertyId = new global::System.Guid(0x5e94e06a, 0xbade, 0x45cb, 0x8a, 0xb3, 0x2a, 0x13, 0x0, 0xa6, 0x6b, 0xf6);
		
		/// <summary>
		/// Initializes a new instance of <see cref="Generalization"/> for instantiation via ElementFactory.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="propertyAssignments">New instance property assignments.</param>
		/// <param name="roleAssignments">New instance role assignments.</param>
		/// <remarks>
		/// The created element is not added to its domain model (it is a zombie).
		/// </remarks>
        public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base(((store == null) ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.ClassDiagrams.Generalization.DomainClassId)), roleAssignments, null)
		{
		}
        
        /// <summary>
		/// Initializes a new instance of <see cref="Generalization"/> for instantiation via ElementFactory.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="propertyAssignments">New instance property assignments.</param>
		/// <param name="roleAssignments">New instance role assignments.</param>
		/// <remarks>
		/// The created element is not added to its domain model (it is a zombie).
		/// </remarks>
        public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(((store == null) ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.ClassDiagrams.Generalization.DomainClassId)), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Generalization"/> for instantiation via ElementFactory.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">New instance property assignments.</param>
		/// <param name="roleAssignments">New instance role assignments.</param>
		/// <remarks>
		/// <para>
		/// If a non-null partition is specified, instance will be created in that partition.
		/// </para>
		/// <para>
		/// If a null partition is specified and the model containing the instance is itself
		/// not a zombie, then instance will be created in the default partition.
		/// </para>
		/// <para>
		/// The created element is not added to its domain model (it is a zombie).
		/// </para>
		/// </remarks>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base(partition, roleAssignments, null)
		{
		}
        
        /// <summary>
		/// Initializes a new instance of <see cref="Generalization"/> for instantiation via ElementFactory.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">New instance property assignments.</param>
		/// <param name="roleAssignments">New instance role assignments.</param>
		/// <remarks>
		/// <para>
		/// If a non-null partition is specified, instance will be created in that partition.
		/// </para>
		/// <para>
		/// If a null partition is specified and the model containing the instance is itself
		/// not a zombie, then instance will be created in the default partition.
		/// </para>
		/// <para>
		/// The created element is not added to its domain model (it is a zombie).
		/// </para>
		/// </remarks>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		
						
		#region Domain-specific
        #region Domain specific Superclass accessor methods
		/// <summary>
		/// Gets the <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance that is related to this Generalization instance across the Superclass role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("225e5ca5-6ccb-4b8c-a507-e4f117522292")]
        [global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Subtacls", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Generalization/Superclass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Generalization/Superclass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual dorbevo.Modelling.ClassDiagrams.ModelClass Superclass
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				global::System.Guid roleId = global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId;
				// Casting through ModelElement makes a role player of the wrong type throw
				// InvalidCastException rather than yield null.
				return (dorbevo.Modelling.ClassDiagrams.ModelClass)((global::Microsoft.VisualStudio.Modeling.ModelElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, roleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				global::System.Guid roleId = global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId;
				// Assigning a role player goes through the modeling framework, so it has to run
				// inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, roleId, value);
			}
		}

		/// <summary>
		/// Gets a <see cref="global::Microsoft.VisualStudio.Modeling.LinkedElementCollection`1">LinkedElementCollection&lt;ModelClass&gt;</see> that refers to all Subtacls instances that are related across Superclass to the specified <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance.
		/// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.ClassDiagrams.ModelClass> GetSubtacls(dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			global::System.Guid roleId = global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId;
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.ClassDiagrams.ModelClass>, dorbevo.Modelling.ClassDiagrams.ModelClass>(element, roleId);
		}
        #endregion
        
        #region Domain specific Subclass accessor methods
		/// <summary>
		/// Gets the <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance that is related to this Generalization instance across the Subclass role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9f46797c-55a9-45c1-a805-58bf2932a7d7")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Superclass", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Generalization/Subclass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Generalization/Subclass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual dorbevo.Modelling.ClassDiagrams.ModelClass Subclass
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Same cast rule as Superclass: a non-ModelClass player throws rather than
				// returning null.
				return (dorbevo.Modelling.ClassDiagrams.ModelClass)((global::Microsoft.VisualStudio.Modeling.ModelElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Replaces the Subclass end of this link inside the current transaction, and is
				// subject to the ZeroOne multiplicity on the subclass side.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> Superclass instance that is related to <paramref name="element"/> across the Subclass role.
		/// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static dorbevo.Modelling.ClassDiagrams.ModelClass GetSuperclass(dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// The as cast returns null both when no link exists and when the linked element is not
			// a ModelClass.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId) as dorbevo.Modelling.ClassDiagrams.ModelClass;
		}

		/// <summary>
		/// Sets the <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> Superclass instance that is related to <paramref name="element"/> across the Subclass role.
		/// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static void SetSuperclass(dorbevo.Modelling.ClassDiagrams.ModelClass element, dorbevo.Modelling.ClassDiagrams.ModelClass newSuperclass)
		{
			// Because the Subclass role allows at most one link, this replaces any existing
			// superclass link of element rather than adding a second one.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, newSuperclass);
		}
        #endregion
        
        #region GetLinks(Superclass(es), Subclass(es)) accessor methods
		/// <summary>
		/// Gets an <see cref="System.Collections.ObjectModel.ReadOnlyCollection`1">ReadOnlyCollection&lt;Generalization&gt;</see> that references all of the Generalization instances that reference the specified <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance across the Superclass role.
		/// </summary>
        /// <param name="superclassInstance">The <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance which all Generalization instances must be related to across the Superclass role.</param>
		/// <returns>
		/// A read-only collection of Generalization instances related to the specified <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance.
		/// If no Generalization instances are found, returns a successfully created empty collection.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.ClassDiagrams.Generalization> GetLinksToSubtacls(dorbevo.Modelling.ClassDiagrams.ModelClass superclassInstance)
		{
			// Returns an empty collection, never null, when the class has no subclasses.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(superclassInstance, dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
		}

		/// <summary>
		/// Gets a Generalization instance that references the specified <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance across the Subclass role.
		/// </summary>
        /// <param name="subclassInstance">The <see cref="dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance which the Generalization instance must be related to across the Subclass role.</param>
		/// <returns>
		/// If such a Generalization instance is found, returns the Generalization instance as such a Generalization instance.
		/// If no such Generalization instance is found, returns <see langword="null"/>.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static dorbevo.Modelling.ClassDiagrams.Generalization GetLinkToSuperclass(dorbevo.Modelling.ClassDiagrams.ModelClass subclassInstance)
		{
			// The Subclass role has multiplicity ZeroOne, so at most one link is expected; only
			// the first one is returned if more exist.
			System.Collections.Generic.IList<dorbevo.Modelling.ClassDiagrams.Generalization> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(subclassInstance, dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId);
			// Returns null, not an empty result, when the class has no superclass link.
			return ((links.Count > 0) ? links[0] : null);
		}

		/// <summary>
		/// Gets an <see cref="System.Collections.ObjectModel.ReadOnlyCollection`1">ReadOnlyCollection&lt;Generalization&gt;</see>
		/// </summary>
		/// <returns>
		/// If references are found, returns a non-empty collection.
		/// If no such Generalization instance is found, returns an empty collection.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.ClassDiagrams.Generalization> GetLinks(dorbevo.Modelling.ClassDiagrams.ModelClass source, dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			global::System.Collections.Generic.List<dorbevo.Modelling.ClassDiagrams.Generalization> links = new global::System.Collections.Generic.List<dorbevo.Modelling.ClassDiagrams.Generalization>();
			// Only links where source plays the Superclass role are scanned, so source must be the
			// superclass and target the subclass. Swapping the arguments finds nothing.
			foreach (dorbevo.Modelling.ClassDiagrams.Generalization sourceLink in Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(source, dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId))
			{
				// Equals is called on target, so a null target throws once source has at least one
				// link to subclasses.
				if (target.Equals(sourceLink.Subclass))
				{
					links.Add(sourceLink) ;
				}
			}
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets the first Generalization instance that links <paramref name="source"/> to <paramref name="target"/>.
		/// </summary>
		/// <returns>
		/// If a reference is found, returns the Generalization instance as a Generalization instance.
		/// If no such Generalization instance is found, returns null.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static dorbevo.Modelling.ClassDiagrams.Generalization GetLink(dorbevo.Modelling.ClassDiagrams.ModelClass source, dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			// Same direction rule as GetLinks: source is the superclass, and the first matching
			// link in store order is returned.
			foreach (dorbevo.Modelling.ClassDiagrams.Generalization sourceLink in Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(source, dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId))
			{
				if (target.Equals(sourceLink.Subclass))
				{
					return sourceLink;
				}
			}
			return null;
		}
        #endregion
		#endregion

		#region Properties, domain-specific
        #region Discriminator domain property code

		/// <summary>
		/// Discriminator domain property instance handler.
		/// </summary>
		internal sealed class DiscriminatorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Generalization, global::System.String>
		{
			/// <summary>
			/// Discriminator domain property instance handler singleton.
			/// </summary>
			public static readonly Generalization.DiscriminatorPropertyHandler Instance = new Generalization.DiscriminatorPropertyHandler();
			
			/// <summary>
			/// Discriminator domain property handler constructor.
			/// </summary>
			private DiscriminatorPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Gets the Id of the property for which this handler is defined.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of the Discriminator domain property.
			/// </summary>
			/// <param name="element">Generalization instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override global::System.String GetValue(global::dorbevo.Modelling.ClassDiagrams.Generalization element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.discriminatorPropertyStorage;
			}

			/// <summary>
			/// Sets the new value of the Discriminator domain property.
			/// </summary>
			/// <param name="element">Generalization instance whose property value is to be set.</param>
			/// <param name="newValue">New value of the property.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Generalization element, global::System.String newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The old value is read through GetValue so the null check on element and the
				// comparison use the same storage.
				global::System.String oldValue = this.GetValue(element) ;
				// Ordinal string inequality means assigning an equal string raises no change
				// events and records no undo entry.
				if (oldValue != newValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it, so rules and undo see both the old and the new value.
					this.ValueChanging(element, oldValue, newValue);
					element.discriminatorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		/// <summary>
		/// Storage for Discriminator.
		/// </summary>
		private global::System.String discriminatorPropertyStorage = string.Empty;

        /// <summary>
		/// Gets or sets the Discriminator.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5e94e06a-bade-45cb-8ab3-2a1300a66bf6")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Generalization/Discriminator.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Generalization/Discriminator.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public global::System.String Discriminator
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The getter reads the field directly, bypassing the handler; only writes raise
				// change notifications.
				return this.discriminatorPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Writes go through the handler so that change events and undo are raised. Writing
				// the field directly would skip them.
				global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
        
		#region Roles, domain-specific

		#endregion
	}
	#endregion
	
}

namespace dorbevo.Modelling.ClassDiagrams {

	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.ComponentModel.Design;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System.Collections;

	/// <summary>
	/// Domain class Generalization.
	/// </summary>
	partial class Generalization
	{
		/// <summary>
		/// Creates an instance of the <see cref="Generalization"/> class based on the supplied strongly typed source and target.
		/// </summary>
		/// <param name="source">Strongly typed source.</param>
		/// <param name="target">Strongly typed target.</param>
		public Generalization(dorbevo.Modelling.ClassDiagrams.ModelClass source, dorbevo.Modelling.ClassDiagrams.ModelClass target):
			this(source != null ? source.Partition : null, new RoleAssignment(Generalization.SuperclassDomainRoleId, source), new RoleAssignment(Generalization.SubclassDomainRoleId, target))
		{
		}

		#region IExtensiblePropertiesObject-Extensions

		/// <summary>
		/// Returns a specified Extensible Property value for the specified element in the
		/// specified store. First tries to look up value in Custom Properties.
		/// </summary>
		/// <param name="instance">Instance of class that is being asked for a valid Extensible Property value.</param>
		/// <param name="name">Name of property being requested.</param>
		/// <param name="defaultValue">Default value to use if there is no value assigned to this Extensible Property.</param>
		/// <returns></returns>
		object IExtensiblePropertiesObject.GetValue(object instance, string name, object defaultValue)
		{
			// Here the caller's default is returned for a missing name, whereas
			// GetExtensiblePropertyValue falls back to the stereotype default. The instance
			// argument is ignored; only this object's dictionary is read.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : defaultValue;
		}

		/// <summary>
		/// Stores a Customt Property value in the in-memory cache. The Value is serialized by the Serialization Framework if it needs to be persisted.
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		void IExtensiblePropertiesObject.SetValue(object instance, string name, object value)
		{
			// attribute 'value' at the right type
			SetValueFromString(name, value);
		}

		/// <summary>
		/// Gets the value of an Extensible Property
		/// </summary>
		/// <param name="name">Property Name</param>
		/// <returns>object</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// A name present with a null value returns null here, not the default, because the key
			// is tested rather than the value.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Sets the value for an Extensible Property
		/// </summary>
		/// <param name="name">Property Name</param>
		/// <param name="type">Property type</param>
		/// <param name="defaultValue">Property default value</param>
		/// <returns>bool, true if the property has been added to the list succcessfully</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Only the first ModelRoot in the store is used, so this assumes at least one exists;
			// with none, the index throws. The stereotype search matches on exact runtime type, so
			// a stereotype declared for a base type does not apply here.
			var element = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];

			// When no stereotype has this type as its base, one is added for it.
			var pi = element.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (pi == null)
			{
				pi = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = element };
				element.DefinedStereoTypesAsList.Add(pi);
			}
			// A property name is defined at most once per stereotype; a second call with the same
			// name leaves the existing type and default untouched and returns false.
			if (pi.DefinedProperties.FirstOrDefault(p => p.PropertyName == name) == null)
			{
				// The new definition goes into the shared model, so every Generalization in the
				// store sees it, not just this link.
				pi.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the default value of an Extensible Property, given the name of the Property
		/// </summary>
		/// <param name="name">Property Name</param>
		/// <returns>object</returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			ModelRoot element = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];

			foreach (StereoType pi in element.DefinedStereoTypes)
			{
				// Types are compared exactly, so subclasses of Generalization would not inherit
				// stereotypes declared for this type.
				if (this.GetType() == pi.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in pi.DefinedProperties)
					{
						if (prop.PropertyName == name) return prop.DefaultValueAsObject;
					}
				}
			}
			// A fresh object, not null, is returned when no stereotype defines the name, so
			// callers cannot test the result against null to detect an undefined property.
			return new object();
		}



		#region Serialization Code

		/// <summary>
		/// An implementation requirement of the IExtensiblePropertiesObject interface.  GetInstanceObjectExtensiblePropertyInstances
		/// is used as a callback by the Modeling Framework whereever the elements of the IExtensiblePropertiesObject needs to
		/// be serialized for persistence to the .dsl file or some other medium, such as the Clipboard, or to XMI.
		/// This method returns a generic list, an instance of the ExtensiblePropertyInstance type.  This list encapsulates the
		/// runtime view of the property (not the type system view) stored by the extended element.
		/// </summary>
		/// <returns>List<ExtensiblePropertyInstance></returns>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> l = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance pi = new ExtensiblePropertyInstance();
				pi.Name = name;
				// Values are persisted through ToString, so a round trip only restores the value
				// if ChangeType can parse that text back into the declared type. Null is written
				// as null and comes back as a null entry.
				pi.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				l.Add(pi);
			}
			return l;
		}

		/// <summary>
		/// An implementation requirement of the IPropertiesExtensibleObject interface.  SetInstanceObjectExtensiblePropertyInstances
		/// is used as a callback by the Modeling Framework whereever the elements of the IExtensiblePropertiesObject needs to
		/// be deserialized from persistence in the .dsl file or some other medium, such as the Clipboard, or from XMI.
		/// This method accepts a generic list, an instance of the ExtensiblePropertyInstance type.  This list encapsulates the
		/// runtime view of the property (not the type system view) stored by the extended element, and copies it to the element's
		/// internal storage.
		/// </summary>
		/// <param name="list"></param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each saved value goes back through SetValue, so it is retyped against the stereotype
			// definitions current at load time. Entries with the same name overwrite each other,
			// the last one winning.
			foreach (ExtensiblePropertyInstance pi in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, pi.Name, pi.ValueAsString);
			}
		}

		/// <summary>
		/// This dictionary stores the runtime view of the extended properties added by users during execution time of the MMA ; this dictionary
		/// abstracts the type-system view of the extended properties added by customers onward through their definition of Domain-Specific Language
		/// (our DSL has a custom ExtensiblePropertyDomainModel that defines ExtensibleProperty as a Domain Class).  Each entry in this dictionary
		/// is made up of a key of type string, and the value of type object.
		/// </summary>
		/// <returns>IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues</returns>
        private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// This helper method looks for an ExtensibleProperty name in the Domain Model's type system (dorbevo.Modelling.ClassDiagrams), and returns the 
		/// type of this property if the type-system view had its instance defined.  That means if there wasn't instance of the 
		/// ExtensibleProperty type named 'name', then this method returns 'typeof(object)'.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private Type FindExtensiblePropertyType(string name)
		{
			ModelRoot element = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];

			foreach (StereoType pi in element.DefinedStereoTypes)
			{
				if (this.GetType() == pi.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in pi.DefinedProperties)
					{
						if (prop.PropertyName == name) return prop.PropertyType;
					}
				}
			}
			// Falling back to object keeps loading tolerant of properties whose definition was
			// removed from the model; ChangeType to object returns the value unchanged.
			return typeof(object);
		}

		/// <summary>
		/// This method converts the value to the type the type-system view defines for the Extensible Property name
		/// and stores it in the extended element.
		/// </summary>
		/// <param name="propname"></param>
		/// <param name="value"></param>
		private void SetValueFromString(string propname, object value)
		{
			// The declared type is looked up before the null check, so a missing ModelRoot throws
			// even when the value is null.
			Type t = FindExtensiblePropertyType(propname);

			// A null value is stored as an explicit null entry rather than removing the key, so
			// later reads return null instead of the stereotype default.
			if (value == null) {
				_extensibleProperties[propname] = null;
				return;
			}

			// FindExtensiblePropertyType never returns null, so this branch always runs; an
			// undeclared name gives typeof(object), and the value is kept as passed in.
			if (t != null)
			{
				// Convert.ChangeType parses strings loaded from the diagram file into the declared
				// type, for example "42" becomes 42 for an Int32 property. An unparsable string or
				// an unsupported target type throws, and the old value stays in place.
				_extensibleProperties[propname] = Convert.ChangeType(value, t);
			}
		}

		#endregion

		#endregion
	}
}
