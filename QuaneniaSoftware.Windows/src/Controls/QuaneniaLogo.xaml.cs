using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Displays the Quanenia logo.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Quanenia")]
	[DesignTimeVisible(false)]
	public partial class QuaneniaLogo : UserControl {

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public QuaneniaLogo() : base() {
			// This loads the logo content defined in the XAML part of this control, so without it
			// the control shows nothing.
			this.InitializeComponent();
		}
	}
}
