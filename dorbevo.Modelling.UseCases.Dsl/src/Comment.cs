/*
 * Comment is a domain element in a Visual Studio modeling store that links to one owning
 * UseCaseModel and to a collection of commented subjects, and keeps extra named properties in a
 * private dictionary. The definitions of those properties, with their type and default, live on
 * StereoType entries of the first UseCaseModel in the store whose base type equals this runtime
 * type. Type and default lookups walk those entries, while values set on an instance are kept only
 * in the dictionary. Setting a value first resolves the declared type and converts to it, so the
 * property should be defined through EnsureExtensiblePropertyDefined before values are set,
 * otherwise the type falls back to object. A validation method warns when no subject is linked.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.UseCases
{
	[DomainObjectId("a30f2452-3117-49f0-b248-227752fceffe")]
	[DomainModelOwner(typeof(UseCasesDomainModel))]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class Comment : NamedElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Creates a new Comment instance.
		/// </summary>
		/// <param name="store">Store for new instance.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is initialized.</param>
		public Comment(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		
		/// <summary>
		/// Creates a new Comment instance.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is initialized.</param>
		public Comment(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Domain class Id for Comment.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xa30f2452, 0x3117, 0x49f0, 0xb2, 0x48, 0x22, 0x77, 0x52, 0xfc, 0xef, 0xfe);
		#endregion

		/// <summary>
		/// Internal dictionary that holds extensible properties.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		#region IExtensiblePropertiesObject Members

		/// <summary>
		/// Returns the value stored on this instance, or the caller's default when none is stored;
		/// unlike GetExtensiblePropertyValue it never consults the stereotype default, and the
		/// instance argument is not used.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (_extensibleProperties.ContainsKey(propname))
				return _extensibleProperties[propname];
			else
				return defaultvalue;
		}

		/// <summary>
		/// Goes through SetValueFromString so the value is converted to the property's declared
		/// type; the instance argument is ignored.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			this.SetValueFromString(propname, value);
		}

		/// <summary>
		/// Falls back to the stereotype default when this instance stores no value; for example,
		/// with a property Priority defined with default 3 and no stored entry, the result is 3.
		/// </summary>
		public object GetExtensiblePropertyValue(string name) { if (_extensibleProperties.ContainsKey(name)) { return _extensibleProperties[name]; } else { return this.FindExtensiblePropertyDefaultValue(name); } }
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			var local = new { name = name };

			// Takes the first UseCaseModel in the store and the first stereotype whose base type
			// is exactly this runtime type. It throws if the store holds no UseCaseModel; when no
			// stereotype matches, one for this type is added to the model.
			var useCaseModel = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			// Matching uses exact type equality, so a stereotype defined for a base class does not
			// apply to an instance of a derived class.
			var stereoTypeToExtend = useCaseModel.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoTypeToExtend == null)
			{
				// A new stereotype is named after the simple name of the runtime type.
				stereoTypeToExtend = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = useCaseModel };
				useCaseModel.DefinedStereoTypesAsList.Add(stereoTypeToExtend);
			}

			var property = stereoTypeToExtend.DefinedProperties.FirstOrDefault(p => p.PropertyName == local.name);
			// Returns true only when the property was newly added; an existing definition with the
			// same name is left unchanged even if its type or default differ.
			if (property == null)
			{
				stereoTypeToExtend.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = local.name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Searches every stereotype whose base type equals this runtime type and returns the
		/// default of the first property with the given name; when nothing matches it returns a
		/// fresh object rather than null.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			var useCaseModel = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];

			foreach (var stereoType in useCaseModel.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var property in stereoType.DefinedProperties)
					{
						if (property.PropertyName == name)
							return property.DefaultValueAsObject;
					}
				}
			}
			return new object();
		}

		/// <summary>
		/// Exports only the values stored on this instance, each as its ToString text, with null
		/// kept as null; stereotype defaults that were never overridden are not included.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance instancevalue = new ExtensiblePropertyInstance();
				instancevalue.Name = name;
				instancevalue.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				list.Add(instancevalue);
			}

			return list;
		}

		/// <summary>
		/// Each entry goes through the conversion path, so the string "5" becomes an int when the
		/// property is declared as int, and an undefined name keeps its string under type object.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		/// <summary>
		/// Uses the same search as the default lookup and returns typeof(object) when no definition
		/// matches.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			var useCaseModel = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];

			foreach (var stereoType in useCaseModel.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var property in stereoType.DefinedProperties)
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
			Type proptype = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (proptype != null)
				{
					// Convert.ChangeType throws when the value cannot be converted, for example
					// "abc" to int, and nothing is stored in that case.
					_extensibleProperties[propname] = Convert.ChangeType(value, proptype);
				}
			}
			else
			{
				// Stores null instead of removing the key, so later reads return null rather than
				// the default.
				_extensibleProperties[propname] = null;
			}
		}

		#endregion

		#region Model Relationsips
		// Implement role accessor properties

		public virtual UseCaseModel UseCaseModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the ModelHasComments link from the Comment role; the result is null when
				// the comment has no owning model.
				return DomainRoleInfo.GetLinkedElement(this, ModelHasComments.CommentDomainRoleId) as UseCaseModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, ModelHasComments.CommentDomainRoleId, value);
			}
		}

		public virtual LinkedElementCollection<CommentedElement> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The returned collection reflects the CommentSubjects links in the store, so
				// adding or removing items changes those links.
				return GetRoleCollection<LinkedElementCollection<CommentedElement>, CommentedElement>(CommentSubjects.CommentDomainRoleId);
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// ValidateCommentMultiplicity validates that a Comment has at least one CommentedElement
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateCommentMultiplicity(ValidationContext context)
		{
			// The message format receives the class name, this comment's Name and the role name as
			// its three arguments.
			if (this.Subjects.Count == 0)
			{
				context.LogViolation(
					ViolationType.Warning,
					string.Format(
						System.Globalization.CultureInfo.CurrentCulture,
						global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("ValidateCommentMultiplicityMessage"),
						@"Comment",
						this.Name,
						@"Subjects"),
						@"dorbevo.Modelling.UseCases.Comment.ValidateCommentMultiplicity",
						this);
			}
		}
		#endregion
	}
}
