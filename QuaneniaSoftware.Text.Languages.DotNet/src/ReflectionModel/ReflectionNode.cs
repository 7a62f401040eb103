/*
 * Declares an empty subclass of MethodMember with only a parameterless constructor.
 */
namespace ReflectionModel
{
	internal class ReflectionNode : MethodMember
	{
		public ReflectionNode()
		{
		}
	}
}
