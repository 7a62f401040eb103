/*
 * Supplies a fixed VBScript sample: a subroutine that multiplies two numbers and shows the result
 * in a message box.
 */
namespace QuaneniaSoftware.Text.Languages.VBScript {
	using QuaneniaSoftware.Text.Utility;
	
	public class VBScriptExampleTextProvider : IExampleTextProvider {

	#region IExampleTextProvider Members
		
		/// <summary>
		/// Gets the example text.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		public string ExampleText {
			get {
				// In this verbatim string a doubled quote stands for one quote character in the
				// sample text.
				return @"' VBScript subroutine that multiplies two numbers.
sub Multiply 
    Dim a, b, c   ' Declare variables.
      a = 10      ' Assign some numeric values.
      b = 5
    c = a * b     ' Compute a value for c.
    
    ' Display the result in a message box.
    MsgBox(""The answer is ""&c)

end sub";
			}
		}

	#endregion

	}

}
