/*
 * Shape class over CommentBoxShapeBase whose two constructors both end in the base constructor
 * that takes a partition.
 */
namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Shape of a comment on the state diagram.
	/// </summary>
	[CLSCompliant(true)]
	public class CommentBoxShape : CommentBoxShapeBase
	{
		/// <summary>
		/// A null store passes a null partition on instead of throwing here; otherwise the default
		/// partition registered for CommentBoxShapeBase's class id is used.
		/// </summary>
		public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(CommentBoxShapeBase.DomainClassId) : null, propertyAssignments)
		{
		}

		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
