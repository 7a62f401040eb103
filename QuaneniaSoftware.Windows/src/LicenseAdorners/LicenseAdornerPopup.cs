using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using QuaneniaSoftware.Products;
namespace LicenseAdorners {
	internal class LicenseAdorner : Adorner {
		private Rect renderBounds;
		private QuaneniaLicense license;
		public LicenseAdorner(QuaneniaLicense license, UIElement adornedElement) : base(adornedElement) {
			this.license = license;
		}

		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null) {
				throw new ArgumentNullException(ResourceStrings.cad(90));
			}
			string text = ResourceStrings.cad(5040);
			switch ((LicenseAdornerPopup.KnownLicenseExceptionType)this.license.ExceptionType) {
			case LicenseAdornerPopup.KnownLicenseExceptionType.None:
			case LicenseAdornerPopup.KnownLicenseExceptionType.UnlicensedProduct:
				text = ResourceStrings.cad(5070);
				break;
			case LicenseAdornerPopup.KnownLicenseExceptionType.Expired:
				text = ResourceStrings.cad(5057);
				break;
			}
			FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentCulture, this.FlowDirection, new Typeface(SystemFonts.MenuFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 12.0, Brushes.Black);
			this.renderBounds = new Rect(0.0, 0.0, formattedText.Width + 13.0, formattedText.Height + 2.0);
			drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(this.IsMouseOver ? ((byte)240) : ((byte)150), (byte)255, (byte)255, (byte)255)), new Pen(Brushes.Red, 1.0), this.renderBounds);
			drawingContext.DrawText(formattedText, new Point(3.0, 1.0));
			PathFigure[] figures = new PathFigure[1];
			Point arrowStart = new Point(this.renderBounds.Right - 9.0, this.renderBounds.Top + ((this.renderBounds.Height - 3.0) / 2.0));
			PathSegment[] segments = new PathSegment[2];
			segments[0] = new LineSegment(new Point(this.renderBounds.Right - 3.0, this.renderBounds.Top + ((this.renderBounds.Height - 3.0) / 2.0)), false);
			segments[1] = new LineSegment(new Point(this.renderBounds.Right - 6.0, (this.renderBounds.Top + ((this.renderBounds.Height - 3.0) / 2.0)) + 3.0), false);
			figures[0] = new PathFigure(arrowStart, segments, true);
			drawingContext.DrawGeometry(Brushes.Black, null, new PathGeometry(figures));
		}
	}
}
namespace QuaneniaSoftware.Products {
	[DesignTimeVisible(false)]
	public partial class LicenseAdornerPopup : UserControl, System.Windows.Markup.IComponentConnector {
		internal enum KnownLicenseExceptionType {
			None,
			Other,
			DesignModeProhibited = 40,
			LicenseKeyDateTampering,
			UnlicensedProduct,
			Expired = 50,
			ConflictingAssemblyProductCode = 100,
			ConflictingAssemblyVersionNumber,
			ConflictingAssemblyLicenseType,
			ConflictingAssemblyPlatform
		}

		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal TextBlock productNameTextBlock;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal TextBlock productDescriptionTextBlock;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal TextBlock versionTextBlock;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal TextBlock licenseTypeTextBlock;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal TextBlock licenseQuickInfoTextBlock;
		private bool _contentLoaded;
		internal LicenseAdornerPopup(QuaneniaLicense license) {
			this.InitializeComponent();
			this.productDescriptionTextBlock.Text = license.AssemblyInfo.Description;
			this.productNameTextBlock.Text = license.AssemblyInfo.Product;
			this.versionTextBlock.Text = string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(868), new object[] {
				license.AssemblyInfo.Version
			});
			string licenseTypeText = null;
			switch (license.AssemblyInfo.LicenseType) {
			case AssemblyLicenseType.Beta:
				licenseTypeText = ResourceStrings.cad(2325);
				break;
			case AssemblyLicenseType.Prerelease:
				licenseTypeText = ResourceStrings.cad(2342);
				break;
			default : 
				licenseTypeText = license.LicenseType == AssemblyLicenseType.Full ? ResourceStrings.cad(2359) : ResourceStrings.cad(2532);
				break;
			}
			this.licenseTypeTextBlock.Text = licenseTypeText;
			this.licenseQuickInfoTextBlock.Text = LicenseAdornerPopup.GetLicenseQuickInfo(license, licenseTypeText);
		}

		internal static string GetLicenseQuickInfo(QuaneniaLicense license, string licenseType) {
			switch ((KnownLicenseExceptionType)license.ExceptionType) {
			case KnownLicenseExceptionType.None:
				if (license.LicenseType == AssemblyLicenseType.Full) {
					return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5087), new object[3] {
						licenseType.ToLower(CultureInfo.CurrentCulture),
						license.Licensee,
						license.IsSiteLicense ? ResourceStrings.cad(5196) : license.LicenseCount.ToString(CultureInfo.InvariantCulture)
					});
				}
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5209), new object[3] {
					licenseType.ToLower(CultureInfo.CurrentCulture),
					license.ExpirationDate.Subtract(DateTime.Today).Days,
					license.ExpirationDate
				});
			case KnownLicenseExceptionType.Other:
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(6076), new object[0]);
			case KnownLicenseExceptionType.LicenseKeyDateTampering:
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5282), new object[0]);
			case KnownLicenseExceptionType.DesignModeProhibited:
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5740), new object[0]);
			case KnownLicenseExceptionType.UnlicensedProduct:
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5902), new object[0]);
			case KnownLicenseExceptionType.Expired:
				if (license.AssemblyInfo.LicenseType == AssemblyLicenseType.Beta || license.AssemblyInfo.LicenseType == AssemblyLicenseType.Prerelease) {
					return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5432), new object[2] {
						licenseType.ToLower(CultureInfo.CurrentCulture),
						license.ExpirationDate
					});
				}
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(5578), new object[2] {
					licenseType.ToLower(CultureInfo.CurrentCulture),
					license.ExpirationDate
				});
			}
			if (license.LicenseKey != null && license.LicenseKey.Length > 0) {
				return string.Format(CultureInfo.CurrentCulture, ResourceStrings.cad(6218), new object[0]);
			}
			return string.Format(CultureInfo.CurrentCulture, BrowserInteropHelper.IsBrowserHosted ? ResourceStrings.cad(6372) : ResourceStrings.cad(6630), new object[0]);
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId) {
			case 1:
				this.productNameTextBlock = (TextBlock)target;
				break;
			case 2:
				this.productDescriptionTextBlock = (TextBlock)target;
				break;
			case 3:
				this.versionTextBlock = (TextBlock)target;
				break;
			case 4:
				this.licenseTypeTextBlock = (TextBlock)target;
				break;
			case 5:
				this.licenseQuickInfoTextBlock = (TextBlock)target;
				break;
			default :
				this._contentLoaded = true;
				break;
			}
		}
	}
}
namespace QuaneniaSoftware.Products.Shared {
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {
		private static AssemblyInfo instance;
		public static AssemblyInfo Instance {
			get {
				if (AssemblyInfo.instance == null) {
					AssemblyInfo.instance = new AssemblyInfo();
				}
				return AssemblyInfo.instance;
			}
		}

		public Image GetImage(ImageResource image) {
			if (image == ImageResource.QuaneniaIcon) {
				return this.GetImage(image + ResourceStrings.cad(6926));
			}
			return this.GetImage(image + ResourceStrings.cad(6917));
		}

		public ImageSource GetImageSource(ImageResource image) {
			if (image == ImageResource.QuaneniaIcon) {
				return this.GetImageSource(image + ResourceStrings.cad(6926));
			}
			return this.GetImageSource(image + ResourceStrings.cad(6917));
		}

		public sealed override string ProductCode {
			get {
				return ResourceStrings.cad(6935);
			}
		}
		public sealed override int ProductId {
			get {
				return 0;
			}
		}
		private AssemblyInfo() : base() {
		}

		public override AssemblyLicenseType LicenseType {
			get {
				return AssemblyLicenseType.Full;
			}
		}
		public override AssemblyPlatform Platform {
			get {
				return AssemblyPlatform.Wpf;
			}
		}
	}
}
namespace QuaneniaSoftware.Properties {
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase {
		private static Settings defaultInstance;
		public static Settings Default {
			get {
				return Settings.defaultInstance;
			}
		}
		static Settings() {
			Settings.defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
		}
	}
}
