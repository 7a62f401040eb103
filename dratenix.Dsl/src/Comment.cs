/*
 * Comment is a modeling-store element that holds a Text domain property, a link to its owning
 * PersistentObjectModel and a collection of Subjects. It also keeps a per-instance dictionary of
 * extensible property values. The names, types and defaults of those values come from StereoType
 * entries whose BaseModelElementType equals this element's runtime type, searched across the
 * store's PersistentObjectModel elements. Incoming values pass through SetValueFromString, which
 * looks up the declared type and converts the value to it. Text writes go through a singleton
 * handler that raises change notifications around the field update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region Comment
	[DomainObjectId("74820d4a-bab7-4f81-ad22-c7227861e7eb")]
	[System.CLSCompliant(true)]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	[DisplayNameResource("dratenix.Dsl.Comment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.Comment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(dratenixDomainModel))]
	public class Comment: global::Microsoft.VisualStudio.Modeling.ModelElement, global::dratenix.Dsl.IExtensiblePropertiesObject
	{
		#region IExtensiblePropertiesObjectImplementation
	/// <summary>
	/// Holds only values that were set explicitly, keyed by exact property name; a name that is
	/// absent falls back to a default at read time.
	/// </summary>
	private System.Collections.Generic.Dictionary<string,object> _extensibleProperties =
				new System.Collections.Generic.Dictionary<string,object>();

		object 
			global::dratenix.Dsl.IExtensiblePropertiesObject.GetValue(object instance,string propname, object defaultvalue)
		{
			// The instance argument is ignored, and stereotype defaults are not consulted here: a
			// missing name yields the caller's defaultvalue.
			if ( _extensibleProperties.ContainsKey(propname))
				return _extensibleProperties[propname];
			else
				return defaultvalue;
		}
		void 
			global::dratenix.Dsl.IExtensiblePropertiesObject.SetValue(object instance,
				 string propname, object value)
		{
			// The value is converted to the property's declared type before storage, so, for
			// example, "42" for an Int32 property is stored as the integer 42.
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			// Missing names resolve through the stereotype definitions; if no definition exists, a
			// new object is returned rather than null.
			if (_extensibleProperties.ContainsKey(name))
				return _extensibleProperties[name];
			else
				return FindExtensiblePropertyDefaultValue(name);
		}
		/// <summary>
		/// Returns true only when a new property definition was added, and false when the name
		/// already exists or the store contains no PersistentObjectModel.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			foreach (PersistentObjectModel pom in Store.ElementDirectory.FindElements<PersistentObjectModel>())
			{
				// Only the first model's first stereotype whose base type matches this class is
				// consulted; the loop never reaches a second model. If that model has no such
				// stereotype, one is added for this class.
				StereoType store = pom.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
				if (store == null)
				{
					// The new stereotype takes the runtime type's name, so a subclass gets its own
					// stereotype rather than sharing this class's.
					store = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = pom };
					pom.DefinedStereoTypesAsList.Add(store);
				}
				// Names are compared with string equality, which is ordinal and case-sensitive, so
				// "Owner" and "owner" are separate properties.
				ExtensibleProperty property = store.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
				if (property == null)
				{
					// Only a definition is added, with no value in _extensibleProperties, so later
					// reads return defaultValue until something is set.
					store.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
					return true;
				}
				else
					return false;
			}
			// Reached only when the store holds no PersistentObjectModel.
			return false;
		}
		/// <summary>
		/// Unlike EnsureExtensiblePropertyDefined, this walks every model and every matching
		/// stereotype, and the first name match in enumeration order wins.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (PersistentObjectModel pom in Store.ElementDirectory.FindElements<PersistentObjectModel>())
			{
				foreach (StereoType store in pom.DefinedStereoTypes)
				{
					// This is exact type equality, so stereotypes defined for a base class do not
					// apply to instances of a derived class.
					if (GetType() == store.BaseModelElementType)
						foreach (ExtensibleProperty property in store.DefinedProperties)
						{
							if (property.PropertyName == name)
								return property.DefaultValueAsObject;
						}
				}
			}
			// A fresh object is created on each call, so two reads of an undefined property are
			// never reference-equal.
			return new object();
		}

		List<global::dratenix.Dsl.ExtensiblePropertyInstance> 
			global::dratenix.Dsl.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
		  List<global::dratenix.Dsl.ExtensiblePropertyInstance> list = new List<global::dratenix.Dsl.ExtensiblePropertyInstance>();
			// Only explicitly stored values are listed; properties that still sit at their
			// stereotype default are not included.
			foreach( string key in _extensibleProperties.Keys)
			{
			  dratenix.Dsl.ExtensiblePropertyInstance pi = new global::dratenix.Dsl.ExtensiblePropertyInstance();
			  pi.Name = key;
			  // A null value stays null rather than becoming an empty string, so restoring the
			  // list writes null back.
			  pi.ValueAsString = _extensibleProperties[key]==null?null: _extensibleProperties[key].ToString();
			  list.Add(pi);
			}
			return list;
		}
		void 
			global::dratenix.Dsl.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(
			List<ExtensiblePropertyInstance> list)
		{
			// Each pair is replayed through SetValue, so the strings are converted back to their
			// declared types; an undefined name resolves to typeof(object) and its string is
			// stored as is.
			foreach( global::dratenix.Dsl.ExtensiblePropertyInstance pi in list)
				((global::dratenix.Dsl.IExtensiblePropertiesObject)this).SetValue(this,pi.Name,pi.ValueAsString);
		}
		/// <summary>
		/// Uses the same search order as FindExtensiblePropertyDefaultValue and falls back to
		/// typeof(object) when no definition matches.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			foreach (PersistentObjectModel pom in Store.ElementDirectory.FindElements<PersistentObjectModel>())
			{
				foreach (StereoType store in pom.DefinedStereoTypes)
				{
					if (GetType() == store.BaseModelElementType)
						foreach (ExtensibleProperty property in store.DefinedProperties)
						{
							if (property.PropertyName == name)
								return property.PropertyType;
						}
				}
			}
			return typeof(object);
		}
		private void SetValueFromString(string propname, object value)
		{
			// Convert.ChangeType throws when the value cannot be converted, for example "abc" for
			// an Int32 property, and the dictionary is left unchanged.
			Type type = FindExtensiblePropertyType(propname);
			if(value != null)
			{
				if (type != null)
				_extensibleProperties[propname]=Convert.ChangeType(value,type);
			}
			else
			{
				// Null skips conversion entirely, so any property type can be cleared to null.
				_extensibleProperties[propname]=null;
			}
		}

		#endregion
		#region Constructors and domain-specific factory methods
	
		/// <summary>
		/// Creates a Comment in the specified <see cref="global::Microsoft.VisualStudio.Modeling.Store">Store</see>.
		/// </summary>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}
	
		/// <summary>
		/// Creates a Comment in the specified <see cref="global::Microsoft.VisualStudio.Modeling.Partition">Partition</see>.
		/// </summary>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	
		#endregion
	
		#region Domain Properties
        
        /// <summary>
        /// This is the same identity as the DomainObjectId attribute on the class, and the store
        /// uses it to pick the default partition in the store constructor.
        /// </summary>
        public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x74820d4a, 0xbab7, 0x4f81, 0xad, 0x22, 0xc7, 0x22, 0x78, 0x61, 0xe7, 0xeb);
		
		/// <summary>
		/// DomainProperty Id for 'Text'.
		/// Description for dratenix.Dsl.Comment/Text.Description
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0x60801921, 0x2cbb, 0x4137, 0xbf, 0xc0, 0x6b, 0xfc, 0xb2, 0x44, 0x2c, 0x58);
	
		#region Text domain property code
		
		/// <summary>
		/// Property storage for 'Text'.
		/// Description for dratenix.Dsl.Comment/Text.Description
		/// </summary>
		private global::System.String textPropertyStorage = string.Empty;		
		
		
		/// <summary>
		/// Property helper for CLR property 'Text' on 'Comment.Text'
		/// Description for dratenix.Dsl.Comment/Text.Description
		/// </summary>
		[DescriptionResource("dratenix.Dsl.Comment/Text.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DomainObjectId("60801921-2cbb-4137-bfc0-6bfcb2442c58")]
		[DisplayNameResource("dratenix.Dsl.Comment/Text.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public global::System.String Text
		{
		[global::System.Diagnostics.DebuggerStepThrough]
		get
		{
			// Reads the field directly without going through the handler.
			return this.textPropertyStorage;
		}
		[global::System.Diagnostics.DebuggerStepThrough]
		set
		{
			// Routing writes through the handler raises the changing and changed notifications;
			// assigning textPropertyStorage directly would skip them.
			global::dratenix.Dsl.Comment.TextPropertyHandler.Instance.SetValue(this, value);
		}
		}
		// Value handler for Comment.Text
		/// <summary>
		/// Singleton property handler for CLR property 'Text' on 'Comment.Text'
		/// Description for dratenix.Dsl.Comment/Text.Description
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Comment, global::System.String>
		{
	
			/// <summary>
			/// The private constructor makes this the only instance, and it is shared by every
			/// Comment.
			/// </summary>
			public static readonly TextPropertyHandler Instance = new TextPropertyHandler();
	
			// Methods
			/// <summary>
			/// Constructor
			/// </summary>
			private TextPropertyHandler()
				: base()
			{
			}
	
			/// <summary>
			/// Gets the Id of the domain property that this handler is responsible for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get 
				{
					return Comment.TextDomainPropertyId;
				}
			}
	
			/// <summary>
			/// Gets the value of CLR Property 'Text' on 'Comment.Text'
			/// </summary>
			[global::System.Diagnostics.DebuggerStepThrough]
			public sealed override global::System.String GetValue(Comment element)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.textPropertyStorage;
			}
	
			/// <summary>
			/// Sets the value of CLR Property 'Text' on 'Comment.Text'
			/// </summary>
			public sealed override void SetValue(Comment element, global::System.String newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				global::System.String oldValue = this.GetValue(element);
				// String equality is by value, so assigning identical text raises no events, while
				// null and "" count as different values.
				if (oldValue != newValue)
				{
					// The changing notification fires before the field is updated and the changed
					// notification after it, and both receive the old and new values.
					this.ValueChanging(element, oldValue, newValue);
					element.textPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#endregion
	
		#region Domain Roles
	
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when no owning link exists.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, PersistentObjectModelHasComments.CommentDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning goes through the PersistentObjectModelHasComments role, so the
				// relationship link is updated rather than a plain field.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, PersistentObjectModelHasComments.CommentDomainRoleId, value);
			}
		}
	
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The collection reflects the CommentsReferencePersistentObjectBases links, and
				// there is no setter, so subjects change through this collection.
				return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>, global::dratenix.Dsl.PersistentObjectBase>(global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}
