namespace QuaneniaSoftware.Products
{
    using System.ComponentModel;

    /// <summary>
    /// Represents a base implementation allowing a product license to be obtained.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Quanenia")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class QuaneniaLicenseToken : System.IDisposable
    {
        #region Instance Members

        /// <summary>
        /// The license instance.
        /// </summary>
        private QuaneniaLicense license;

        /// <summary>
        /// The owner object.
        /// </summary>
        private object owner;

        /// <summary>
        /// Initializes a new instance of the <c>QuaneniaLicenseToken</c> class.
        /// </summary>
        /// <param name="owner">The object that owns this token.</param>
        protected QuaneniaLicenseToken(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Finalizes an instance of the <c>QuaneniaLicenseToken</c> class.
        /// </summary>
        ~QuaneniaLicenseToken()
        {
            // The finalizer passes false so the held license is not touched here; it may already
            // have been finalized on this thread.
            this.Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">Whether or not to perform disposing code.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.license != null)
                {
                    this.license.Dispose();
                    // Clearing the field makes a second Dispose do nothing, and afterwards IsValid
                    // returns false, IsUnlicensedProduct returns false and ShowAboutWindow shows
                    // nothing.
                    this.license = null;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether the license is for an unlicensed product.
        /// </summary>
        public bool IsUnlicensedProduct
        {
            get
            {
                // With no license assigned, or after disposal, the product is not reported as
                // unlicensed.
                if (this.license == null)
                    return false;
                else
                    return this.license.IsUnlicensedProduct;
            }
        }

        /// <summary>
        /// Gets whether the license is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // A missing license always counts as invalid.
                if (this.license == null)
                    return false;
                else
                    return this.license.IsValid;
            }
        }

        /// <summary>
        /// Gets or sets the underlying license instance.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected QuaneniaLicense License
        {
            get { return this.license; }
            // The setter only stores the reference; Dispose later releases whichever license is
            // held at that time.
            set { this.license = value; }
        }

        /// <summary>
        /// Gets the owner object.
        /// </summary>
        protected internal object Owner
        {
            get { return this.owner; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Displays the license information window.
        /// </summary>
        public void ShowAboutWindow()
        {
            // Does nothing when no license has been assigned, so callers need no null check.
            if (this.license != null)
                this.license.AssemblyInfo.ShowLicenseWindow(this.license);
        }

        #endregion
    }
}
