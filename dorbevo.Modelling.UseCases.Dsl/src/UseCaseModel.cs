/*
 * UseCaseModel is the root element of a use-case diagram store. It keeps a dictionary of
 * extensible property values, and looks up each property's type and default through stereotypes
 * held by the first UseCaseModel found in the store. The stereotype list is built lazily with one
 * default stereotype per element type. The class also saves the model to the file in ModelFile and
 * accepts UseCaseElement and Comment children when elements are merged in. Its validation methods
 * report duplicate monikers and cycles in the extend, include and generalization graphs, using a
 * shared depth-first search that throws at the first cycle it meets.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.UseCases;
using System.Xml;
using System.Xml.Serialization;
using Xml = System.Xml; 

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// <para>
	/// Represents the domain class 
	/// '<see cref="!:UseCaseModel">UseCases</see>'.</para>
	/// </summary>
	/// <remarks>
	/// <para>
	/// Instances of this class are independently-serializable. 
	/// </para>
	/// </remarks>
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("fed2bef1-8e6f-4e20-bc2c-48a5f8491fcd")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[global::System.CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	public class UseCaseModel : NamedElement, IExtensiblePropertiesObject, IExtensiblePropertiesProvider
	{
		#region Extensible Properties

#pragma warning disable 414

			/// <summary>
			/// Holds only the extensible properties that have been set on this element, keyed by
			/// property name. A name that is missing here falls back to a stereotype default in
			/// GetExtensiblePropertyValue, but not in GetValue.
			/// </summary>
			private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
			#region IExtensiblePropertiesObject Members

			/// <summary>
			/// Returns a stored value when present, otherwise the caller's defaultvalue. Unlike
			/// GetExtensiblePropertyValue, this does not consult the stereotype's default. The
			/// instance argument is not used.
			/// </summary>
			object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
			{
				if (this._extensibleProperties.ContainsKey(propname))
					return this._extensibleProperties[propname];

				// Not specially handling for arrays because I don't know
				// what their default value should be in that case
				return defaultvalue;
			}

			/// <summary>
			/// Routes through SetValueFromString, so the value is converted to the property's
			/// declared type before it is stored.
			/// </summary>
			void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
			{
				SetValueFromString(propname, value);
			}

			/// <summary>
			/// Restores values produced by GetExtensiblePropertyInstanceValues. Each string is
			/// converted back through SetValue, so a string that cannot be converted to the
			/// declared type throws part way through the list.
			/// </summary>
			void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
			{
				foreach (ExtensiblePropertyInstance prop in list)
					((IExtensiblePropertiesObject)this).SetValue(this, prop.Name, prop.ValueAsString);
			}

			#endregion

			#region Private Implementation Details

			/// <summary>
			/// Searches the stereotypes of the first UseCaseModel in the store for one whose base
			/// type is exactly this element's runtime type, then for a property with a matching
			/// name. First() throws if the store holds no UseCaseModel. When nothing matches, a
			/// fresh plain object is returned rather than null.
			/// </summary>
			private object FindExtensiblePropertyDefaultValue(string name)
			{
				foreach (StereoType stereoType in (from e in this.Store.ElementDirectory.FindElements<UseCaseModel>() select e).First().DefinedStereoTypes)
				{
					if (this.GetType() == stereoType.BaseModelElementType)
					{
						foreach (ExtensibleProperty prop in stereoType.DefinedProperties)
						{
							if (prop.PropertyName == name)
								return prop.DefaultValueAsObject;
						}
					}
				}

				return new object();
			}
		
			/// <summary>
			/// Uses the same lookup as FindExtensiblePropertyDefaultValue but returns the declared
			/// type. An unknown name yields typeof(object), so this method never returns null.
			/// </summary>
			private Type FindExtensiblePropertyType(string name)
			{
				foreach (StereoType stereoType in (from e in this.Store.ElementDirectory.FindElements<UseCaseModel>() select e).First().DefinedStereoTypes)
				{
					if (this.GetType() == stereoType.BaseModelElementType)
					{
						foreach (ExtensibleProperty prop in stereoType.DefinedProperties)
						{
							if (prop.PropertyName == name)
								return prop.PropertyType;
						}
					}
				}

				return typeof(object);
			}

			/// <summary>
			/// A null value is stored as null without any type lookup mattering. Otherwise
			/// Convert.ChangeType turns, for example, the string "42" into an int when the property
			/// is declared as int. A value it cannot convert throws from ChangeType and leaves the
			/// dictionary unchanged.
			/// </summary>
			private void SetValueFromString(string propname, object value)
			{
				Type type = FindExtensiblePropertyType(propname);
				if (value != null)
				{
					if (type != null)
					{
						this._extensibleProperties[propname] = Convert.ChangeType(value, type);
					}
				}
				else _extensibleProperties[propname] = null;
			}

			/// <summary>
			/// Gets a custom property of the <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> for the given name.
			/// </summary>
			/// <param name="name">Name of the property.</param>
			/// <returns>Value of the property.</returns>
			public object GetExtensiblePropertyValue(string name)
			{
				// An explicitly stored null counts as set and is returned as null. It is not
				// replaced by the default.
				if (this._extensibleProperties.ContainsKey(name))
					return this._extensibleProperties[name];
				else
					return FindExtensiblePropertyDefaultValue(name);
			}

			/// <summary>
			/// For the given extensible property name, if no extensible property with that
			/// name has yet been defined on our model element, define it using the provided
			/// type and default value.
			/// </summary>
			/// <param name="name">Extensible property name</param>
			/// <param name="type">Extensible property type</param>
			/// <param name="defaultValue">Extensible property default value</param>
			/// <returns>true if the extensible property was define here, false if an extensible property
			/// with that name was already defined, so nothing was done</returns>
			public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
			{
				// Stereotypes live on the first UseCaseModel in the store, not on this element, so
				// every element shares one set of definitions. First() throws if no UseCaseModel
				// exists.
				UseCaseModel model = (from e in this.Store.ElementDirectory.FindElements<UseCaseModel>() select e).First();
				// The match is on the exact runtime type, so a subclass gets its own stereotype
				// named after its type rather than reusing its base class's entry.
				StereoType stereoType = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
				if (stereoType == null)
				{
					stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
					// Adds through DefinedStereoTypesAsList because DefinedStereoTypes only
					// exposes a read-only wrapper. Reading the list also triggers lazy
					// initialisation.
					model.DefinedStereoTypesAsList.Add(stereoType);
				}
				// Names are compared case-sensitively. An existing property keeps its original
				// type and default even if different ones are passed here.
				ExtensibleProperty prop = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
				if (prop == null)
				{
					stereoType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue});
					return true;
				}
				return false;
			}

			/// <summary>
			/// Each value is flattened with ToString, and null stays null. This is the form that
			/// SetExtensiblePropertyInstanceValues converts back with ChangeType.
			/// </summary>
			List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
			{
				List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
				foreach (string name in this._extensibleProperties.Keys)
				{
					ExtensiblePropertyInstance inst = new ExtensiblePropertyInstance();
					inst.Name = name;
					inst.ValueAsString = this._extensibleProperties[name] != null ? this._extensibleProperties[name].ToString() : null;
					list.Add(inst);
				}

				return list;
			}

			#endregion

#pragma warning restore 414

		#endregion

		#region Added Methods

		#region DefinedStereoTypes Handling

		/// <summary>
		/// Stays null until first read, when InitializeStereotypes fills it.
		/// </summary>
		private List<StereoType> _DefinedStereoTypes;

		/// <summary>
		/// Mutable access to the stereotype list. It is hidden from the property grid, while
		/// DefinedStereoTypes gives callers a read-only view.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public List<StereoType> DefinedStereoTypesAsList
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
				// Each stereotype in the assigned list has its ModelElement reset to this model,
				// so lists taken from elsewhere are re-parented here.
				_DefinedStereoTypes = value;
				// Now set the new parent for them
				_DefinedStereoTypes.ForEach((s) => s.ModelElement = this);
			}
		}

		/// <summary>
		/// XmlIgnore keeps XmlSerializer away from this read-only view. Each read wraps the same
		/// underlying list, so later additions show through.
		/// </summary>
		[Xml::Serialization.XmlIgnore]
		public IEnumerable<StereoType> DefinedStereoTypes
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

		/// <summary>
		/// Builds eight stereotypes, one each for UseCaseModel, Actor, Association, Comment,
		/// Extend, Generalization, Include and UseCase. Each takes its display name from
		/// DSLUseCases resources and points back to this model. The list is assigned only after it
		/// is complete.
		/// </summary>
		private void InitializeStereotypes()
		{
			List<StereoType> stereoTypes = new List<StereoType>();

			StereoType uc = new StereoType();
			uc.BaseModelElementType = typeof(UseCaseModel);
			uc.StereoTypeName = DSLUseCases.Model_DefaultUseCaseStereotype;
			uc.ModelElement = this;

			stereoTypes.Add(uc);

			StereoType actorStereoType = new StereoType();
			actorStereoType.BaseModelElementType = typeof(Actor);
			actorStereoType.StereoTypeName = DSLUseCases.Model_ActorStereotype;
			actorStereoType.ModelElement = this;
			stereoTypes.Add(actorStereoType);

			StereoType associationStereoType = new StereoType();
			associationStereoType.BaseModelElementType = typeof(Association);
			associationStereoType.StereoTypeName = DSLUseCases.Model_AssociationStereotype;
			associationStereoType.ModelElement = this;
			stereoTypes.Add(associationStereoType);

			StereoType commentStereoType = new StereoType();
			commentStereoType.BaseModelElementType = typeof(Comment);
			commentStereoType.StereoTypeName = DSLUseCases.Model_CommentStereotype;
			commentStereoType.ModelElement = this;
			stereoTypes.Add(commentStereoType);

			StereoType extendStereoType = new StereoType();
			extendStereoType.BaseModelElementType = typeof(Extend);
			extendStereoType.StereoTypeName = DSLUseCases.Model_ExtendStereotype;
			extendStereoType.ModelElement = this;
			stereoTypes.Add(extendStereoType);
		
			StereoType generalizationStereoType = new StereoType();
			generalizationStereoType.BaseModelElementType = typeof(Generalization);
			generalizationStereoType.StereoTypeName = DSLUseCases.Model_GeneralizationStereotype;
			generalizationStereoType.ModelElement = this;
			stereoTypes.Add(generalizationStereoType);

			StereoType includeStereoType = new StereoType();
			includeStereoType.BaseModelElementType = typeof(Include);
			includeStereoType.StereoTypeName = DSLUseCases.Model_IncludeStereotype;
			includeStereoType.ModelElement = this;
			stereoTypes.Add(includeStereoType);

			StereoType useCaseStereoType = new StereoType();
			useCaseStereoType.BaseModelElementType = typeof(UseCase);
			useCaseStereoType.StereoTypeName = DSLUseCases.Model_UseCaseStereotype;
			useCaseStereoType.ModelElement = this;
			stereoTypes.Add(useCaseStereoType);

			_DefinedStereoTypes = stereoTypes;
		}
		#endregion // DefinedStereoTypes Handling

        #region Model File

        /// <summary>
        /// Path used by SaveModel. Only code in this assembly can set it.
        /// </summary>
        private string modelFile;

        public string ModelFile
        {
            get
            {
                return this.modelFile;
            }

            internal set
            {
                this.modelFile = value;
            }
        }

        #endregion Model File

		#region Saving

		/// <summary>
		/// Delegates writing to UseCasesSerializationHelper.
		/// </summary>
		public void SaveModel()
		{
			SerializationResult serializationResult = new SerializationResult();
			// A failure reported through the result is thrown to the caller. ModelFile must
			// already be set.
			UseCasesSerializationHelper.Instance.SaveModel(serializationResult, this, this.ModelFile);
			// The exception message names only the target file. The messages collected in
			// serializationResult are not passed on.
			if (serializationResult.Failed)
			{
				throw new InvalidOperationException("The model could not be saved to " + ModelFile + ".");
			}
		}

		#endregion

		#endregion

		#region Constructor, domain properties

		/// <summary>
		/// UseCaseModel domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xfed2bef1, 0x8e6f, 0x4e20, 0xbc, 0x2c, 0x48, 0xa5, 0xf8, 0x49, 0x1f, 0xcd);

		/// <summary>
		/// UseCaseModel domain class constructor.
		/// </summary>
		public UseCaseModel(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(UseCaseModel.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// UseCaseModel domain class constructor.
		/// </summary>
		public UseCaseModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region ModelHasElements domain role collection accessors

		/// <summary>
		/// Elements embedded in this model through the ModelHasElements relationship. Adding to or
		/// removing from this collection creates or deletes those links.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> UseCaseElements
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>, global::dorbevo.Modelling.UseCases.UseCaseElement>(global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseModelDomainRoleId)));
			}
		}
		#endregion

		#region ModelHasComments domain role collection accessors

		/// <summary>
		/// Comments embedded through ModelHasComments, maintained in the same way as
		/// UseCaseElements.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>, global::dorbevo.Modelling.UseCases.Comment>(global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId)));
			}
		}
		#endregion

		/// <summary>
		/// Implements IMergeElement.CanMerge()
		/// </summary>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws even when rootElement is also null.
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("ElementGroupPrototypeParameterIsNull");
			}

			if (rootElement != null)
			{
				// The prototype root's domain class is resolved through this partition's
				// directory. Any class derived from UseCaseElement or Comment can be dropped or
				// pasted onto the model.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo prototypeDomainClass = ((global::Microsoft.VisualStudio.Modeling.DomainDataDirectory)(base.Partition.DomainDataDirectory)).GetDomainClass(rootElement.DomainClassId);
				if (prototypeDomainClass.IsDerivedFrom(global::dorbevo.Modelling.UseCases.UseCaseElement.DomainClassId))
				{
					 return true;
				}
				if (prototypeDomainClass.IsDerivedFrom(global::dorbevo.Modelling.UseCases.Comment.DomainClassId))
				{
					 return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Implements IMergeElement.MergeRelate()
		/// </summary>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("SourceElementParameterIsNull");
			}

			// The order of checks matters: UseCaseElement first, then Comment, each attached
			// through its own embedding collection.
			global::dorbevo.Modelling.UseCases.UseCaseElement childModelElement = sourceElement as global::dorbevo.Modelling.UseCases.UseCaseElement;
			if (childModelElement != null)
			{
				 this.UseCaseElements.Add(childModelElement);
				 return;
			}
			global::dorbevo.Modelling.UseCases.Comment comment = sourceElement as global::dorbevo.Modelling.UseCases.Comment;
			if (comment != null)
			{
				 this.Comments.Add(comment);
				 return;
			}
			// During extension-driven element creation, flagged by that key in the top-level
			// transaction context, an ExtensionElement is left unrelated instead of being handed
			// to the base class.
			if (sourceElement is Microsoft.VisualStudio.Modeling.ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("DSLProvider_GeneratingNewElementUsingExtension"))
			{
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Implements IMergeElement.MergeDisconnect()
		/// </summary>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("SourceElementParameterIsNull");
			}

			global::dorbevo.Modelling.UseCases.UseCaseElement childModelElement = sourceElement as global::dorbevo.Modelling.UseCases.UseCaseElement;
			if (childModelElement != null)
			{
				// Deletes only the embedding links. Passing both role ids to Delete stops the
				// deletion from propagating, so the child element itself survives the disconnect.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink linkToDelete in global::dorbevo.Modelling.UseCases.ModelHasElements.GetLinks(this, childModelElement))
				{
					((global::Microsoft.VisualStudio.Modeling.ModelElement)(linkToDelete)).Delete(new System.Guid[]{
					global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseModelDomainRoleId,
					global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseElementDomainRoleId});
				}
				 return;
			}
			global::dorbevo.Modelling.UseCases.Comment comment = sourceElement as global::dorbevo.Modelling.UseCases.Comment;
			if (comment != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink linkToDelete in global::dorbevo.Modelling.UseCases.ModelHasComments.GetLinks(this, comment))
				{
					((global::Microsoft.VisualStudio.Modeling.ModelElement)(linkToDelete)).Delete(new System.Guid[]{
					global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId,
					global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId});
				}
				 return;
			}
			base.MergeDisconnect(sourceElement);
		}

		/// <summary>
		/// Verify that the same models do not exist in one model tree
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// Skipped while a file is being loaded, when monikers are resolved by the serializer
			// itself.
			if (Store.InSerializationTransaction)
				return;

			// One resolver per domain model id. Elements whose domain model has no resolver, or a
			// resolver that is not a SimpleMonikerResolver, are not checked.
			IDictionary<Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> monikerResolvers = UseCasesSerializationHelper.Instance.GetMonikerResolvers(Store);
			foreach (Microsoft.VisualStudio.Modeling.ModelElement element in Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				Microsoft.VisualStudio.Modeling.IMonikerResolver monikerResolver = null;
				if (monikerResolvers.TryGetValue(domainModelId, out monikerResolver)
					&& monikerResolver != null)
				{
					Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleMonikerResolver = monikerResolver as Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
					if (simpleMonikerResolver != null)
					{
						try
						{
							// Registers the element's moniker. A second element with the same
							// moniker makes the resolver throw, and both elements are named in the
							// logged error.
							simpleMonikerResolver.ProcessAddedElement(element);
						}
						catch (Microsoft.VisualStudio.Modeling.AmbiguousMonikerException ex)
						{
							context.LogError(string.Format(CultureInfo.CurrentCulture, UseCasesDomainModel.SingletonResourceManager.GetString("ValidationNoDuplicateMonikers"), ex.Moniker, Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element), Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ex.Element)), "ValidationNoDuplicateMonikers", this, ex.Element);
						}
					}
				}
			}
			// Resets every simple resolver so the registrations made during this check do not
			// linger and cause false duplicates on the next run.
			foreach (Microsoft.VisualStudio.Modeling.IMonikerResolver monikerResolver in monikerResolvers.Values)
			{
				Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleMonikerResolver = monikerResolver as Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
				{
					simpleMonikerResolver.Reset();
				}
			}

			monikerResolvers.Clear();
		}

		/// <summary>
		/// Check a use case doesn't extend itself in a loop
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateNoExtendLoops(ValidationContext context)
		{
			// Follows Extended links from each use case. The relation name only fills the error
			// text.
			ValidateNoLoops<UseCase>(context, DSLUseCases.UseCase_Extend_UseCase, ExtendedNext);
		}

		/// <summary>
		/// Check a use case doesn't include itself in a loop
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateNoIncludeLoops(ValidationContext context)
		{
			ValidateNoLoops<UseCase>(context, DSLUseCases.UseCase_Include_UseCase, IncludedNext);
		}

		/// <summary>
		/// Check an element does not derive from itself in a loop
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateNoGeneralizationLoops(ValidationContext context)
		{
			ValidateNoLoops<UseCaseElement>(context, DSLUseCases.Model_GeneralizationStereotype, SuperTypeNext);
		}

		/// <summary>
		/// SuperTypeNext, IncludedNext and ExtendedNext copy one relationship's targets into a new
		/// list, giving the graph search its outgoing edges for a node.
		/// </summary>
		private List<UseCaseElement> SuperTypeNext(UseCaseElement previous)
		{
			List<UseCaseElement> nextList = new List<UseCaseElement>();
			foreach (UseCaseElement next in previous.SuperTypes)
			{
				nextList.Add(next);
			}

			return nextList;
		}

		private List<UseCase> IncludedNext(UseCase previous)
		{
			List<UseCase> nextList = new List<UseCase>();
			foreach (UseCase next in previous.Included)
			{
				nextList.Add(next);
			}

			return nextList;
		}

		private List<UseCase> ExtendedNext(UseCase previous)
		{
			List<UseCase> nextList = new List<UseCase>();
			foreach (UseCase next in previous.Extended)
			{
				nextList.Add(next);
			}

			return nextList;
		}

		/// <summary>
		/// Supplies the outgoing edges of a node, which lets one search routine serve all three
		/// relationships.
		/// </summary>
		private delegate List<NodeType> Next<NodeType>(NodeType previous);

		/// <summary>
		/// Starts a depth-first search from each top-level element of type NodeType. Nested or
		/// non-matching elements are reached only through edges.
		/// </summary>
		private void ValidateNoLoops<NodeType>(ValidationContext context, string relationName, Next<NodeType> GetNext) where NodeType : UseCaseElement
		{			
			// Used as a set of visited nodes shared across all starting points. The string values
			// are never read.
			Dictionary<NodeType, string> doneNodes = new Dictionary<NodeType, string>();

			foreach (UseCaseElement toCheck in this.UseCaseElements)
			{
				try
				{
					NodeType n = toCheck as NodeType;
					// Nodes already reached from an earlier start are skipped. For example, after
					// a search from A visits B, B is not searched again.
					if (n != null && !doneNodes.ContainsKey(n))
					{
						ValidationHelperNoLoops(n, new Stack<NodeType>(), doneNodes, GetNext);
					}
				}
				catch (UseCaseValidationException fault)
				{
					// Problem is the node at which the cycle closed. With A including B and B
					// including A, starting at A, the search reaches A again and reports A.
					UseCaseElement e = fault.Problem;
					string message = string.Format(CultureInfo.CurrentCulture,
						dorbevo.Modelling.UseCases.Validation.ValidationStrings.ValidationNoLoop,
						relationName,
						e.Name);
					context.LogError(message, "UC006Loop", e);
				}
			}
		}

		/// <summary>
		/// Exists only to unwind the recursive search at the first cycle found and carry the
		/// offending element back to ValidateNoLoops.
		/// </summary>
		private class UseCaseValidationException : Exception
		{
			private UseCaseElement problem;
			public UseCaseElement Problem
			{
				get
				{
					return problem;
				}
			}

			public UseCaseValidationException(UseCaseElement fault)
			{
				problem = fault;
			}
		}

		/// <summary>
		/// Recursive depth-first search. currentPath holds the nodes on the active branch, while
		/// doneNodes holds every node ever entered.
		/// </summary>
		private void ValidationHelperNoLoops<NodeType>(NodeType toCheck, Stack<NodeType> currentPath, Dictionary<NodeType, string> doneNodes, Next<NodeType> GetNext) where NodeType : UseCaseElement
		{
			// The path check comes before the visited check. A node that is visited and still on
			// the path means a cycle, while a node that is visited but already popped means a
			// shared descendant.
			if (currentPath.Contains(toCheck))
			{
				UseCaseElement e = toCheck as UseCaseElement;
				throw new UseCaseValidationException(e);
			}
			if (!doneNodes.ContainsKey(toCheck))
			{
				// Marks the node before descending, so a diamond such as A→B, A→C, B→D, C→D
				// explores D only once.
				doneNodes[toCheck] = "foo";
				currentPath.Push(toCheck);
				foreach (NodeType next in GetNext(toCheck))
				{
					ValidationHelperNoLoops(next, currentPath, doneNodes, GetNext);
				}
				// Runs only when no exception occurred. After a throw the stack is abandoned,
				// because each starting element gets a new one.
				currentPath.Pop();
			}
		}
	}
}
