/*
 * Decides which pairs of activity-diagram elements may be joined, and builds the link between
 * them. CanAcceptSource and CanAcceptTarget accept or refuse a single element by its type.
 * CanAcceptSourceAndTarget first refuses an object in state joined to itself. It then checks a
 * fixed table of source and target types, which picks Flow or ObjectFlow and refuses a pair
 * already joined by that kind of link. Connect repeats the pair check, constructs the matching
 * link, names it when its class has a name property, and throws when the pair is refused. The
 * class keeps no state: the private Default methods hold the rules and the public methods pass
 * straight to them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Decides whether two model elements may be joined by a Flow or an ObjectFlow link,
	/// and creates that link.
	/// </summary>
	public static class FlowBuilder {
		/// <summary>
		/// Returns true only for Synchronization, ObjectInState, StartPoint, Task or MergeBranch,
		/// and false for null. EndPoint is not in the list, so no link can start at an end point.
		/// </summary>
		private static bool DefaultCanAcceptSource(ModelElement candidate) {
			if (candidate == null) return false;
			if (candidate is Synchronization) return true;
			if (candidate is ObjectInState) return true;
			if (candidate is StartPoint) return true;
			if (candidate is Task) return true;
			if (candidate is MergeBranch) return true;
			return false;
		}
		/// <summary>
		/// Mirrors the source list but has EndPoint in place of StartPoint, so no link can end at a
		/// start point. DefaultCanAcceptSourceAndTarget never calls this method, so when a pair is
		/// checked, only the type table below limits the target.
		/// </summary>
		private static bool DefaultCanAcceptTarget(ModelElement candidate) {
			if (candidate == null) return false;
			if (candidate is Synchronization) return true;
			if (candidate is ObjectInState) return true;
			if (candidate is Task) return true;
			if (candidate is Task) return true;
			if (candidate is MergeBranch) return true;
			if (candidate is EndPoint) return true;
			return false;
		}
		/// <summary>
		/// Each block tests the source type and then the target type in a fixed order, and the
		/// first pair that matches decides the result. Any pair not listed reaches the final false.
		/// </summary>
		private static bool DefaultCanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget) {
			// Nulls are handled unevenly: two nulls give false, but a null source with a real
			// target throws ArgumentNullException naming "source".
			if (candidateSource == null) {
				if (candidateTarget == null) {
					return false;
				}
				throw new System.ArgumentNullException("source");
			}
			// Goes through the public CanAcceptSource, so an EndPoint or an element of an unlisted
			// type is refused before any pair is tested.
			if (!CanAcceptSource(candidateSource)) {
				return false;
			}
			// A valid source with no target yet is accepted, so a link may be begun at its source
			// before its end is chosen.
			if (candidateTarget == null) {
				return true;
			}
			// A Synchronization may lead to an EndPoint, a Synchronization, a Task or a
			// MergeBranch, always by a Flow. An ObjectInState target drops through to the final
			// false.
			if (candidateSource is Synchronization) {
				if (candidateTarget is EndPoint) {
					Synchronization _source = candidateSource as Synchronization;
					EndPoint _target = candidateTarget as EndPoint;
					// GetLinks lists the Flow links that already run from this source to this
					// target. Any count above zero refuses the pair, so one kind of link never
					// joins the same ordered pair twice. The reverse direction counts as a
					// different pair.
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Synchronization) {
					Synchronization _source = candidateSource as Synchronization;
					Synchronization _target = candidateTarget as Synchronization;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Task) {
					Synchronization _source = candidateSource as Synchronization;
					Task _target = candidateTarget as Task;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is MergeBranch) {
					Synchronization _source = candidateSource as Synchronization;
					MergeBranch _target = candidateTarget as MergeBranch;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
			}
			// An ObjectInState may only lead to a Task or to another ObjectInState. These checks
			// use ObjectFlow.GetLinks, so the duplicate test here counts object flows only.
			if (candidateSource is ObjectInState) {
				if (candidateTarget is Task) {
					ObjectInState _source = candidateSource as ObjectInState;
					Task _target = candidateTarget as Task;
					if (_target == null || _source == null || ObjectFlow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is ObjectInState) {
					ObjectInState _source = candidateSource as ObjectInState;
					ObjectInState _target = candidateTarget as ObjectInState;
					if (_target == null || _source == null || ObjectFlow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
			}
			// A StartPoint has the same four allowed targets as a Synchronization, all joined by
			// Flow.
			if (candidateSource is StartPoint) {
				if (candidateTarget is EndPoint) {
					StartPoint _source = candidateSource as StartPoint;
					EndPoint _target = candidateTarget as EndPoint;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Synchronization) {
					StartPoint _source = candidateSource as StartPoint;
					Synchronization _target = candidateTarget as Synchronization;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Task) {
					StartPoint _source = candidateSource as StartPoint;
					Task _target = candidateTarget as Task;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is MergeBranch) {
					StartPoint _source = candidateSource as StartPoint;
					MergeBranch _target = candidateTarget as MergeBranch;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
			}
			// Task is the only source that can take both kinds of link: a Flow to a
			// Synchronization, EndPoint, Task or MergeBranch, and an ObjectFlow to an
			// ObjectInState.
			if (candidateSource is Task) {
				if (candidateTarget is Synchronization) {
					Task _source = candidateSource as Task;
					Synchronization _target = candidateTarget as Synchronization;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is ObjectInState) {
					Task _source = candidateSource as Task;
					ObjectInState _target = candidateTarget as ObjectInState;
					if (_target == null || _source == null || ObjectFlow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is EndPoint) {
					Task _source = candidateSource as Task;
					EndPoint _target = candidateTarget as EndPoint;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Task) {
					Task _source = candidateSource as Task;
					Task _target = candidateTarget as Task;
					// Example: the first check from Task A to Task B finds 0 links and returns
					// true, and the same check after Connect finds 1 and returns false. A to A
					// itself is also judged only by this count, because the self-link guard in the
					// public method covers ObjectInState alone.
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is MergeBranch) {
					Task _source = candidateSource as Task;
					MergeBranch _target = candidateTarget as MergeBranch;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
			}
			// A MergeBranch has the same allowed targets as a Synchronization, all joined by Flow.
			if (candidateSource is MergeBranch) {
				if (candidateTarget is EndPoint) {
					MergeBranch _source = candidateSource as MergeBranch;
					EndPoint _target = candidateTarget as EndPoint;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Synchronization) {
					MergeBranch _source = candidateSource as MergeBranch;
					Synchronization _target = candidateTarget as Synchronization;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is Task) {
					MergeBranch _source = candidateSource as MergeBranch;
					Task _target = candidateTarget as Task;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
				else if (candidateTarget is MergeBranch) {
					MergeBranch _source = candidateSource as MergeBranch;
					MergeBranch _target = candidateTarget as MergeBranch;
					if (_target == null || _source == null || Flow.GetLinks(_source, _target).Count > 0) {
						return false;
					}
					return true;
				}
			}
			// Reached for every pair of types missing from the table, for example StartPoint to
			// ObjectInState or MergeBranch to ObjectInState.
			return false;
		}
		/// <summary>
		/// Builds the link by walking the same type table as the pair check. Both arguments are
		/// required: either one being null throws ArgumentNullException before anything is checked.
		/// </summary>
		private static ElementLink DefaultConnect(ModelElement source, ModelElement target) {
			if (source == null) {
				throw new System.ArgumentNullException("source");
			}
			if (target == null) {
				throw new System.ArgumentNullException("target");
			}
			// Calls the public check, so the ObjectInState self-link guard and the duplicate tests
			// apply here too. A refused pair skips every branch and ends at the
			// InvalidOperationException below.
			if (CanAcceptSourceAndTarget(source, target)) {
				if (source is Synchronization) {
					if (target is EndPoint) {
						Synchronization _source = source as Synchronization;
						EndPoint _target = target as EndPoint;
						// Constructing the link with both role players adds it to the elements'
						// store. This is a store change, so Connect must be called inside an open
						// store transaction.
						ElementLink _elementToConnect = new Flow(_source, _target);
						// A unique name is set only when the link's domain class defines a name
						// property; otherwise the link is returned unnamed.
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Synchronization) {
						Synchronization _source = source as Synchronization;
						Synchronization _target = target as Synchronization;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Task) {
						Synchronization _source = source as Synchronization;
						Task _target = target as Task;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is MergeBranch) {
						Synchronization _source = source as Synchronization;
						MergeBranch _target = target as MergeBranch;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
				}
				// Both allowed targets of an ObjectInState get an ObjectFlow, never a Flow.
				if (source is ObjectInState) {
					if (target is Task) {
						ObjectInState _source = source as ObjectInState;
						Task _target = target as Task;
						ElementLink _elementToConnect = new ObjectFlow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is ObjectInState) {
						ObjectInState _source = source as ObjectInState;
						ObjectInState _target = target as ObjectInState;
						ElementLink _elementToConnect = new ObjectFlow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
				}
				if (source is StartPoint) {
					if (target is EndPoint) {
						StartPoint _source = source as StartPoint;
						EndPoint _target = target as EndPoint;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Synchronization) {
						StartPoint _source = source as StartPoint;
						Synchronization _target = target as Synchronization;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Task) {
						StartPoint _source = source as StartPoint;
						Task _target = target as Task;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is MergeBranch) {
						StartPoint _source = source as StartPoint;
						MergeBranch _target = target as MergeBranch;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
				}
				if (source is Task) {
					if (target is Synchronization) {
						Task _source = source as Task;
						Synchronization _target = target as Synchronization;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is ObjectInState) {
						Task _source = source as Task;
						ObjectInState _target = target as ObjectInState;
						// This is the one Task pairing that builds an ObjectFlow. It must stay in
						// step with the ObjectFlow.GetLinks test for the same pair in the pair
						// check.
						ElementLink _elementToConnect = new ObjectFlow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is EndPoint) {
						Task _source = source as Task;
						EndPoint _target = target as EndPoint;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Task) {
						Task _source = source as Task;
						Task _target = target as Task;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is MergeBranch) {
						Task _source = source as Task;
						MergeBranch _target = target as MergeBranch;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
				}
				if (source is MergeBranch) {
					if (target is EndPoint) {
						MergeBranch _source = source as MergeBranch;
						EndPoint _target = target as EndPoint;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Synchronization) {
						MergeBranch _source = source as MergeBranch;
						Synchronization _target = target as Synchronization;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is Task) {
						MergeBranch _source = source as MergeBranch;
						Task _target = target as Task;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
					else if (target is MergeBranch) {
						MergeBranch _source = source as MergeBranch;
						MergeBranch _target = target as MergeBranch;
						ElementLink _elementToConnect = new Flow(_source, _target);
						if (DomainClassInfo.HasNameProperty(_elementToConnect)) DomainClassInfo.SetUniqueName(_elementToConnect);
						return _elementToConnect;
					}
				}
			}
			// The branches above build every pair that the check accepts, so this line is reached
			// only when CanAcceptSourceAndTarget refused the pair.
			throw new System.InvalidOperationException();
		}
		#region Public Methods

		/// <summary>
		/// Determines whether a link may be created from <paramref name="candidateSource"/> to <paramref name="candidateTarget"/>.
		/// An object in state cannot be linked to itself.
		/// </summary>
		/// <param name="candidateSource">The element the link would start at</param>
		/// <param name="candidateTarget">The element the link would end at</param>
		/// <returns>True if the two elements can be connected</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource,
			ModelElement candidateTarget) {
			// Compares references. The guard applies only to ObjectInState, so any other element
			// joined to itself is left to the type table. Two null arguments skip the guard,
			// because null is not an ObjectInState, and the default rule then returns false.
			if (candidateTarget == candidateSource && candidateSource is ObjectInState) {
				return false;
			}
			// Any null-source exception or duplicate refusal comes from the default rule.
			return DefaultCanAcceptSourceAndTarget(candidateSource, candidateTarget);
		}

		/// <summary>
		/// Determines whether a link may start at the given element.
		/// </summary>
		/// <param name="candidate">The element the link would start at</param>
		/// <returns>True if the element can be the source of a link</returns>
		public static bool CanAcceptSource(ModelElement candidate) {
			// The cast to ModelElement leaves the value unchanged, so the result comes entirely
			// from the default type list.
			return DefaultCanAcceptSource(candidate as ModelElement);
		}

		/// <summary>
		/// Determines whether a link may end at the given element.
		/// </summary>
		/// <param name="candidate">The element the link would end at</param>
		/// <returns>True if the element can be the target of a link</returns>
		public static bool CanAcceptTarget(ModelElement candidate) {
			// The result comes entirely from the default target list. The pair check does not
			// consult it.
			return DefaultCanAcceptTarget(candidate as ModelElement);
		}

		/// <summary>
		/// Creates the link between the two elements and gives it a unique name where it has one.
		/// </summary>
		/// <param name="source">The element the link starts at</param>
		/// <param name="target">The element the link ends at</param>
		public static ElementLink Connect(ModelElement source, ModelElement target) {
			// A refused pair throws InvalidOperationException rather than returning null, so
			// callers should test CanAcceptSourceAndTarget before connecting.
			return DefaultConnect(source as ModelElement,
				target as ModelElement);
		}
		#endregion
	}
}
