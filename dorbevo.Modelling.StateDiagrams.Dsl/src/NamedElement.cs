namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// Domain class NamedElement: the base of the state graph and its flow elements, holding a name and a description.
	/// </summary>
	[DomainObjectId("fa9fb525-ae84-45a1-b5b3-4f49218bc4b9")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[CLSCompliant(true)]
	public abstract class NamedElement : ModelElement
	{
		/// <summary>
		/// Must equal the DomainObjectId on the class; 'new' hides the id inherited from
		/// ModelElement.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xfa9fb525, 0xae84, 0x45a1, 0xb5, 0xb3, 0x4f, 0x49, 0x21, 0x8b, 0xc4, 0xb9);

		/// <summary>
		/// Abstract, so only derived classes construct it, passing the partition and initial
		/// property values to the base.
		/// </summary>
		protected NamedElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Starts empty to match DefaultValue(""). The setter does not reject null, so null can
		/// still be stored.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Must equal the DomainObjectId on Name, since the handler reports changes under this id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0xd1cf716d, 0xead5, 0x40fd, 0x9b, 0x3d, 0x58, 0x9a, 0x5e, 0x86, 0xcf, 0x6f);

		[DomainObjectId("d1cf716d-ead5-40fd-9b3d-589a5e86cf6f")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[ElementName]
		public string Name
		{
			[DebuggerStepThrough]
			get { return this.namePropertyStorage; }
			// Writes go through the handler so that ValueChanging and ValueChanged fire; assigning
			// the field directly would skip both.
			[DebuggerStepThrough]
			set { NamePropertyHandler.Instance.SetValue(this, value); }
		}

		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Single shared instance, guaranteed by the private constructor.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();

			private NamePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return NameDomainPropertyId; }
			}

			public sealed override string GetValue(NamedElement element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// String != compares content, so setting an equal value raises no change events.
				if (oldValue != newValue)
				{
					// Order matters: ValueChanging sees the old stored value, and ValueChanged
					// runs only after the field holds the new one.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		private string descriptionPropertyStorage = string.Empty;

		/// <summary>
		/// Must equal the DomainObjectId on Description.
		/// </summary>
		public static readonly Guid DescriptionDomainPropertyId = new Guid(0xd04ac16f, 0x0b1a, 0x4c99, 0x80, 0x96, 0xdc, 0xda, 0x24, 0xa5, 0x65, 0xf7);

		[DomainObjectId("d04ac16f-0b1a-4c99-8096-dcda24a565f7")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Description
		{
			[DebuggerStepThrough]
			get { return this.descriptionPropertyStorage; }
			[DebuggerStepThrough]
			set { DescriptionPropertyHandler.Instance.SetValue(this, value); }
		}

		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();

			private DescriptionPropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return DescriptionDomainPropertyId; }
			}

			public sealed override string GetValue(NamedElement element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.descriptionPropertyStorage;
			}

			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Same rule as Name: an equal value is a no-op, and a change raises changing,
				// store, changed in that order.
				if (oldValue != newValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
	}
}
