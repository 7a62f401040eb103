using QuaneniaSoftware;

namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet {
	/// <summary>
	/// Represents a license token for the assembly.
	/// </summary>
	public sealed class DotNetLanguagesAddonLicenseToken : QuaneniaLicenseToken {

		/// <summary>
		/// Initializes the token with no owner.
		/// </summary>
		public DotNetLanguagesAddonLicenseToken() : this(null) { }

		/// <summary>
		/// Intializes the token with the specified owner.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public DotNetLanguagesAddonLicenseToken(object owner) : base(owner) { }

	}

}
