using QuaneniaSoftware.Products;
namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml {

	/// <summary>
	/// Represents the licensing token for the Xml File Language Add-On.
	/// </summary>
	public sealed class WebLanguagesAddonLicenseToken : QuaneniaLicenseToken {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WebLanguagesAddonLicenseToken" /> class.
		/// </summary>
		public WebLanguagesAddonLicenseToken() : this(null) {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WebLanguagesAddonLicenseToken" /> class.
		/// </summary>
		/// <param name="owner">An optional <see cref="Object" /> instance that is the owner of this license token.</param>
		public WebLanguagesAddonLicenseToken(object owner) : base(owner) {}

	}

}
