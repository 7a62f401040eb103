namespace QuaneniaSoftware.Text.Languages.Java 
{
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;

	/// <summary>
	/// Provides example text for the Java language.
	/// </summary>
	[GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaExampleTextProvider : IExampleTextProvider {
		
		/// <summary>
		/// Provides example text for the Java language.
		/// </summary>
		public JavaExampleTextProvider() {}
		
		/// <summary>
		/// Gets the example text.
		/// </summary>
		public string ExampleText {
			get {
				return dorbevo.Text.TextLocalizer.LanguageTextResources.GenericExampleText;
			}
		}
	}
}
