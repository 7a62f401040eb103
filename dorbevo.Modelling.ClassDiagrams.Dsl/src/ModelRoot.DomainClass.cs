/*
 * ModelRoot is the root element of the class-diagram store. It owns the model's types and comments
 * through the ModelRootHasTypes and ModelRootHasComments links, and saves itself through the
 * serialization helper. It accepts and links ModelType and Comment elements that are dropped or
 * merged into it, and detaches them again when they are moved out. Its validation rules report
 * moniker clashes, duplicate type names and cycles in generalization or interface inheritance. It
 * also keeps a per-instance map of extensible property values and a lazily built list of
 * stereotypes that the IExtensiblePropertiesObject members read and write.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Validation;

    [DomainObjectId("fa04a622-efee-47e6-a3f9-2a8ab58c8f2f")]
    [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [ValidationState(ValidationState.Enabled)]
    [global::System.CLSCompliant(true)]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
    [global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
    public partial class ModelRoot : NamedElement
    {
        #region Constructor, domain class Id

        /// <summary>
        /// Domain class 'ModelRoot'.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xfa04a622, 0xefee, 0x47e6, 0xa3, 0xf9, 0x2a, 0x8a, 0xb5, 0x8c, 0x8f, 0x2f);

        /// <summary>
        /// ClassDiagram model root element.  Every use of the ClassDiagrams domain-specific
        /// language (DSL) has a single model root that is an
        /// instance of this class.
        /// </summary>
        /// <param name="store">Store where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public ModelRoot(Store store, params PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartitionForClass(ModelRoot.DomainClassId) : null), propertyAssignments)
        {
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="partition">Partition where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public ModelRoot(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        #endregion
        #region CustomStorage handlers

        /// <summary>
        /// Maps an extensible property name to its converted value; a key holding null still counts
        /// as set, so GetExtensiblePropertyValue returns that null instead of the stereotype
        /// default.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

        #endregion CustomStorage handlers
        #region Model file

        /// <summary>
        /// The file the model is stored in.
        /// </summary>
        private string modelFile;

        /// <summary>
        /// Gets the file the model is stored in.
        /// </summary>
        public string ModelFile
        {
            get
            {
                return this.modelFile;
            }
            // Only code in this assembly can change the path that SaveModel writes to.
            internal set
            {
                this.modelFile = value;
            }
        }

        /// <summary>
        /// Saves the model to its model file.
        /// </summary>
        public void SaveModel()
        {
            // A failure reported through the serialization result is thrown to the caller.
            SerializationResult result = new SerializationResult();
            // The helper reports problems by adding messages to result rather than throwing, so
            // the Failed check below is the only way a failed save reaches the caller.
            ClassDiagramsSerializationHelper.Instance.SaveModel(result, this, this.ModelFile);
            if (result.Failed)
            {
                throw new InvalidOperationException("The model could not be saved to " + ModelFile + ".");
            }
        }
        #endregion
        #region Domain Role 'Comment' opposite domain role 'Target'

        /// <summary>
        /// Gets LinkedElementCollection&lt;Comment&gt; via ModelRootHasComments.
        /// Domain Specific Comment Model root.
        /// </summary>
        public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment> Comments
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The returned collection is live: adding a Comment to it creates a
                // ModelRootHasComments link, which is how MergeRelate attaches dropped comments.
                return base.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment>, Comment>(ModelRootHasComments.ModelRootDomainRoleId);
            }
        }
        #endregion
        #region Domain Role 'Type' opposite domain role 'Container'

        /// <summary>
        /// Gets LinkedElementCollection&lt;ModelType&gt; via ModelRootHasTypes.
        /// </summary>
        public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelType> Types
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Live view over ModelRootHasTypes links with this root in the ModelRoot role;
                // MergeRelate adds to it and MergeDisconnect removes the underlying links.
                return base.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelType>, ModelType>(ModelRootHasTypes.ModelRootDomainRoleId);
            }
        }
        #endregion
        #region Merge Related

        /// <summary>
        /// An element can merge additional elements into it.  This method returns
        /// true if the passed in <paramref name="rootElement"/> can be merged into
        /// the current <see cref="ModelRoot"/> via the relationship denoted in the
        /// <paramref name="elementGroupPrototype"/>.
        /// </summary>
        /// <remarks>
        /// For example: dragging and dropping elements onto the diagram.
        /// </remarks>
        protected override bool CanMerge(
            ProtoElementBase rootElement,
            ElementGroupPrototype elementGroupPrototype)
        {
            // A null prototype is rejected even when rootElement is null, before any other check.
            if (elementGroupPrototype == null) throw new System.ArgumentNullException("elementGroupPrototype");

            if (rootElement != null)
            {
                Partition partition = this.Partition;
                DomainDataDirectory directory = partition.DomainDataDirectory;
                // The class is looked up by the prototype's id in the store's directory, so the
                // IsDerivedFrom checks below also accept subclasses of ModelType and Comment.
                DomainClassInfo domainClassInfo = directory.GetDomainClass(rootElement.DomainClassId);

                if (domainClassInfo.IsDerivedFrom(ModelType.DomainClassId))
                {
                    return true;
                }

                if (domainClassInfo.IsDerivedFrom(Comment.DomainClassId))
                {
                    return true;
                }
            }

            // Roots of any other class, and a null root, are left for the base class to decide.
            return base.CanMerge(rootElement, elementGroupPrototype);
        }
        /// <summary>
        /// An element can have foreign relationships into it.  This method fixes up those relationships given a
        /// new <paramref name="sourceElement"/>.
        /// </summary>
        protected override void MergeRelate(
            ModelElement sourceElement,
            ElementGroup elementGroup)
        {
            if (sourceElement == null) throw new System.ArgumentNullException("sourceElement");

            // ModelType is tested before Comment, and each match returns right away, so an element
            // is linked through exactly one relationship.
            ModelType type = sourceElement as ModelType;
            if (type != null)
            {
                this.Types.Add(type);
                return;
            }
            Comment comment = sourceElement as Comment;
            if (comment != null)
            {
                this.Comments.Add(comment);
                return;
            }

            // Only the presence of the "StereotypePaste" key in the top-level transaction's
            // context matters, not its value; such extension elements skip the base merge
            // entirely.
            if (sourceElement is ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("StereotypePaste"))
            {
                // this is a paste operation from this DSL, we need to leave all incoming element link untouched
                return;
            }

            // Elements that are neither types, comments nor stereotype pastes get the base class's
            // default merge handling.
            base.MergeRelate(sourceElement, elementGroup);
        }

        /// <summary>
        /// Remove any foreign references to the <paramref name="sourceElement"/> that is being moved from
        /// this current <see cref="Store"/>.
        /// </summary>
        protected override void MergeDisconnect(
            ModelElement sourceElement)
        {
            if (sourceElement == null) throw new System.ArgumentNullException("sourceElement");

            ModelType type = sourceElement as ModelType;
            if (type != null)
            {
                // GetLinks returns only the links between this root and the given type, so links
                // to other roots are left in place.
                foreach (ModelRootHasTypes link in ModelRootHasTypes.GetLinks(this, type))
                {
                    // Both role ids are passed so that the delete does not propagate to either
                    // end; only the link is removed, and the type survives to be moved elsewhere.
                    link.Delete(ModelRootHasTypes.ModelRootDomainRoleId, ModelRootHasTypes.TypeDomainRoleId);
                }
                return;
            }

            Comment comment = sourceElement as Comment;
            if (comment != null)
            {
                foreach (ModelRootHasComments link in ModelRootHasComments.GetLinks(this, comment))
                {
                    link.Delete(ModelRootHasComments.ModelRootDomainRoleId, ModelRootHasComments.CommentDomainRoleId);
                }
                return;
            }

            base.MergeDisconnect(sourceElement);
        }
        #endregion

        #region Validation methods

        /// <summary>
        /// Unlike the other rules, this one also runs on Load but not on Save.
        /// </summary>
        [ValidationMethod(ValidationCategories.Menu | ValidationCategories.Load | ValidationCategories.Open)]
        private void ValidateMonikerAmbiguity(ValidationContext context)
        {
            // There is no need to to hook up moniker resolvers during
            // serialization, because moniker resolution is a centralized
            // part of the serializer. Therefore, skip validation if
            // we are in a serialization transaction.
            if (Store.InSerializationTransaction) return;
            ClassDiagramsSerializationHelper helper = ClassDiagramsSerializationHelper.Instance;
            Store store = Store;

            // Resolvers are keyed by domain model id, so each element is checked against the
            // resolver of the model that defines its class.
            IDictionary<Guid, IMonikerResolver> monikerResolvers = helper.GetMonikerResolvers(store);
            foreach (ModelElement element in store.ElementDirectory.AllElements)
            {
                Guid domainModelId = ((DomainObjectInfo)element.GetDomainClass().DomainModel).Id;
                IMonikerResolver monikerResolver = null;
                // Elements whose domain model has no resolver, or whose resolver is not a
                // SimpleMonikerResolver, are not checked.
                if (monikerResolvers.TryGetValue(domainModelId, out monikerResolver) && monikerResolver != null)
                {
                    SimpleMonikerResolver simpleResolver = (monikerResolver as SimpleMonikerResolver);
                    if (simpleResolver != null)
                    {
                        try
                        {
                            // Registering an element whose moniker is already taken throws
                            // AmbiguousMonikerException; it is logged against both elements, and
                            // the loop goes on to the next element.
                            simpleResolver.ProcessAddedElement(element);
                        }
                        catch (AmbiguousMonikerException ex)
                        {
                            context.LogError(String.Format(CultureInfo.CurrentCulture, ClassDiagramsDomainModel.SingletonResourceManager.GetString("VSMDE200"), ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)), "VSMDE200", this, ex.Element);
                        }
                    }
                }
            }
            // Every simple resolver is reset after the pass, whether or not it logged an error,
            // and then the map is emptied.
            foreach (IMonikerResolver resolver in monikerResolvers.Values)
            {
                SimpleMonikerResolver simpleResolver = (resolver as SimpleMonikerResolver);
                if (simpleResolver != null)
                {
                    simpleResolver.Reset();
                }
            }
            monikerResolvers.Clear();
        }

        [ValidationMethod(ValidationCategories.Menu | ValidationCategories.Open | ValidationCategories.Save)]
        private void ValidateTypeUniqueName(ValidationContext context)
        {
            // The first type seen with each name is kept here; later types with the same name are
            // compared against it.
            Dictionary<string, ModelType> dict = new Dictionary<string, ModelType>();
            foreach (ModelType type in this.Types)
            {
                ModelType oldType = null;
                // The default comparer is case-sensitive, so "Order" and "order" do not clash.
                // With types A, B, A, A this logs two errors, each pairing the first A with a
                // later one.
                if (dict.TryGetValue(type.Name, out oldType))
                {
                    string mesg = string.Format(CultureInfo.CurrentUICulture, dorbevo.Modelling.ClassDiagrams.Validation.Resource.DuplicateTypeError, type.Name);

                    context.LogError(mesg, "VEDT001", oldType, type);
                }
                else
                {
                    dict[type.Name] = type;
                }
            }
        }

        [ValidationMethod(ValidationCategories.Menu | ValidationCategories.Open | ValidationCategories.Save)]
        private void ValidateNoGeneralizationLoops(ValidationContext context)
        {
            // Used as a set: only the keys matter and the "" values are ignored. It is shared
            // across all starting classes, so each class's superclass chain is walked at most
            // once.
            Dictionary<ModelClass, string> doneNodes = new Dictionary<ModelClass, string>();

            try
            {
                foreach (ModelType type in this.Types)
                {
                    ModelClass cl = type as ModelClass;
                    if (cl != null && !doneNodes.ContainsKey(cl))
                    {
                        // Each start gets a fresh path stack, because a cycle only counts along
                        // the chain currently being followed.
                        ValidationHelperNoGeneralizationLoops(cl, new Stack<ModelClass>(), doneNodes);
                    }
                }

            }
            catch (ValidationLoopException e)
            {
                // The first cycle found aborts the whole walk through the exception, so at most
                // one generalization loop is reported per run.
                NamedElement problem = e.Problem;
                string mesg = string.Format(CultureInfo.CurrentCulture, dorbevo.Modelling.ClassDiagrams.Validation.Resource.ValidationNoLoop, "Generalization", problem.Name);
                context.LogError(mesg, "VEDT002", problem);
            }
        }

        private void ValidationHelperNoGeneralizationLoops(ModelClass toCheck, Stack<ModelClass> currentPath, Dictionary<ModelClass, string> doneNodes)
        {
            // A class that is already on the current path closes a cycle. For A→B→A started at A,
            // the path is [A, B] when A is reached again, so A is reported.
            if (currentPath.Contains(toCheck))
            {
                ValidationLoopException vle = new ValidationLoopException(toCheck);
                throw vle;
            }

            // A finished class has a chain that is already known to be acyclic, so reaching it
            // ends the walk without rechecking.
            if (!doneNodes.ContainsKey(toCheck))
            {
                currentPath.Push(toCheck);
                if (toCheck.Superclass != null)
                {
                    ValidationHelperNoGeneralizationLoops(toCheck.Superclass, currentPath, doneNodes);
                }
                // Popping before marking the class done keeps the path equal to the chain from the
                // starting class. After a throw the stack is left unpopped, but the caller
                // discards it.
                currentPath.Pop();
                doneNodes[toCheck] = "";
            }
        }


        [ValidationMethod(ValidationCategories.Menu | ValidationCategories.Open | ValidationCategories.Save)]
        private void ValidateNoImplementationLoops(ValidationContext context)
        {
            // Same shared visited set as the generalization check, but keyed by interface.
            Dictionary<ModelInterface, string> doneNodes = new Dictionary<ModelInterface, string>();

            try
            {
                foreach (ModelType type in this.Types)
                {
                    ModelInterface interf = type as ModelInterface;
                    if (interf != null && !doneNodes.ContainsKey(interf))
                    {
                        // Only interfaces start a walk; classes in Types are skipped by this rule.
                        ValidationHelperNoImplementationLoops(interf, new Stack<ModelInterface>(), doneNodes);
                    }
                }

            }
            catch (ValidationLoopException e)
            {
                NamedElement problem = e.Problem;
                // Only the first cycle is reported, with "Realization" as the relationship name.
                string mesg = string.Format(CultureInfo.CurrentCulture, dorbevo.Modelling.ClassDiagrams.Validation.Resource.ValidationNoLoop, "Realization", problem.Name);
                context.LogError(mesg, "VEDT003", problem);
            }
        }
        private void ValidationHelperNoImplementationLoops(ModelInterface toCheck, Stack<ModelInterface> currentPath, Dictionary<ModelInterface, string> doneNodes)
        {
            // Because an interface can implement several others, this is a depth-first walk over a
            // graph rather than a chain.
            if (currentPath.Contains(toCheck))
            {
                ValidationLoopException vle = new ValidationLoopException(toCheck);
                throw vle;
            }

            if (!doneNodes.ContainsKey(toCheck))
            {
                currentPath.Push(toCheck);
                foreach (ModelInterface p in toCheck.Implements)
                {
                    ValidationHelperNoImplementationLoops(p, currentPath, doneNodes);
                }
                currentPath.Pop();
                // Marked done only after all of its parents have been walked without finding a
                // cycle.
                doneNodes[toCheck] = "";
            }
        }

        #endregion
	}
}
