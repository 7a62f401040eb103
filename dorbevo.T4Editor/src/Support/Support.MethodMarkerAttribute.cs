/*
 * An empty attribute allowed only on methods, and open to subclassing.
 */
using System;

namespace Support
{
	[AttributeUsage(AttributeTargets.Method)]
	internal class MethodMarkerAttribute : Attribute
	{
		public MethodMarkerAttribute()
		{}
	}
}
