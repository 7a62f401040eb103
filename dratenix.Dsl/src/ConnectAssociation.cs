/*
 * Decides whether two elements may be joined by an Association and creates that link between
 * PersistentObject elements. Connect rejects nulls, asks CanAcceptSourceAndTarget, and on
 * acceptance hands off to ConnectSourceToTarget, which builds the link and fills in its generated
 * names. A refused pair raises InvalidOperationException.
 */
using System;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	static public class ConnectAssociation
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			return candidate is PersistentObject;
		}
		
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			return candidate is PersistentObject;
		}
		
		/// <summary>
		/// Both candidates null gives false, and a null source with a real target throws. A null
		/// target alone reduces to the source test, so a connection can be vetted before its target
		/// is chosen.
		/// </summary>
		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget == null)
				{
					return false;
				}
				throw new System.ArgumentNullException("candidateSource");
			}
			
			if (candidateTarget == null)
			{
				return CanAcceptSource(candidateSource);
			}
			
			if (!(CanAcceptSource(candidateSource)))
			{
				return false;
			}
			
			// Acceptance rests on types alone, so an element paired with itself, or a pair already
			// linked, is accepted.
			return candidateSource is PersistentObject && candidateTarget is PersistentObject;
		}
		
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null)
			{
				throw new System.ArgumentNullException("source");
			}
			
			if (target == null)
			{
				throw new System.ArgumentNullException("target");
			}
			
			if (CanAcceptSourceAndTarget(source, target))
			{
				return ConnectSourceToTarget(source, target);
			}
			
			throw new System.InvalidOperationException();
		}
		
		private static global::Microsoft.VisualStudio.Modeling.ElementLink ConnectSourceToTarget(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			// These casts hold when reached through Connect, because the check there already
			// required both elements to be PersistentObject.
			dratenix.Dsl.PersistentObject persistentObjectSource = ((dratenix.Dsl.PersistentObject)source);
			dratenix.Dsl.PersistentObject persistentObjectTarget = ((dratenix.Dsl.PersistentObject)target);
			global::Microsoft.VisualStudio.Modeling.ElementLink link = new Association(persistentObjectSource, persistentObjectTarget);
			if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(link))
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(link);
            }
			Association a = (Association)link;
            // The Association then generates its own role names and link name, after any unique
            // name set above.
            a.SetAutoSourceRoleName();
            a.SetAutoTargetRoleName();
            a.SetAutoName();
			return link;
		}
	}
}
