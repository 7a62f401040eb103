namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Adds nothing to its base class; the parameterless constructor is what the serializer
	/// directory needs to create it.
	/// </summary>
	public class StateShapeSerializer : StateShapeSerializerBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StateShapeSerializer"/> class.
		/// </summary>
		public StateShapeSerializer()
		{
		}
	}
}
