using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using Support;
namespace QuaneniaSoftware.Text.Languages.Javascript
{
  /// <summary>
  /// Represents an <c>JScript</c> classification type provider.
  /// </summary>
  [GeneratedCode("LanguageDesigner", "11.2.550.0")]
  public class JScriptClassificationTypeProvider : IJScriptClassificationTypeProvider
  {
    private IHighlightingStyleRegistry registry;
    private IClassificationType comment;
    private IClassificationType identifier;
    private IClassificationType keyword;
    private IClassificationType number;
    private IClassificationType @operator;
    private IClassificationType @string;

    /// <summary>
    /// Initializes new instance of <see cref="T:JScriptClassificationTypeProvider" />.
    /// </summary>
    public JScriptClassificationTypeProvider()
      : this((IHighlightingStyleRegistry) null)
    {
    }

    /// <summary>
    /// Initializes new instance of <see cref="T:JScriptClassificationTypeProvider" />.
    /// </summary>
    /// <param name="targetRegistry">Target <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" /> or <see langword="null" /> to use <see cref="P:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance" />.</param>
    public JScriptClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
    {
      if (targetRegistry != null)
        this.registry = targetRegistry;
      else
        this.registry = (IHighlightingStyleRegistry) AmbientHighlightingStyleRegistry.Instance;
    }

    /// <summary>
    /// Comment
    /// </summary>
    public IClassificationType Comment
    {
      get
      {
        if (this.comment == null)
        {
          string classificationTypeId = StringResolver.ResolveString(25707);
          this.comment = this.registry.GetClassificationType(classificationTypeId);
          if (this.comment == null)
          {
            this.comment = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(25707));
            this.registry.Register(this.comment, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb((byte) 255, (byte) 0, (byte) 128, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Solid));
          }
        }
        return this.comment;
      }
    }

    /// <summary>
    /// Identifier
    /// </summary>
    public IClassificationType Identifier
    {
      get
      {
        if (this.identifier == null)
        {
          string classificationTypeId = StringResolver.ResolveString(25729);
          this.identifier = this.registry.GetClassificationType(classificationTypeId);
          if (this.identifier == null)
          {
            this.identifier = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(25729));
            this.registry.Register(this.identifier, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.identifier;
      }
    }

    /// <summary>
    /// Keyword
    /// </summary>
    public IClassificationType Keyword
    {
      get
      {
        if (this.keyword == null)
        {
          string classificationTypeId = StringResolver.ResolveString(25746);
          this.keyword = this.registry.GetClassificationType(classificationTypeId);
          if (this.keyword == null)
          {
            this.keyword = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(25746));
            this.registry.Register(this.keyword, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb((byte) 255, (byte) 0, (byte) 0, (byte) 255)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Solid));
          }
        }
        return this.keyword;
      }
    }

    /// <summary>
    /// Number
    /// </summary>
    public IClassificationType Number
    {
      get
      {
        if (this.number == null)
        {
          string classificationTypeId = StringResolver.ResolveString(25759);
          this.number = this.registry.GetClassificationType(classificationTypeId);
          if (this.number == null)
          {
            this.number = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(25759));
            this.registry.Register(this.number, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.number;
      }
    }

    /// <summary>
    /// Operator
    /// </summary>
    public IClassificationType Operator
    {
      get
      {
        if (this.@operator == null)
        {
          string classificationTypeId = StringResolver.ResolveString(33342);
          this.@operator = this.registry.GetClassificationType(classificationTypeId);
          if (this.@operator == null)
          {
            this.@operator = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(33342));
            this.registry.Register(this.@operator, (IHighlightingStyle) new HighlightingStyle());
          }
        }
        return this.@operator;
      }
    }

    /// <summary>
    /// String
    /// </summary>
    public IClassificationType String
    {
      get
      {
        if (this.@string == null)
        {
          string classificationTypeId = StringResolver.ResolveString(23861);
          this.@string = this.registry.GetClassificationType(classificationTypeId);
          if (this.@string == null)
          {
            this.@string = (IClassificationType) new ClassificationType(classificationTypeId, StringResolver.ResolveString(23861));
            this.registry.Register(this.@string, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Color.FromArgb((byte) 255, (byte) 128, (byte) 0, (byte) 0)), (Brush) null, new bool?(), new bool?(), HighlightingStyleLineStyle.Solid));
          }
        }
        return this.@string;
      }
    }

    /// <summary>
    /// Returns the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" /> that information is registered with.
    /// </summary>
    public IHighlightingStyleRegistry Registry
    {
      get
      {
        return this.registry;
      }
    }

    /// <summary>
    /// Initializes all classification types.
    /// </summary>
    public IEnumerable<IClassificationType> RegisterAll()
    {
      return new IClassificationType[6]
      {
        this.Comment,
        this.Identifier,
        this.Keyword,
        this.Number,
        this.Operator,
        this.String
      };
    }
  }
}
