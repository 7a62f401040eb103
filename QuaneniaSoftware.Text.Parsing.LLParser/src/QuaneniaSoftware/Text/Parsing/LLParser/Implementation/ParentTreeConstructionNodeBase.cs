namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	/// <summary>
	/// Implements a base class for <see cref="ITreeConstructionNode" /> implementations
	/// that can have child nodes.
	/// </summary>
	public abstract class ParentTreeConstructionNodeBase : TreeConstructionNodeBase
	{
		// Properties
		private System.Collections.Generic.IEnumerable<ITreeConstructionNode> children;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParentTreeConstructionNodeBase"/> class.
		/// </summary>
		/// <param name="children">The child nodes.</param>
		protected ParentTreeConstructionNodeBase(params ITreeConstructionNode[] children)
		{
			// The params array is held by reference, not copied.
			this.children = children;
		}

		/// <summary>
		/// Gets the child <see cref="ITreeConstructionNode" />s.
		/// </summary>
		/// <value>The child <see cref="ITreeConstructionNode" />s.</value>
		public override System.Collections.Generic.IEnumerable<ITreeConstructionNode> Children
		{
			get
			{
				return children;
			}
		}
	}
}
