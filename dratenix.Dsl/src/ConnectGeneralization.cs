/*
 * Decides whether a Generalization may be drawn between two PersistentObjects and creates it. A
 * target that already has a superclass link is refused, as is a pair that is already linked.
 * Connect rejects nulls, consults CanAcceptSourceAndTarget, and builds the link inline with only
 * the unique-name step. A refused pair raises InvalidOperationException.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	static public class ConnectGeneralization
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
		/// Both null gives false, and a null source alone throws. A null target alone reduces to
		/// the source test.
		/// </summary>
		public static bool CanAcceptSourceAndTarget (global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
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
			
			if (candidateSource is PersistentObject && candidateTarget is PersistentObject)
			{
                PersistentObject s = (PersistentObject)candidateSource;
                PersistentObject t = (PersistentObject)candidateTarget;
                // For example, if B already has a link from GetLinkToSuperclass, a drag from A to
                // B returns false even though A and B were never linked.
                if (t == null || Generalization.GetLinkToSuperclass(t) != null)
                    return false;
                // This refuses a duplicate link running from the same source to the same target.
                if (t == null || s == null || Generalization.GetLinks(s, t).Count > 0)
                    return false;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect (global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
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
				PersistentObject persistentObjectSource = ((dratenix.Dsl.PersistentObject)source);
				PersistentObject persistentObjectTarget = ((dratenix.Dsl.PersistentObject)target);
				// No role names or link name are generated for a generalization. Only a unique
				// name is set, and only when the class has a name property.
				global::Microsoft.VisualStudio.Modeling.ElementLink link = new Generalization(persistentObjectSource, persistentObjectTarget);
				if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(link))
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(link);
				}
				return link;
			}
			
			throw new System.InvalidOperationException();
		}
	}
}
