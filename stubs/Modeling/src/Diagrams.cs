// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Diagrams). A plain stand-in: shapes are model
// elements with bounds, nested in their parent shape and linked to their subject; diagrams create shapes for new model
// elements (view fixup), lay them out on a grid (a swimlane's inside the lane, which grows to hold them and carries them
// when it moves) and save/load them; nothing is drawn (CreateBitmap gives a blank image).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public struct PointD
	{
		public PointD(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
		public static readonly PointD Empty = new PointD();
		public static PointD Add(PointD point, SizeD size) { return new PointD(point.X + size.Width, point.Y + size.Height); }
	}

	public struct SizeD
	{
		public SizeD(double width, double height) { Width = width; Height = height; }
		public double Width { get; set; }
		public double Height { get; set; }
	}

	public struct RectangleD
	{
		public RectangleD(PointD location, SizeD size) : this(location.X, location.Y, size.Width, size.Height) { }
		public RectangleD(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double Left { get { return X; } }
		public double Top { get { return Y; } }
		public double Right { get { return X + Width; } }
		public double Bottom { get { return Y + Height; } }
		public PointD Location { get { return new PointD(X, Y); } }
		public SizeD Size { get { return new SizeD(Width, Height); } }
		public PointD Center { get { return new PointD(X + Width / 2, Y + Height / 2); } }
		public static readonly RectangleD Empty = new RectangleD();
		public bool Contains(PointD point) { return point.X >= Left && point.X <= Right && point.Y >= Top && point.Y <= Bottom; }
		public bool Contains(RectangleD rect) { return rect.Left >= Left && rect.Right <= Right && rect.Top >= Top && rect.Bottom <= Bottom; }
		public static RectangleD Union(RectangleD a, RectangleD b)
		{
			double l = Math.Min(a.Left, b.Left), t = Math.Min(a.Top, b.Top);
			return new RectangleD(l, t, Math.Max(a.Right, b.Right) - l, Math.Max(a.Bottom, b.Bottom) - t);
		}
		public static RectangleD Intersect(RectangleD a, RectangleD b)
		{
			double l = Math.Max(a.Left, b.Left), t = Math.Max(a.Top, b.Top), r = Math.Min(a.Right, b.Right), btm = Math.Min(a.Bottom, b.Bottom);
			return r < l || btm < t ? Empty : new RectangleD(l, t, r - l, btm - t);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", X, Y, Width, Height); }
		internal static RectangleD Parse(string s)
		{
			var v = s.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
			return new RectangleD(v[0], v[1], v[2], v[3]);
		}
	}

	public enum BoundsFixupState { ViewFixup, Invalid, NotNeeded }
	public enum ShapeDecoratorPosition { Center, InnerBottomLeft, InnerBottomRight, InnerBottomCenter, InnerMiddleLeft, InnerMiddleRight, InnerTopCenter, InnerTopLeft, InnerTopRight, OuterBottomCenter, OuterBottomLeft, OuterBottomRight, OuterTopCenter, OuterTopLeft, OuterTopRight, OuterMiddleLeft, OuterMiddleRight }
	public enum ConnectorDecoratorPosition { CenterBottom, CenterTop, SourceBottom, SourceTop, TargetBottom, TargetTop }
	[Flags] public enum BrushSettingsFlags { None = 0, Color = 1 }

	// Anchors only place a field's text when it is drawn; nothing is drawn here, so setting them changes nothing.
	public class AnchoringBehavior
	{
		public enum Edge { Left, Top, Right, Bottom }
		public void Clear() { }
		public void SetLeftAnchor(Edge edge, double offset) { }
		public void SetRightAnchor(Edge edge, double offset) { }
		public void SetTopAnchor(Edge edge, double offset) { }
		public void SetBottomAnchor(Edge edge, double offset) { }
		public double MinimumHeightInLines { get; set; }
		public double MinimumWidthInCharacters { get; set; }
	}

	public abstract class ShapeField
	{
		protected ShapeField(string fieldName) { Name = fieldName; }
		public string Name { get; }
		public AccessibleStates DefaultAccessibleState { get; set; }
		public bool DefaultFocusable { get; set; }
		public bool DefaultSelectable { get; set; }
	}

	public class TextField : ShapeField
	{
		public TextField(string fieldName) : base(fieldName) { }
		public string DefaultText { get; set; }
		public bool DefaultAutoSize { get; set; }
		public bool DefaultMultipleLine { get; set; }
		public StyleSetResourceId DefaultFontId { get; set; }
		public AnchoringBehavior AnchoringBehavior { get; } = new AnchoringBehavior();
		protected virtual void OnBeginEdit(DiagramItemEventArgs e) { }
	}

	public class ImageField : ShapeField
	{
		public ImageField(string fieldName) : base(fieldName) { }
		public Image DefaultImage { get; set; }
	}

	public class ToggleButtonField : ShapeField
	{
		public ToggleButtonField(string fieldName) : base(fieldName) { }
	}

	public class ChevronButtonField : ToggleButtonField
	{
		public ChevronButtonField(string fieldName) : base(fieldName) { }
	}

	public sealed class AssociatedPropertyInfo
	{
		public AssociatedPropertyInfo(Guid propertyId) { }
		public IList<object> FilteringValues { get; } = new List<object>();
	}

	public abstract class Decorator
	{
		protected Decorator(ShapeField field) { Field = field; }
		public ShapeField Field { get; }
		public virtual bool RequiresHost { get { return false; } }
		/// <summary>
		/// Binds nothing in this stub, and the property id given to AssociatedPropertyInfo is
		/// dropped too; in the DSL runtime this makes the field show the value of that domain
		/// property.
		/// </summary>
		public void AssociateValueWith(Store store, AssociatedPropertyInfo propertyInfo) { }
		public void AssociateValueWith(Store store, Guid propertyId) { AssociateValueWith(store, new AssociatedPropertyInfo(propertyId)); }
		/// <summary>
		/// Visibility is never tied to a property here, so no field is hidden by its filtering
		/// values as it is in the DSL runtime.
		/// </summary>
		public void AssociateVisibilityWith(Store store, AssociatedPropertyInfo propertyInfo) { }
		public virtual void ConfigureHostShape(ShapeElement parentShape) { }
		public virtual ShapeElement GetHostShape(ShapeElement parentShape) { return parentShape; }
		public virtual void RepositionHostShape(ShapeElement hostShape) { }
		// Nothing is drawn, so host shapes have no text to refresh.
		public void UpdateDecoratorHostShapes(ModelElement element, Guid domainClassId) { }
	}

	public class ShapeDecorator : Decorator
	{
		/// <summary>
		/// Position and offset are dropped here; in the DSL runtime they decide where the field
		/// sits on the shape.
		/// </summary>
		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset) : base(field) { }
	}

	public class ConnectorDecorator : Decorator
	{
		public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset) : base(field) { }
	}

	public class ExpandCollapseDecorator : ShapeDecorator
	{
		public ExpandCollapseDecorator(Store store, ToggleButtonField field, ShapeDecoratorPosition position, PointD offset) : base(field, position, offset) { }
	}

	public class LinkDecorator
	{
		internal LinkDecorator(string name) { Name = name; }
		public string Name { get; }
		public static readonly DecoratorEmptyArrow DecoratorEmptyArrow = new DecoratorEmptyArrow();
		public static readonly LinkDecorator DecoratorEmptyDiamond = new LinkDecorator("EmptyDiamond");
		public static readonly LinkDecorator DecoratorFilledDiamond = new LinkDecorator("FilledDiamond");
		public static readonly LinkDecorator DecoratorHollowArrow = new LinkDecorator("HollowArrow");
	}

	public sealed class DecoratorEmptyArrow : LinkDecorator
	{
		internal DecoratorEmptyArrow() : base("EmptyArrow") { }
	}

	public sealed class StyleSetResourceId
	{
		public StyleSetResourceId(string prefix, string name) { Prefix = prefix; Name = name; }
		public string Prefix { get; }
		public string Name { get; }
	}

	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId(string.Empty, "ConnectionLine");
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId(string.Empty, "ConnectionLineDecorator");
		public static readonly StyleSetResourceId SelectionBackground = new StyleSetResourceId(string.Empty, "SelectionBackground");
		public static readonly StyleSetResourceId ShapeOutline = new StyleSetResourceId(string.Empty, "ShapeOutline");
	}

	public static class DiagramBrushes
	{
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId(string.Empty, "ConnectionLineDecoratorBrush");
		public static readonly StyleSetResourceId ShapeBackground = new StyleSetResourceId(string.Empty, "ShapeBackground");
		public static readonly StyleSetResourceId SwimlaneHeaderBackground = new StyleSetResourceId(string.Empty, "SwimlaneHeaderBackground");
	}

	public static class DiagramFonts
	{
		public static readonly StyleSetResourceId ShapeText = new StyleSetResourceId(string.Empty, "ShapeText");
	}

	public class PenSettings
	{
		public Color Color { get; set; }
		public DashStyle DashStyle { get; set; }
		public float Width { get; set; }
	}

	public class BrushSettings
	{
		BrushSettingsFlags set;
		Color color;
		public Color Color { get { return color; } set { color = value; set |= BrushSettingsFlags.Color; } }
		public bool IsOverridden(BrushSettingsFlags flags) { return (set & flags) == flags; }
	}

	public class FontSettings
	{
		public float Size { get; set; }
		public FontStyle Style { get; set; }
	}

	public class StyleSet
	{
		readonly Dictionary<StyleSetResourceId, object> settings = new Dictionary<StyleSetResourceId, object>();
		public void OverridePen(StyleSetResourceId id, PenSettings settings) { this.settings[id] = settings; }
		public void OverrideBrush(StyleSetResourceId id, BrushSettings settings) { this.settings[id] = settings; }
		/// <summary>
		/// The base font is ignored and the settings are stored as given, unlike the DSL runtime,
		/// where the new font starts from the base one and only the given settings differ.
		/// </summary>
		public void AddFont(StyleSetResourceId id, StyleSetResourceId baseId, FontSettings settings) { this.settings[id] = settings; }
		public void ClearPenOverride(StyleSetResourceId id) { settings.Remove(id); }
		public BrushSettings GetOverriddenBrushSettings(StyleSetResourceId id) { return settings.TryGetValue(id, out var b) ? b as BrushSettings : null; }
	}

	public abstract class ShapeGeometry
	{
	}

	public static class ShapeGeometries
	{
		sealed class Geometry : ShapeGeometry { }
		public static readonly ShapeGeometry Rectangle = new Geometry();
		public static readonly ShapeGeometry RoundedRectangle = new Geometry();
		public static readonly ShapeGeometry Ellipse = new Geometry();
	}

	public class BoundsRules
	{
		public virtual RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds) { return proposedBounds; }
	}

	public static class ImageHelper
	{
		public static Image GetImage(object imageObject) { return imageObject as Image; }
	}

	public static class SerializationConstants
	{
		public const string VersionAttribute = "dslVersion";
	}

	public interface IShapeIterator
	{
		void OnShape(ShapeElement shape);
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e01")]
	public abstract class PresentationElement : ModelElement
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e01");
		protected PresentationElement(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public ModelElement ModelElement
		{
			get { return DomainRoleInfo.GetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId); }
			set { DomainRoleInfo.SetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId, value); }
		}

		public ModelElement Subject { get { return ModelElement; } }
	}

	[DomainRelationship]
	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e02")]
	public sealed class PresentationViewsSubject : ElementLink
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e02");
		public static readonly Guid SubjectDomainRoleId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e03");
		public static readonly Guid PresentationDomainRoleId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e04");
		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, Multiplicity = Multiplicity.ZeroMany, PropertyName = "Presentation")]
		public ModelElement Subject { get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true, PropertyName = "Subject")]
		public PresentationElement Presentation { get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); } }

		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element) { return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId); }
		public static System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement subject) { return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(subject, SubjectDomainRoleId); }
	}

	[DomainRelationship(IsEmbedding = true)]
	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e05")]
	public sealed class ParentShapeContainsNestedChildShapes : ElementLink
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e05");
		public static readonly Guid ParentShapeDomainRoleId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e06");
		public static readonly Guid NestedChildShapesDomainRoleId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e07");
		public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes")]
		public ShapeElement ParentShape { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true, PropertyName = "ParentShape")]
		public ShapeElement NestedChildShapes { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapesDomainRoleId); } }
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e08")]
	public abstract class ShapeElement : PresentationElement
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e08");
		public static readonly Guid AbsoluteBoundsDomainPropertyId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e09");
		RectangleD absoluteBounds;

		protected ShapeElement(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public RectangleD AbsoluteBounds { get { return absoluteBounds; } set { AbsoluteBoundsPropertyHandler.Instance.SetValue(this, value); } }
		public RectangleD AbsoluteBoundingBox { get { return AbsoluteBounds; } }
		public event EventHandler<DiagramPointEventArgs> DoubleClick;
		public void OnDoubleClick(DiagramPointEventArgs e) { DoubleClick?.Invoke(this, e); }
		public double ZOrder { get; set; }

		internal sealed class AbsoluteBoundsPropertyHandler : DomainPropertyValueHandler<ShapeElement, RectangleD>
		{
			public static readonly AbsoluteBoundsPropertyHandler Instance = new AbsoluteBoundsPropertyHandler();
			public override Guid DomainPropertyId { get { return AbsoluteBoundsDomainPropertyId; } }
			public override RectangleD GetValue(ShapeElement element) { return element.absoluteBounds; }
			public override void SetValue(ShapeElement element, RectangleD newValue)
			{
				var old = element.absoluteBounds;
				if (old.Equals(newValue)) return;
				ValueChanging(element, old, newValue);
				element.absoluteBounds = newValue;
				ValueChanged(element, old, newValue);
				// A lane's nested shapes keep their place in it when it moves, and a lane grows to hold its shapes.
				if (element is SwimlaneShape && old.Size.Equals(newValue.Size))
					foreach (var child in element.NestedChildShapes.OfType<NodeShape>()) child.AbsoluteBounds = new RectangleD(PointD.Add(child.AbsoluteBounds.Location, new SizeD(newValue.X - old.X, newValue.Y - old.Y)), child.AbsoluteBounds.Size);
				if (element is NodeShape && element.ParentShape is SwimlaneShape lane) lane.AbsoluteBounds = RectangleD.Union(lane.AbsoluteBounds, newValue);
			}
		}

		public ShapeElement ParentShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId); }
			set { DomainRoleInfo.SetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId, value); }
		}

		public LinkedElementCollection<ShapeElement> NestedChildShapes { get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId); } }

		public Diagram Diagram
		{
			get
			{
				for (var s = this; s != null; s = s.ParentShape)
					if (s is Diagram d) return d;
				return null;
			}
		}

		public virtual IList<ShapeField> ShapeFields { get { return CreateShapeFields(); } }
		public virtual IList<Decorator> Decorators { get { return CreateDecorators(); } }

		protected List<ShapeField> CreateShapeFields()
		{
			var fields = new List<ShapeField>();
			InitializeShapeFields(fields);
			return fields;
		}

		protected List<Decorator> CreateDecorators()
		{
			var decorators = new List<Decorator>();
			InitializeDecorators(ShapeFields, decorators);
			return decorators;
		}

		protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields) { }
		protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators) { }

		protected virtual StyleSet ClassStyleSet { get { return CreateClassStyleSet(); } }
		public StyleSet StyleSet { get { return ClassStyleSet; } }

		protected StyleSet CreateClassStyleSet()
		{
			var styleSet = new StyleSet();
			InitializeResources(styleSet);
			return styleSet;
		}

		protected virtual void InitializeResources(StyleSet classStyleSet) { }
		protected virtual void InitializeInstanceResources() { }

		public virtual void OnInitialize() { InitializeInstanceResources(); }

		public static Decorator FindDecorator(IList<Decorator> decorators, string decoratorName) { return decorators.FirstOrDefault(d => d.Field.Name == decoratorName); }
		public static T FindDecorator<T>(IList<Decorator> decorators, string decoratorName) where T : Decorator { return FindDecorator(decorators, decoratorName) as T; }
		public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string fieldName) { return shapeFields.FirstOrDefault(f => f.Name == fieldName); }
		public static void AssociateValueWith(Store store, Guid propertyId) { }

		public void IterateShapes(IShapeIterator iterator)
		{
			foreach (var child in NestedChildShapes)
			{
				iterator.OnShape(child);
				child.IterateShapes(iterator);
			}
		}

		public virtual void OnOrphaned(SerializationResult serializationResult) { Delete(); }

		public bool DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
		{
			foreach (var child in NestedChildShapes.Reverse())
				if (child.DoHitTest(point, hitTestInfo)) return true;
			if (!(this is Diagram) && !AbsoluteBounds.Contains(point)) return false;
			hitTestInfo.HitDiagramItem = new DiagramItem(this);
			return true;
		}

		// Nothing is drawn, so there is nothing to repaint.
		public void Invalidate() { }
	}

	public abstract class Compartment : NodeShape
	{
		protected Compartment(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0a")]
	public abstract class NodeShape : ShapeElement
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0a");
		readonly List<PointD> connectionPoints = new List<PointD>();

		protected NodeShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public virtual SizeD DefaultSize { get { return new SizeD(1, 1); } }
		public SizeD Size { get { return AbsoluteBounds.Size; } set { AbsoluteBounds = new RectangleD(AbsoluteBounds.Location, value); } }
		public PointD Location { get { return AbsoluteBounds.Location; } set { AbsoluteBounds = new RectangleD(value, AbsoluteBounds.Size); } }
		public virtual bool HasBackgroundGradient { get { return false; } }
		public virtual LinearGradientMode BackgroundGradientMode { get { return LinearGradientMode.Horizontal; } }
		public virtual bool HasShadow { get { return false; } }
		public virtual bool HasConnectionPoints { get { return false; } }
		public virtual ShapeGeometry ShapeGeometry { get { return ShapeGeometries.Rectangle; } }
		public virtual BoundsRules BoundsRules { get { return null; } }
		public IList<PointD> ConnectionPoints { get { return connectionPoints; } }
		public void CreateConnectionPoint(PointD point) { connectionPoints.Add(point); }
		public virtual void EnsureConnectionPoints(LinkShape link) { }
		public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup) { }
		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) { return currentCursor; }
		public virtual void OnDragDrop(DiagramDragEventArgs e) { }
		public virtual void OnDragLeave(DiagramPointEventArgs e) { }
	}

	public abstract class PortShape : NodeShape
	{
		protected PortShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	public class ImageShape : NodeShape
	{
		protected ImageShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		protected virtual Image Image { get { return null; } }
	}

	public class SwimlaneShape : NodeShape
	{
		protected SwimlaneShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public virtual bool ForwardDragDropToParent { get { return false; } }
		public virtual bool ShouldAutoPlaceChildShapes { get { return true; } }
	}

	public class CompartmentDescription
	{
		public CompartmentDescription(string name) { Name = name; }
		public string Name { get; }
	}

	public class ElementListCompartmentDescription : CompartmentDescription
	{
		/// <summary>
		/// Only the name and title are kept; the colors, fonts and collapsed state are dropped,
		/// where the DSL runtime uses them to draw the compartment.
		/// </summary>
		public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor, Color compartmentFillColor, bool allowCustomCompartmentFillColor, StyleSetResourceId titleFontId, StyleSetResourceId itemFontId, bool isDefaultCollapsed)
			: base(name) { Title = title; }
		public string Title { get; }
	}

	public delegate IList ElementListGetter(ModelElement rootElement);

	public class CompartmentMapping
	{
		public CompartmentMapping(string compartmentId) { CompartmentId = compartmentId; }
		public string CompartmentId { get; }
		// Compartments hold no shapes of their own here: their elements are read through the mapping when needed.
		public void InitializeCompartmentShape(CompartmentShape compartmentShape) { }
	}

	public class ElementListCompartmentMapping : CompartmentMapping
	{
		/// <summary>
		/// Keeps only the class id and the list getter; the display property and the filter and
		/// display-string callbacks go unused, where the DSL runtime uses them to build and filter
		/// each item.
		/// </summary>
		public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter, object propertyFilter, object displayStringGetter, object isItemFiltered)
			: base(compartmentId) { DomainClassId = domainClassId; ElementListGetter = elementListGetter; }
		public Guid DomainClassId { get; }
		public ElementListGetter ElementListGetter { get; }
	}

	public class CompartmentShape : NodeShape
	{
		protected CompartmentShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public virtual CompartmentDescription[] GetCompartmentDescriptions() { return new CompartmentDescription[0]; }
		protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType) { return new CompartmentMapping[0]; }
		public CompartmentMapping[] GetCompartmentMappings() { return ModelElement == null ? new CompartmentMapping[0] : GetCompartmentMappings(ModelElement.GetType()); }
		public virtual bool IsSingleCompartmentHeaderVisible { get { return true; } }
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0b")]
	public abstract class LinkShape : ShapeElement
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0b");
		NodeShape fromShape, toShape;
		internal Guid fromId, toId;

		protected LinkShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public NodeShape FromShape { get { return fromShape; } set { var old = fromShape; fromShape = value; Store.Record(() => fromShape = old); } }
		public NodeShape ToShape { get { return toShape; } set { var old = toShape; toShape = value; Store.Record(() => toShape = old); } }
		[CLSCompliant(false)]
		protected virtual GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return GraphObject.VGRoutingStyle.VGRouteStraight; } }
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0c")]
	public abstract class BinaryLinkShape : LinkShape
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0c");
		protected BinaryLinkShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public LinkDecorator DecoratorFrom { get; set; }
		public LinkDecorator DecoratorTo { get; set; }

		public void Connect(NodeShape fromShape, NodeShape toShape)
		{
			FromShape = fromShape;
			ToShape = toShape;
			fromShape?.EnsureConnectionPoints(this);
			toShape?.EnsureConnectionPoints(this);
		}

		protected void SetDecorators(LinkDecorator decoratorFrom, SizeD fromSize, LinkDecorator decoratorTo, SizeD toSize, bool setDefault)
		{
			DecoratorFrom = decoratorFrom;
			DecoratorTo = decoratorTo;
		}

		protected virtual void OnAssociatedPropertyChanged(PropertyChangedEventArgs e) { }
	}

	public class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs(ModelElement element, string propertyName, object oldValue, object newValue)
		{ ModelElement = element; PropertyName = propertyName; OldValue = oldValue; NewValue = newValue; }
		public ModelElement ModelElement { get; }
		public string PropertyName { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

	[DomainObjectId("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0d")]
	public abstract class Diagram : NodeShape, IDisposable
	{
		public static readonly new Guid DomainClassId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0d");
		public static readonly Guid NameDomainPropertyId = new Guid("b2f2d8e5-56bb-4a9f-8b0d-6f8a4c6d1e0e");
		public enum CreateBitmapPreference { FavorClarityOverSmallSize, FavorSmallSizeOverClarity }
		string name = string.Empty;
		ElementOperations elementOperations;

		protected Diagram(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		public string Name { get { return name; } set { NamePropertyHandler.Instance.SetValue(this, value); } }

		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<Diagram, string>
		{
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			public override Guid DomainPropertyId { get { return NameDomainPropertyId; } }
			public override string GetValue(Diagram element) { return element.name; }
			public override void SetValue(Diagram element, string newValue)
			{
				var old = element.name;
				if (old == newValue) return;
				ValueChanging(element, old, newValue);
				element.name = newValue;
				ValueChanged(element, old, newValue);
			}
		}

		public DiagramView ActiveDiagramView { get; internal set; }
		public ElementOperations ElementOperations { get { return elementOperations ?? (elementOperations = new ElementOperations(Store, Partition)); } }
		public virtual double DefaultGridSize { get { return 0.125; } }
		public virtual bool ShouldAutoPlaceChildShapes { get { return false; } }
		public virtual bool HasSwimlanes { get { return false; } }
		public virtual IEnumerable<DomainClassInfo> CreatableSwimLaneSubjects { get { return new DomainClassInfo[0]; } }
		public virtual ICollection TargetToolboxItemFilterAttributes { get { return new System.ComponentModel.ToolboxItemFilterAttribute[0]; } }
		protected virtual bool ShouldAddShapeForElement(ModelElement element) { return true; }
		protected virtual ShapeElement CreateChildShape(ModelElement element) { return null; }
		protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup) { }
		protected virtual IGestureExtensionController CreateGestureExtensionController() { return null; }
		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs) { }
		public bool IsOrphaned(ShapeElement shape) { return shape != this && (shape.ModelElement == null || shape.ModelElement.IsDeleted); }

		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }

		public static void FixUpDiagram(ModelElement existingParent, ModelElement newChild)
		{
			foreach (var parentShape in PresentationViewsSubject.GetPresentation(existingParent).OfType<ShapeElement>().ToList())
			{
				var diagram = parentShape.Diagram;
				if (diagram == null || PresentationViewsSubject.GetPresentation(newChild).OfType<ShapeElement>().Any(s => s.Diagram == diagram)) continue;
				diagram.AddChildShape(parentShape, newChild);
			}
		}

		void AddChildShape(ShapeElement parentShape, ModelElement element)
		{
			if (!ShouldAddShapeForElement(element)) return;
			var shape = CreateChildShape(element);
			if (shape == null) return;
			shape.ModelElement = element;
			parentShape.NestedChildShapes.Add(shape);
			OnChildConfiguring(shape, true);
			shape.OnInitialize();
			if (shape is NodeShape node)
			{
				var lane = parentShape as SwimlaneShape;
				if (lane?.ShouldAutoPlaceChildShapes ?? ShouldAutoPlaceChildShapes) node.Location = GridPosition(lane?.Location ?? PointD.Empty, parentShape.NestedChildShapes.OfType<NodeShape>().Count() - 1);
				if (node.Size.Width == 0) node.Size = node.DefaultSize;
				node.OnBoundsFixup(BoundsFixupState.ViewFixup, 0, true);
			}
		}

		static PointD GridPosition(PointD origin, int index) { return new PointD(origin.X + 0.5 + index % 5 * 2.5, origin.Y + 0.5 + index / 5 * 2.0); }

		public void PostDeserialization(bool successful)
		{
			if (!successful) return;
			foreach (var link in this.Partition.ElementDirectory.FindElements<LinkShape>())
				if (link.fromId != Guid.Empty)
				{
					link.FromShape = Store.ElementDirectory.FindElement(link.fromId) as NodeShape;
					link.ToShape = Store.ElementDirectory.FindElement(link.toId) as NodeShape;
				}
			var root = ModelElement;
			if (root == null) return;
			var elements = new List<ModelElement>();
			new ElementWalker(new Collector(elements), new EmbeddingVisitorFilter(), false).DoTraverse(root);
			foreach (var e in elements.Skip(1).Where(e => !(e is ElementLink)))
				FixUpDiagram(DomainClassInfo.FindEmbeddingElement(e), e);
			foreach (var link in Store.ElementDirectory.FindElements<ElementLink>().Where(l => !l.relationship.IsEmbedding && l.players.All(elements.Contains)))
				FixUpDiagram(root, link);
		}

		sealed class Collector : IElementVisitor
		{
			readonly List<ModelElement> list;
			internal Collector(List<ModelElement> list) { this.list = list; }
			public void StartTraverse(ElementWalker walker) { }
			public void EndTraverse(ElementWalker walker) { }
			public bool Visit(ElementWalker walker, ModelElement element) { list.Add(element); return true; }
		}

		public void AutoLayoutShapeElements(ICollection shapeElementCollection)
		{
			var nodes = shapeElementCollection.OfType<NodeShape>().ToList();
			var links = Partition.ElementDirectory.FindElements<LinkShape>().Where(l => l.FromShape != l.ToShape && nodes.Contains(l.FromShape) && nodes.Contains(l.ToShape)).ToList();
			var rank = nodes.ToDictionary(n => n, n => 0);
			for (int pass = 0; pass < nodes.Count; pass++)
				foreach (var l in links)
					if (rank[l.ToShape] <= rank[l.FromShape] && rank[l.FromShape] < nodes.Count) rank[l.ToShape] = rank[l.FromShape] + 1;
			foreach (var column in nodes.GroupBy(n => rank[n]))
			{
				int row = 0;
				foreach (var node in column) node.Location = new PointD(0.5 + column.Key * 2.5, 0.5 + row++ * 1.5);
			}
		}

		public Bitmap CreateBitmap(ICollection shapeElements, CreateBitmapPreference preference)
		{
			var shapes = shapeElements.OfType<ShapeElement>().Where(s => !(s is LinkShape)).ToList();
			var box = shapes.Count == 0 ? AbsoluteBounds : shapes.Select(s => s.AbsoluteBounds).Aggregate(RectangleD.Union);
			var bitmap = new Bitmap(Math.Max(1, (int)(box.Right * 96)), Math.Max(1, (int)(box.Bottom * 96)));
			using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.White);
			return bitmap;
		}
	}

	[DomainObjectId("c3a1a2b4-1f1e-4d7e-9a55-0b8e2b3c4d01")]
	[DependsOnDomainModel(typeof(CoreDomainModel))]
	public class CoreDesignSurfaceDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("c3a1a2b4-1f1e-4d7e-9a55-0b8e2b3c4d01");
		public CoreDesignSurfaceDomainModel(Store store) : base(store, DomainModelId) { }

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			return new[] { typeof(PresentationElement), typeof(ShapeElement), typeof(NodeShape), typeof(LinkShape), typeof(BinaryLinkShape), typeof(Diagram), typeof(PresentationViewsSubject), typeof(ParentShapeContainsNestedChildShapes) };
		}

		protected override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			return new[]
			{
				new DomainMemberInfo(typeof(ShapeElement), "AbsoluteBounds", ShapeElement.AbsoluteBoundsDomainPropertyId, typeof(ShapeElement.AbsoluteBoundsPropertyHandler)),
				new DomainMemberInfo(typeof(Diagram), "Name", Diagram.NameDomainPropertyId, typeof(Diagram.NamePropertyHandler)),
			};
		}

		protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new[]
			{
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "ParentShape", ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "NestedChildShapes", ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId),
			};
		}
	}

	public class CoreDesignSurfaceCopyClosure : CopyClosureFilter
	{
	}

	public class CoreDesignSurfaceDeleteClosure : CoreDeleteClosure
	{
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.Serialization
{
	// The designers import this namespace; nothing of it is used.
	internal static class NamespaceMarker { }
}

namespace Microsoft.VisualStudio.Modeling.Design.Diagrams
{
	// The designers import this namespace; nothing of it is used.
	internal static class NamespaceMarker { }
}

namespace Microsoft.VisualStudio.Modeling.Immutability
{
	// The designers import this namespace; nothing of it is used.
	internal static class NamespaceMarker { }
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	public enum VGRoutingStyle { VGRouteStraight, VGRouteOrthogonal, vgrsStraight = VGRouteStraight }
}
