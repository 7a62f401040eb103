namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet {
	/// <summary>
	/// Identifies this assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {
		
		private static AssemblyInfo instance;

		/// <summary>
		/// Initializes a new instance of the AssemblyInfo class.
		/// </summary>
		private AssemblyInfo() : base() { }

		/// <summary>
		/// Gets a singleton instance.
		/// </summary>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		/// <summary>
		/// Gets the license type for the assembly.
		/// </summary>
		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.CodeFactory; }
		}

		/// <summary>
		/// Gets the platform for which the assembly is designed.
		/// </summary>
		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Wpf; }
		}

		/// <summary>
		/// Gets the product code for the assembly.
		/// </summary>
		public sealed override string ProductCode {
			get { return "Editor.Wpf.DotNetLanguages"; }
		}

		/// <summary>
		/// Gets the product ID for the assembly.
		/// </summary>
		public sealed override int ProductId {
			get { return 2048; }
		}

	}

}
