using Support;


namespace QuaneniaSoftware.Text.Languages.IniFile
{
	/// <summary>
	/// Provides IniFile example text.
	/// </summary>
	public class IniFileExampleTextProvider : IExampleTextProvider
	{
		/// <summary>
		/// Gets the sample text for a specific syntax.
		/// </summary>
		/// <value>The sample text.</value>
		public string ExampleText
		{
			get
			{
				// The sample text comes from the string resolver on each read, so nothing is
				// cached here.
				return LexerResources.StringResolver.ResolveString(41180);
			}
		}

	}
}
