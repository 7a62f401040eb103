namespace QuaneniaSoftware.Text.Languages.Lua {
	/// <summary>
	/// Represents the example text for the language.
	/// </summary>
	public class LuaExampleTextProvider : IExampleTextProvider {
		
		/// <summary>
		/// Gets the example text.
		/// </summary>
		public string ExampleText {
			get {
				// The sample uses comments, keywords, numbers, strings, operators and the ..
				// concatenation so the preview shows each colour category.
				return "-- A sample program\nfunction fact (n)\n  if n == 0 then\n    return 1\n  else\n    return n * fact(n-1)\n  end\nend\n\nprint(\"enter a number:\")\nn = io.read(\"*number\")\nprint(\"fact(\"..n..\") = \"..fact(n))";
			}
		}
		
	}
	
}
