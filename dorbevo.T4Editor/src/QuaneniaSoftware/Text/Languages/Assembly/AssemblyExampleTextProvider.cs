namespace QuaneniaSoftware.Text.Languages.Assembly
{
	/// <summary>
	/// Implements a class that provides access to an example text for a language that is common in nature to the language it describes.  May be used as sample text or a default file template for new files associated with the language.
	/// </summary>
	public class AssemblyExampleTextProvider : IExampleTextProvider
	{
		// Properties
		/// <summary>
		/// Gets the example text to use for sample text or a default file template for new files associated with the language.
		/// </summary>
		/// <value>The example text to use for sample text or a default file template for new files associated with the language.</value>
		public string ExampleText // (read-only) 
		{
			get
			{
				// Always empty, so a new file or preview for this language starts with no text.
				return "";
			}
		}
	}
}
