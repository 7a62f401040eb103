/*
 * Defines the root element of the model: it owns persistent objects, at most one root object and
 * comments, keeps per-element extensible property values, lazily builds the stereotype list that
 * declares those properties, saves the model, and runs validation rules over the whole model.
 * Extensible property lookups always go through the first PersistentObjectModel found in the store
 * and match stereotypes by the exact runtime type of the calling element. The merge overrides
 * decide which dropped elements are accepted, and link or unlink them through the three
 * relationships. The validation methods run on the events named in their attributes, and several
 * of them share helper walks over containment and generalization links.
 */
using System.Linq;

namespace dratenix.Dsl
{
	#region PersistentObjectModel

	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d6ebfe4c-76d2-42ac-bee6-2d0b0caf36a1")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::System.CLSCompliant(true)]
	public class PersistentObjectModel : NamedElement, global::dratenix.Dsl.IExtensiblePropertiesObject, global::dratenix.Dsl.IExtensiblePropertiesProvider
	{
		#region Constructor, domain class Id

		/// <summary>
		/// PersistentObjectModel domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd6ebfe4c, 0x76d2, 0x42ac, 0xbe, 0xe6, 0x2d, 0x0b, 0x0c, 0xaf, 0x36, 0xa1);

		/// <summary>
		/// Element name for this class in serialized XML; DomainClassId above holds the same GUID
		/// as the DomainObjectIdAttribute.
		/// </summary>
		public const string XmlTag = "persistentObjectModel";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element when created.</param>
		public PersistentObjectModel(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		
		/// <summary>
		/// Extensible property values of this element, keyed by property name. A key that is
		/// present with a null value counts as set, so GetExtensiblePropertyValue returns null
		/// rather than the stereotype default. Only an absent key falls back to the default.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element when created.</param>
		public PersistentObjectModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Extensible properties

		
		/// <summary>
		/// Scans the stereotypes of the store's first PersistentObjectModel whose
		/// BaseModelElementType is exactly this element's runtime type, so a subclass does not
		/// match its base class's stereotype. It returns the default of the first property with the
		/// given name. With no match it returns a fresh object, so two misses never compare equal
		/// by reference.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
		    // Indexing at 0 assumes the store already holds a PersistentObjectModel. Reading
		    // DefinedStereoTypes there also builds that model's stereotype list on first access.
		    foreach (var stereotype in (from st in base.Store.ElementDirectory.FindElements<Dsl.PersistentObjectModel>()[0].DefinedStereoTypes
		                               where this.GetType() == st.BaseModelElementType
		                               select st))
		        foreach (var property in stereotype.DefinedProperties)
		            if (property.PropertyName == name)
		                return property.DefaultValueAsObject;
		                
		    return new object();
		}
		
		/// <summary>
		/// Same search as FindExtensiblePropertyDefaultValue, but returns the declared
		/// PropertyType; an undeclared name yields typeof(object).
		/// </summary>
		private System.Type FindExtensiblePropertyType(string name)
		{
		    foreach (var stereotype in (from st in base.Store.ElementDirectory.FindElements<Dsl.PersistentObjectModel>()[0].DefinedStereoTypes
		                               where this.GetType() == st.BaseModelElementType
		                               select st))
		        foreach (var property in stereotype.DefinedProperties)
		            if (property.PropertyName == name)
		                return property.PropertyType;
		                
		    return typeof(object);
		}

		
		/// <summary>
		/// Stores a value converted to the property's declared type. For example, the string "42"
		/// for a property declared as Int32 is stored as the int 42. A null value is stored as null
		/// without conversion. If Convert.ChangeType throws, the entry for that name is left as it
		/// was.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
		    System.Type type = FindExtensiblePropertyType(propname);
		    if (value == null)
		        _extensibleProperties[propname] = null;
		    else if (type != null)
		        _extensibleProperties[propname] = System.Convert.ChangeType(value, type);
		}
		
		/// <summary>
		/// An explicitly set value wins over the stereotype default. The stereotype search runs
		/// only when the name was never set on this element.
		/// </summary>
		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
				return _extensibleProperties[name];
			return FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Declares a property on the stereotype for this element's runtime type, first creating
		/// that stereotype on the model if none exists. An existing property of the same name is
		/// kept, so a different type or default passed later is ignored. The result is true only
		/// when a property was added; creating the stereotype alone leaves it false.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
		            
		    // Return value indicates whether any new properties were defined.
		    bool anyChanges = false;
		
		    // Ensure the property and any other properties we are defining are present.
		    var model = this.Store.ElementDirectory.FindElements<Dsl.PersistentObjectModel>()[0];
		    // If several stereotypes share this base type, FirstOrDefault takes the first one.
		    var stereotype = ((from s in model.DefinedStereoTypes 
		            where s.BaseModelElementType == this.GetType() select s)).FirstOrDefault(); 
		    // Without a stereotype whose base type equals this element's runtime type, one is added.
		    if (stereotype == null)
		    {
		        stereotype = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
		        // Added through DefinedStereoTypesAsList because DefinedStereoTypes only hands out
		        // a read-only wrapper.
		        model.DefinedStereoTypesAsList.Add(stereotype);
		    }
		    // Names match exactly and case-sensitively.
		    var prop = stereotype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
		    if (prop == null)
		    {
		        stereotype.DefinedProperties.Add(
		            new ExtensibleProperty
		            {                
		                PropertyName = name,
		                PropertyType = type,
		                DefaultValueAsObject = defaultValue
		            });
		        anyChanges = true;
		    }
		
		    return anyChanges;
		}

		/// <summary>
		/// Turns every stored value into its ToString form for serialization and keeps null as
		/// null. Defaults that were never set are not included. SetExtensiblePropertyInstanceValues
		/// turns these strings back into values through SetValueFromString.
		/// </summary>
		System.Collections.Generic.List<global::dratenix.Dsl.ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			System.Collections.Generic.List<global::dratenix.Dsl.ExtensiblePropertyInstance> results =
				new System.Collections.Generic.List<global::dratenix.Dsl.ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				global::dratenix.Dsl.ExtensiblePropertyInstance instance = new global::dratenix.Dsl.ExtensiblePropertyInstance();
				instance.Name = name;
				// This ToString and the Convert.ChangeType in SetValueFromString both use the
				// current culture, so a value such as a double reads back the same only under the
				// same culture.
				instance.ValueAsString = (_extensibleProperties[name] == null ? (string)null : _extensibleProperties[name].ToString());
				results.Add(instance);
			}
			return results;
		}

		/// <summary>
		/// Each entry goes through SetValue and then SetValueFromString, which looks up the
		/// declared type and converts the string. A later entry with the same name overwrites an
		/// earlier one.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<global::dratenix.Dsl.ExtensiblePropertyInstance> list)
		{
			foreach (global::dratenix.Dsl.ExtensiblePropertyInstance instance in list)
			{
				((global::dratenix.Dsl.IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		/// <summary>
		/// The instance argument is not used. Unlike GetExtensiblePropertyValue, a missing name
		/// returns the caller's defaultvalue instead of the stereotype default.
		/// </summary>
		object global::dratenix.Dsl.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return (this._extensibleProperties.ContainsKey(propname))
			? this._extensibleProperties[propname]
			: defaultvalue;
		}

		/// <summary>
		/// The instance argument is ignored; the value is always stored in this element's own
		/// dictionary.
		/// </summary>
		void global::dratenix.Dsl.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}
		#endregion

		#region StereoTypes

		/// <summary>
		/// Backing list for the stereotypes. It stays null until first read through either property
		/// below, which then calls InitializeStereotypes.
		/// </summary>
		private global::System.Collections.Generic.List<Dsl.StereoType> _DefinedStereoTypes;


		/// <summary>
		/// Builds the built-in list with one stereotype for each of nine domain classes, each owned
		/// by this model through ModelElement. Calling it again replaces the whole list, including
		/// any stereotypes added later.
		/// </summary>
		private void InitializeStereotypes()
		{
		    this._DefinedStereoTypes = new global::System.Collections.Generic.List<StereoType>();
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.PersistentObjectModel), StereoTypeName=dratenix.Dsl.a.u.cv(973), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.PersistentObject), StereoTypeName=dratenix.Dsl.a.u.cv(1002), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.PersistentRootObject), StereoTypeName=dratenix.Dsl.a.u.cv(1027), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Property), StereoTypeName=dratenix.Dsl.a.u.cv(1056), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Method), StereoTypeName=dratenix.Dsl.a.u.cv(1069), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Containment), StereoTypeName=dratenix.Dsl.a.u.cv(1078), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Association), StereoTypeName=dratenix.Dsl.a.u.cv(1095), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Generalization), StereoTypeName=dratenix.Dsl.a.u.cv(1112), ModelElement=this});
			_DefinedStereoTypes.Add(new global::dratenix.Dsl.StereoType {BaseModelElementType=typeof(global::dratenix.Dsl.Comment), StereoTypeName=dratenix.Dsl.a.u.cv(1133), ModelElement=this});
		}
		
		/// <summary>
		/// Mutable view of the same backing list, used by EnsureExtensiblePropertyDefined to add
		/// stereotypes. The setter replaces the list and points every stereotype's ModelElement at
		/// this model, so stereotypes assigned from elsewhere are re-owned here.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public global::System.Collections.Generic.List<global::dratenix.Dsl.StereoType> DefinedStereoTypesAsList
		{
		    get
		    {
		        if (_DefinedStereoTypes == null)
		        {
					InitializeStereotypes();
		        }
		        return _DefinedStereoTypes;
		    }
		    set
		    {
		        _DefinedStereoTypes = value;
		        _DefinedStereoTypes.ForEach(s => s.ModelElement = this);
		    }
		}
		
		/// <summary>
		/// Read-only wrapper over the same backing list. Additions made through
		/// DefinedStereoTypesAsList show up here, but callers cannot add or remove through it.
		/// XmlSerializer skips this property.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public global::System.Collections.Generic.IEnumerable<global::dratenix.Dsl.StereoType> DefinedStereoTypes
		{
		    get
		    {
		        if (_DefinedStereoTypes == null)
		        {
					InitializeStereotypes();
		        }
		        return new System.Collections.ObjectModel.ReadOnlyCollection<StereoType>(_DefinedStereoTypes);
		    }
		}
		#endregion
		
		/// <summary>
		/// Path that SaveModel writes to; only code in this assembly can set it.
		/// </summary>
		public string ModelFile
		{
			get { return modelFile; }
			internal set { modelFile = value; }
		}
		
		public void SaveModel()
		{
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = new Microsoft.VisualStudio.Modeling.SerializationResult();
			// ModelFile must be set before saving; its setter is internal. A failure reported
			// through the serialization result is thrown to the caller.
			global::dratenix.Dsl.dratenixSerializationHelper.Instance.SaveModel(serializationResult, this, ModelFile);
			if (serializationResult.Failed)
			{
				throw new global::System.InvalidOperationException("The model could not be saved to " + ModelFile + ".");
			}
		}
		private string modelFile;

		#region Relationships

		/// <summary>
		/// The role played by a persistent object model in a persistent object model has comments.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Live collection backed by PersistentObjectModelHasComments links; adding or
				// removing items creates or deletes those links.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment>, global::dratenix.Dsl.Comment>(global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
			}
		}

		/// <summary>
		/// The role played by a persistent object model in a persistent object model has persistent objects.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> PersistentObjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Live collection backed by PersistentObjectModelHasPersistentObjects links.
				// Several validation methods below iterate it and then handle PersistentRootObject
				// separately.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>, global::dratenix.Dsl.PersistentObject>(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
			}
		}

		/// <summary>
		/// The role played by a persistent object model in a persistent object model has persistent root object.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentRootObject PersistentRootObject
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Zero-or-one role: the getter returns null when no root object is linked, and the
				// setter links the given element through the same relationship.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId) as global::dratenix.Dsl.PersistentRootObject;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Decides whether a dropped element group may merge here. A root object is accepted only
		/// while no root object is linked, so a second one is refused. Persistent objects and
		/// comments are accepted. Anything else, or a null root element, is left to the base class.
		/// A null prototype throws.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		protected override bool CanMerge(Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException(dratenix.Dsl.a.u.cv(1146));
			}
			if (rootElement != null)
			{
				// The root-object test comes first, so an element that passes it never reaches the
				// later branches.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo classinfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (classinfo.IsDerivedFrom(global::dratenix.Dsl.PersistentRootObject.DomainClassId))
				{
					if (PersistentRootObject != null)
					{
						return false;
					}
					return true;
				}
				else if (classinfo.IsDerivedFrom(global::dratenix.Dsl.PersistentObject.DomainClassId))
				{
					return true;
				}
				else if (classinfo.IsDerivedFrom(global::dratenix.Dsl.Comment.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Links a merged element through the relationship for its type, tested in the same order
		/// as CanMerge. Persistent objects and comments are appended to their collections. An
		/// ExtensionElement is dropped without calling the base class when the top-level
		/// transaction's context carries the key looked up here. All other elements go to the base
		/// implementation.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		protected override void MergeRelate(Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException(dratenix.Dsl.a.u.cv(1175));
			}
			global::dratenix.Dsl.PersistentRootObject persistentRootObjectCandidate = sourceElement as global::dratenix.Dsl.PersistentRootObject;
			if (persistentRootObjectCandidate != null)
			{
				// Going through the property setter sets the single root link instead of adding a
				// second one.
				PersistentRootObject = persistentRootObjectCandidate;
				return;
			}
			global::dratenix.Dsl.PersistentObject persistentObject = sourceElement as global::dratenix.Dsl.PersistentObject;
			if (persistentObject != null)
			{
				PersistentObjects.Add(persistentObject);
				return;
			}
			global::dratenix.Dsl.Comment comment = sourceElement as global::dratenix.Dsl.Comment;
			if (comment != null)
			{
				Comments.Add(comment);
				return;
			}
			if ((sourceElement is global::Microsoft.VisualStudio.Modeling.ExtensionElement))
			{
				// The key is read from the top-level transaction, so a flag set by an outer
				// transaction also applies inside nested ones.
				if (sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey(dratenix.Dsl.a.u.cv(1196)))
					return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Reverse of MergeRelate: deletes every link between this model and the element in the
		/// relationship that matches its type. Both role ids are passed to Delete, so deletion does
		/// not spread from the link to either end; the element itself stays in the store. Other
		/// element types go to the base class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		protected override void MergeDisconnect(Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException(dratenix.Dsl.a.u.cv(1175));
			}
			global::dratenix.Dsl.PersistentRootObject persistentRootObjectCandidate = sourceElement as global::dratenix.Dsl.PersistentRootObject;
			if (persistentRootObjectCandidate != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.GetLinks(this, persistentRootObjectCandidate))
				{
					link.Delete(new System.Guid[]{global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId});
				}
				return;
			}
			global::dratenix.Dsl.PersistentObject persistentObject = sourceElement as global::dratenix.Dsl.PersistentObject;
			if (persistentObject != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.GetLinks(this, persistentObject))
				{
					link.Delete(new System.Guid[]{global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId});
				}
				return;
			}
			global::dratenix.Dsl.Comment comment = sourceElement as global::dratenix.Dsl.Comment;
			if (comment != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasComments.GetLinks(this, comment))
				{
					link.Delete(new System.Guid[]{global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId});
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}

		#endregion

		#region Validation methods

		/// <summary>
		/// Logs an error when no root object is linked. The message comes from a resource string
		/// formatted with this model's Name.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		private void ValidatePersistentObjectModelMultiplicity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			if (this.PersistentRootObject == null)
			{
				context.LogViolation(
					global::Microsoft.VisualStudio.Modeling.Validation.ViolationType.Error,
					string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString(dratenix.Dsl.a.u.cv(1249)), dratenix.Dsl.a.u.cv(973), Name, dratenix.Dsl.a.u.cv(1027)),
					dratenix.Dsl.a.u.cv(1290),
					this);
			}
		}

		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			if (Store.InSerializationTransaction)
			{
				// Moniker ambiguity cannot occur during loads, as moniker fixup always takes forward references.
				return;
			}

			// Get the map of moniker resolvers we need to populate.
			global::System.Collections.Generic.IDictionary<System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> localResolverMap = dratenixSerializationHelper.Instance.GetMonikerResolvers(Store);

			// Iterate over ALL of the elements in the loaded store.
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement modelElement in Store.ElementDirectory.AllElements)
			{
				// And check if there is a moniker managed by a local resolver for the element.
				global::System.Guid domainModelId = modelElement.GetDomainClass().DomainModel.Id;
				global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver = null;
				if (localResolverMap.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					// Only SimpleMonikerResolver instances are fed elements; other resolver types
					// are passed over.
					global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Registers the element's moniker with the resolver. A clash with a
							// moniker already registered during this loop throws
							// AmbiguousMonikerException, which is logged with both elements as
							// targets, and the loop goes on with the next element.
							simpleResolver.ProcessAddedElement(modelElement);
						}
						catch (global::Microsoft.VisualStudio.Modeling.AmbiguousMonikerException ex)
						{
							context.LogError(
								string.Format(
									global::System.Globalization.CultureInfo.CurrentCulture,
									global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString(dratenix.Dsl.a.u.cv(1303)),
									ex.Moniker,
									global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(modelElement),
									global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ex.Element)),
									dratenix.Dsl.a.u.cv(1303),
									this,
									ex.Element);
						}
					}
				}
			}

			// Reset our state.
			foreach (global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver in localResolverMap.Values)
			{
				global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Reset();
				}
			}
			// Clear empties the dictionary that GetMonikerResolvers returned, after every simple
			// resolver has dropped what it collected during this run.
			localResolverMap.Clear();
		}

		/// <summary>
		/// Walks each persistent object up its Superclass chain to look for a cycle. traversedNodes
		/// records objects whose chain is already known to end without a loop, so shared ancestors
		/// are walked only once. The first loop found throws ValidationLoopException out of the
		/// recursion and is caught here, so at most one loop is reported per run, naming the object
		/// where the path repeated.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		private void ValidateNoGeneralizationLoops(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			try
			{
				var traversedNodes = new System.Collections.Generic.Dictionary<global::dratenix.Dsl.PersistentObject, string>();
				foreach (global::dratenix.Dsl.PersistentObject root in this.PersistentObjects)
				{
					// An object already in traversedNodes was covered by an earlier walk, so it
					// starts no new one.
					if (root != null && !traversedNodes.ContainsKey(root))
					{
						ValidationHelperNoGeneralizationLoops(root, new global::System.Collections.Generic.Stack<global::dratenix.Dsl.PersistentObject>(), traversedNodes);
					}
				}
			}
			catch (ValidationLoopException ex)
			{
				NamedElement semanticObject = ex.Problem;
				var violationMessage = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.Validation.Resource.ValidationNoLoop, dratenix.Dsl.a.u.cv(1112), semanticObject.Name);
				context.LogError(violationMessage, dratenix.Dsl.a.u.cv(1328), semanticObject);
			}
		}
		/// <summary>
		/// Depth-first step; currentPath holds the chain from the starting object down to here. For
		/// example, A→B→A pushes A, then B, then finds A already on the path and throws for A. An
		/// object in doneNodes returns at once. An object is marked done only after its whole chain
		/// has returned, so a throw leaves it unmarked.
		/// </summary>
		private void ValidationHelperNoGeneralizationLoops(global::dratenix.Dsl.PersistentObject toCheck, global::System.Collections.Generic.Stack<global::dratenix.Dsl.PersistentObject> currentPath, System.Collections.Generic.Dictionary<dratenix.Dsl.PersistentObject, string> doneNodes)
		{
			if (currentPath.Contains(toCheck))
			{
				throw new ValidationLoopException(toCheck);
			}
			if (!doneNodes.ContainsKey(toCheck))
			{
				currentPath.Push(toCheck);
				if (toCheck.Superclass!= null)
				   ValidationHelperNoGeneralizationLoops(toCheck.Superclass, currentPath, doneNodes);
				
				currentPath.Pop();
				// Only the key is used for lookups; the stored value is never read here.
				doneNodes[toCheck] = dratenix.Dsl.a.u.cv(66);
			}
		}		
		/// <summary>
		/// Collects every object reachable from theObject by following ContainedTargets and, for
		/// persistent objects, Generalization subclasses, recursing into each new one. The visited
		/// list stops revisits, so cycles end. For example, if the root contains A and A has a
		/// subclass B, the list receives the root, A and B, so both count as reachable.
		/// </summary>
		private void EnumerateContainedChilds(global::dratenix.Dsl.PersistentObjectBase theObject, global::System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> theVisitedObjects)
		{
		    theVisitedObjects.Add(theObject);
			// The loop variable is typed PersistentObject, so each contained target is cast to
			// that type as the loop runs.
			foreach (global::dratenix.Dsl.PersistentObject	anObject in theObject.ContainedTargets)
			{
			  if (!theVisitedObjects.Contains(anObject))
			  {
			    theVisitedObjects.Add(anObject);
 			    EnumerateContainedChilds(anObject,theVisitedObjects);
			  }
			}
			// Subclasses are followed only when theObject is a PersistentObject, the type
			// GetSubclasses takes; otherwise only its contained targets are followed.
			if (theObject is dratenix.Dsl.PersistentObject)
			{
			   foreach (global::dratenix.Dsl.PersistentObject aSubObject in dratenix.Dsl.Generalization.GetSubclasses(theObject as dratenix.Dsl.PersistentObject))   
			   {
			     if (!theVisitedObjects.Contains(aSubObject))
			     {
			       theVisitedObjects.Add(aSubObject);
			       EnumerateContainedChilds(aSubObject,theVisitedObjects);
			     }			    
			   }
			}
		}		
		/// <summary>
		/// Walks up from theObject through Generalization.GetSuperclass and adds each superclass
		/// not yet in theVisitedObjects; theObject itself is not added. The loop ends when it
		/// reaches a null superclass or a superclass that is already in the list.
		/// </summary>
		private static void EnumerateDirectSuperClasses(global::dratenix.Dsl.PersistentObject theObject,global::System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> theVisitedObjects)
		{
		    while (theObject != null) 
		    {
		       dratenix.Dsl.PersistentObject aSuperClazz = dratenix.Dsl.Generalization.GetSuperclass(theObject);
		       theObject = aSuperClazz;
		       
		       if ((theObject != null) && !theVisitedObjects.Contains(theObject))
		       {		       
			    theVisitedObjects.Add(theObject);
			}
			if ((aSuperClazz != null) && theVisitedObjects.Contains(aSuperClazz))
                      {
                         break;
		      }
		    }
		}
		/// <summary>
		/// Returns true when target lies on start's superclass chain, counting start itself. The
		/// seen list stops the walk when the chain loops back. For example, with A→B→A and target
		/// C, it visits A and B and then returns false instead of running forever.
		/// </summary>
		private static bool SuperclassChainReaches(global::dratenix.Dsl.PersistentObject start, global::dratenix.Dsl.PersistentObject target)
		{
		    var seen = new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObject>();
		    while (start != null && !seen.Contains(start))
		    {
		        if (start == target)
		            return true;
		        seen.Add(start);
		        start = dratenix.Dsl.Generalization.GetSuperclass(start);
		    }
		    return false;
		}
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		private void ValidateEachTypeIsReachableFromRootObject(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// With a root object, every persistent object not reachable from the root through
			// containment or subclassing gets an error logged on it. Without a root object, a
			// single error with no target element is logged.
			if (this.PersistentRootObject != null)
			{
		                string message;
				System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> aReachableObjects = new System.Collections.Generic.List<dratenix.Dsl.PersistentObjectBase>();
		                EnumerateContainedChilds(this.PersistentRootObject,aReachableObjects);
		                
		                foreach (dratenix.Dsl.PersistentObjectBase anObject in PersistentObjects)
		                {
		                   if (!aReachableObjects.Contains(anObject))
		                   {
           		             message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1644), new object[] { anObject.Name });
		                   	context.LogError(
					message,
		           		dratenix.Dsl.a.u.cv(1615),
					anObject
                                );
		                   }
		                }
		         }
			else
			{	
				string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1377), new object[] { });
				context.LogError(
					message,
		           		dratenix.Dsl.a.u.cv(1615)
                                );
			}
                }
		/// <summary>
		/// Runs the per-object check on every persistent object and then on the root object, if one
		/// is linked.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
                private void ValidateUniquePropertyNamesAndOnlyOneObjectName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			foreach (global::dratenix.Dsl.PersistentObject			 persistentObject in this.PersistentObjects)
			{
				doValidateUniquePropertyNamesAndOnlyOneObjectName(context,persistentObject);
			}
			if (this.PersistentRootObject != null) 
			     doValidateUniquePropertyNamesAndOnlyOneObjectName(context,this.PersistentRootObject);			    
                }  	
		/// <summary>
		/// Checks one object's properties. Among those flagged ObjectName, each one after the first
		/// logs an error on the object. Each flagged property whose Type is not String also logs an
		/// error on the object and that property. For example, three ObjectName properties, one of
		/// them typed Int, give two duplicate errors and one type error.
		/// </summary>
		private void doValidateUniquePropertyNamesAndOnlyOneObjectName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context,PersistentObjectBase theObject)
		{
		    bool hasPropertyObjectName = false;

		    foreach (global::dratenix.Dsl.Property property in theObject.Properties)
		    {
                        if (property.ObjectName == true)
                        {
                           if (hasPropertyObjectName == false)
			      hasPropertyObjectName = true;
			   else
                           { 		           
        		        string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1769), new object[] { theObject.Name });
			        context.LogError(
					message,
		       			dratenix.Dsl.a.u.cv(1615),
					theObject
                                );
			   }
                           if (property.Type != dratenix.Dsl.SupportedType.String)	 				
                           {
        			string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1854), new object[] { property.Name, theObject.Name });
			        context.LogError(
					message,
		       			dratenix.Dsl.a.u.cv(1615),
					theObject,
					property
                                );		    	
                           }		    
		        }
                    }		
                }
		/// <summary>
		/// Logs an error on each Containment whose SourceMultiplicity is ZeroMany. It looks at
		/// relations going out from, and coming in to, every persistent object. Incoming relations
		/// are also tested on SourceMultiplicity.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		private void ValidateContainmentsMultiplicity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			foreach (global::dratenix.Dsl.PersistentObject persistentObject in this.PersistentObjects)
			{
			        // Outgoing relations
        			foreach (global::dratenix.Dsl.PersistentRelation  relation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(persistentObject))
        			{
                                   if ((relation is dratenix.Dsl.Containment) && (relation.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany))
                                   {
                                      string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1971), new object[] { relation.Name });
                                      context.LogError(
                                      message,
                                     dratenix.Dsl.a.u.cv(1615),
			              relation
                                );                                   
                                   }
        			}
		        	// and incoming relations 
        			foreach (global::dratenix.Dsl.PersistentRelation  relation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(persistentObject))
        			{
                                   if ((relation is dratenix.Dsl.Containment) && (relation.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany))
                                   {
                                      string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1971), new object[] { relation.Name });
                                      context.LogError(
                                      message,
                                     dratenix.Dsl.a.u.cv(1615),
			              relation
                                      );                                   
                                   }
			}
		}
		
		// check Root objects
               if (this.PersistentRootObject != null)
               {
	              // The same outgoing and incoming checks run for the root object when one is
	              // linked.
	              foreach (global::dratenix.Dsl.PersistentRelation  relation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(this.PersistentRootObject))
        		{
                           if ((relation is dratenix.Dsl.Containment) && (relation.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany))
                           {
                              string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1971), new object[] { relation.Name });
                              context.LogError(
                              message,
                     		dratenix.Dsl.a.u.cv(1615),
		              relation
                                );                                   
                           }
        		}
        		// and incoming relations 
        		foreach (global::dratenix.Dsl.PersistentRelation  relation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(this.PersistentRootObject))
        		{
                           if ((relation is dratenix.Dsl.Containment) && (relation.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany))
                           {
                              string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.a.u.cv(1971), new object[] { relation.Name });
                              context.LogError(
                              message,
                     		dratenix.Dsl.a.u.cv(1615),
		              relation
                                );                                   
                           }
		       }					
                }
            }
            /// <summary>
            /// Checks that relation names are unique across every type sharing inoutMaps. The first
            /// relation seen under a name is recorded. A later, different relation with that name
            /// logs an error on itself. Meeting the same relation again, for example from its
            /// target end after its source end, finds itself in the map and logs nothing. A null
            /// context records names without logging.
            /// </summary>
            public static void doValidateRelationNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context, global::dratenix.Dsl.PersistentObjectBase theType, System.Collections.Generic.Dictionary<string, PersistentRelation> inoutMaps) 
            {
	        global::dratenix.Dsl.PersistentRelation  elem =null;
                foreach (global::dratenix.Dsl.PersistentRelation relation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(theType))
                    if (inoutMaps.TryGetValue(relation.Name,out elem))
                    {
                        if (elem != relation)
                        {
                             string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture,global::dratenix.Dsl.Validation.Resource.DupllicateRelationNameError, new object[] { relation.Name });
                             if (context != null)
                                     context.LogError(
					message,
                                     dratenix.Dsl.a.u.cv(1615),
                                     relation
                                );
                         }
                    }
                    else
                        inoutMaps[relation.Name] = relation;
                
                // Incoming relations are checked after the outgoing ones, against the same map.
                foreach (global::dratenix.Dsl.PersistentRelation relation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(theType))
                    if (inoutMaps.TryGetValue(relation.Name,out elem))
                    {
                        if (elem != relation)
                        {
                             string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture,global::dratenix.Dsl.Validation.Resource.DupllicateRelationNameError, new object[] { relation.Name });                            
                             if (context != null)
                                     context.LogError(
					message,
                                     dratenix.Dsl.a.u.cv(1615),
                                     relation
                                );
                         }
                    }
                    else
                        inoutMaps[relation.Name] = relation;
            }
	    	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
             	private void ValidateRelationNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// A single map spans all persistent objects and the root, so relation names must be
			// unique across the whole model, not just within one type.
			System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation > aMap		
			                                  = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation >();	                
			foreach (global::dratenix.Dsl.PersistentObject persistentObject in this.PersistentObjects)
			{
                             doValidateRelationNamesUnique(context,persistentObject, aMap);
			}
			if (this.PersistentRootObject != null)
                             doValidateRelationNamesUnique(context,this.PersistentRootObject,aMap);
                }
		/// <summary>
		/// Role end names are checked per type: each persistent object and the root get a fresh
		/// map, so two unrelated types may use the same role name.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
	    	public  void ValidateRelationEndNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
                     foreach (global::dratenix.Dsl.PersistentObject eachType in this.PersistentObjects)	
                     {
			System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation > aMap		
			                                  = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation >();	                
                              doValidateRelEndNamesUnique(context,eachType,aMap);
                     }
                     if (this.PersistentRootObject != null)
                     {
		          System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation > rootMap		
		                                  = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation >();	                
                          doValidateRelEndNamesUnique(context,this.PersistentRootObject,rootMap);		
                     }
                }		
                /// <summary>
                /// Checks one type's property names and the role names of its relations against
                /// inoutMaps. For a persistent object, the superclasses found by
                /// EnumerateDirectSuperClasses are processed first with a null context, which adds
                /// their names to the map without logging, so a clash with an inherited name is
                /// reported against this type. Properties are stored with a null value and
                /// relations with the relation itself.
                /// </summary>
                public static void doValidateRelEndNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context, global::dratenix.Dsl.PersistentObjectBase eachType, System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation > inoutMaps) 
                {
		        System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> visitedObjectsForSuperclasses = new System.Collections.Generic.List<dratenix.Dsl.PersistentObjectBase>();	
                        if (eachType is dratenix.Dsl.PersistentObject)
                        {
                           EnumerateDirectSuperClasses(eachType as global::dratenix.Dsl.PersistentObject,visitedObjectsForSuperclasses);
                        }
                        if (eachType is dratenix.Dsl.PersistentObject)
                        {
                           foreach (global::dratenix.Dsl.PersistentObject aChild in visitedObjectsForSuperclasses)
                           {
                              // Skipping a superclass whose own chain leads back to eachType keeps
                              // the recursion from going round a generalization loop.
                              if (aChild != eachType && !SuperclassChainReaches(aChild, eachType as global::dratenix.Dsl.PersistentObject))
                                   doValidateRelEndNamesUnique(null,aChild,inoutMaps);
                           }
                        }        
        		global::dratenix.Dsl.PersistentRelation elem = null;
        		foreach (global::dratenix.Dsl.Property property in eachType.Properties)
        		{
        			// A property name that is already in the map, whether repeated on this type or
        			// inherited, logs an error on the type and leaves the existing entry
        			// unchanged.
        			if (inoutMaps.TryGetValue(property.Name,out elem))
        			{
        				string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, new object[] {property.Name, eachType.Name});
        				if (context != null)
					       context.LogError(
                                		message,
		        				dratenix.Dsl.a.u.cv(1615),
						eachType 
	                                );
        			}
        			else
        				inoutMaps[property.Name] = null;
        		}
        		// For relations that link to sources the compared name is SourceRoleName; for
        		// relations that link to targets, in the loop below, it is TargetRoleName.
        		foreach (global::dratenix.Dsl.PersistentRelation relation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(eachType))
        		{
        			if (inoutMaps.TryGetValue(relation.SourceRoleName,out elem))
        			{
				        string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, new object[] {relation.SourceRoleName, eachType.Name});
        				// The stored value decides which targets are named. For example, if a
        				// property "Orders" was stored with null, a later role "Orders" logs the
        				// error on the type alone. A clash with an earlier role also names that
        				// relation.
        				if (elem != null) 
			        	{
		        			if (context != null)
				        		context.LogError(
			            				message,
		        					dratenix.Dsl.a.u.cv(1615),
						        elem,
						        eachType
						);
        				}
			        	else
			        	{
				        	if (context != null)
				        		context.LogError(
			        					message,
		        						dratenix.Dsl.a.u.cv(1615),
						                eachType
	                                                );
                                                }
        			}
        			else
        				inoutMaps[relation.SourceRoleName] = relation;
			}
        		foreach (global::dratenix.Dsl.PersistentRelation relation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(eachType))
        		{
        			// Same rule as for the source ends: a null entry came from a property, and a
        			// non-null entry is the relation that first used the name.
        			if (inoutMaps.TryGetValue(relation.TargetRoleName,out elem))
        			{
				        string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, new object[] {relation.TargetRoleName, eachType.Name});
        				if (elem != null) 
			        	{
		        			if (context != null)
				        		context.LogError(
			            				message,
		        					dratenix.Dsl.a.u.cv(1615),
						        elem,
						        eachType
	                                                );
        				}
			        	else
			        	{
				        	if (context != null)
				        		context.LogError(
			        					message,
		        						dratenix.Dsl.a.u.cv(1615),
						                eachType
                                                  	);
                                                }
        			}
        			else
        				inoutMaps[relation.TargetRoleName] = relation; 
			}
                }
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
                private void ValidateTypeUniqueName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
		        // Type names must be unique across the root and all persistent objects. The root
		        // is registered first, so a persistent object with the same name is reported
		        // together with the root. Among persistent objects, the earlier one stays in the
		        // map and each later duplicate logs an error naming both.
		        System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentObjectBase > aMap		
		                                  = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentObjectBase >();	
		        		                 
       			if (this.PersistentRootObject != null)
       				aMap[this.PersistentRootObject.Name] = this.PersistentRootObject;
			global::dratenix.Dsl.PersistentObjectBase elem = null;
			foreach (global::dratenix.Dsl.PersistentObject persistentObject in this.PersistentObjects)
			{
				elem = null;
				if (aMap.TryGetValue(persistentObject.Name,out elem))
				{
					string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateTypeError, new object[] { persistentObject.Name });
					context.LogError(
						message,
		           			dratenix.Dsl.a.u.cv(1615),
						elem,
						persistentObject
 	                                );
				}
				else
					aMap[persistentObject.Name] = persistentObject; 
			}
                }		
		#endregion
	}
	#endregion
}
