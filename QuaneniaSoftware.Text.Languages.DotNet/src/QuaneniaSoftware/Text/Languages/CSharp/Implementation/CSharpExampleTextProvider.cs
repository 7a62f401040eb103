namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Provides example text for the C# language.
	/// </summary>
	public class CSharpExampleTextProvider : IExampleTextProvider
	{
		/// <summary>
		/// Gets example text to display in a UI control.
		/// </summary>
		/// <value>
		/// An example text to display.
		/// </value>
		public string ExampleText
		{
			get {
				// The text comes from an indexed resource table, so changing the index changes
				// what the editor shows as the sample.
				return Resources2.ResourceStrings.GetStringAt(15143);
			}
		}
	}
}
