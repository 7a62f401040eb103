using System;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Data;
using Xunit;

namespace dorbevo.Tests.Wpf
{
	// Only logic free of WPF types runs here: WPF assemblies are not in Mono, so the gesture parsing and the
	// language-definition loading (both reach PresentationCore) are built but not tested.
	public class WpfLogicTests
	{
		[Theory]
		[InlineData(RoundMode.Round, 2.5, 2)]
		[InlineData(RoundMode.RoundToEven, 2.8, 2)]
		[InlineData(RoundMode.RoundToEven, 3.0, 4)]
		[InlineData(RoundMode.RoundToOdd, 2.2, 3)]
		[InlineData(RoundMode.CeilingToEven, 2.3, 4)]
		[InlineData(RoundMode.CeilingToEven, -2.3, -2)]
		[InlineData(RoundMode.CeilingToOdd, 3.5, 5)]
		[InlineData(RoundMode.FloorToEven, 3.2, 2)]
		[InlineData(RoundMode.FloorToOdd, 4.7, 3)]
		public void MathHelperRoundsByMode(RoundMode mode, double value, double expected)
		{
			Assert.Equal(expected, MathHelper.Round(mode, value));
		}

		[Fact]
		public void MathHelperRejectsEmptyInput()
		{
			Assert.Throws<ArgumentNullException>(() => MathHelper.Max(new double[0]));
		}
	}
}
