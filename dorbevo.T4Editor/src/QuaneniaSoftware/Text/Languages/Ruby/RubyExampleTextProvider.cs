namespace QuaneniaSoftware.Text.Languages.Ruby {

	/// <summary>
	/// Provides example text for a Ruby language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyExampleTextProvider : IExampleTextProvider {

		/// <summary>
		/// Gets example text demonstrating features of the language.
		/// </summary>
		/// <value>A <see cref="string"/> containing example text code that exercises as many constructs in the language as possible.</value>
		public string ExampleText {
			get {
				return QuaneniaSoftware.Properties.Resources.Language_Ruby_Example_Text;
			}
		}

	}

}
