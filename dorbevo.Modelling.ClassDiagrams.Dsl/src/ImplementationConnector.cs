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
	/// Represents <see cref = "Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape"/>, which is displayed on a design surface.
	/// </summary><remarks>
	/// 	<para>This class supports Domain-Specific Language infrastructure and is not intended to be used directly from your code.</para>
	/// </remarks>
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ImplementationConnector.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ImplementationConnector.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("495f6b67-b7a5-4467-96f9-f5108838d252")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	public class ImplementationConnector : BinaryLinkShape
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
		/// <value><see cref="Microsoft.VisualStudio.Modeling.Diagrams.StyleSet "/></value>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets the collection of <see cref = "Microsoft.VisualStudio.Modeling.Diagrams.ShapeField "/> fields intended for display in the <see cref = "ImplementationConnector"/> shape.
		/// </summary>
		/// <value>The collection of shape field instances.</value>
		public override System.Collections.Generic.IList<ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}

		/// <summary>
		/// Event that is raised when decorators are initialized
		/// for a <see cref = "ImplementationConnector"/>.
		/// Event handlers can modify the shapeField collection at runtime.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;


		/// <summary>
		/// Gets the collection of line decorators.
		/// </summary>
		/// <value>A collection of <see cref="Decorator"/> instances.</value>
		public override System.Collections.Generic.IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// The event fires only once per process, when the shared list is first built;
					// handlers that change the list change it for every connector of this class.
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
		/// in the <see cref="ImplementationConnectorDecorators"/>) decorator list.
		/// </summary>
		public static Decorator FindImplementationConnectorDecorator(string decoratorName)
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
		/// Initialize resources for instances of ImplementationConnector.
		/// The resulting resources are stored on the classStyleSet instance.
		/// </summary>
		/// <param param='classStyleSet'>.NET class that contains size, font colors and decorator styles to apply to this shape</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// The base call must come first so the overrides below replace its pens and brush
			// rather than being replaced by them.
			base.InitializeResources(classStyleSet);


			PenSettings p = new PenSettings();
			p.Color = Color.FromKnownColor(KnownColor.Gray);
			// The pen is registered for the decorator before DashStyle is set, so the arrowhead
			// outline stays solid while the line is dashed.
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, p);

			// The same PenSettings object is reused; the order of these two steps decides which
			// pen gets the dash.
			p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, p);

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



		#region Constructor, domain class Id

		/// <summary>
		/// ImplementationConnector Constructor
		/// </summary>
		/// <param name='store'>Store where the new element is to be created</param>
		/// <param name='propertyAssignments'>List of domain properties and their corresponding values</param>
		public ImplementationConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a ImplementationConnector in the given partition. It is assumed that the partition
		/// will be part of the store when this constructor is called.
		/// </summary>
		public ImplementationConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Represents the DomainClass for this element. This field is thread-safe. 
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x495f6b67, 0xb7a5, 0x4467, 0x96, 0xf9, 0xf5, 0x10, 0x88, 0x38, 0xd2, 0x52);
		#endregion

	}
}
