using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using App.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{

  /// <summary>
  /// Represents an XML Schema resolver.
  /// </summary>
  public class XmlSchemaResolver : IXmlSchemaResolver
  {
    private XmlSchemaSet schemaSet = null;
    private Dictionary<XmlQualifiedName,SchemaElementSet> substitutionGroupMembersByQualifiedName = null;
    private IDictionary<string, string> defaultNamespacePrefixMappings = new Dictionary<string, string>();

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlSchemaResolver"/> class.
    /// </summary>
    public XmlSchemaResolver()
      : base() {
      // The empty-prefix entry starts as a fixed placeholder, so DefaultNamespace returns a value
      // until it is set to null or empty.
      defaultNamespacePrefixMappings[string.Empty] = "ea4ae63e-9878-4883-ada5-eedabd40d7af";
    }

    /// <summary>
    /// Compiles the schema and precompiles information required to do fast element lookups.
    /// </summary>
    private void Compile() {
      if (schemaSet == null)
        return;

      // Compile schema if not already compiled
      if (!schemaSet.IsCompiled) {
        schemaSet.Compile();
        // XmlSchemaSet.Add clears IsCompiled, so adding a schema lands here and forces the
        // substitution map to be rebuilt for the new global elements.
        this.substitutionGroupMembersByQualifiedName = null;
      }

      if (this.substitutionGroupMembersByQualifiedName != null)
        return;

      // The map is assigned before it is filled because ResolveRefElement below reaches the
      // SchemaSet getter, which calls Compile again. With the map already non-null and the set
      // compiled, that nested call returns at the check above instead of recursing.
      this.substitutionGroupMembersByQualifiedName = new Dictionary<XmlQualifiedName,SchemaElementSet>();
      if (this.schemaSet.GlobalElements != null) {
        foreach (XmlSchemaElement element in this.schemaSet.GlobalElements.Values) {
          // SubstitutionGroup is XmlQualifiedName.Empty when the element names no head, so IsEmpty
          // filters those out.
          if (element.SubstitutionGroup != null && !element.SubstitutionGroup.IsEmpty) {
            SchemaElementSet substitutionElements;
            if (!this.substitutionGroupMembersByQualifiedName.TryGetValue(element.SubstitutionGroup, out substitutionElements)) {
              substitutionElements = new SchemaElementSet(element.SubstitutionGroup);
              // The head's entry is created before the abstract check. A head whose members are
              // all abstract still gets a key, with an empty set.
              this.substitutionGroupMembersByQualifiedName[element.SubstitutionGroup] = substitutionElements;
            }

            // Only add concrete elements
            XmlSchemaElement resolvedSchemaElement = ResolveRefElement(element);
            // Abstract elements cannot appear in an instance, so only concrete members are
            // offered.
            if (!resolvedSchemaElement.IsAbstract) {
              substitutionElements.Add(resolvedSchemaElement);
            }
          }
        }
      }
    }

    /// <summary>
    /// Recursively closes a particle tree and adds valid child elements.
    /// </summary>
    /// <param name="particle">The <see cref="XmlSchemaParticle">particle</see> to process.</param>
    /// <param name="childElements">The <see cref="HashSet{T}">list of <see cref="XmlSchemaElement">child XML schema elements</see></see> to add to.</param>
    private void CloseParticle(XmlSchemaParticle particle, HashSet<XmlSchemaElement> childElements, string defaultNamespace) {
      // Look for element reference
      XmlSchemaElement schemaElement = particle as XmlSchemaElement;
      if (schemaElement != null) {
        schemaElement = ResolveRefElement(schemaElement);
        if (!schemaElement.IsAbstract)
          childElements.Add(schemaElement);

        SchemaElementSet substitutionElements;
        // The map is already built by now when a set exists: ResolveRefElement above goes through
        // the SchemaSet getter, which compiles the set and builds the map. Abstract heads are
        // skipped above, but their concrete members are still offered.
        if ((this.substitutionGroupMembersByQualifiedName != null) && this.substitutionGroupMembersByQualifiedName.TryGetValue(schemaElement.QualifiedName, out substitutionElements)) {
          foreach (XmlSchemaElement substElement in substitutionElements)
            childElements.Add(substElement);
        }
        return;
      }

      // Look for any valid container schema element
      XmlSchemaGroupBase group = particle as XmlSchemaGroupBase;
      if (group != null) {
        // Sequence, choice and all groups are all flattened into one set. Order, occurrence and
        // choice exclusivity are ignored, so the result lists every element that may appear
        // somewhere in the content.
        foreach (XmlSchemaObject obj in group.Items) {
          particle = obj as XmlSchemaParticle;
          if (particle != null)
            CloseParticle(particle, childElements, defaultNamespace);
        }
        return;
      }

      XmlSchemaAny any = particle as XmlSchemaAny;
      if (any != null) {
        // The parent element's namespace is passed as the context the wildcard's namespace list is
        // read against.
        WildcardConstraint namespaceInfo = new WildcardConstraint(any.Namespace, defaultNamespace);
        HashSet<XmlSchemaElement> localElements = this.ResolveGlobalSchemaElements(namespaceInfo);
        childElements.UnionWith(localElements);

        return;
      }
    }

    /// <summary>
    /// Resolves a global element in the schema.
    /// </summary>
    /// <param name="name">The <see cref="XmlQualifiedName">qualified name of the element to resolve.</see></param>
    /// <param name="defaultNamespace">The default namespace for the schema.</param>
    /// <returns>An <see cref="XmlSchemaElement"/>.</returns>
    private XmlSchemaElement ResolveGlobalSchemaElement(XmlQualifiedName name, WildcardConstraint defaultNamespace) {
      if (name == null) throw new ArgumentNullException("name");

      // Retrieve all global elements
      IEnumerable<XmlSchemaElement> elements = this.ResolveGlobalSchemaElements(defaultNamespace);

      // Look for specific element
      if (elements != null) {
        foreach (XmlSchemaElement element in elements) {
          // XmlQualifiedName's == compares local name and namespace, not references.
          if (element.QualifiedName == name) {
            return element;
          }
        }
      }

      // This is reached when no schema is loaded or no global element has that name.
      return null;
    }

    /// <summary>
    /// Returns the global <see cref="XmlSchemaElement">schema elements</see> within a namespace.
    /// </summary>
    /// <param name="defaultNamespace">The default namespace, which can be null if unknown.</param>
    /// <returns>An <see cref="IEnumerable{Object}"/> (<see cref="XmlSchemaElement"/>).</returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    private HashSet<XmlSchemaElement> ResolveGlobalSchemaElements(WildcardConstraint defaultNamespace) {
      HashSet<XmlSchemaElement> result = new HashSet<XmlSchemaElement>();

      // This reads through the property rather than the field so the set is compiled first.
      // GlobalElements is only populated after compilation.
      XmlSchemaSet schemaSet = this.SchemaSet;
      if (schemaSet != null) {
        XmlSchemaObjectTable elements = schemaSet.GlobalElements;
        if (elements != null) {
          foreach (XmlSchemaElement element in elements.Values) {
            if (!element.IsAbstract) {
              // A null constraint admits every namespace. Abstract globals are never returned.
              if ((defaultNamespace == null) || defaultNamespace.Allows(element.QualifiedName.Namespace))
                result.Add(element);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Resolves XML schema element references to the element they're referencing.
    /// </summary>
    /// <param name="element">The element to resolve.</param>
    /// <returns>An <see cref="XmlSchemaElement"/>, or the input element if the element is not a reference.</returns>
    private XmlSchemaElement ResolveRefElement(XmlSchemaElement element) {
      // For a declaration that is not a reference, RefName is XmlQualifiedName.Empty rather than
      // null. The global lookup then finds no match, and the element itself is returned.
      if ((element != null) && (element.RefName != null)) {
        // The table is read directly, as GetGlobalSchemaElement leaves out abstract elements.
        XmlSchemaSet set = this.SchemaSet;
        XmlSchemaElement refElement = (set != null) ? set.GlobalElements[element.RefName] as XmlSchemaElement : null;
        if (refElement != null)
          return refElement;
      }

      return element;
    }

    #region IXmlSchemaResolver Implementation

    /// <summary>
    /// Adds the specified XML schema to the resolver.
    /// </summary>
    /// <param name="schema">The <see cref="XmlSchema"/> to add.</param>
    public void AddSchema(XmlSchema schema) {
      if (schema == null) throw new ArgumentNullException("schema");

      // A null set means no schema has been loaded. Add keeps earlier schemas, unlike the Load
      // methods.
      if (this.schemaSet == null)
        this.schemaSet = new XmlSchemaSet();

      this.schemaSet.Add(schema);
    }

    /// <summary>
    /// Adds an XML schema from the file system to the resolver.
    /// </summary>
    /// <param name="path">A <see cref="String"/> specifying the file to load.</param>
    public void AddSchemaFromFile(string path) {
      if (path == null) throw new ArgumentNullException("path");
      // With a null validation handler, XmlSchema.Read throws on a malformed schema, so nothing is
      // added to the set.
      using (FileStream fs = File.OpenRead(path)) {
        AddSchema(XmlSchema.Read(fs, null));
      }
    }

    /// <summary>
    /// Adds an XML schema from the specified <see cref="System.IO.Stream"/> to the resolver.
    /// </summary>
    /// <param name="stream">The <see cref="System.IO.Stream"/> to add.</param>
    public void AddSchemaFromStream(Stream stream) {
      if (stream == null) throw new ArgumentNullException("stream");
      this.AddSchema(XmlSchema.Read(stream, null));
    }

    /// <summary>
    /// Adds an XML schema from the specified <see cref="String"/> to the resolver.
    /// </summary>
    /// <param name="schemaData">The <see cref="String"/> to add.</param>
    public void AddSchemaFromString(string schemaData) {
      if (schemaData == null) throw new ArgumentNullException("schemaData");
      using (MemoryStream stream = new MemoryStream()) {
        // The writer is flushed but not disposed, because disposing it would close the
        // MemoryStream before it is read.
        StreamWriter streamWriter = new StreamWriter(stream);
        streamWriter.Write(schemaData);
        streamWriter.Flush();
        // Rewind so XmlSchema.Read starts at the first written byte rather than at the end.
        stream.Position = 0;
        this.AddSchema(XmlSchema.Read(stream, null));
      }
    }

    /// <summary>
    /// Gets or sets the default namespace.
    /// </summary>
    /// <value>A <see cref="String"/>, or <see langword="null"/> if no default namespace is mapped.</value>
    /// <remarks>
    /// The default namespace is a place-holder guid when an explicit default namespace is not defined.
    /// </remarks>
    public string DefaultNamespace {
      get {
        string value;
        // Lookups of the empty prefix here go through the public dictionary, so callers that edit
        // DefaultNamespacePrefixMappings directly change this value too.
        if (this.DefaultNamespacePrefixMappings.TryGetValue("", out value))
          return value;
        return null;
      }
      set {
        // A null or empty value removes the empty-prefix entry, after which the getter returns
        // null.
        if (!string.IsNullOrEmpty(value))
          this.DefaultNamespacePrefixMappings[""] = value;
        else if (this.DefaultNamespacePrefixMappings.ContainsKey(""))
          this.DefaultNamespacePrefixMappings.Remove("");
      }
    }

    /// <summary>
    /// Gets a <see cref="Dictionary{K,V}"/> of prefix mappings, which are normally populated when a source document is opened. 
    /// The dictionary should always have at least one entry with a key of <see cref="String.Empty"/>, which indicates the
    /// default namespace of the document.  
    /// </summary>
    /// <value>A <see cref="Dictionary{K,V}"/>.</value>
    public IDictionary<string, string> DefaultNamespacePrefixMappings {
      get {
        return this.defaultNamespacePrefixMappings;
      }
    }

    /// <summary>
    /// Returns the direct <see cref="XmlSchemaElement">child element</see> of an element.
    /// </summary>
    /// <param name="parentElement">The parent <see cref="XmlSchemaElement"/>.</param>
    /// <param name="name">A <see cref="XmlQualifiedName">qualified name</see>.</param>
    /// <returns>The first <see cref="XmlSchemaElement"/> with a matching name if found; otherwise, <see langword="null"/>.</returns>
    /// <remarks>The Microsoft API doesn't do a very good job of doing lookups on an element level, so we'll precompile what we need.</remarks>
    public XmlSchemaElement GetChildSchemaElement(XmlSchemaElement parentElement, XmlQualifiedName name) {
      if (parentElement == null) throw new ArgumentNullException("parentElement");
      if (name == null) throw new ArgumentNullException("name");

      IEnumerable<XmlSchemaElement> matchingElements = this.GetChildSchemaElements(parentElement);
      if (matchingElements != null) {
        foreach (XmlSchemaElement element in matchingElements) {
          if (element.QualifiedName == name)
            return element;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the valid <see cref="XmlSchemaElement">direct child elements</see> for an element declaration.
    /// </summary>
    /// <param name="parentElement">The parent <see cref="XmlSchemaElement"/>.</param>
    /// <returns>An <see cref="IEnumerable{Object}"/> (<see cref="XmlSchemaElement"/>) if found; otherwise, <see langword="null"/>.</returns>
    public IEnumerable<XmlSchemaElement> GetChildSchemaElements(XmlSchemaElement parentElement) {
      if (parentElement == null) throw new ArgumentNullException("parentElement");

      HashSet<XmlSchemaElement> result = new HashSet<XmlSchemaElement>();

      // ElementSchemaType is filled in only when the set is compiled. A simple-typed element or
      // one with no content particle yields an empty set, never null.
      XmlSchemaComplexType ct = parentElement.ElementSchemaType as XmlSchemaComplexType;
      if (ct != null && ct.ContentTypeParticle != null) {
        this.CloseParticle(ct.ContentTypeParticle, result, parentElement.QualifiedName.Namespace);
      }

      return result;
    }

    /// <summary>
    /// Gets the documentation text for an <see cref="XmlSchemaObject"/>.
    /// </summary>
    /// <param name="source">An object derived from <see cref="XmlSchemaObject"/>.</param>
    /// <returns>The documentation text for the <see cref="XmlSchemaObject"/>, if any exists; otherwise, an empty string.</returns>
    /// <remarks>Any content that was contained in an <c>xs:documentation</c> element is added to the risult.</remarks>
    public virtual string GetDocumentation(XmlSchemaAnnotated source) {
      if (source == null) throw new ArgumentNullException("source");

      StringBuilder result = new StringBuilder();
      XmlSchemaAnnotation annotation = source.Annotation;
      if (annotation != null) {
        foreach (XmlSchemaObject item in annotation.Items) {
          XmlSchemaDocumentation documentationNode = item as XmlSchemaDocumentation;
          if (documentationNode != null) {
            foreach (XmlNode node in documentationNode.Markup) {
              // Null and empty nodes are skipped. Each kept node is trimmed and followed by two
              // newlines, so a non-empty result ends with a blank line.
              if ((node != null) && (!string.IsNullOrEmpty(node.InnerText)))
                result.Append(node.InnerText.Trim() + "\n\n");
            }
          }
        }
      }
      return result.ToString();
    }

    /// <summary>
    /// Returns a global <see cref="XmlSchemaElement">schema element</see>.
    /// </summary>
    /// <param name="name">A <see cref="XmlQualifiedName">qualified name</see>.</param>
    /// <returns>A matching <see cref="XmlSchemaElement"/> if found; otherwise, <see langword="null"/>.</returns>
    public XmlSchemaElement GetGlobalSchemaElement(XmlQualifiedName name) {
      WildcardConstraint defaultNamespace = null;
      return this.ResolveGlobalSchemaElement(name, defaultNamespace);
    }

    /// <summary>
    /// Returns the <see cref="XmlSchemaElement">valid top-level schema elements</see> for an element declaration.
    /// </summary>
    /// <returns>An <see cref="IEnumerable{Object}"/> (<see cref="XmlSchemaElement"/>).</returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public IEnumerable<XmlSchemaElement> GetGlobalSchemaElements() {
      WildcardConstraint defaultNamespace = null;
      return this.ResolveGlobalSchemaElements(defaultNamespace);
    }

    /// <summary>
    /// Returns the valid <see cref="XmlSchemaAttribute">attributes</see> for an element declaration.
    /// </summary>
    /// <param name="parentElement">The parent <see cref="XmlSchemaElement"/>.</param>
    /// <returns>An <see cref="IEnumerable{Object}"/> (<see cref="XmlSchemaAttribute"/>).</returns>
    public IEnumerable<XmlSchemaAttribute> GetSchemaAttributes(XmlSchemaElement parentElement) {
      if (parentElement == null) throw new ArgumentNullException("parentElement");

      List<XmlSchemaAttribute> result = new List<XmlSchemaAttribute>();

      XmlSchemaComplexType ct = parentElement.ElementSchemaType as XmlSchemaComplexType;
      if (ct != null) {
        // AttributeUses is a compiled property. It includes attributes inherited from base types
        // and pulled in through attribute groups.
        foreach (XmlSchemaObject obj in ct.AttributeUses.Values) {
          XmlSchemaAttribute attribute = obj as XmlSchemaAttribute;
          if (attribute != null) {
            result.Add(this.ResolveSchemaAttribute(attribute));
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the <see cref="XmlSchemaContentType"/> for an element.
    /// </summary>
    /// <param name="element">The <see cref="XmlSchemaElement"/> to get the <see cref="XmlSchemaContentType"/> for.</param>
    /// <returns>The <see cref="XmlSchemaContentType"/> for the <paramref name="element"/>.</returns>
    public static XmlSchemaContentType GetSchemaElementContentType(XmlSchemaElement element) {
      if (element == null) throw new ArgumentNullException("element");

      XmlSchemaType type = element.ElementSchemaType;

      // A missing type is treated as mixed, so both text and child elements stay allowed.
      if ((type == null) || (type.IsMixed))
        return XmlSchemaContentType.Mixed;

      XmlSchemaComplexType complexType = type as XmlSchemaComplexType;
      if (complexType != null)
        return complexType.ContentType;

      // Any simple type carries only text.
      return XmlSchemaContentType.TextOnly;
    }

    /// <summary>
    /// Returns the valid <see cref="XmlSchemaFacet">facets</see> for an element declaration.
    /// </summary>
    /// <param name="element">The parent <see cref="XmlSchemaElement"/>.</param>
    /// <returns>An <see cref="IEnumerable{Object}"/> (<see cref="XmlSchemaFacet"/>).</returns>
    public static IEnumerable<XmlSchemaFacet> GetSchemaElementContentFacets(XmlSchemaElement element) {
      if (element == null) throw new ArgumentNullException("element");

      List<XmlSchemaFacet> result = new List<XmlSchemaFacet>();

      // Only facets declared directly on the element's own restriction are returned. Facets of
      // base types, lists and unions are not followed, and the result is empty otherwise.
      XmlSchemaSimpleType type = element.ElementSchemaType as XmlSchemaSimpleType;
      if (type != null) {
        XmlSchemaSimpleTypeRestriction restriction = type.Content as XmlSchemaSimpleTypeRestriction;
        if (restriction != null) {
          foreach (XmlSchemaObject obj in restriction.Facets) {
            XmlSchemaFacet facet = (XmlSchemaFacet)obj;
            result.Add(facet);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Resets the resolver and loads it with the specified XML schema.
    /// </summary>
    /// <param name="schema">The <see cref="XmlSchema"/> to add.</param>
    public void LoadSchema(XmlSchema schema) {
      // Clearing through the property also drops the substitution map, so the next access rebuilds
      // it for the new schema only.
      this.SchemaSet = null;
      this.AddSchema(schema);
    }

    /// <summary>
    /// Resets the resolver and loads it with the specified XML schema from the file system.
    /// </summary>
    /// <param name="path">A <see cref="String"/> specifying the file to load.</param>
    public void LoadSchemaFromFile(string path) {
      this.SchemaSet = null;
      this.AddSchemaFromFile(path);
    }

    /// <summary>
    /// Resets the resolver and loads it with the specified <see cref="System.IO.Stream"/>.
    /// </summary>
    /// <param name="stream">The <see cref="System.IO.Stream"/> to add.</param>
    public void LoadSchemaFromStream(Stream stream) {
      this.SchemaSet = null;
      this.AddSchemaFromStream(stream);
    }

    /// <summary>
    /// Resets the resolver and loads it with the specified <see cref="String"/>.
    /// </summary>
    /// <param name="schemaData">The <see cref="String"/> to add.</param>
    public void LoadSchemaFromString(string schemaData) {
      this.SchemaSet = null;
      this.AddSchemaFromString(schemaData);
    }

    /// <summary>
    /// Resolves an <see cref="XmlSchemaAttribute"/> by letting the context's <see cref="XmlSchemaSet"/> attempt to find
    /// its matching attribute.
    /// </summary>
    /// <param name="attribute">The <see cref="XmlSchemaAttribute"/> to resolve.</param>
    /// <returns>An <see cref="XmlSchemaAttribute"/>.</returns>
    public XmlSchemaAttribute ResolveSchemaAttribute(XmlSchemaAttribute attribute) {
      XmlSchemaSet set = null;

      // As with elements, RefName is XmlQualifiedName.Empty for a local attribute. The table
      // lookup misses and the attribute is returned unchanged.
      if ((attribute != null) && (attribute.RefName != null)) {
        set = this.SchemaSet;
        if ((set != null) && (set.GlobalAttributes != null)) {
          XmlSchemaAttribute globalAttribute = set.GlobalAttributes[attribute.RefName] as XmlSchemaAttribute;
          if (globalAttribute != null) {
            return globalAttribute;
          }
        }
      }

      return attribute;
    }

    /// <summary>
    /// Gets the <see cref="XmlSchemaSet"/> the XML schema resolver is using to resolve definitions.
    /// </summary>
    /// <value>The <see cref="XmlSchemaSet"/> the XML schema resolver is using to resolve definitions.</value>
    /// <remarks>Setting the value to <see langword="null"/> causes the resolver to be considered invalid until a schema is loaded.</remarks>
    public XmlSchemaSet SchemaSet {
      get {
        // Every read calls Compile. After the first read this is only two checks, because the set
        // stays compiled and the map is kept.
        this.Compile();
        return this.schemaSet;
      }
      set {
        this.schemaSet = value;
        // A replaced set invalidates the substitution map built from the old one.
        this.substitutionGroupMembersByQualifiedName = null;
      }
    }

    #endregion

  }

}
