using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Controls.Primitives
{
	/// <summary>
	/// Represents the base class of a chrome control.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class ChromeBase : Decorator
	{
		/// <summary>
		/// Identifies the <see cref="IsAnimationEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsAnimationEnabledProperty = DependencyProperty.Register("IsAnimationEnabled", typeof(bool), typeof(ChromeBase), new FrameworkPropertyMetadata(false));
		
		/// <summary>
		/// Initializes the <see cref="ChromeBase"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ChromeBase() {
			// Overriding IsEnabled with AffectsRender makes the chrome redraw whenever it is
			// enabled or disabled, since a disabled element never animates.
			IsEnabledProperty.OverrideMetadata(typeof(ChromeBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		}
		
		/// <summary>
		/// Gets or sets whether animation is enabled.
		/// </summary>
		/// <value>Whether animation is enabled.</value>
		public bool IsAnimationEnabled {
			get {
				return (bool)this.GetValue(ChromeBase.IsAnimationEnabledProperty);
			}
			set {
				this.SetValue(ChromeBase.IsAnimationEnabledProperty, value);
			}
		}

		/// <summary>
		/// Gets whether animation is actually enabled on the control.
		/// </summary>
		/// <value>Whether animation is actually enabled on the control.</value>
		protected bool IsAnimationEnabledResolved {
			get {
				if (this.IsAnimationEnabled) {
					if (this.IsEnabled) {
						// Only mains power counts; a battery, or an Offline or Unknown power line
						// status, turns animation off.
						if (SystemParameters.PowerLineStatus == PowerLineStatus.Online) {
							if (SystemParameters.ClientAreaAnimation) {
								// Tier 0 means no graphics hardware acceleration, so any tier
								// above 0 counts as hardware support.
								if (RenderCapability.Tier > 0)
								{
									return true;
								}
							}
						}
					}
				}
				// False whenever any one of the five checks fails, whatever the IsAnimationEnabled
				// switch says.
				return false;
			}
		}
	}

}
