/*
 * Lazily creates and hands out a single Activity serialization helper whose behavior all comes
 * from its base class; the private constructor leaves Instance as the only way to get one.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serialization helper for Activity
	/// </summary>
	public sealed class ActivitySerializationHelper : ActivitySerializationHelperBase
	{
		#region Singleton constructor

		private ActivitySerializationHelper()
		{
		}

		/// <summary>
		/// Stays null until Instance is first read, which stores the new helper here and returns it
		/// on every later read.
		/// </summary>
		private static ActivitySerializationHelper instance;

		/// <summary>
		/// Helper instance for Activity
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ActivitySerializationHelper Instance
		{
			// The debugger steps over this getter.
			[System.Diagnostics.DebuggerStepThrough]
			get { return instance ?? (instance = new ActivitySerializationHelper()); }
		}
		#endregion
	}	
}
