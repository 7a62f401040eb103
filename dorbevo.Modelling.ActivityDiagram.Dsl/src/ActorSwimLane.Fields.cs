namespace dorbevo.Modelling.ActivityDiagram
{
	public partial class ActorSwimLane
	{
		/// <summary>
		/// Name of the swimlane's actor label field, shared by the field, its decorator and the decorator map.
		/// </summary>
		public const string ActorLabelTextFieldPropertyName = "ActorLabelTextField";
	}
}
