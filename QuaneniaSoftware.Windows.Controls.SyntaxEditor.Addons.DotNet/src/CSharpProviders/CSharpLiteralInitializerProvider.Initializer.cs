/*
 * Builds the HTML that shows the value of an integer literal initializer in a C# description. The
 * AppendInitializer override reads the literalExpression and resolvedType fields, parses the
 * literal text into the resolved integral type, and appends a decimal form and a hexadecimal form
 * to the caller's StringBuilder. Text that can't be parsed, or a type other than int, uint, long,
 * ulong, short or ushort, leaves the builder unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;

namespace CSharpProviders {

	/// <summary>
	/// Represents a <see cref="CSharpTypeContentProvider"/> that appends the value of a literal initializer in C#.
	/// </summary>
	internal partial class CSharpLiteralInitializerProvider : CSharpTypeContentProvider {

		/// <summary>
		/// Works in two steps. The switch on the literal's Kind fills decimalValue and hexValue,
		/// and the tail appends whichever of them is non-empty. Only HexadecimalInteger and
		/// DecimalInteger kinds can produce output; any other kind, or an empty StringValue,
		/// appends nothing.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void AppendInitializer(StringBuilder htmlDescription) {
			// Extract literal decimal and hex values from constant initialization value
			string decimalValue = null;
			// Every branch below assigns decimalValue and hexValue together from the same parsed
			// number, so the hex part is never appended without the decimal part.
			string hexValue = null;
			LiteralExpression initializationExpression = this.literalExpression;
			string initializationValue = initializationExpression.StringValue;
			if (!String.IsNullOrEmpty(initializationValue)) {
				switch (initializationExpression.Kind) {
					case LiteralExpressionKind.HexadecimalInteger:
						// The first two characters are dropped as the hex prefix. A literal of two
						// characters or fewer has no digits left, so it is skipped instead of
						// being passed to Convert as an empty string.
						if (initializationValue.Length > 2) {
							initializationValue = initializationValue.Substring(2);
							// With base 16, Convert reads the digits as the bit pattern of the
							// target width, so "FFFF" resolved as short gives -1, while "1FFFF" as
							// short throws OverflowException. The empty catches below leave both
							// values null, so such a literal just shows no value.
							try {
								// The parse method is chosen from resolvedType, not from the
								// literal itself. Any other type, such as byte or char, matches no
								// branch and nothing is shown.
								if (this.resolvedType == typeof(int)) {
									int intResult = Convert.ToInt32(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.resolvedType == typeof(uint)) {
									uint intResult = Convert.ToUInt32(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.resolvedType == typeof(long)) {
									long intResult = Convert.ToInt64(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.resolvedType == typeof(ulong)) {
									ulong intResult = Convert.ToUInt64(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.resolvedType == typeof(short)) {
									short intResult = Convert.ToInt16(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.resolvedType == typeof(ushort)) {
									ushort intResult = Convert.ToUInt16(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							catch (ArgumentException) {
							}
							catch (FormatException) {
							}
							catch (OverflowException) {
							}
						}
						break;

					case LiteralExpressionKind.DecimalInteger:
						// Trailing U and L suffixes are removed one at a time, in any case and
						// order, so "42UL" becomes "42L" and then "42".
						while (initializationValue.EndsWith("U", StringComparison.OrdinalIgnoreCase) ||
							initializationValue.EndsWith("L", StringComparison.OrdinalIgnoreCase))
							initializationValue = initializationValue.Substring(0, initializationValue.Length - 1);

						if (!String.IsNullOrEmpty(initializationValue)) {
							// Try to parse the result type as the same literal value
							// Also try to return formatted hex representation...but only for certain types
							if (this.resolvedType == typeof(int)) {
								// TryParse returns false on overflow instead of throwing, so
								// "70000" resolved as short leaves both strings null.
								if (Int32.TryParse(initializationValue, out int intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.resolvedType == typeof(uint)) {
								if (UInt32.TryParse(initializationValue, out uint intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.resolvedType == typeof(long)) {
								if (Int64.TryParse(initializationValue, out long intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.resolvedType == typeof(ulong)) {
								if (UInt64.TryParse(initializationValue, out ulong intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.resolvedType == typeof(short)) {
								if (Int16.TryParse(initializationValue, out short intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.resolvedType == typeof(ushort))
							{
								if (UInt16.TryParse(initializationValue, out ushort intResult))
								{
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
						}
						break;
				}
			}

			// Append initializer
			if (!String.IsNullOrEmpty(decimalValue)) {
				// The " 0" format puts a space before the digits, so 255 becomes " 255" and the
				// output reads "&nbsp;= 255".
				htmlDescription.Append("&nbsp;=");
				htmlDescription.Append(decimalValue);
			}
			if (!String.IsNullOrEmpty(hexValue)) {
				htmlDescription.Append("&nbsp;or");
				htmlDescription.Append(hexValue);
				// The hex digits are closed by an "h" inside a span with the LiteralPrefix class.
				htmlDescription.Append("<span class=\"LiteralPrefix\">h</span>");
			}
		}
	}
}
