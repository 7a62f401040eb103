using global::System;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation {
	/// <summary>
	/// Represents an object that has an infinite lifetime.
	/// </summary>
	public abstract class InfiniteLifetimeObjectBase : MarshalByRefObject {

		/// <summary>
		/// Obtains a lifetime service object to control the lifetime policy for this instance.
		/// </summary>
		/// <returns>Always returns null of <see cref="object"/>.</returns>
		[System.Security.SecurityCritical]
		public override object InitializeLifetimeService() {
			// Returning null gives the remoting proxy no lease, so the object is not collected
			// while the debugger still holds it.
			return null;
		}
	}
}
