/*
 * WPF validation rule that passes only when the bound value is a string with non-whitespace
 * content whose trimmed length lies within MinLength and MaxLength inclusive; anything else,
 * including non-string values, fails with ErrorMessage.
 */
using System;
using System.Windows.Controls;

namespace dorbevo.TemplateGallery.Client.WPF
{
	/// <summary>
	/// Validates that a non-blank string, once trimmed, has a length
	/// between MinLength and MaxLength.
	/// </summary>
	public class LengthValidationRule: ValidationRule
	{
		string errorMessage;
		public string ErrorMessage
		{
			get { return this.errorMessage; }
			set { this.errorMessage = value; }
		}
		uint minLength = 0;
		public uint MinLength
		{
			get { return this.minLength; }
			set { this.minLength = value; }
		}
		uint maxLength = 0;
		public uint MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; }
		}
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			string s = value as string;

			if (string.IsNullOrWhiteSpace(s) == false)
				s = s.Trim();
			// Both bounds default to 0, so MaxLength must be set for any input to pass; with
			// MinLength 2 and MaxLength 5, "  abc " trims to length 3 and passes.
			if (string.IsNullOrWhiteSpace(s) == false && s.Length >= MinLength && s.Length <= MaxLength)
			{
				return new ValidationResult(true, null);
			}
			else
			{
				return new ValidationResult(false, this.ErrorMessage);
			}
		}
	}
}
