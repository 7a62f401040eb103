namespace dorbevo.Modelling.Components
{
	#region NamedElement

	/// <summary>
	/// DomainClass NamedElement.
	/// The domain class is intended to be extended.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("cd7e760f-b00c-418a-9f66-c8736e1f6907")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"dorbevo.Modelling.Components.NamedElement.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"dorbevo.Modelling.Components.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public abstract class NamedElement : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// This identifier must match the DomainObjectId attribute on the class; both name the same
		/// domain class in the store.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(unchecked((uint)-847350257), 45068, 16778, 159, 102, 200, 115, 110, 31, 105, 7);

		/// <summary>
		/// NamedElement domain class constructor.
		/// This constructor is protected because the NamedElement domain class is intended to be extended.
		/// </summary>
		protected NamedElement(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		
		#endregion
		
		#region Name domain property code

		/// <summary>
		/// This identifier must match the DomainObjectId attribute on Name, and DomainPropertyId
		/// returns it so the store can tie changes to this property.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(-725436838, 20983, 17620, 145, 46, 217, 189, 224, 252, 228, 159);

		/// <summary>
		/// The storage for the Name property.
		/// </summary>
		private string namePropertyStorage = global::System.String.Empty;

		/// <summary>
		/// Domain Property named Name.
		/// Description for dorbevo.Modelling.Components.NamedElement.Name
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.ElementName]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d4c2b65a-51f7-44d4-912e-d9bde0fce49f")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"dorbevo.Modelling.Components.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"dorbevo.Modelling.Components.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{

			[global::System.Diagnostics.DebuggerStepThrough]
			get { return namePropertyStorage; }
			[global::System.Diagnostics.DebuggerStepThrough]			
			set
			{
				// All writes go through the handler so the change is made inside the store's
				// transaction machinery; the getter reads the field directly and raises nothing.
				global::dorbevo.Modelling.Components.NamedElement.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Domain Property value handler class for Name.
		/// This class handles the domain property value.
		/// It should rarely be necessary to extend this class.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.NamedElement, string>
		{
			/// <summary>
			/// Single handler instance for this element type. 
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.NamedElement.NamePropertyHandler Instance;

			/// <summary>
			/// NamePropertyHandler private constructor.
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The DomainPropertyId associated with this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Must return the Name identifier; returning another identifier would report Name
				// changes as changes of a different property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return NamedElement.NameDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the Name property of the specified document element.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.Components.NamedElement element)
			{
				// A null element is rejected before any field access.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				// Reads the field directly, so the comparison in SetValue sees the stored value
				// without going through the property getter.
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Changes the value of the Name property of the specified document element to the specified value.
			/// </summary>
			/// <param name="element">NamedElement instance</param>
			/// <param name="newValue">The new value for the property.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.Components.NamedElement element, string newValue)
			{
				// A null element is rejected before the old value is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				// Check to see if the value will change.
				string oldValue = this.GetValue(element);

				// String comparison by value: assigning an equal string does nothing, so no change
				// is recorded in the transaction and no notifications are raised.
				if (oldValue != newValue)
				{
					// If the value is different, then change the value using the transaction.
					this.ValueChanging(element, oldValue, newValue);
					// The field is written only between ValueChanging and ValueChanged, so the
					// store sees the old value before the change and the new value after it;
					// writing it outside this pair would bypass undo and change notifications.
					element.namePropertyStorage = newValue;
					// Called after the field holds the new value, so listeners reading the
					// property see the updated text.
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Static constructor for the NamePropertyHandler.
			/// </summary>
			static NamePropertyHandler()
			{
				// The single handler instance is created once, when the handler type is first
				// used; its constructor is private, so every Name change goes through this one
				// object.
				NamedElement.NamePropertyHandler.Instance = new NamedElement.NamePropertyHandler();
			}
		}

		#endregion
		

		#region Description domain property code

		/// <summary>
		/// This identifier must match the DomainObjectId attribute on Description, and
		/// DomainPropertyId returns it so the store can tie changes to this property.
		/// </summary>
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid(unchecked((uint)-339399793), 60264, 16465, 148, 102, 98, 49, 144, 75, 7, 225);

		/// <summary>
		/// The storage for the Description property.
		/// </summary>
		private string descriptionPropertyStorage = global::System.String.Empty;

		/// <summary>
		/// Domain Property named Description.
		/// Description for dorbevo.Modelling.Components.NamedElement.Description
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ebc52b8f-eb68-4051-9466-6231904b07e1")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"dorbevo.Modelling.Components.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"dorbevo.Modelling.Components.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string Description
		{

			[global::System.Diagnostics.DebuggerStepThrough]
			get { return descriptionPropertyStorage; }
			[global::System.Diagnostics.DebuggerStepThrough]			
			set
			{
				// Unlike Name, Description carries no DefaultValue attribute, although it also
				// starts out as an empty string.
				global::dorbevo.Modelling.Components.NamedElement.DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Domain Property value handler class for Description.
		/// This class handles the domain property value.
		/// It should rarely be necessary to extend this class.
		/// </summary>
		internal sealed class DescriptionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.NamedElement, string>
		{
			/// <summary>
			/// Single handler instance for this element type. 
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.NamedElement.DescriptionPropertyHandler Instance;

			/// <summary>
			/// DescriptionPropertyHandler private constructor.
			/// </summary>
			private DescriptionPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The DomainPropertyId associated with this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Must return the Description identifier so the store attributes changes to the
				// right property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return NamedElement.DescriptionDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the Description property of the specified document element.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.Components.NamedElement element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				return element.descriptionPropertyStorage;
			}

			/// <summary>
			/// Changes the value of the Description property of the specified document element to the specified value.
			/// </summary>
			/// <param name="element">NamedElement instance</param>
			/// <param name="newValue">The new value for the property.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.Components.NamedElement element, string newValue)
			{
				// A null element is rejected before the old value is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				// Check to see if the value will change.
				string oldValue = this.GetValue(element);

				// An unchanged value is ignored, so repeated assignments of the same text leave no
				// undo entry.
				if (oldValue != newValue)
				{
					// If the value is different, then change the value using the transaction.
					this.ValueChanging(element, oldValue, newValue);
					// As with Name, the field changes only between ValueChanging and ValueChanged
					// so undo and notifications see a consistent pair of old and new values.
					element.descriptionPropertyStorage = newValue;
					// Called after the field holds the new value, so listeners reading the
					// property see the updated text.
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Static constructor for the DescriptionPropertyHandler.
			/// </summary>
			static DescriptionPropertyHandler()
			{
				// One shared handler serves every element; it keeps no per-element state, since
				// the value lives in the element's own field.
				NamedElement.DescriptionPropertyHandler.Instance = new NamedElement.DescriptionPropertyHandler();
			}
		}

		#endregion
		
	}

	#endregion
}
