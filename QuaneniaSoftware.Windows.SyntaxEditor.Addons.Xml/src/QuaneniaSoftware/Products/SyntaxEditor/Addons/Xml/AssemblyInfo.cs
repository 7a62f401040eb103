namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml
{
	/// <summary>
	/// Represents information about this assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo
	{
		private static AssemblyInfo instance;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		private AssemblyInfo() : base()
		{
		}
		
		/// <summary>
		/// Gets the singleton instance of this class.
		/// </summary>
		/// <value>The singleton instance of this class.</value>
		public static AssemblyInfo Instance { get { return instance ?? (instance = new AssemblyInfo()); } }

		/// <summary>
		/// Returns the licensing type of the assembly.
		/// </summary>
		public override QuaneniaSoftware.Products.AssemblyLicenseType LicenseType { get { return QuaneniaSoftware.Products.AssemblyLicenseType.Trial; } }

		/// <summary>
		/// Returns the platform support of the assembly.
		/// </summary>
		public override QuaneniaSoftware.Products.AssemblyPlatform Platform { get { return QuaneniaSoftware.Products.AssemblyPlatform.Desktop; } }

		/// <summary>
		/// Returns the unique code that identifies the product.
		/// </summary>
		public sealed override string ProductCode { get { return "000000000000000000000000"; } }
		
		/// <summary>
		/// Returns the unique identifier of the product.
		/// </summary>
		public sealed override int ProductId { get { return 4096; } }
	}
}
