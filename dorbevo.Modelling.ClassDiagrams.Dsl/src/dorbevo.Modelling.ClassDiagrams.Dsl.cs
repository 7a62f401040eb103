using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Link from a Comment, the source role, to a ModelType, the target role. Both roles are
	/// ZeroMany, so one comment may point at many types, one type may carry many comments, and the
	/// same pair may be linked more than once. DoNotPropagateCopy on both roles means copying
	/// either end does not copy the link. The GUIDs in the static fields must stay equal to the
	/// DomainObjectId attributes on the class and on each role.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("36623dc0-5d61-4622-ac99-746a59f330bb")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[DomainRelationship]
	public class CommentsReferenceTypes : ElementLink
	{
		/// <summary>
		/// DomainRelationship CommentsReferenceTypes domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x36623dc0, unchecked((global::System.Int16)0x5d61), unchecked((global::System.Int16)0x4622), 0xac, 0x99, 0x74, 0x6a, 0x59, 0xf3, 0x30, 0xbb);
		/// <summary>
		/// DomainRelationship Comment domain role id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xf516d2a9, 0xb240, 0x4453, 0xa6, 0x9d, 0xc6, 0xe0, 0xfc, 0x75, 0xf8, 0xef);
		/// <summary>
		/// DomainRelationship Subject domain role id.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0x396b8582, 0x8521, 0x4e74, 0x8f, 0x40, 0x5e, 0x5a, 0xe3, 0x3d, 0xd7, 0xaa);
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypes(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target) : 
				base(source?.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentsReferenceTypes.CommentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentsReferenceTypes.SubjectDomainRoleId, target) }, null) {}
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				this(store?.DefaultPartitionForClass(CommentsReferenceTypes.DomainClassId), roleAssignments) {}
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this(store?.DefaultPartitionForClass(CommentsReferenceTypes.DomainClassId), roleAssignments, propertyAssignments) {}
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null) {}
		/// <summary>
		/// Constructor
		/// </summary>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) {}
		/// <summary>
		/// DomainRole Comment
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("f516d2a9-b240-4453-a69d-c6e0fc75f8ef")]
		[DomainRole(DomainRoleOrder.SourceRole, PropertyName="Subjects", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null while no Comment role player is assigned; a null passes through
				// both casts.
				return (global::dorbevo.Modelling.ClassDiagrams.Comment)((global::Microsoft.VisualStudio.Modeling.ModelElement)(DomainRoleInfo.GetRolePlayer(this, CommentsReferenceTypes.CommentDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentsReferenceTypes.CommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// Returns the model element referenced by this element by the Comment relationship.
		/// </summary>
		/// <param name="element">Subject instance</param>
		/// <returns>A linked element collection with the referenced model element</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment> GetComments(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// The role id is the one the given element plays, here Subject. The collection holds
			// the players of the opposite role, the comments.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment>, global::dorbevo.Modelling.ClassDiagrams.Comment>(element, CommentsReferenceTypes.SubjectDomainRoleId);
		}
		/// <summary>
		/// DomainRole Subject
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Subject.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("396b8582-8521-4e74-8f40-5e5ae33dd7aa")]
		[DomainRole(DomainRoleOrder.TargetRole, PropertyName="Comments", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Subject.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Subject
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null while no Subject role player is assigned.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelType)((global::Microsoft.VisualStudio.Modeling.ModelElement)(DomainRoleInfo.GetRolePlayer(this, CommentsReferenceTypes.SubjectDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentsReferenceTypes.SubjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Returns the model element referenced by this element by the Subject relationship.
		/// </summary>
		/// <param name="element">Comment instance</param>
		/// <returns>A linked element collection with the referenced model element</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetSubjects(global::dorbevo.Modelling.ClassDiagrams.Comment element)
		{
			// The given comment plays the Comment role, so the collection holds the ModelTypes at
			// the Subject end.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>, global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, CommentsReferenceTypes.CommentDomainRoleId);
		}
		/// <summary>
		/// Returns a list of CommentsReferenceTypes references that exist between the input model element and the current element.
		/// </summary>
		/// <param name="source">Current element as source of the reference</param>
		/// <param name="target">Element referenced by the returned collection as target of the reference</param>
		/// <returns>Source/Target instance(s) of CommentsReferenceTypes</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinks(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			global::System.Collections.Generic.List<CommentsReferenceTypes> result = new global::System.Collections.Generic.List<CommentsReferenceTypes>();
			// These are only the links in which source plays the Comment role. They are filtered
			// below by their Subject end.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(source, CommentsReferenceTypes.CommentDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes link in links)
			{
				// target must not be null once source has any link, because Equals is called on
				// it. Every link to the same type is kept, since duplicates are allowed.
				if (target.Equals(link.Subject))
				{
					result.Add(link);
				}
			}
			// The result is a read-only view of a list built for this call. An empty result means
			// no link exists.
			return result.AsReadOnly();
		}
		/// <summary>
		/// Returns the first instance of CommentsReferenceTypes that exists between the input model element and the current element.
		/// Returns null if no instance exists.
		/// </summary>
		/// <param name="source">Current element as source of the reference</param>
		/// <param name="target">Element referenced by the returned collection as target of the reference</param>
		/// <returns>Source/Target instance of CommentsReferenceTypes</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes GetLink(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(source, CommentsReferenceTypes.CommentDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes link in links)
			{
				// Duplicate links are possible, so this returns the first match in the order the
				// store reports the links.
				if (target.Equals(link.Subject))
				{
					return link;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns a list of CommentsReferenceTypes references for all Comments that are linked to the current model element by a Subject reference.
		/// </summary>
		/// <param name="subjectInstance">ModelElement instance that is a target of this relationship</param>
		/// <returns>ReadOnlyCollection of CommentsReferenceTypes link instances</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinksToComments(global::dorbevo.Modelling.ClassDiagrams.ModelType subjectInstance)
		{
			// Every link in which the element plays the Subject role, whichever comment is at the
			// other end.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(subjectInstance, CommentsReferenceTypes.SubjectDomainRoleId);
		}
		/// <summary>
		/// Returns a list of CommentsReferenceTypes references for all ModelTypes that are linked to the current model element by a Comment reference.
		/// </summary>
		/// <param name="commentInstance">ModelElement instance that is a source of this relationship</param>
		/// <returns>ReadOnlyCollection of CommentsReferenceTypes link instances</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinksToSubjects(global::dorbevo.Modelling.ClassDiagrams.Comment commentInstance)
		{
			// Every link in which the comment plays the Comment role, whichever type is at the
			// other end.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(commentInstance, CommentsReferenceTypes.CommentDomainRoleId);
		}
	}
}
namespace dorbevo.Modelling.ClassDiagrams.ExtensionEnablement
{
	internal abstract class ClassDiagramsGestureExtensionControllerBase : global::Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement.GestureExtensionController
	{
		protected override string MetadataFilter
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The controller matches this string against extension metadata. Only gesture
				// extensions declared for the LayoutDescription domain class are taken up.
				return "DomainClass=dorbevo.Modelling.ClassDiagrams.LayoutDescription";
			}
		}
	}
	internal class ClassDiagramsGestureExtensionController : ClassDiagramsGestureExtensionControllerBase {}
}
namespace dorbevo.Modelling.ClassDiagrams
{
	#region Base helper class
	/// <summary>
	/// Base class for retrieving help keywords.
	/// </summary>
	public abstract class ClassDiagramsHelpKeywordHelperBase
	{
		/// <summary>
		/// Maps a lookup key to a help keyword. It stays null until the HelpKeywords getter or
		/// Initialize creates it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, string> helpKeywords;
		
		/// <summary>
		/// Initialize help keyword helper.
		/// </summary>
		protected virtual void Initialize()
		{
			// Replaces any dictionary already present. An override that fills in keywords must add
			// them after calling this, or they are lost.
			this.helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(0);
		}
		
		/// <summary>
		/// Gets collection with all help keywords.
		/// </summary>
		protected global::System.Collections.Generic.IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Creates the dictionary on first access so derived classes can add entries
				// without calling Initialize.
				if ((this.helpKeywords == default(Dictionary<string, string>)))
				{
					this.helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(10);
				}
				return this.helpKeywords;
			}
		}
		
		/// <summary>
		/// Gets help keyword for specified model element. This method may return empty string, but never return null.
		/// </summary>
		/// <param name="modelElement">Model element for which help keyword shall be resolved</param>
		public virtual string GetHelpKeyword(global::Microsoft.VisualStudio.Modeling.ModelElement modelElement)
		{
			if ((modelElement == default(global::Microsoft.VisualStudio.Modeling.ModelElement)))
			{
				throw new global::System.ArgumentNullException("modelElement");
			}
			// Initialize runs only while the field is still null. Once HelpKeywords has been read,
			// the lookups no longer call Initialize.
			if ((this.helpKeywords == default(Dictionary<string, string>)))
			{
				this.Initialize();
			}
			global::System.Collections.Generic.Dictionary<string, string> localDictionary = this.helpKeywords;
			string helpTopic;
			// The key is the runtime type's full name, for example
			// "dorbevo.Modelling.ClassDiagrams.Comment". A subclass needs its own entry, because
			// there is no fallback to its base type's key.
			if (localDictionary.TryGetValue(modelElement.GetType().FullName, out helpTopic))
			{
				return helpTopic;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Gets help keyword for specified domain role. This method may return empty string, but never return null.
		/// </summary>
		/// <param name="domainRole">Domain role for which help keyword shall be resolved</param>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if ((domainRole == default(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo)))
			{
				throw new global::System.ArgumentNullException("domainRole");
			}
			// Initialization has the same lazy rule as in GetHelpKeyword.
			if ((this.helpKeywords == default(Dictionary<string, string>)))
			{
				this.Initialize();
			}
			global::System.Collections.Generic.Dictionary<string, string> localDictionary = this.helpKeywords;
			string helpTopic;
			// The key is the relationship's implementation class full name, a colon, and the role
			// name. For example:
			// "dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes:Comment". A role and a
			// property of the same name on the same class would share a key.
			if (localDictionary.TryGetValue((((global::Microsoft.VisualStudio.Modeling.DomainClassInfo)(domainRole.DomainRelationship)).ImplementationClass.FullName + (":" + domainRole.Name)), out helpTopic))
			{
				return helpTopic;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Gets help keyword for specified domain property. This method may return empty string, but never return null.
		/// </summary>
		/// <param name="domainProperty">Domain property for which help keyword shall be resolved</param>
		public virtual string GetDomainPropertyHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if ((domainProperty == default(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo)))
			{
				throw new global::System.ArgumentNullException("domainProperty");
			}
			if ((this.helpKeywords == default(Dictionary<string, string>)))
			{
				this.Initialize();
			}
			global::System.Collections.Generic.Dictionary<string, string> localDictionary = this.helpKeywords;
			string helpTopic;
			// The key is the owning domain class's implementation class full name, a colon, and
			// the property name, in the same form as role keys.
			if (localDictionary.TryGetValue((domainProperty.DomainClass.ImplementationClass.FullName + (":" + domainProperty.Name)), out helpTopic))
			{
				return helpTopic;
			}
			return string.Empty;
		}
	}
	#endregion
	
	#region Helper class
	/// <summary>
	/// Class for retrieving help keywords.
	/// </summary>
	public class ClassDiagramsHelpKeywordHelper : ClassDiagramsHelpKeywordHelperBase
	{
		
		protected ClassDiagramsHelpKeywordHelper()
		{
		}
		
		public static ClassDiagramsHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
	}
	#endregion
}
