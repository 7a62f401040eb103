namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	/// <summary>
	/// Represents a matching IAstNode with a corresponding label.
	/// </summary>
	public class AstNodeMatch : IAstNodeMatch
	{

		#region Private Fields
		/// <summary>
		/// The label is the name the match is looked up by; a match can also be recorded without
		/// one.
		/// </summary>
		private string _label;
		private IAstNode _node;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the label under which the node will be identified.
		/// </summary>
		/// <value>The label under which the node will be identified.</value>
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		/// <summary>
		/// Gets or sets the node.
		/// </summary>
		/// <value>The <see cref="IAstNode" /> node.</value>
		public IAstNode Node
		{
			get { return _node; }
			set { _node = value; }
		}
		#endregion
	}

}
