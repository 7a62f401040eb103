using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Represents <see cref = "Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape"/>, which is hosted on a design surface.
	/// </summary><remarks>
	/// 	<para>This class supports Domain-Specific Language infrastructure and is not intended to be used directly from your code.</para>
	/// </remarks>
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.GeneralizationConnector.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.GeneralizationConnector.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("e064a791-62cb-4f09-b98e-f611154d995e")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	public class GeneralizationConnector : BinaryLinkShape
	{
		/// <summary>
		/// These caches are static, so every connector of this class shares one style set, one
		/// field list and one decorator list, built on first use.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		/// <summary>
		/// Gets a <see cref="Microsoft.VisualStudio.Modeling.Diagrams.StyleSet "> object that contains the styles to be applied to this shape.</see>
		/// </summary>
		/// <value>The style set.</value>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is created once and reused for all later instances.
				return classStyleSet ?? (classStyleSet =  CreateClassStyleSet()) ;
			}
		}

		/// <summary>
		/// Gets the shape fields intended for display in this shape.
		/// </summary>
		/// <value>The shape field list.</value>
		public override System.Collections.Generic.IList<ShapeField> ShapeFields
		{
			get
			{
				
				return shapeFields ?? (shapeFields =   base. CreateShapeFields()); 
			}
		}

		/// <summary>
		/// Event that is raised when decorators are initialized
		/// for a <see cref="GeneralizationConnector"/>.
		/// Event handlers can modify the shapeField collection at runtime.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Gets the link decorators.
		/// </summary>
		/// <value>The decorator list.</value>
		public override System.Collections.Generic.IList<Decorator> Decorators
		{
			get
			{
				 
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// The event fires only once per process, when the shared list is first built;
					// handlers that change the list therefore change it for every connector of
					// this class.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}


		/// <summary>
		/// Find the decorator with the name <paramref name="decoratorName"/> 
		/// in the <see cref="GeneralizationConnectorDecorators"/>) decorator list.
		/// </summary>
		public static Decorator FindGeneralizationConnectorDecorator(string decoratorName)
		{
			// Returns null until some connector has read Decorators, because the shared list is
			// built lazily there.
			if (decorators == null)
			{
			 return null;
			} 
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
			
		
		/// <summary>
		/// Initialize resources for instances of GeneralizationConnector.
		/// The resulting resources are stored on the classStyleSet instance.
		/// </summary>
		/// <param param='classStyleSet'>.NET class that contains size, font colors and decorator styles to apply to this shape</param>

		protected override void InitializeResources(StyleSet classStyleSet)
		{
		   // The base call must come first so the overrides below replace its pens and brush
		   // rather than being replaced by them.
		   base.InitializeResources(classStyleSet);

			// One gray pen serves both the arrowhead outline and the line itself, so the connector
			// draws as a solid gray line.
			PenSettings p = new PenSettings();
			p.Color = Color.FromKnownColor(KnownColor.Gray);
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, p);
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, p);
			
			// The brush fills the decorator; with a hollow arrow it colors the arrow's interior
			// rather than the line.
			BrushSettings br = new BrushSettings();
			br.Color = Color.FromKnownColor(KnownColor.Gray);
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, br);
		  						 }  

		protected override void InitializeInstanceResources()
		{
		   base.InitializeInstanceResources();
			// Hollow arrow at the first end, nothing at the other, both sized 0.1 by 0.1 in
			// diagram units; the final false leaves the decorators unswapped.
			SetDecorators(
				LinkDecorator.DecoratorHollowArrow, new SizeD(0.1, 0.1),
				null, new SizeD(0.1, 0.1),
				false
				);
		}	
		#region Constructor
		/// <summary>
		/// GeneralizationConnector Constructor
		/// </summary>
		/// <param name='store'>Store where the new element is to be created</param>
		/// <param name='propertyAssignments'>List of domain properties and their corresponding values</param>
		public GeneralizationConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a GeneralizationConnector in the given partition. It is assumed that the partition will be part of the store when this constructor is called.
		/// </summary>
		/// <param name='partition'>The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> for the instance.</param>
		/// <param name='propertyAssignments'>A list of domain properties and their corresponding values.</param>
		public GeneralizationConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Fields
		/// <summary>
		/// Represents the DomainClass for this element. This field is thread-safe. 
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xe064a791, 0x62cb, 0x4f09, 0xb9, 0x8e, 0xf6, 0x11, 0x15, 0x4d, 0x99, 0x5e);
		#endregion

	}
}
