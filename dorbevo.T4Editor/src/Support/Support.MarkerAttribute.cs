/*
 * An attribute with no members or arguments, so only its presence carries meaning; it is sealed
 * and cannot be subclassed.
 */
using System;

namespace Support
{
	/// <summary>
	/// Every target is listed except return values and generic parameters; AllowMultiple keeps its
	/// default, so each target takes it once.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	internal sealed class MarkerAttribute : Attribute
	{
		public MarkerAttribute()
		{}
	}
}
