namespace dratenix.Dsl {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Diagram that displays persistent objects, their relations and comments.
	/// </summary>
	[DescriptionResource(@"dratenix.Dsl.dratenixDiagram.Description", typeof(dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"dratenix.Dsl.dratenixDiagram.DisplayName", typeof(dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainObjectId("879647f8-c034-43bc-90be-efdf417a9405")]
	[DomainModelOwner(typeof(dratenixDomainModel))]
	[System.CLSCompliant(true)]
	public partial class dratenixDiagram : Diagram
	{
		#region Constructor

		/// <summary>
		/// dratenixDiagram domain class id.
		/// </summary>
		public readonly static System.Guid DomainClassId = new System.Guid(@"879647f8-c034-43bc-90be-efdf417a9405");

		/// <summary>
		/// Initializes a new instance of dratenixDiagram.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the created element at creation time.</param>
		public dratenixDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this(((store == null) ? null : store.DefaultPartitionForClass(DomainClassId)), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of dratenixDiagram.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the created element at creation time.</param>
		public dratenixDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion // Constructor
		#region Singletons
		/// <summary>
		/// Static, so one style set and one field list are shared by every dratenixDiagram instance.
		/// Each is built on first access and then reused.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		#endregion // Singletons
		#region Domain-specific changes to this element's behavior

		/// <summary>
		/// Implements <see cref="Diagram.ClassStyleSet"/>.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The cast to object compares references, so no user-defined equality operator on
				// StyleSet is involved.
				if((object)classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Initializes available ShapeField objects.
		/// </summary>
		/// <param name="shapeFields">An IList containing ShapeFields that can be populated.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Handlers are added to static events, so they apply to every shape of these five
			// classes. Each one binds named decorators to model properties. Generalization and
			// comment connectors get no binding here.
			PersistentObjectShape.DecoratorsInitialized += dratenixDiagram.PersistentObjectShapeDecoratorMap.OnDecoratorsInitialized;
			CommentBoxShape.DecoratorsInitialized += dratenixDiagram.CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
			PersistentRootObjectShape.DecoratorsInitialized += dratenixDiagram.PersistentRootObjectShapeDecoratorMap.OnDecoratorsInitialized;
			AssociationConnector.DecoratorsInitialized += dratenixDiagram.AssociationConnectorDecoratorMap.OnDecoratorsInitialized;
			ContainmentConnector.DecoratorsInitialized += dratenixDiagram.ContainmentConnectorDecoratorMap.OnDecoratorsInitialized;
		}
		#endregion // Domain-specific changes to this element's behavior
	}
}
