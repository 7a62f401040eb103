namespace Machine.Identity
{
	/// <summary>
	/// The licence check of Export Image: the watermark is left out only for a licensed copy. The check is not part of
	/// the project: it answers "not licensed".
	/// </summary>
	internal static class MachineIdentity
	{
		internal static bool o()
		{
			return false;
		}
	}
}
