using System;

namespace QuaneniaSoftware.Windows.Extensions {
    /// <summary>
    /// Provides functionality that for <see cref="System.Decimal"/>.
    /// </summary>
    public static class DecimalExtensions {

        /// <summary>
        /// Indicates whether the difference between a value and this instance is within a specified value.
        /// </summary>
        /// <param name="left">The value to check the difference on; the first value.</param>
        /// <param name="right">The value to check the difference on; the second value.</param>
        /// <param name="difference">The difference to check.</param>
        /// <returns><c>true</c> if the difference is within the specified value; otherwise, <c>false</c>.</returns>
        public static bool IsWithin(this decimal left, decimal right, decimal difference) {
            // This check makes equal values match even when the difference is zero, which the
            // strict test below would reject.
            if (left == right)
                return true;
            // The comparison is strict, so a gap equal to the difference counts as outside. For
            // example, 1.0 and 1.5 with difference 0.5 gives false. The sign of difference is
            // ignored.
            return (Math.Abs(left - right) < Math.Abs(difference));
        }

        /// <summary>
        /// Returns the specified value clamped to the specified range.
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <returns>The specified value clamped to the specified range.</returns>
        public static decimal Range(this decimal value, decimal minValue, decimal maxValue) {
            // If minValue exceeds maxValue, maxValue wins, so Range(5, 10, 3) returns 3.
            return Math.Min(maxValue, Math.Max(minValue, value));
        }

        /// <summary>
        /// Returns the specified value rounded using the specified rounding mode.
        /// </summary>
        /// <param name="value">The value to round.</param>
        /// <param name="mode">The rounding mode.</param>
        /// <returns>The specified value rounded using the specified rounding mode.</returns>
        public static decimal Round(this decimal value, Controls.RoundMode mode) {
            switch (mode) {
                case Controls.RoundMode.Ceiling:
                case Controls.RoundMode.CeilingToEven:
                case Controls.RoundMode.CeilingToOdd:
                    value = Math.Ceiling(value);
                    if (mode == Controls.RoundMode.CeilingToEven) {
                        // Math.Abs is needed because decimal % keeps the dividend's sign (-3 % 2
                        // is -1). Ceiling only moves up, so 2.3 becomes 3 and then 4, while -2.3
                        // becomes -2 and stays.
                        if (Math.Abs(value) % 2 == 1)
                            value++;
                    }
                    // A zero remainder is also zero for negatives, so no Abs is needed here. For
                    // example, 3.5 becomes 4 and then 5.
                    if ((mode == Controls.RoundMode.CeilingToOdd) && (value % 2 == 0))
                        value++;
                    break;
                case Controls.RoundMode.Floor:
                case Controls.RoundMode.FloorToEven:
                case Controls.RoundMode.FloorToOdd:
                    value = Math.Floor(value);
                    if (mode == Controls.RoundMode.FloorToEven) {
                        // Floor only moves down. For example, 3.2 becomes 3 and then 2.
                        if (Math.Abs(value) % 2 == 1)
                            value--;
                    }
                    // For example, 4.7 becomes 4 and then 3.
                    if ((mode == Controls.RoundMode.FloorToOdd) && (value % 2 == 0))
                        value--;
                    break;
                case Controls.RoundMode.Round:
                    // Math.Round on decimal rounds midpoints to even, so 2.5 gives 2 and 3.5 gives
                    // 4.
                    value = Math.Round(value);
                    break;
                case Controls.RoundMode.RoundToEven: {
                        decimal decimalValue = Math.Round(value);
                        // If the nearest integer is even, use it. Otherwise step one toward the
                        // original value, so 2.8 rounds to 3, which is odd, and gives 2.
                        if (Math.Abs(decimalValue) % 2 == 0) {
                            value = decimalValue;
                        }
                        else if (value == decimalValue) {
                            // An odd whole input steps away from zero, so 3 gives 4 and -3 gives
                            // -4.
                            value += (value >= 0 ? 1 : -1);
                        }
                        else
                            value = decimalValue + (decimalValue < value ? 1 : -1);
                        break;
                    }
                case Controls.RoundMode.RoundToOdd: {
                        decimal decimalValue = Math.Round(value);
                        // This mirrors RoundToEven. For example, 2.2 rounds to 2, which is even,
                        // and gives 3. A whole 4 gives 5.
                        if (Math.Abs(decimalValue) % 2 == 1) {
                            value = decimalValue;
                        }
                        else if (value == decimalValue) {
                            value += (value >= 0 ? 1 : -1);
                        }
                        else
                            value = decimalValue + (decimalValue < value ? 1 : -1);
                        break;
                    }
            };
            return value;
        }
    }
}
