using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// 
	/// There are no comments for ModelInterface in the schema.
	/// 
	[DomainObjectId("af6947d9-6b27-4fc1-b8eb-910386b2d929")]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelInterface.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelInterface.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	public class ModelInterface : ModelType, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		
		/// 
		/// ModelInterface domain class id.
		/// 
		public static readonly Guid DomainClassId = new Guid(0xaf6947d9U, 0x6b27, 0x4fc1, 0xb8, 0xeb, 0x91, 0x03, 0x86, 0xb2, 0xd9, 0x29);
		
		/// 
		/// ModelInterface domain class constructor.
		/// 
		/// The store where the newly created element belongs to.
		/// Property assignments to be used during construction.
		public ModelInterface(Store store, params PropertyAssignment[] propertyAssignments) :
				this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		
		/// 
		/// ModelInterface domain class constructor.
		/// 
		/// The partition where the newly created element belongs to.
		/// Property assignments to be used during construction.
		public ModelInterface(Partition partition, params PropertyAssignment[] propertyAssignments) :
				base(partition, propertyAssignments)
		{
		}
		
		#endregion
		#region Relationship collections
		
		/// 
		/// RelationshipCollection for role Operations.
		/// 
		/// Get the RelationshipCollection of InterfaceOperation instances related to this element through relationship dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.
		public virtual LinkedElementCollection<InterfaceOperation> Operations
		{
			[DebuggerStepThrough]
			get
			{
				return GetRoleCollection<LinkedElementCollection<InterfaceOperation>, InterfaceOperation>(InterfaceHasOperation.InterfaceDomainRoleId);
			}
		}
		
		/// 
		/// RelationshipCollection for role Implementors.
		/// Role target: dorbevo.Modelling.ClassDiagrams.ModelType.
		/// 
		/// Get the RelationshipCollection of ModelType instances related to this element through relationship dorbevo.Modelling.ClassDiagrams.Implementation, in source role 'TargetInterface'.
		public virtual LinkedElementCollection<ModelType> Implementors
		{
			[DebuggerStepThrough]
			get
			{
				return GetRoleCollection<LinkedElementCollection<ModelType>, ModelType>(Implementation.ImplementDomainRoleId);
			}
		}
		
		#endregion
		#region MergeRelate methods
		
		/// 
		/// Determines if two proto-elements can be merged.
		/// This method allows subclasses of the generated element class to determine if two
		/// elements can be merged. If the return value of this function is true, then the serializer
		/// (or other object that is driving the merge process) can assume that the incoming
		/// element can be merged into elementGroupPrototype.  The serializer will guarantee that
		/// rootElement is the same as the root element of the ElementGroup associated with
		/// elementGroupPrototype, and that rootElement is an element that exists within the tree being
		/// merged.
		/// Typically, a user will want to override this method if they have an arrangement such that
		/// elements are uniquely identified by element metadata rather than by an explicit identifier
		/// property. For example, if a custom serializer generates placeholder identifiers based
		/// on user information persisted within the document, the code merging this information
		/// should call CanMerge to determine if a loaded UI element should be merged with a logical
		/// element.
		/// If this method returns true, then the corresponding MergeRelate method should be able
		/// to properly merge the incoming element into this element. If this method returns false
		/// then the MergeRelate implementation should not be able to merge the incoming element.
		/// Accordingly, if the MergeRelate method is prepared to merge multiple types, this method
		/// should be updated to indicate which types can successfully be merged.
		/// The default implementation returns true only if the incoming element is the same type as the
		/// receiver, or a subclass of the receiver.
		/// 
		/// Root element for the element group being merged in.
		/// ElementGroup for incoming element.
		/// True if elementGroupPrototype can be merged into rootElement.
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo dci = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// An element group rooted at an InterfaceOperation, or a subclass of it, is
				// accepted here. This matches the case MergeRelate handles by adding the element
				// to Operations.
				if (dci.IsDerivedFrom(InterfaceOperation.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// 
		/// Relates two elements merged into a model.
		/// Derived classes can override this method to hook up additional relationships depending on the model structure.
		/// 
		/// Element being merged in.
		/// Element group.
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			InterfaceOperation domainClassSourceElement = sourceElement as InterfaceOperation;
			if (domainClassSourceElement != null)
			{
				// Adding to Operations creates the InterfaceHasOperation link that MergeDisconnect
				// later deletes.
				this.Operations.Add(domainClassSourceElement);
				return;
			}
			// An ExtensionElement is left unrelated when the top-level transaction's context
			// carries the "PortableClassLibrary" key, so in that case it is never attached to this
			// interface and the base merge is skipped.
			if (sourceElement is ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("PortableClassLibrary"))
			{
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		
		/// 
		/// MergeDisconnect merges disconnect all model element types wired up in MergeRelate.
		/// 
		/// Element being merged in.
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			InterfaceOperation domainClassSourceElement = sourceElement as InterfaceOperation;
			if (domainClassSourceElement != null)
			{
				// Every link between this pair is removed, in case more than one exists.
				foreach (ElementLink link in InterfaceHasOperation.GetLinks(this, domainClassSourceElement))
				{
					// Both role ids are passed so that deleting the link does not propagate
					// deletion to either the interface or the operation.
					link.Delete(InterfaceHasOperation.InterfaceDomainRoleId, InterfaceHasOperation.OperationDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		
		#endregion
	#region IExtensiblePropertiesObject
		
		/// <summary>
		/// These values live only in this instance's dictionary, not in domain properties, so they
		/// carry no store transaction or undo support.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// A stored value, even null, takes precedence over the caller's default.
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			// A name that was never set falls back to the default declared on the stereotype, not
			// to a caller-supplied value.
			if (!_extensibleProperties.ContainsKey(name))
			{
				return FindExtensiblePropertyDefaultValue(name);
			}
			return _extensibleProperties[name];
		}

		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
		    // Only the first ModelRoot in the store is consulted. A stereotype matches only if its
		    // base type is exactly this runtime type; a stereotype on a base class does not match.
		    // If none matches, one is added for this type.
		    ModelRoot root = Store.ElementDirectory.FindElements<ModelRoot>()[0];
		    StereoType stereoType = root.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType() { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = root };
				root.DefinedStereoTypesAsList.Add(stereoType);
			}
			var extensibleProperty = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (extensibleProperty == null)
			{
				// Returns true only when a new definition was added. An existing definition with
				// the same name is kept unchanged, even if its type or default differ.
				stereoType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// The first stereotype and property whose names match win. The type must match
			// exactly, so the same stereotypes apply as in EnsureExtensiblePropertyDefined.
			foreach (StereoType stereoType in Store.ElementDirectory.FindElements<ModelRoot>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty extensibleProperty in stereoType.DefinedProperties)
					{
						if (extensibleProperty.PropertyName == name)
						{
							return extensibleProperty.DefaultValueAsObject;
						}
					}
				}
			}
			return new object();
		}
	
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> extensiblePropertyInstances = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance extensiblePropertyInstance = new ExtensiblePropertyInstance();
				extensiblePropertyInstance.Name = name;
				// Values are saved as their ToString text. SetExtensiblePropertyInstanceValues
				// feeds that text back through SetValueFromString, which converts it to the
				// declared type again.
				extensiblePropertyInstance.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				extensiblePropertyInstances.Add(extensiblePropertyInstance);
			}
			return extensiblePropertyInstances;
		}
		
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each entry goes through the same conversion path as a single SetValue call, so a
			// later duplicate name overwrites an earlier one.
			foreach (ExtensiblePropertyInstance extensiblePropertyInstance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, extensiblePropertyInstance.Name, extensiblePropertyInstance.ValueAsString);
			}
		}
		
		private Type FindExtensiblePropertyType(string name)
		{
			foreach (StereoType stereoType in Store.ElementDirectory.FindElements<ModelRoot>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty extensibleProperty in stereoType.DefinedProperties)
					{
						if (extensibleProperty.PropertyName == name)
						{
							return extensibleProperty.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}		
		
		private void SetValueFromString(string propname, object value)
		{
			// This type is never null, because the lookup falls back to typeof(object).
			Type type = FindExtensiblePropertyType(propname);
			// A null value is stored as null rather than removed, so the name still counts as set
			// and its default is no longer used.
			if (value == null)
			{
				_extensibleProperties[propname] = null;
			}
			else if (type != null)
			{
				// Convert.ChangeType turns the incoming value, usually a string, into the type
				// declared by the stereotype. With no matching definition the type is object and
				// the value is stored as given. A value that cannot be converted makes ChangeType
				// throw, and nothing is stored.
				_extensibleProperties[propname] = Convert.ChangeType(value, type);
			}
		}
		
		#endregion
	}
}
