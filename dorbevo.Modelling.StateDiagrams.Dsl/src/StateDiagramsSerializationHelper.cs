/*
 * Hands out one shared state diagram serialization helper through Instance, built lazily on first
 * read; the private constructor keeps other code from creating further instances.
 */
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Singleton serialization helper of the state diagram model.
	/// </summary>
	public sealed class StateDiagramsSerializationHelper : StateDiagramsSerializationHelperBase
	{
		#region Singleton implementation
		/// <summary>
		/// Stays null until Instance is first read, then holds the helper for every later call.
		/// </summary>
		private static StateDiagramsSerializationHelper instance = null;

		private StateDiagramsSerializationHelper() {}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static StateDiagramsSerializationHelper Instance
		{
			[System.Diagnostics.DebuggerStepThrough] get { return instance ?? (instance = new StateDiagramsSerializationHelper()); }
		}
		#endregion
	}
}
