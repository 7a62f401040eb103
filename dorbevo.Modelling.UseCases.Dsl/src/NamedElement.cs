namespace dorbevo.Modelling.UseCases
{
	using System.ComponentModel;
	using System.Diagnostics;
	using System;
	
	using System.Drawing.Design;
	using System.ComponentModel.Design;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	
	/// <summary>
	/// Domain class NamedElement.
	/// <para>
	/// Description: The named element is the base element from which all other model elements is inherited. It provides the
	/// common functionality of a name and a description.
	/// </para>
	/// </summary>
	[DomainObjectId("9fec4439-064a-47e7-8f2c-de17dab57210")]
	[DescriptionResource("dorbevo.Modelling.UseCases.NamedElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[CLSCompliant(true)]
	public abstract class NamedElement : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// NamedElement domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x9fec4439, 0x064a, 0x47e7, 0x8f, 0x2c, 0xde, 0x17, 0xda, 0xb5, 0x72, 0x10);
		#region Constructor

		/// <summary>
		/// NamedElement domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance will be created</param>
		/// <param name="propertyAssignments">Initial property assignments</param>
		protected NamedElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		
		#endregion
		#endregion
		
		#region Domain properties

		#region Name domain property @devtype <System.String> @defaultvalue <See cref="global::System.String.Empty"/>
		
		/// <summary>
		/// Name domain property storage.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Name domain property id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0x4a557c1e, 0x0a89, 0x49b7, 0xb4, 0xbd, 0xfa, 0x09, 0x5f, 0x62, 0x67, 0xd7);
		
		/// <summary>
		/// Domain class NamedElement, domain property Name.
		/// </summary>
		[DomainObjectId("4a557c1e-0a89-49b7-b4bd-fa095f6267d7")]
		[DescriptionResource("dorbevo.Modelling.UseCases.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[ElementName]
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public string Name
		{
			// Returns the stored field directly; only the setter goes through the handler.
			[DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Routing through the handler lets the store raise change notifications and record
				// the change for undo, so the field must not be assigned from here.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Domain Name property value handler.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			
			/// <summary>
			/// Handler constructor.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Returns domain property id.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns value of Name domain property.
			/// </summary>
			/// <param name="element">Domain class element.</param>
			public sealed override string GetValue(NamedElement element)
			{
				// Throws instead of returning null, so a missing element is reported at once.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets value of Name domain property.
			/// </summary>
			/// <param name="element">Domain class element.</param>
			/// <param name="newValue">New value.</param>
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Reads through GetValue so the old value comes from the same storage that is then
				// overwritten.
				string oldValue = GetValue(element);
				// Assigning an equal string is a no-op with no events raised; the comparison is by
				// value for strings.
				if (oldValue != newValue)
				{
					// The order matters: ValueChanging runs before the field is written and
					// ValueChanged after it, so listeners see the old value first and then the new
					// one.
					ValueChanging(element, oldValue, newValue);
					// The storage starts as string.Empty, but a null assigned later is stored as
					// is, so Name can become null.
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // Name domain property

		#region Description domain property @devtype <System.String> @defaultvalue <See cref="string.Empty" />
		
		/// <summary>
		/// Description domain property storage.
		/// </summary>
		private string descriptionPropertyStorage = string.Empty;

		/// <summary>
		/// Description domain property id.
		/// </summary>
		public static readonly Guid DescriptionDomainPropertyId = new Guid(0xec87ae9d, 0x4643, 0x4d78, 0x80, 0xce, 0xed, 0x94, 0x9d, 0x07, 0x7d, 0xd5);
		
		/// <summary>
		/// Domain class NamedElement, domain property Description.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.UseCases.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("ec87ae9d-4643-4d78-80ce-ed949d077dd5")]
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public string Description
		{
			[DebuggerStepThrough]
			get
			{				
				return this.descriptionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Same pattern as Name: the handler supplies the change events and the no-op on an
				// equal value.
				DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Domain Description property value handler.
		/// </summary>
		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
			
			/// <summary>
			/// Handler constructor.
			/// </summary>
			private DescriptionPropertyHandler()
			{
			}

			/// <summary>
			/// Returns domain property id.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return DescriptionDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns value of Description domain property.
			/// </summary>
			/// <param name="element">Domain class element.</param>
			public sealed override string GetValue(NamedElement element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.descriptionPropertyStorage;
			}

			/// <summary>
			/// Sets value of Description domain property.
			/// </summary>
			/// <param name="element">Domain class element.</param>
			/// <param name="newValue">New value.</param>
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// The old value is captured before the write so both events receive it.
				string oldValue = GetValue(element);
				if (oldValue != newValue)
				{
					ValueChanging(element, oldValue, newValue);
					// Written only between the two events. Writing this field anywhere else would
					// skip the notifications.
					element.descriptionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // Description domain property

		#endregion // Domain properties
	}
}
