using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// ActorHasFlowElements has an embedding relationship to FlowElements ('FlowElements is embedded in ActorHasFlowElements')
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("91b43133-04b9-40dd-81ae-68ac7dd81352")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::System.CLSCompliant(true)] 
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public class ActorHasFlowElements : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// ActorHasFlowElements domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x91b43133, 0x04b9, 0x40dd, 0x81, 0xae, 0x68, 0xac, 0x7d, 0xd8, 0x13, 0x52);

		/// <summary>
		/// Actor domain role Id.
		/// </summary>
		public static readonly global::System.Guid ActorDomainRoleId = new global::System.Guid(0x56870e13, 0xd918, 0x459f, 0x88, 0xd4, 0xd7, 0x79, 0xaf, 0xaa, 0x6b, 0xd6);

		/// <summary>
		/// FlowElement domain role Id.
		/// </summary>
		public static readonly global::System.Guid FlowElementDomainRoleId = new global::System.Guid(0x24a3c8a5, 0x69a3, 0x4ee6, 0x85, 0x84, 0xe6, 0x74, 0x0c, 0xa7, 0x88, 0x0e);

		/// <summary>
		/// Creates a new instance of the <see cref="ActorHasFlowElements"/> relationship class.
		/// </summary>
		/// <param name="source">Source model element of the relationship.</param>
		/// <param name="target">Target model element of the relationship.</param>
		public ActorHasFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target) :
				base(source == null ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ActorDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(FlowElementDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ActorHasFlowElements"/> relationship class.
		/// </summary>
		/// <param name="store">Context store.</param>
		/// <param name="roleAssignments">Pairs of relationship roles and role players.</param>
		public ActorHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) :
				base(store == null ? null : store.DefaultPartitionForClass(DomainClassId), roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ActorHasFlowElements"/> relationship class.
		/// </summary>
		/// <param name="store">Context store.</param>
		/// <param name="roleAssignments">Pairs of relationship roles and role players.</param>
		/// <param name="propertyAssignments">Domain property identifier - property value pairs to initialize on the new relationship.</param>
		public ActorHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
				base(store == null ? null : store.DefaultPartitionForClass(DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ActorHasFlowElements"/> relationship class.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Pairs of relationship roles and role players.</param>
		public ActorHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) :
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ActorHasFlowElements"/> relationship class.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Pairs of relationship roles and role players.</param>
		/// <param name="propertyAssignments">Domain property identifier - property value pairs to initialize on the new relationship.</param>
		public ActorHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Static convenience methods

		/// <summary>
		/// Accesses the 'Actor' domain role
		/// </summary>
		/// <remarks>
		/// Multiplicity 0..*
		/// </remarks>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="FlowElements", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.PropertyDisplayName")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("56870e13-d918-459f-88d4-d779afaa6bd6")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.Actor Actor
		{
			[DebuggerStepThrough]
			get
			{
				// The cast relies on the Actor role only ever being played by an Actor, as the
				// role declaration requires.
				return (global::dorbevo.Modelling.ActivityDiagram.Actor)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Assigning moves this existing link to another actor; the flow element at the
				// other end stays the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the 'Actor' domain role for a link
		/// </summary>
		/// <param name="element">Linked element in the 'FlowElement' domain role</param>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.Actor GetActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// Navigates from the flow element's side of the relationship to the opposite role
			// player. The "as" cast gives null when no Actor is linked.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ActorHasFlowElements.FlowElementDomainRoleId)
								as global::dorbevo.Modelling.ActivityDiagram.Actor;
		}

		/// <summary>
		/// Sets the target of the 'Actor' domain role for a link
		/// </summary>
		/// <param name="element">Linked element in the 'FlowElement' domain role</param>
		/// <param name="newActor">Target of the 'Actor' domain role</param>
		[DebuggerStepThrough]
		public static void SetActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement element, global::dorbevo.Modelling.ActivityDiagram.Actor newActor)
		{
			// The FlowElement role allows exactly one actor, so this sets the single owner of
			// element rather than adding a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ActorHasFlowElements.FlowElementDomainRoleId, newActor);
		}

		/// <summary>
		/// Accesses the 'FlowElement' domain role
		/// </summary>
		/// <remarks>
		/// Multiplicity 1..1
		/// </remarks>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagateCopyToLinkAndOppositeRolePlayer, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesDelete = true, PropertyName="Actor", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.PropertyDisplayName")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("24a3c8a5-69a3-4ee6-8584-e6740ca7880e")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowElement FlowElement
		{
			[DebuggerStepThrough]
			get
			{
				// Each link has exactly one flow element. Because this role has PropagatesDelete
				// set, deleting the link also deletes this flow element.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowElement)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.FlowElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.FlowElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns a collection of <see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/> instances pointing to an instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.Actor"/> across the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ActivityDiagram.Actor"/> instance that is the link target.</param>
		/// <returns>Linked collection of <see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/>.</returns>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor element)
		{
			// Returns a live collection: adding a flow element creates an ActorHasFlowElements
			// link. Removing one deletes that link, which in turn deletes the flow element because
			// the FlowElement role propagates delete.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>, global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, ActorHasFlowElements.ActorDomainRoleId);
		}

		/// <summary>
		/// Returns a read-only collection of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> links pointing to an instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.Actor"/> across the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> relationship.
		/// </summary>
		/// <param name="actorInstance"><see cref="global::dorbevo.Modelling.ActivityDiagram.Actor"/> instance that is the link target.</param>
		/// <returns>Read-only collection of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/>.</returns>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> GetLinksToFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor actorInstance)
		{
			// Unlike GetFlowElements, this returns the link objects themselves, read-only; the
			// collection is empty for an actor with no flow elements.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(actorInstance, ActorHasFlowElements.ActorDomainRoleId);
		}

		/// <summary>
		/// Returns a single instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> links pointing to an instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/> across the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> relationship.
		/// </summary>
		/// <param name="flowElementInstance"><see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/> instance that is the link target.</param>
		/// <returns>Instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> or <see langword="null"/>.</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements GetLinkToActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowElementInstance)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(flowElementInstance, ActorHasFlowElements.FlowElementDomainRoleId);
			// A flow element has at most one owning actor, so only the first link matters. Zero
			// links yields null rather than throwing.
			return links.Count == 0 ? null : links[0];
		}

		/// <summary>
		/// Returns a read-only collection of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> links pointing to an instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/> across the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> relationship.
		/// </summary>
		/// <param name="source">Source instance.</param>
		/// <param name="target">Target instance.</param>
		/// <returns>Should return a collection with zero or one instances only.</returns>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> GetLinks(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Collects every matching link instead of stopping at the first. Since a flow element
			// has a single owner, the result holds zero or one link.
			List<ActorHasFlowElements> cache = new List<ActorHasFlowElements>();
			global::System.Collections.Generic.IList<ActorHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(source, ActorHasFlowElements.ActorDomainRoleId);
			foreach (ActorHasFlowElements link in links)
			{
				// target is dereferenced here, so a null target throws NullReferenceException once
				// the actor has any link. With no links the loop never runs and the result is
				// empty.
				if (target.Equals(link.FlowElement))
				{
					cache.Add(link);
				}
			}

			// Wrapped read-only so callers cannot alter the filtered list; no match gives an empty
			// collection, not null.
			return cache.AsReadOnly();
		}

		/// <summary>
		/// Returns a single instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> links pointing to an instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.FlowElement"/> across the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> relationship.
		/// </summary>
		/// <param name="source">Source instance.</param>
		/// <param name="target">Target instance.</param>
		/// <returns>Instance of <see cref="global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements"/> or <see langword="null"/>.</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements GetLink(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			global::System.Collections.Generic.IList<ActorHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(source, ActorHasFlowElements.ActorDomainRoleId);
			foreach (ActorHasFlowElements link in links)
			{
				// The same null rule for target applies as in GetLinks. The first link whose flow
				// element equals target is returned.
				if (target.Equals(link.FlowElement))
				{
					return link;
				}
			}

			// null means this actor does not own target.
			return null;
		}

		#endregion

	}
}

namespace dorbevo.Modelling.ActivityDiagram
{
	#region HELP KEYWORD HELPER CLASS

	/// <summary>
	/// This class implements help keyword lookup for display elements defined in this domain specific diagram Designer.
	/// It is based on the ModelElement and DomainRoleInfo objects. Overload this class to change the HelpKeywords.
	/// </summary>
	public abstract class ActivityHelpKeywordHelperBase
	{
		/// <summary>
		/// Keyword dictionary container.
		/// </summary>
		private Dictionary<string, string> helpKeywords;

		///<summary>
		/// Gets the dictionary containing help keywords for each domain model element.
		///</summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Creating the dictionary here leaves helpKeywords non-null, so the lookup methods
				// will no longer call Initialize. A derived class that reads HelpKeywords before
				// the first lookup therefore skips its own Initialize override.
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new Dictionary<string, string>(10);
				}

				return this.helpKeywords;
			}
		}

		/// <summary>
		/// Called to initialize help keyword lookup for each domain model element.
		/// </summary>
		protected virtual void Initialize()
		{
			// Replaces any existing dictionary, including entries a derived class added through
			// HelpKeywords, with an empty one. Every lookup then returns an empty string unless an
			// override fills the map, and an override that calls this base method must do so
			// before adding its own keywords.
			this.helpKeywords = new Dictionary<string, string>(0);
		}

		/// <summary>
		/// Returns Help Keyword for ModelElement.
		/// </summary>
		/// <param name='modelElement'>Domain Model Element.</param>
		/// <returns>The help keyword associated with domain model element or domain role.</returns>
		/// <exception cref='System.ArgumentNullException'>Is thrown when the modelElement is null.</exception>
		public virtual string GetHelpKeyword(global::Microsoft.VisualStudio.Modeling.ModelElement modelElement)
		{
			if (modelElement == null)
			{
				throw new System.ArgumentNullException("modelElement");
			}

			// Initialization is lazy: it runs only while the field is still null, and the first
			// lookup of any of the three kinds triggers it.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string helpKeyword;

			// Keyed by the runtime type's full name, so an entry registered for a base domain
			// class is not found for an instance of a derived class.
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}

			// A missing keyword yields an empty string, never null; the role and property lookups
			// below behave the same way.
			return string.Empty;
		}

		///<summary>
		///Returns Help Keyword for DomainRole type using both relationship and role names.
		///</summary>
		///<param name='domainRole'>DomainRoleInfo.</param>
		///<returns>The help keyword associated with domain relationship.</returns>
		/// <exception cref='System.ArgumentNullException'>Is thrown when the domainRole is null.</exception>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new System.ArgumentNullException("domainRole");
			}

			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string helpKeyword;

			// The key is the relationship's implementation class name, then ".Role.", then the
			// role name. For a role named Actor on this relationship it is
			// "dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.Role.Actor".
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + ".Role." + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}

			return string.Empty;
		}

		///<summary>
		///Returns Help Keyword for DomainProperty type.
		///</summary>
		///<param name='domainProperty'>DomainPropertyInfo.</param>
		///<returns>The help keyword associated with domain property.</returns>
		/// <exception cref='System.ArgumentNullException'>Is thrown when the domainProperty is null.</exception>
		public virtual string GetDomainPropertyHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new System.ArgumentNullException("domainProperty");
			}

			if (this.helpKeywords == null)
			{
				this.Initialize();
			}

			string helpKeyword;

			// Property keys use the same ".Role." separator as role keys, so a property and a role
			// whose owning class name and member name coincide map to the same entry.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + ".Role." + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}

			return string.Empty;
		}
	}

  	/// <summary>
  	/// Singleton implementation of the help keyword helper.
  	/// </summary>
	public class ActivityHelpKeywordHelper : ActivityHelpKeywordHelperBase
	{
  		#region Singleton

		/// <summary>
		/// The one and only instance.
		/// </summary>
		private static ActivityHelpKeywordHelper instance;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected ActivityHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Provides access to the one and only ActivityHelpKeywordHelper object.
		/// </summary>
		public static ActivityHelpKeywordHelper Instance
		{
			get
			{
				// Created on first access and reused for every later call. The constructor is
				// protected so subclasses can exist, but Instance always returns this exact type.
				if (instance == null)
				{
					instance = new ActivityHelpKeywordHelper();
				}

				return instance;
			}
		}
		#endregion
	}
	#endregion
}
