/*
 * Supplies four CSS highlighting classification types: selector, property name, property value and
 * comment. Each getter first looks its key up in a highlighting style registry. When the registry
 * returns null, the getter creates the type and registers it with a default foreground colour, so
 * later lookups of that key find it. The registry is fixed at construction: it is either the one
 * passed in or the ambient shared instance. RegisterAll forces all four getters to run and returns
 * their types in a fixed order.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Text.Implementation;
using System.Windows.Media;

namespace QuaneniaSoftware.Text.Languages.Css
{
	public class CssClassificationTypeProvider : ICssClassificationTypeProvider
	{
    /// <summary>
    /// Registry that every getter reads from and registers into. It is never null after
    /// construction, because a null argument is replaced by the ambient instance.
    /// </summary>
    private IHighlightingStyleRegistry mobjTargetRegistry;
    /// <summary>
    /// Cached types, one per getter: 1 selector, 2 property name, 3 property value, 4 comment. Each
    /// stays null until its getter first runs.
    /// </summary>
    private IClassificationType _classificationType1;
    private IClassificationType _classificationType2;
    private IClassificationType _classificationType3;
    private IClassificationType _classificationType4;

    /// <summary>
    /// Passes null to the other constructor, which makes this instance use the ambient registry.
    /// </summary>
    public CssClassificationTypeProvider()
      : this((IHighlightingStyleRegistry) null)
    {
    }

    public CssClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
    {
      if (targetRegistry != null)
        this.mobjTargetRegistry = targetRegistry;
      else
        this.mobjTargetRegistry = (IHighlightingStyleRegistry) AmbientHighlightingStyleRegistry.Instance;
    }

    /// <summary>
    /// Checks the registry before creating anything, so a type already registered under the key is
    /// reused and its style is left as it is. Only a missing key creates a new type and registers
    /// it with a maroon foreground. The result is cached, so later reads skip the registry.
    /// </summary>
    public IClassificationType CssSelector
    {
      get
      {
        if (this._classificationType1 == null)
        {
          IHighlightingStyleRegistry styleRegistry = this.mobjTargetRegistry;
          string key = "CssSelector";
          this._classificationType1 = styleRegistry.GetClassificationType(key);
          if (this._classificationType1 == null)
          {
            this._classificationType1 = (IClassificationType) new ClassificationType(key, "CSS Selector");
            // The style sets only a foreground brush; the background is null, and the two nullable
            // flags and the line style keep their default values.
            this.mobjTargetRegistry.Register(this._classificationType1, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Colors.Maroon), (Brush) null, new bool?(), new bool?(), default(HighlightingStyleLineStyle)));
          }
        }
        return this._classificationType1;
      }
    }

    /// <summary>
    /// Same lookup-then-register steps as CssSelector, using the key CssPropertyName and a red
    /// foreground.
    /// </summary>
    public IClassificationType CssPropertyName
    {
      get
      {
        if (this._classificationType2 == null)
        {
          IHighlightingStyleRegistry styleRegistry = this.mobjTargetRegistry;
          string key = "CssPropertyName";
          this._classificationType2 = styleRegistry.GetClassificationType(key);
          if (this._classificationType2 == null)
          {
            this._classificationType2 = (IClassificationType) new ClassificationType(key, "CSS Property Name");
            this.mobjTargetRegistry.Register(this._classificationType2, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Colors.Red), (Brush) null, new bool?(), new bool?(), default(HighlightingStyleLineStyle)));
          }
        }
        return this._classificationType2;
      }
    }

    /// <summary>
    /// Same lookup-then-register steps, using the key CssPropertyValue and a blue foreground.
    /// </summary>
    public IClassificationType CssPropertyValue
    {
      get
      {
        if (this._classificationType3 == null)
        {
          IHighlightingStyleRegistry styleRegistry = this.mobjTargetRegistry;
          string key = "CssPropertyValue";
          this._classificationType3 = styleRegistry.GetClassificationType(key);
          if (this._classificationType3 == null)
          {
            this._classificationType3 = (IClassificationType) new ClassificationType(key, "CSS Property Value");
            this.mobjTargetRegistry.Register(this._classificationType3, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Colors.Blue), (Brush) null, new bool?(), new bool?(), default(HighlightingStyleLineStyle)));
          }
        }
        return this._classificationType3;
      }
    }

    /// <summary>
    /// Same lookup-then-register steps, using the key CssComment and a green foreground.
    /// </summary>
    public IClassificationType CssComment
    {
      get
      {
        if (this._classificationType4 == null)
        {
          IHighlightingStyleRegistry styleRegistry = this.mobjTargetRegistry;
          string key = "CssComment";
          this._classificationType4 = styleRegistry.GetClassificationType(key);
          if (this._classificationType4 == null)
          {
            this._classificationType4 = (IClassificationType) new ClassificationType(key, "CSS Comment");
            this.mobjTargetRegistry.Register(this._classificationType4, (IHighlightingStyle) new HighlightingStyle((Brush) new SolidColorBrush(Colors.Green), (Brush) null, new bool?(), new bool?(), default(HighlightingStyleLineStyle)));
          }
        }
        return this._classificationType4;
      }
    }

    /// <summary>
    /// Returns the registry chosen at construction, which holds any styles the getters registered.
    /// </summary>
    public IHighlightingStyleRegistry Registry
    {
      get
      {
        return this.mobjTargetRegistry;
      }
    }

    /// <summary>
    /// Reading each property here registers any missing type as a side effect. The array order is
    /// selector, property name, property value, comment, and a second call returns the same cached
    /// instances.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IClassificationType> RegisterAll()
    {
      return (System.Collections.Generic.IEnumerable<IClassificationType>) new IClassificationType[4]
      {
        this.CssSelector,
        this.CssPropertyName,
        this.CssPropertyValue,
        this.CssComment
      };
    }
	}

}
