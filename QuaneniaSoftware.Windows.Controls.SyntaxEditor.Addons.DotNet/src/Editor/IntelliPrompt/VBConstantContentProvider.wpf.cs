/*
 * Appends the value of a VB integer literal initializer, in decimal and in hexadecimal, to the
 * HTML description of a type. LiteralContentProvider overrides the AppendInitializer hook, which
 * TypeContentProviderBase.GetHtmlSnippet calls after the type reference and before the
 * documentation comment. The literalExpression field supplies the text and its kind, and
 * literalType chooses the integral type that the text is parsed into.
 */
using System;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Editor.IntelliPrompt {

	/// <summary>
	/// Represents a <see cref="TypeContentProviderBase"/> that appends the value of a literal initializer in VB.
	/// </summary>
	internal partial class LiteralContentProvider : TypeContentProviderBase {

		/// <summary>
		/// Output appears only for hexadecimal or decimal integer literals whose literalType is
		/// int, uint, long, ulong, short or ushort. Every other combination returns with
		/// htmlDescription unchanged.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void AppendInitializer(StringBuilder htmlDescription) {
			// Extract literal decimal and hex values from constant initialization value
			string decimalValue = null;
			// decimalValue and hexValue are always set as a pair from one parsed number, and both
			// stay null when parsing fails.
			string hexValue = null;
			LiteralExpression initializationExpression = this.literalExpression;
			string initializationValue = initializationExpression.StringValue;
			if (!String.IsNullOrEmpty(initializationValue)) {
				switch (initializationExpression.Kind) {
					case LiteralExpressionKind.HexadecimalInteger:
						// The first two characters are removed as the hex prefix, such as &H. A
						// literal of two characters or fewer has no digits left, so it is skipped.
						if (initializationValue.Length > 2) {
							initializationValue = initializationValue.Substring(2);
							// Hex digits are read as a raw bit pattern of the target width, so
							// "FFFFFFFF" with literalType int yields -1. Digits too wide for the
							// type, or characters that are not hex digits, raise exceptions that
							// the empty catches absorb, so no value is shown.
							try {
								// A literalType outside the six listed here matches no branch, and
								// the literal is shown without a value.
								if (this.literalType == typeof(int)) {
									int intResult = Convert.ToInt32(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.literalType == typeof(uint)) {
									uint intResult = Convert.ToUInt32(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.literalType == typeof(long)) {
									long intResult = Convert.ToInt64(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.literalType == typeof(ulong)) {
									ulong intResult = Convert.ToUInt64(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.literalType == typeof(short)) {
									short intResult = Convert.ToInt16(initializationValue, 16);
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
								else if (this.literalType == typeof(ushort)) {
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
						while (initializationValue.EndsWith("U", StringComparison.OrdinalIgnoreCase) ||
							initializationValue.EndsWith("S", StringComparison.OrdinalIgnoreCase) ||
							initializationValue.EndsWith("L", StringComparison.OrdinalIgnoreCase) ||
							initializationValue.EndsWith("I", StringComparison.OrdinalIgnoreCase))
							initializationValue = initializationValue.Substring(0, initializationValue.Length - 1);

						// A literal made only of type characters is empty at this point and is
						// skipped.
						if (!String.IsNullOrEmpty(initializationValue)) {
							// Try to parse the result type as the same literal value
							// Also try to return formatted hex representation...but only for certain types
							if (this.literalType == typeof(int)) {
								// TryParse without a culture argument uses the current culture. It
								// rejects values outside the type's range, so "40000" as short
								// leaves both strings null instead of throwing.
								if (Int32.TryParse(initializationValue, out int intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.literalType == typeof(uint)) {
								if (UInt32.TryParse(initializationValue, out uint intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.literalType == typeof(long)) {
								if (Int64.TryParse(initializationValue, out long intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.literalType == typeof(ulong)) {
								if (UInt64.TryParse(initializationValue, out ulong intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.literalType == typeof(short)) {
								if (Int16.TryParse(initializationValue, out short intResult)) {
									decimalValue = intResult.ToString(" 0", CultureInfo.InvariantCulture);
									hexValue = intResult.ToString(" X", CultureInfo.InvariantCulture);
								}
							}
							else if (this.literalType == typeof(ushort)) {
								if (UInt16.TryParse(initializationValue, out ushort intResult)) {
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
				// The leading space in the format string separates the digits from the entity,
				// e.g. "&nbsp;= 255&nbsp;or FFh".
				htmlDescription.Append("&nbsp;=");
				htmlDescription.Append(decimalValue);
			}
			// Because hexValue is only ever set together with decimalValue, the "or" part never
			// appears without the "=" part before it.
			if (!String.IsNullOrEmpty(hexValue)) {
				htmlDescription.Append("&nbsp;or");
				htmlDescription.Append(hexValue);
				// The hex digits are closed by an "h" inside a span with the LiteralPrefix class.
				htmlDescription.Append("<span class=\"LiteralPrefix\">h</span>");
			}
		}
	}
}
