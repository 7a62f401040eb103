using System;
using System.Collections.Generic;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.Xml;
using System.Windows.Media;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
  /// <summary>Manages classification types and related highlighting styles for the Xml language.</summary>
  public class XmlClassificationTypeProvider : IXmlClassificationTypeProvider {

    /// <summary>
    /// Fixed at construction and never reassigned. Every lookup and registration in this class goes
    /// through it, so two providers built on the same registry share categories.
    /// </summary>
    IHighlightingStyleRegistry registry; // The target registry for all classification types and related highlighting styles
    /// <summary>
    /// Each of these fields stays null until its property is first read, and is then set once and
    /// never cleared.
    /// </summary>
    IClassificationType  xmlDelimiter;   // The XmlClassificationType.XmlDelimiter classification type
    IClassificationType  xmlEntity;          // The XmlClassificationType.XmlEntity classification type
    IClassificationType  xmlName;            // The XmlClassificationType.XmlName classification type
    IClassificationType  xmlAttribute;       // The XmlClassificationType.XmlAttribute classification type
    IClassificationType  xmlAttributeValue;  // The XmlClassificationType.XmlAttributeValue classification type
    IClassificationType  xmlComment;         // The XmlClassificationType.XmlComment classification type
    IClassificationType  xmlProcessingInstruction; // The XmlClassificationType.XmlProcessingInstruction classification type
    IClassificationType  xmlDeclaration;     // The XmlClassificationType.XmlDeclaration classification type
    IClassificationType  xmlCDataSection;    // The XmlClassificationType.XmlCDataSection classification type

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlClassificationTypeProvider"/> class.
    /// </summary>
    public XmlClassificationTypeProvider() : this(null) {}
    
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlClassificationTypeProvider"/> class.
    /// </summary>
    /// <param name="targetRegistry">The target <see cref="IHighlightingStyleRegistry"/>.</param>
    public XmlClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
      // Store the target registry
      if (targetRegistry != null)
        this.registry = targetRegistry;
      else 
        this.registry = AmbientHighlightingStyleRegistry.Instance;
    }
    
    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml entities.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlEntity {
      get {
        // Same lazy pattern as every other category: the first access does the lookup or the
        // registration, and later accesses only read the field.
        if (this.xmlEntity == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlEntity;
          // Look in the registry before creating anything, so a type already registered under this
          // key is reused with whatever style it holds there. The default colour below is applied
          // only when the key is absent.
          this.xmlEntity = registry.GetClassificationType(key);
          if (this.xmlEntity == null) {
            // Created only when the registry has no entry for the key. The second argument is the
            // display name shown for the category, while the key from XmlClassificationType is
            // what lookups match on.
            this.xmlEntity = new ClassificationType(key, "Xml Entity");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlEntity, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0xFF, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        // The result is cached in the field, so later calls skip the registry entirely. If the
        // registry entry is replaced or removed afterwards, this provider keeps returning the
        // instance it first obtained.
        return this.xmlEntity;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml delimiters.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlDelimiter {
      get {
        if (this.xmlDelimiter == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlDelimiter;
          // A delimiter found here keeps its registered style. The blue below (ARGB 255, 0, 0,
          // 255) is used only for a fresh registration.
          this.xmlDelimiter = registry.GetClassificationType(key);
          if (this.xmlDelimiter == null) {
            this.xmlDelimiter = new ClassificationType(key, "Xml Delimiter");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlDelimiter, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlDelimiter;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml names.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlName {
      get {
        if (this.xmlName == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlName;
          // Element names default to dark red (ARGB 255, 128, 0, 0), which sets them apart from
          // attributes and entities, both full red.
          this.xmlName = registry.GetClassificationType(key);
          if (this.xmlName == null) {
            this.xmlName = new ClassificationType(key, "Xml Name");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlName, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlName;
      }
    }
    
    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml attributes.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlAttribute {
      get {
        if (this.xmlAttribute == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlAttribute;
          // Attributes default to the same full red as entities, so the two look alike unless one
          // is restyled in the registry.
          this.xmlAttribute = registry.GetClassificationType(key);
          if (this.xmlAttribute == null) {
            this.xmlAttribute = new ClassificationType(key, "Xml Attribute");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlAttribute, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0xFF, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlAttribute;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml attribute values.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlAttributeValue {
      get {
        if (this.xmlAttributeValue == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlAttributeValue;
          // Attribute values default to the same blue as delimiters.
          this.xmlAttributeValue = registry.GetClassificationType(key);
          if (this.xmlAttributeValue == null) {
            this.xmlAttributeValue = new ClassificationType(key, "Xml Attribute Value");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlAttributeValue, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlAttributeValue;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml comments.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlComment {
      get {
        if (this.xmlComment == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlComment;
          // Comments default to green (ARGB 255, 0, 128, 0).
          this.xmlComment = registry.GetClassificationType(key);
          if (this.xmlComment == null) {
            this.xmlComment = new ClassificationType(key, "Xml Comment");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlComment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0x80, 0)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlComment;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml processing instructions.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlProcessingInstruction {
      get {
        if (this.xmlProcessingInstruction == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlProcessingInstruction;
          // Processing instructions and declarations share magenta (ARGB 255, 255, 0, 255) by
          // default, but they are registered under separate keys so each can be restyled on its
          // own.
          this.xmlProcessingInstruction = registry.GetClassificationType(key);
          if (this.xmlProcessingInstruction == null) {
            this.xmlProcessingInstruction = new ClassificationType(key, "Xml Processing Instruction");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlProcessingInstruction, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0xFF, 0, 0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlProcessingInstruction;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml declarations.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlDeclaration {
      get {
        if (this.xmlDeclaration == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlDeclaration;
          this.xmlDeclaration = registry.GetClassificationType(key);
          if (this.xmlDeclaration == null) {
            this.xmlDeclaration = new ClassificationType(key, "Xml Declaration");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlDeclaration, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0xFF, 0, 0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlDeclaration;
      }
    }

    /// <summary>Gets the <see cref="IClassificationType"/> that has been registered for classifying Xml character data sections.</summary>
    /// <value>An <see cref="IClassificationType"/> instance.</value>
    public IClassificationType XmlCDataSection {
      get {
        if (this.xmlCDataSection == null) {
          string key = QuaneniaSoftware.Text.Languages.Xml.XmlClassificationType.XmlCDataSection;
          // CDATA sections default to grey (ARGB 255, 128, 128, 128). The key is still
          // XmlCDataSection, whatever the display name says.
          this.xmlCDataSection = registry.GetClassificationType(key);
          if (this.xmlCDataSection == null) {
            this.xmlCDataSection = new ClassificationType(key, "Xml CDATA Section");
            // Register the classification type and corresponding highlighting style
            registry.Register(xmlCDataSection, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)), null, null, null, HighlightingStyleLineStyle.Default));
          }
        }
        return this.xmlCDataSection;
      }
    }
    
    /// <summary>Gets the <see cref="IHighlightingStyleRegistry"/> containing classification types and related highlighting styles.</summary>
    /// <value>An <see cref="IHighlightingStyleRegistry"/> instance.</value>
    public IHighlightingStyleRegistry Registry {
      get {
        // This is either the registry passed to the constructor or the ambient instance, and never
        // null as long as AmbientHighlightingStyleRegistry.Instance is not null.
        return this.registry;
      }
    }
    
    /// <summary>Registers all of the custom user-defined <see cref="IClassificationType"/> and corresponding
    /// <see cref="IHighlightingStyle"/> instances with a specific <see cref="IHighlightingStyleRegistry"/>.</summary>
    /// <returns>An <see cref="IEnumerable{T}"/> containing the classification types registered.</returns>
    public IEnumerable<IClassificationType> RegisterAll() {
      // Each element reads a property getter, so building this array is what registers any
      // category still missing from the registry. The caller gets the same nine instances the
      // properties return, in this fixed order, whether each was found in the registry or created
      // here.
      return new IClassificationType[] {
        this.XmlEntity,
        this.XmlDelimiter,
        this.XmlName,
        this.XmlAttribute,
        this.XmlAttributeValue,
        this.XmlComment,
        this.XmlProcessingInstruction,
        this.XmlDeclaration,
        this.XmlCDataSection,
      };
    }

  }

}
