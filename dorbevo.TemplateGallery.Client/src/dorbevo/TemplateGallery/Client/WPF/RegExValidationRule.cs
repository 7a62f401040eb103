/*
 * WPF validation rule that succeeds when the value's string form contains a case-insensitive match
 * for Pattern, and otherwise fails with ErrorMessage.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace dorbevo.TemplateGallery.Client.WPF
{
	/// <summary>
	/// Validates that a string matches a regular expression pattern (case-insensitive).
	/// </summary>
	public class RegExValidationRule : ValidationRule
	{
		string pattern;
		Regex reg;
		public string Pattern
		{
			get { return this.pattern; }
			set
			{
				this.pattern = value;
				// The Regex is rebuilt on every assignment, so Pattern must be set before Validate
				// runs; unanchored patterns match substrings, so "\d" accepts "a42" while "^\d+$"
				// does not.
				reg = new Regex(pattern, RegexOptions.IgnoreCase);
			}
		}
		string errorMessage;
		public string ErrorMessage
		{
			get { return this.errorMessage; }
			set { this.errorMessage = value; }
		}
		
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			if (null == value)
				return new ValidationResult(false, this.ErrorMessage);
			Match m = reg.Match(value.ToString());
			if (m.Success)
				return new ValidationResult(true, null);
			else
				return new ValidationResult(false, this.ErrorMessage);
		}
	}
}
