using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// AssociationConnector domain class.
	/// </summary>
	[CLSCompliant(true)]
	public class AssociationConnector : AssociationConnectorBase
	{
		#region Constructors
		/// <summary>
		/// AssociationConnector Constructor
		/// </summary>
		/// <param name="store">Store in which this element is to be created</param>
		/// <param name="propertyAssignments">New element property assignments</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(AssociationConnector.DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// AssociationConnector Constructor
		/// </summary>
		/// <param name="partition">Partition in which this element is to be created</param>
		/// <param name="propertyAssignments">New element property assignments</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

        #region InitializeResources override
        /// <summary>
        /// Associates the connector with the association Sort property
        /// </summary>
        /// <param name="classStyleSet">Class style set</param>
        protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
        {
            // The base style setup runs first. Registering the property makes later changes to it
            // reach OnAssociatedPropertyChanged.
            base.InitializeResources(classStyleSet);
            ShapeElement.AssociateValueWith(this.Store, Association.SortDomainPropertyId);
        }
        #endregion

        #region AssociatedPropertyBindings event handling
        /// <summary>
        /// Implements logic to sync connection decorators with the association Sort property
        /// </summary>
        protected override void OnAssociatedPropertyChanged(Microsoft.VisualStudio.Modeling.Diagrams.PropertyChangedEventArgs e)
        {
            // Only a change to the property named by dl(1076) touches the end markers. Every other
            // change goes straight to the base.
            if (ResourceStrings.dl(1076).Equals(e.PropertyName))
            {
                // Each case sets both ends, so a marker left by the previous kind is always
                // cleared. For example, going from Composition to Unidirectional drops the filled
                // diamond. A value outside these four cases leaves both ends as they were.
                switch ((AssociationSort)e.NewValue)
                {
                    case AssociationSort.Aggregation:
                        {
                            this.DecoratorTo = null;
                            this.DecoratorFrom = Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyDiamond;
                            break;
                        }
                    case AssociationSort.Unidirectional:
                        {
                            this.DecoratorTo = Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow;
                            this.DecoratorFrom = null;
                            break;
                        }
                    case AssociationSort.Composition:
                        {
                            this.DecoratorTo = null;
                            this.DecoratorFrom = Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorFilledDiamond;
                            break;
                        }
                    case AssociationSort.Bidirectional:
                        {
                            this.DecoratorTo = null;
                            this.DecoratorFrom = null;
                            break;
                        }
                }
            }
            // The base is called after the markers are set, for every property change.
            base.OnAssociatedPropertyChanged(e);
        }
        #endregion
    }
}
