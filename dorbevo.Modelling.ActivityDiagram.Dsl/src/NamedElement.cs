namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// Domain class NamedElement: the base of the activity model elements, with a name and a description.
	/// </summary>
	[DomainObjectId("8c839828-fb6a-4f4a-bf93-d54c796a91f9")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.NamedElement.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[CLSCompliant(true)]
	public abstract class NamedElement : ModelElement
	{
		/// <summary>
		/// Must equal the DomainObjectId on the class, as the store identifies the class by this
		/// id. "new" hides the DomainClassId inherited from ModelElement.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid("8c839828-fb6a-4f4a-bf93-d54c796a91f9");
		/// <summary>
		/// These ids must equal the DomainObjectId attributes on Name and Description. The handlers
		/// report them as their DomainPropertyId.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid("91e9b556-6c38-46bc-83ff-ed039ac4ead5");
		public static readonly Guid DescriptionDomainPropertyId = new Guid("bdfbe4ed-dcc6-4b94-a897-44c411802519");

		protected NamedElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Both fields start as the empty string to match the DefaultValue("") attributes. A setter
		/// can still store null.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		private string descriptionPropertyStorage = string.Empty;

		[DomainObjectId("91e9b556-6c38-46bc-83ff-ed039ac4ead5")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue("")]
		[ElementName]
		public string Name
		{
			get { return this.namePropertyStorage; }
			// The setter goes through the handler instead of writing the field, so the store is
			// notified of the change. Writing the field directly would skip that.
			set { NamePropertyHandler.Instance.SetValue(this, value); }
		}

		[DomainObjectId("bdfbe4ed-dcc6-4b94-a897-44c411802519")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue("")]
		public string Description
		{
			get { return this.descriptionPropertyStorage; }
			set { DescriptionPropertyHandler.Instance.SetValue(this, value); }
		}

		/// <summary>
		/// Single shared instance per property. The private constructor keeps it the only one.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			private NamePropertyHandler() { }
			public sealed override Guid DomainPropertyId { get { return NameDomainPropertyId; } }
			public sealed override string GetValue(NamedElement element) { return element.namePropertyStorage; }
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				string oldValue = GetValue(element);
				// Setting the value it already has, by ordinal string equality, does nothing and
				// raises no change notifications.
				if (oldValue != newValue)
				{
					// ValueChanging runs while the old value is still stored and ValueChanged runs
					// after the new one is in. The field assignment must stay between the two
					// calls.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
			private DescriptionPropertyHandler() { }
			public sealed override Guid DomainPropertyId { get { return DescriptionDomainPropertyId; } }
			public sealed override string GetValue(NamedElement element) { return element.descriptionPropertyStorage; }
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				string oldValue = GetValue(element);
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
