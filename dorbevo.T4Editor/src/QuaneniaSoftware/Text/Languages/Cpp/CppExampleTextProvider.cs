namespace QuaneniaSoftware.Text.Languages.Cpp {
	/// <summary>
	/// Represents an example text provider.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppExampleTextProvider : IExampleTextProvider {
		#pragma warning disable 1591
		
		public string ExampleText {
			get {
				return Support.StringResolver.ResolveString(33426);
			}
		}
		#pragma warning restore 1591
	}
}
