using Support;

namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>Represents a <see cref="IExampleTextProvider">IExampleTextProvider</see> implementation for the PowerShell syntax language.</summary>
	/// <preliminary />
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellExampleTextProvider : IExampleTextProvider
	{
		/// <summary>
		/// Gets sample text that can be used to demonstrate the syntax language.
		/// </summary>
		/// <returns>The language's sample text.</returns>
		public string ExampleText
		{
			get
			{
				// The sample text is resolved on every read and not cached.
				return StringResolver.ResolveString(77399);
			}
		}
	}
}
