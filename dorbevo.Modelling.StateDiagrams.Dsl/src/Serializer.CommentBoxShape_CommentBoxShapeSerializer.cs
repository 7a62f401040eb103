namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Saves and reads  <see cref="T:dorbevo.Modelling.StateDiagrams.CommentBoxShape"/>.
	/// This code must be part of generated code. For simplicity, manual serialization is being used.
	/// </summary>
	public class CommentBoxShapeSerializer : CommentBoxShapeSerializerBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentBoxShapeSerializer"/> class.
		/// </summary>
		public CommentBoxShapeSerializer()
		{
		}

		#endregion Constructors
	}
}
