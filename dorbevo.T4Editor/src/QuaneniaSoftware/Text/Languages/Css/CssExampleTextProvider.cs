/*
 * Supplies a fixed one-line CSS rule as sample text for the CSS language.
 */
namespace QuaneniaSoftware.Text.Languages.Css
{
	public class CssExampleTextProvider : IExampleTextProvider
	{
    public string ExampleText
    {
      get
      {
        return "{P->text-align:justify;text-indent:1em;color:#CA3; font-family:serif}\r\n";
      }
    }
	}
}
