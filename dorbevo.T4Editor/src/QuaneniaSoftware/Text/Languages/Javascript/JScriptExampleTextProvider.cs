using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using Support;
namespace QuaneniaSoftware.Text.Languages.Javascript
{
  /// <summary>
  /// Represents a provider of example <c>JScript</c> text.
  /// </summary>
  [GeneratedCode("LanguageDesigner", "11.2.550.0")]
  public class JScriptExampleTextProvider : IExampleTextProvider
  {
    /// <summary>
    /// Gets the example <c>JScript</c> text.
    /// </summary>
    /// <value>The example <c>JScript</c> text.</value>
    public string ExampleText
    {
      get
      {
        return StringResolver.ResolveString(41508);
      }
    }
  }
}
