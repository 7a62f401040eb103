using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Must stay equal to DomainClassId; the store matches the attribute and the field to identify
	/// this relationship, so changing one without the other breaks lookup of the class.
	/// </summary>
	[DomainObjectId("bc3e5166-9fd4-4d4e-8862-837781e58576")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[CLSCompliant(true)]
	public class FlowGraphHasActors : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region FlowGraphHasActors domain class Id and Role Ids

		/// <summary>
		/// FlowGraphHasActors domain class Id.
		/// </summary>
		public readonly static global::System.Guid DomainClassId = new global::System.Guid("bc3e5166-9fd4-4d4e-8862-837781e58576");

		/// <summary>
		/// FlowGraphHasActors.FlowGraph domain role Id.
		/// </summary>
		public readonly static global::System.Guid FlowGraphDomainRoleId = new global::System.Guid("ab4bc937-f08e-4f21-a65b-316745396971");

		/// <summary>
		/// FlowGraphHasActors.Actor domain role Id.
		/// </summary>
		public readonly static global::System.Guid ActorDomainRoleId = new global::System.Guid("c81fa0a7-be1a-4b76-9832-a3c2d02bdbb2");
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">Source model element</param>
		/// <param name="target">Target model element</param>
		public FlowGraphHasActors(FlowGraph source, Actor target) : 
				base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, source), new RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Constructor with no property initialization.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments.</param>
		public FlowGraphHasActors(Store store, params RoleAssignment[] roleAssignments) : 
				base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor with initial property values.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments.</param>
		/// <param name="propertyAssignments">Domain properties and initial values.</param>
		public FlowGraphHasActors(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor with no property initialization.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments.</param>
		public FlowGraphHasActors(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor with initial property values.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments.</param>
		/// <param name="propertyAssignments">Domain properties and initial values.</param>
		public FlowGraphHasActors(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
	
		#region Role properties
		/// <summary>
		/// FlowGraphHasActors domain relationship implied domain role 'FlowGraph'.
		/// </summary>
		[DomainObjectId("ab4bc937-f08e-4f21-a65b-316745396971")]
		[DomainRole(DomainRoleOrder.Source, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.PropertyDisplayName", PropertyName="Actors")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{
			// DebuggerStepThrough keeps the debugger from stepping into these thin accessors; it
			// has no effect at run time.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source end through the role id rather than a field, so the value
				// always reflects the store, including after undo or redo.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowGraph)DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the source moves this link, and with it the embedded actor, to
				// another chart; because the relationship embeds, the actor then belongs to the
				// new chart.
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a LinkedElementCollection of elements.
		/// </summary>
		/// <param name="element">Instance from which to get the collection.</param>
		/// <returns>LinkedElementCollection&lt;global::dorbevo.Modelling.ActivityDiagram.Actor&gt;.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor> GetActors(global::dorbevo.Modelling.ActivityDiagram.FlowGraph element)
		{
			// The collection is live: adding an actor to it creates a FlowGraphHasActors link and
			// removing one deletes the link, so element must not be null.
			return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor>,global::dorbevo.Modelling.ActivityDiagram.Actor>(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
		}

		/// <summary>
		/// Gets a ReadOnlyCollection containing all FlowGraphHasActors relationships in which the specified element participates as the role played by FlowGraph.
		/// </summary>
		/// <param name="flowGraphInstance">Instance of the class from which to get the links.</param>
		/// <returns>global::System.Collections.ObjectModel.ReadOnlyCollection&lt;global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors&gt;</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> GetLinksToActors(global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphInstance)
		{
			// Returns only links where flowGraphInstance plays the FlowGraph role; links in which
			// it appears as an actor are not included.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(flowGraphInstance, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
		}

		/// <summary>
		/// Gets a FlowGraphHasActors relationship in which the specified element participates as the role played by FlowGraph.
		/// This method returns <see langword="null"/> if no such relationship exists. If multiple such relationships
		/// exist the first one is returned.
		/// </summary>
		/// <param name="actorInstance">Instance of roleplayer class.</param>
		/// <returns>global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors GetLinkToFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Actor actorInstance)
		{
			// This looks up links from the actor's side, so despite the parameter it finds the
			// chart that owns the given actor; the Actor role has multiplicity One, so at most one
			// such link is expected and links[0] is that owner.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> links =  DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(actorInstance, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
			// An actor not yet embedded in any chart has no link, and null is returned rather than
			// an exception.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets a ReadOnlyCollection containing all FlowGraphHasActors relationships in which the specified elements participate as the source and target.
		/// </summary>
		/// <param name="source">The element that plays the role of source in the relationship.</param>
		/// <param name="target">The element that plays the role of target in the relationship.</param>
		/// <returns>global::System.Collections.ObjectModel.ReadOnlyCollection&lt;global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors&gt;</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> GetLinks(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Actor target)
		{
			// A fresh list is built so the caller gets a snapshot; adding or deleting links later
			// does not change the returned collection.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> linksToTargets =  DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(source, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors link in  linksToTargets)
			{
				// target is dereferenced on every link, so a null target throws
				// NullReferenceException once the source has at least one actor link, and returns
				// an empty collection when it has none.
				if (target.Equals(link.Actor))
				{
					links.Add(link);
				}
			}
			// Duplicate links between the same chart and actor are kept in the result, one entry
			// per link.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a FlowGraphHasActors relationship in which the specified elements participate as the source and target.
		/// This method returns <see langword="null"/> if no such relationship exists. If multiple such relationships
		/// exist the first one is returned.
		/// </summary>
		/// <param name="source">The element that plays the role of source in the relationship.</param>
		/// <param name="target">The element that plays the role of target in the relationship.</param>
		/// <returns>global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors GetLink(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Actor target)
		{
			// Searches from the chart side, so the cost grows with the number of actors the chart
			// owns, not with the number of links on the actor.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> linksToTargets =  DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(source, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors link in  linksToTargets)
			{
				// target is dereferenced for each link, so a null target throws only when the
				// source already owns at least one actor, otherwise the method returns null.
				if (target.Equals(link.Actor))
				{
					return link;
				}
			}
			return null;
		}

		/// <summary>
		/// FlowGraphHasActors domain relationship implied domain role 'Actor'.
		/// </summary>
		[DomainObjectId("c81fa0a7-be1a-4b76-9832-a3c2d02bdbb2")]
		[DomainRole(DomainRoleOrder.Target, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.One, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.PropertyDisplayName", PropertyName="FlowGraph")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.Actor Actor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Cast is to Actor because the Target role is declared with that type; a role
				// player of another type would throw InvalidCastException here.
				return (global::dorbevo.Modelling.ActivityDiagram.Actor)DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing the target moves the link to a different actor; the previous actor is
				// left without an owning chart unless another link embeds it.
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the related element playing the role 'FlowGraph'
		/// in the current relationship.
		/// </summary>
		/// <param name="element">Role player instance.</param>
		/// <returns>global::dorbevo.Modelling.ActivityDiagram.FlowGraph</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraph GetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Actor element)
		{
			// Navigates from the actor end to the opposite role player; returns null when the
			// actor has no owning chart, because of the as-cast and the absence of a link.
			return DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph;
		}

		/// <summary>
		/// Sets the related element playing the role of 'FlowGraph'
		/// in the current relationship.
		/// </summary>
		/// <param name="element">Role player instance.</param>
		/// <param name="newFlowGraph">New global::dorbevo.Modelling.ActivityDiagram.FlowGraph element to participate in the relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Actor element, global::dorbevo.Modelling.ActivityDiagram.FlowGraph newFlowGraph)
		{
			// Replaces the actor's single owning link, since the Actor role allows exactly one
			// chart; passing null removes the link and leaves the actor unowned.
			DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, newFlowGraph);
		}
		#endregion

	}
}
