/*
 * Defines the Comment element of a Visual Studio modeling store. Its Text is kept in a private
 * field and written through a shared handler that raises change notifications around each write.
 * It also links to its owning ModelRoot and to the ModelType subjects it refers to. Alongside
 * these it keeps a per-instance dictionary of extensible property values, whose declared types and
 * defaults come from the StereoType on the store's first ModelRoot whose BaseModelElementType
 * equals this object's runtime type. Writes convert the value to that declared type, and reads
 * fall back to the declared default.
 */
#pragma warning disable 1591
#pragma warning disable 1587

using System.Linq;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region Enums
	#endregion //Enums

	#region ElementBases
	#region Comment Base
	/// <summary>
	/// DomainClass 'Comment'.<para />
	/// A user defined comment that describes a model element.
	/// </summary>
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("65257e6d-d946-4700-8def-0ff7d259933d")]
	public class Comment : global::Microsoft.VisualStudio.Modeling.ModelElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain Class Id for 'Comment'. This field is <see langword="public"/> and <see langword="static"/>.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x65257E6D, 0xD946, 0x4700, 0x8D, 0xEF, 0x0F, 0xF7, 0xD2, 0x59, 0x93, 0x3D);

		#region IExtensiblePropertiesObjectImplementation
		
		/// <summary>
		/// Keyed by property name, this holds only values set on this instance, including explicit
		/// nulls. Writes to it bypass the ValueChanging/ValueChanged path that Text uses.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string,object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// this function lets the designer find the dynamic value of an extensible property
		/// </summary>
		/// <param name="propname">name of the property</param>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// A stored entry wins even when it is null; otherwise the caller's defaultvalue comes
			// back, not the stereotype default. The instance argument is not used.
			return (_extensibleProperties.ContainsKey(propname)) ? (_extensibleProperties[propname]) : (defaultvalue);
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The instance argument is ignored and the value is converted to the property's
			// declared type before storing.
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			// Unlike the interface GetValue, a missing entry falls back to the stereotype default
			// for this runtime type, or to a new plain object when no such property is defined.
			return (_extensibleProperties.ContainsKey(name)) ? (_extensibleProperties[name]) : (FindExtensiblePropertyDefaultValue(name));
		}

		/// <summary>
		/// Returns true only when it added a new definition. If a property with that name already
		/// exists on the stereotype, it returns false and leaves that property's type and default
		/// as they were, even if they differ from the arguments.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			// Indexing [0] throws when the store holds no ModelRoot; when there are several, only
			// the first is consulted.
			var root = (global::dorbevo.Modelling.ClassDiagrams.ModelRoot)(this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0]);
			// The match is on the exact runtime type, so an instance of a subclass of Comment
			// would look for or create its own stereotype.
			var stereoType = root.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
			if (null == stereoType)
			{
				// The new stereotype is named after the runtime type, for example "Comment", and
				// is attached to the root before the property is added.
				stereoType = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = root };
				root.DefinedStereoTypesAsList.Add(stereoType);
			}
			var existing = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (null == existing)
			{
				stereoType.DefinedProperties.Add(new ExtensibleProperty
					{
						PropertyName = name,
						PropertyType = type,
						DefaultValueAsObject = defaultValue
					});
				return true;
			}
			return false;
		}

		/// <summary>
		/// This walks every stereotype for this runtime type and returns the default of the first
		/// property whose name matches.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			var root = (global::dorbevo.Modelling.ClassDiagrams.ModelRoot)(this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0]);
			foreach (var stereoType in root.DefinedStereoTypes)
			{
				if (GetType() == stereoType.BaseModelElementType)
				{
					foreach (var p in stereoType.DefinedProperties)
					{
                        if (p.PropertyName == name)
                        {
                            return p.DefaultValueAsObject;
                         }
					}
				}
			}                
			
			// A fresh object is created on each call, so two lookups of the same undefined name
			// return values that are not reference-equal.
			return new object();
		}

		/// <summary>
		/// Each stored entry becomes a name plus a string form, in dictionary enumeration order;
		/// together with SetExtensiblePropertyInstanceValues this gives a string-based round trip.
		/// </summary>
		global::System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var l = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (string s in _extensibleProperties.Keys)
			{
				var e = new ExtensiblePropertyInstance();
				e.Name = s;
				// A stored null stays null rather than becoming an empty string, so it is restored
				// as null.
				e.ValueAsString = (null != _extensibleProperties[s]) ? _extensibleProperties[s].ToString() : null;
				l.Add(e);
			}
			return l;
		}

		/// <summary>
		/// Each string goes back through SetValue, so the declared type at restore time decides the
		/// stored type. A conversion failure throws part-way, leaving earlier entries already set.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			foreach (var v in list)
			{
				((IExtensiblePropertiesObject)(this)).SetValue(this, v.Name, v.ValueAsString);
			}
		}

		/// <summary>
		/// The declared type comes from the first matching property on a stereotype for this
		/// runtime type; typeof(object) is returned when the name is not defined.
		/// </summary>
		private global::System.Type FindExtensiblePropertyType(string name)
		{
			var root = (global::dorbevo.Modelling.ClassDiagrams.ModelRoot)(this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0]);
			foreach (var stereoType in root.DefinedStereoTypes)
			{
				if (GetType() == stereoType.BaseModelElementType)
				{
					foreach (var p in stereoType.DefinedProperties)
					{
						if (p.PropertyName == name)
						{
							return p.PropertyType;
						}
					}
				}
			}
			
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			// For example, with a declared type of Int32, the value "42" is stored as the integer
			// 42, while "abc" makes Convert.ChangeType throw FormatException and nothing is
			// stored.
			var t = FindExtensiblePropertyType(propname);
			if(value != null)
			{
				if(t != null)
				{
					_extensibleProperties[propname] = global::System.Convert.ChangeType(value, t);
				}
			}
			else
			{
				// Storing null under the key means later reads return null instead of falling back
				// to any default.
				_extensibleProperties[propname] = null;
			}
		}
	#endregion //IExtensiblePropertiesObjectImplementation
		#endregion //Constructor, domain class Id

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="store"><see cref="global::Microsoft.VisualStudio.Modeling.Store"/> where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion //Constructor

		#region Domain Properties

		#region Text

		/// <summary>
		/// Domain Property Id for <see cref="Text"/>.
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0x647338D7, 0x48FA, 0x45D3, 0x8C, 0xB7, 0x2E, 0x3D, 0x42, 0x6A, 0xE4, 0x64);
		/// <summary>
		/// This starts as an empty string, matching the DefaultValueAttribute("") on Text.
		/// </summary>
		private string textPropertyStorage = string.Empty;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Generated name for Text property.")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment/Text.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment/Text.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("647338d7-48fa-45d3-8cb7-2e3d426ae464")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string Text
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.textPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter goes through the handler rather than writing the field directly, so
				// the store sees ValueChanging and ValueChanged.
				global::dorbevo.Modelling.ClassDiagrams.Comment.TextPropertyHandler.Instance.SetValue(this, value);
				return;
			}
		}

		/// <summary>
		/// DomainProperty 'Text' value handler
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Comment, string>
		{
			/// <summary>
			/// This single shared instance is created in the static constructor and used by the
			/// Text setter.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.Comment.TextPropertyHandler Instance;
			private TextPropertyHandler()
			{
			}
			
			/// <summary>
			/// Gets the <see cref="DomainPropertyId"/> which provides the value for this instance of the custom handler.
			/// </summary>
			/// <value>The DomainPropertyId for Text.</value>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Comment.TextDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value for Text property from the underlying property storage.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Comment element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");

				return element.textPropertyStorage;
			}
			
			/// <summary>
			/// Sets the value for Text in underlying property storage.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Comment element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");

				string oldValue = this.GetValue(element);
				// Plain string equality is used here, so assigning an equal value raises no
				// notifications and changes nothing.
				if (oldValue != newValue)
				{
					// Notification comes before the field write and confirmation after it, each
					// with the old and new values.
					this.ValueChanging(element, oldValue, newValue);
					element.textPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			static TextPropertyHandler()
			{
				Instance = new TextPropertyHandler();
			}
		}

		#endregion //Text

		#endregion //Domain Properties

		#region Navigation properties
		
		/// <summary>
		/// Gets or sets the <see cref="ModelRoot"/> instance that holds this Comment collection.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The owner is found through the ModelRootHasComments link from the comment's
				// role; the cast gives null when there is no link or the linked element is not a
				// ModelRoot.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The owner is set by changing the ModelRootHasComments link for the comment's
				// role rather than by storing a field.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets or sets a collection of 'Subjects' instances (of type <see cref="ModelType"/>) that reference this Comment via the <see cref="CommentsReferenceTypes.Comment"/> domain role.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a live collection over CommentsReferenceTypes links, so adding or
				// removing ModelTypes through it creates or deletes those links.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>, global::dorbevo.Modelling.ClassDiagrams.ModelType>(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.CommentDomainRoleId);
			}
		}
		#endregion //Navigation Properties
	}
	#endregion //Comment Base
	#endregion //ElementBases

	#region RelationshipBases
	#endregion //RelationshipBases
	
	#region ElementBuilders
	#endregion //ElementBuilders

	#region RelationshipBuilders
	#endregion //RelationshipBuilders
}
