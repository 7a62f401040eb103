/*
 * Resolves XML references to CommentedElement objects in the UseCases model and computes their
 * qualified names, but never reads, writes or creates the elements themselves. When a reference is
 * read, TryCreateMonikerInstance matches the current element's local name against a lazily built
 * table of descendant moniker tag names. It then hands the reader to the matching descendant
 * serializer, whose CreateMonikerInstance turns the reference attribute into a Moniker through the
 * relationship's serializer. Qualified names and moniker qualifiers are built by walking up the
 * embedding owners and asking each owner's serializer. Both tag-name tables are cached per
 * instance and cleared by Reset.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Its own tag, moniker tag and moniker attribute names are all empty, so the lookup tables
    /// below leave it out and the real work goes to serializers of descendant classes.
    /// </summary>
    public class CommentedElementSerializer : NamedElementSerializer
    {
        /// <summary>
        /// Maps each non-abstract descendant's XML element tag name to its domain class; stays null
        /// until ConstructDerivedClassesLookupTable fills it.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps each descendant's moniker tag name to its domain class; built on the first
        /// TryCreateMonikerInstance call and reused after that.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public override void Reset()
        {
            base.Reset();
            // Clearing both tables makes the next use rebuild them from the domain data directory,
            // so a reset serializer keeps no earlier tag mappings.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// TryCreateMonikerInstance calls CreateMonikerInstance on the descendant serializer, so
        /// the attribute actually read is named by that serializer's override, not by this empty
        /// value.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// Elements cannot be read at this level; the call fails with NotSupportedException.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            throw new NotSupportedException();
        }

        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys the table by each descendant's XmlTagName and skips abstract implementation
        /// classes, descendants with no registered serializer and descendants whose tag name is
        /// empty.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Keys are compared culture-sensitively and case-sensitively, so a tag must match in
            // case to be found.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            Guid domainClassId = CommentedElement.DomainClassId;
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(domainClassId);
            ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

            if (null != allDescendants)
            {
                foreach (DomainClassInfo derivedDomainClass in allDescendants)
                {
                    Type derivedImplClass = derivedDomainClass.ImplementationClass;
                    // Abstract classes cannot be instantiated, so they get no entry here, unlike
                    // in the moniker table.
                    if (!derivedImplClass.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                        if (null != derivedSerializer)
                        {
                            string derivedTagName = derivedSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(derivedTagName))
                            {
                                // Add throws ArgumentException if two descendants report the same
                                // tag name.
                                this.derivedClasses.Add(derivedTagName, derivedDomainClass);
                            }
                        }
                    }
                }
            }
        }

        #region Monikers

        /// <summary>
        /// Returns null without touching the reader when the context has already failed, the reader
        /// is at end of input, or it is not positioned on an element.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (serializationContext == null)
                throw new ArgumentNullException(UseCasesSerializationBehaviorResourceStrings.SerializationContextParameterName);

            if (reader == null)
                throw new ArgumentNullException(UseCasesSerializationBehaviorResourceStrings.ReaderParameterName);

            if (sourceRolePlayer == null)
                throw new ArgumentNullException(UseCasesSerializationBehaviorResourceStrings.SourceRolePlayerParameterName);

            if (partition == null)
                throw new ArgumentNullException(UseCasesSerializationBehaviorResourceStrings.PartitionParameterName);

            Moniker result = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Only the local name is matched, so the element's namespace plays no part in
                // choosing the class.
                string matchName = reader.LocalName;

                // Construct the derived classes lookup table if necessary.
                if (this.derivedClassMonikers == null)
                {
                    this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                }

                DomainClassInfo derivedClass = null;
                // A tag with no entry leaves result null.
                if (this.derivedClassMonikers.TryGetValue(matchName, out derivedClass) && derivedClass != null)
                {
                    // The descendant serializer builds the moniker so that its own
                    // MonikerAttributeName is used; say the tag maps to a descendant whose
                    // attribute name is "ref", then CreateMonikerInstance reads the "ref"
                    // attribute.
                    CommentedElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as CommentedElementSerializer;
                    result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs on the descendant serializer that TryCreateMonikerInstance picked from the moniker
        /// table.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            UseCasesSerializationHelper serializationHelper = UseCasesSerializationHelper.Instance;

            string qualifiedName = serializationHelper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A missing or empty attribute is logged as a missing-moniker message and yields null
            // instead of throwing.
            if (string.IsNullOrEmpty(qualifiedName))
            {
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }

            DomainRelationshipXmlSerializer domainRelationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            // The target class passed is CommentedElement whatever descendant the tag selected,
            // and the qualified name text is passed through unchanged.
            Moniker result = domainRelationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, CommentedElement.DomainClassId, qualifiedName, partition.Store);
            // Location, line and column point back to the reference in the source file; line and
            // column are set only when the reader implements IXmlLineInfo.
            result.Location = serializationContext.Location;
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                result.Line = lineInfo.LineNumber;
                result.Column = lineInfo.LinePosition;
            }
            return result;
        }

        /// <summary>
        /// Built like the element table but keyed by MonikerTagName, and abstract descendants are
        /// not filtered out.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            Guid domainClassId = CommentedElement.DomainClassId;
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(domainClassId);
            ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

            if (null != allDescendants)
            {
                foreach (DomainClassInfo derivedDomainClass in allDescendants)
                {
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                    if (null != derivedSerializer)
                    {
                        string derivedTagName = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(derivedTagName))
                        {
                            // A moniker tag name shared by two descendants makes Add throw
                            // ArgumentException.
                            this.derivedClassMonikers.Add(derivedTagName, derivedDomainClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is written to the XmlWriter; the call only records a cannot-monikerize message
        /// in the serialization context.
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            string message = UseCasesResourceStrings.CannotWriteMoniker;
            UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, message);
        }

        /// <summary>
        /// Writing is not supported at this level and throws NotSupportedException.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Joins the owner's qualified name with this element's Name, and reaches the owner's name
        /// through the owner's own serializer, so the path grows one level per embedding owner.
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
                throw new ArgumentNullException(UseCasesResourceStrings.DirectoryParameterName);

            if (element == null)
                throw new ArgumentNullException(UseCasesResourceStrings.ElementParameterName);

            CommentedElement commentedElement = element as CommentedElement;
            string name = commentedElement.Name;
            string parentQualifiedName = null;

            ModelElement owner = DomainClassInfo.FindEmbeddingElement(commentedElement);
            if (null != owner)
            {
                DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
                parentQualifiedName = ownerSerializer.CalculateQualifiedName(directory, owner);
            }

            // For example, Name "Login" with no owner, or with an owner whose qualified name is
            // empty, gives ".//Login". With parent "P" the result is "P//Login" when
            // SimpleMonikerResolver reports P fully qualified, otherwise "P/Login".
            if (string.IsNullOrEmpty(parentQualifiedName))
            {
                return string.Format(CultureInfo.CurrentCulture, @".//{0}", name);
            }
            else if (SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
            {
                return string.Format(CultureInfo.CurrentCulture, @"{0}//{1}", parentQualifiedName, name);
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", parentQualifiedName, name);
            }
        }

        /// <summary>
        /// The element itself adds nothing; the qualifier is taken from the nearest embedding
        /// owner's serializer, which may in turn defer to its own owner.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
                throw new ArgumentNullException(UseCasesResourceStrings.DirectoryParameterName);

            if (element == null)
                throw new ArgumentNullException(UseCasesResourceStrings.ElementParameterName);

            CommentedElement commentedElement = element as CommentedElement;
            ModelElement owner = DomainClassInfo.FindEmbeddingElement(commentedElement);
            if (null != owner)
            {
                DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
                return ownerSerializer.GetMonikerQualifier(directory, owner);
            }
            // An element with no embedding owner has an empty qualifier.
            return string.Empty;
        }

        #endregion Monikers
    }
}
