namespace QuaneniaSoftware.Products
{
    using c;
    using System.Windows.Media;

    /// <summary>
    /// Contains data about a product.
    /// </summary>
    public class ProductData
    {
        #region Instance Members

        /// <summary>
        /// The numeric product code.
        /// </summary>
        private c.g productCode;

        /// <summary>
        /// The product description.
        /// </summary>
        private string description;

        /// <summary>
        /// The image <c>ImageSource</c> instance.
        /// </summary>
        private ImageSource imageSource;

        /// <summary>
        /// Whether the product has been licensed.
        /// </summary>
        private bool isLicensed;

        /// <summary>
        /// The product name.
        /// </summary>
        private string name;

        /// <summary>
        /// Whether the product description should be emphasized to denote a primary product.
        /// </summary>
        private bool useEmphasis;

        /// <summary>
        /// Gets or sets the numeric product code.
        /// </summary>
        internal c.g ProductCode
        {
            // Kept internal, so only this assembly can read or assign the code.
            get { return this.productCode; }
            set { this.productCode = value; }
        }

        /// <summary>
        /// Gets or sets the product description.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            // No validation is done: null or empty text is stored as given, and display code must
            // tolerate it.
            set { this.description = value; }
        }

        /// <summary>
        /// Gets or sets the image <c>ImageSource</c> instance.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return this.imageSource; }
            // A null image is accepted and stored as given.
            set { this.imageSource = value; }
        }

        /// <summary>
        /// Gets or sets whether the product has been licensed.
        /// </summary>
        public bool IsLicensed
        {
            // A plain stored flag; this class never derives it from a license token or updates it
            // itself, so the caller must keep it in step.
            get { return this.isLicensed; }
            set { this.isLicensed = value; }
        }

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets whether the product description should be emphasized to denote a primary product.
        /// </summary>
        public bool UseEmphasis
        {
            // Only a display hint; this class attaches no behavior to it.
            get { return this.useEmphasis; }
            set { this.useEmphasis = value; }
        }

        #endregion
    }
}
