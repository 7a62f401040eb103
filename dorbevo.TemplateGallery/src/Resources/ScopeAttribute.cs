/*
 * Declares two marker attributes without members: one allowed on nearly every kind of target, the
 * other only on methods. Neither type reads or acts on anything itself.
 */
using System;

namespace Resources
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	internal sealed class ScopeAttribute : System.Attribute {}

	[AttributeUsage(AttributeTargets.Method)]
	internal class MethodScopeAttribute : System.Attribute{}
}
