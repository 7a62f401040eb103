using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// The generated base of the comment box shape: a box with the comment's text field, named "Text".
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.CommentBoxShape.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.CommentBoxShape.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ComponentsDesignerDomainModel))]
	[DomainObjectId("20aa1304-2187-4969-b606-60fce5be7ca1")]
	[CLSCompliant(true)]
	public abstract class CommentBoxShapeBase : NodeShape
	{
		/// <summary>
		/// Must stay equal to the DomainObjectId attribute's id; "new" hides NodeShape's id so this
		/// class gets its own.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x20aa1304, 0x2187, 0x4969, 0xb6, 0x06, 0x60, 0xfc, 0xe5, 0xbe, 0x7c, 0xa1);

		protected CommentBoxShapeBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ComponentDiagram.CreateChildShape gives new comment boxes this size: 1.5 wide and 0.5
		/// high, in diagram units.
		/// </summary>
		public override SizeD DefaultSize { get { return new SizeD(1.5, 0.5); } }

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are added first, so "Text" comes after them.
			base.InitializeShapeFields(shapeFields);
			TextField textField = new TextField("Text");
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			shapeFields.Add(textField);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The decorator finds the field by its name, so this "Text" must match the one given
			// in InitializeShapeFields.
			decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "Text"), ShapeDecoratorPosition.Center, PointD.Empty));
		}
	}
}
