/*
 * Supplies the classification types used to highlight .NET source text, resolving each one lazily
 * from a highlighting style registry and caching it in a field. Every property getter follows the
 * same path: read a key from the resource string table, ask the registry for a type already stored
 * under that key, and only if none exists create a type and register it with a default style. A
 * type registered earlier by other code is therefore reused, and its existing style is left alone.
 * The constructor chooses the registry, falling back to the ambient shared instance, and
 * RegisterAll reads every property so that all eleven types exist in the registry together.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using System;
using QuaneniaSoftware.Text;
using System.Windows.Media;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Collections.Generic;
using Support;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
  public class DotNetClassificationTypeProvider : IDotNetClassificationTypeProvider
  {
    /// <summary>
    /// Target of every lookup and registration; the constructor substitutes the ambient instance
    /// for null, so this is never null afterwards.
    /// </summary>
    private IHighlightingStyleRegistry registry;
    /// <summary>
    /// Each cache field stays null until its property is first read; after that the getter returns
    /// the cached instance without consulting the registry again, so later changes to the registry
    /// are not picked up.
    /// </summary>
    private IClassificationType commentType;
    private IClassificationType csharpVerbatimStringType;
    private IClassificationType identifierType;
    private IClassificationType keywordType;
    private IClassificationType numberType;
    private IClassificationType operatorType;
    private IClassificationType preprocessorKeywordType;
    private IClassificationType stringType;
    private IClassificationType vbXmlLiteralType;
    private IClassificationType xmlDocumentationCommentType;
    private IClassificationType xmlDocumentationTagType;

    /// <summary>
    /// Passes null on to the other constructor, which selects the ambient registry.
    /// </summary>
    public DotNetClassificationTypeProvider()
      : this((IHighlightingStyleRegistry) null)
    {
    }

    public DotNetClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
    {
      if (targetRegistry != null)
        this.registry = targetRegistry;
      else
        this.registry = (IHighlightingStyleRegistry) AmbientHighlightingStyleRegistry.Instance;
    }

    public IClassificationType Comment
    {
      get
      {
        // Null means this type has not been resolved yet; once it is set, this whole block is
        // skipped.
        if (this.commentType == null)
        {
          string key = ResourceStrings.LookupString(7396);
          // Prefers a type the registry already holds under this key, so the host or another
          // provider can predefine it with its own style.
          this.commentType = this.registry.GetClassificationType(key);
          if (this.commentType == null)
          {
            // Here the key and the display name come from the same resource entry; some other
            // getters use a second entry for the display name.
            this.commentType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7396));
            // The default style has an opaque foreground of RGB (0, 128, 0), a null background
            // brush, two unset nullable flags and the Dot line style.
            this.registry.Register(this.commentType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 0, (byte) 128, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.commentType;
      }
    }

    public IClassificationType CSharpVerbatimString
    {
      get
      {
        if (this.csharpVerbatimStringType == null)
        {
          string key = ResourceStrings.LookupString(7409);
          this.csharpVerbatimStringType = this.registry.GetClassificationType(key);
          if (this.csharpVerbatimStringType == null)
          {
            // Unlike Comment, the display name is read from a different resource entry than the
            // key.
            this.csharpVerbatimStringType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7438));
            // Opaque foreground of RGB (128, 0, 0), the same colour that String uses, though each
            // gets its own brush object.
            this.registry.Register(this.csharpVerbatimStringType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 128, (byte) 0, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.csharpVerbatimStringType;
      }
    }

    public IClassificationType Identifier
    {
      get
      {
        if (this.identifierType == null)
        {
          string key = ResourceStrings.LookupString(7471);
          this.identifierType = this.registry.GetClassificationType(key);
          if (this.identifierType == null)
          {
            this.identifierType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7471));
            // Registered with a default-constructed style instead of an explicit brush, unlike the
            // coloured types.
            this.registry.Register(this.identifierType, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.identifierType;
      }
    }

    public IClassificationType Keyword
    {
      get
      {
        if (this.keywordType == null)
        {
          string key = ResourceStrings.LookupString(7488);
          this.keywordType = this.registry.GetClassificationType(key);
          if (this.keywordType == null)
          {
            this.keywordType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7488));
            // Opaque foreground of RGB (0, 0, 255), with the remaining arguments matching the
            // Comment style.
            this.registry.Register(this.keywordType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 0, (byte) 0, byte.MaxValue)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.keywordType;
      }
    }

    public IClassificationType Number
    {
      get
      {
        if (this.numberType == null)
        {
          string key = ResourceStrings.LookupString(7501);
          this.numberType = this.registry.GetClassificationType(key);
          if (this.numberType == null)
          {
            this.numberType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7501));
            // Like Identifier, this is registered with a default-constructed style.
            this.registry.Register(this.numberType, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.numberType;
      }
    }

    public IClassificationType Operator
    {
      get
      {
        if (this.operatorType == null)
        {
          // The key comes from the same resource lookup as the key and display name in the lines
          // below; only the resource index differs from the other getters.
          string key = ResourceStrings.LookupString(5339);
          this.operatorType = this.registry.GetClassificationType(key);
          if (this.operatorType == null)
          {
            this.operatorType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(5339));
            // Also registered with a default-constructed style.
            this.registry.Register(this.operatorType, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.operatorType;
      }
    }

    public IClassificationType PreprocessorKeyword
    {
      get
      {
        if (this.preprocessorKeywordType == null)
        {
          string key = ResourceStrings.LookupString(7510);
          this.preprocessorKeywordType = this.registry.GetClassificationType(key);
          if (this.preprocessorKeywordType == null)
          {
            // The display name again comes from its own resource entry, separate from the key.
            this.preprocessorKeywordType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7539));
            // Uses the same colour values as Keyword, but it is a distinct type, so the two styles
            // can be changed independently in the registry.
            this.registry.Register(this.preprocessorKeywordType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 0, (byte) 0, byte.MaxValue)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.preprocessorKeywordType;
      }
    }

    public IClassificationType String
    {
      get
      {
        if (this.stringType == null)
        {
          string key = ResourceStrings.LookupString(3239);
          this.stringType = this.registry.GetClassificationType(key);
          if (this.stringType == null)
          {
            // Key and display name share one resource entry, as they do for Comment, Identifier,
            // Keyword, Number and Operator.
            this.stringType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(3239));
            // Opaque RGB (128, 0, 0), matching CSharpVerbatimString.
            this.registry.Register(this.stringType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 128, (byte) 0, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.stringType;
      }
    }

    public IClassificationType VBXmlLiteral
    {
      get
      {
        if (this.vbXmlLiteralType == null)
        {
          string key = ResourceStrings.LookupString(7568);
          this.vbXmlLiteralType = this.registry.GetClassificationType(key);
          if (this.vbXmlLiteralType == null)
          {
            this.vbXmlLiteralType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7585));
            // Opaque foreground of RGB (128, 128, 128), the same grey used for
            // XmlDocumentationTag.
            this.registry.Register(this.vbXmlLiteralType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 128, (byte) 128, (byte) 128)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.vbXmlLiteralType;
      }
    }

    public IClassificationType XmlDocumentationComment
    {
      get
      {
        if (this.xmlDocumentationCommentType == null)
        {
          string key = ResourceStrings.LookupString(7606);
          this.xmlDocumentationCommentType = this.registry.GetClassificationType(key);
          if (this.xmlDocumentationCommentType == null)
          {
            // The display name uses a separate resource entry from the key.
            this.xmlDocumentationCommentType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7639));
            // Uses the same green, RGB (0, 128, 0), as Comment.
            this.registry.Register(this.xmlDocumentationCommentType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 0, (byte) 128, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.xmlDocumentationCommentType;
      }
    }

    public IClassificationType XmlDocumentationTag
    {
      get
      {
        if (this.xmlDocumentationTagType == null)
        {
          string key = ResourceStrings.LookupString(7660);
          this.xmlDocumentationTagType = this.registry.GetClassificationType(key);
          if (this.xmlDocumentationTagType == null)
          {
            this.xmlDocumentationTagType = (IClassificationType) new ClassificationType(key, ResourceStrings.LookupString(7689));
            // Grey RGB (128, 128, 128), matching VBXmlLiteral.
            this.registry.Register(this.xmlDocumentationTagType, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte) 128, (byte) 128, (byte) 128)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Dot));
          }
        }
        return this.xmlDocumentationTagType;
      }
    }

    public IHighlightingStyleRegistry Registry
    {
      get
      {
        // Returns the registry fixed by the constructor, either the one passed in or the ambient
        // instance.
        return this.registry;
      }
    }

    public IEnumerable<IClassificationType> RegisterAll()
    {
      // Reading each property in turn forces any missing type to be created and registered, in
      // this order. The returned array holds the same cached instances that the properties return
      // afterwards. A second call registers nothing new, because every field is already set by
      // then.
      return (IEnumerable<IClassificationType>) new IClassificationType[11]
      {
        this.Comment,
        this.CSharpVerbatimString,
        this.Identifier,
        this.Keyword,
        this.Number,
        this.Operator,
        this.PreprocessorKeyword,
        this.String,
        this.VBXmlLiteral,
        this.XmlDocumentationComment,
        this.XmlDocumentationTag
      };
    }
  }
}
