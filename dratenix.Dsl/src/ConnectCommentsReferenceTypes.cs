/*
 * Decides whether a Comment may reference a PersistentObjectBase and creates that link, refusing a
 * second link between the same pair. Connect rejects nulls, reuses CanAcceptSourceAndTarget, and
 * builds the CommentsReferencePersistentObjectBases link inline. A refused pair raises
 * InvalidOperationException.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	static public class ConnectCommentsReferenceTypes
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			return candidate is Comment;
		}
		
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			return candidate is PersistentObjectBase;
		}
		
		/// <summary>
		/// Both null gives false and a null source alone throws. A null target alone only tests
		/// that the source is a Comment.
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
			
			if (candidateSource is dratenix.Dsl.Comment && candidateTarget is PersistentObjectBase)
			{
				Comment comment = (Comment)candidateSource;
				PersistentObjectBase persistentObjectBase = (PersistentObjectBase)candidateTarget;
				// Existing links between this exact comment and target are looked up, and any hit
				// refuses the pair. For example, a second drag from the same comment to the same
				// element returns false, so a comment references each element at most once.
				if (persistentObjectBase == null || comment == null || CommentsReferencePersistentObjectBases.GetLinks(comment, persistentObjectBase).Count > 0)
					return false;
				return true;
			}
			return false;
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
				Comment commentSource = ((dratenix.Dsl.Comment)source);
				PersistentObjectBase persistentObjectBaseTarget = ((dratenix.Dsl.PersistentObjectBase)target);
				// Unlike Association and Containment, no role or link names are generated here.
				// Only the unique-name step applies, and only when the link class has a name
				// property.
				global::Microsoft.VisualStudio.Modeling.ElementLink link = new CommentsReferencePersistentObjectBases(commentSource, persistentObjectBaseTarget);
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
