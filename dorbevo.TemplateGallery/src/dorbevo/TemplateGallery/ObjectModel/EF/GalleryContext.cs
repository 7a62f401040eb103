namespace dorbevo.TemplateGallery.ObjectModel.EF
{
    #region Using Directives

    using System;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.Entity;

    #endregion Using Directives

    /// <summary>
    /// There are no comments for GalleryContext in the schema.
    /// </summary>
    public class GalleryContext : DbContext
    {
        /// <summary>
        /// Stays null when the default constructor is used; only read when the model is first
        /// built.
        /// </summary>
        private string _connectionStringName;

        /// <summary>
        /// The DbContext base fills these sets through the public virtual setters when the context
        /// is created.
        /// </summary>
        private DbSet<Gallery> Gallerys1;
        private DbSet<Template> Templates1;
        private DbSet<User> Users1;
        private DbSet<Category> Categorys1;
        private DbSet<File> Files1;
        private DbSet<Rating> Ratings1;
        private DbSet<Comment> Comments1;
        private DbSet<ZippedData> ZippedDatas1;

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            string dbSetInitializerConnection = _connectionStringName;

            // The initializer is registered from inside OnModelCreating, which EF runs once per
            // context type per app domain, so later instances reuse it. With the default
            // constructor the connection name is null here, and the migrator then targets the
            // default connection rather than this instance's database.
            var dbSetInitializer = dbSetInitializerConnection == null
                ? new MigrateDatabaseToLatestVersion<GalleryContext, Migrations.Configuration>()
                : new MigrateDatabaseToLatestVersion<GalleryContext, Migrations.Configuration>(dbSetInitializerConnection);
            Database.SetInitializer(dbSetInitializer);
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public GalleryContext()
        {
            // Both constructors apply the same settings; overriding this method changes them for
            // every instance.
            SetDefaultConfiguration();
        }

        /// <summary>
        /// Constructor that accepts a Connection String Name.
        /// </summary>
        public GalleryContext(string ConnectionStringName): base(ConnectionStringName)
        {
            // Must be stored before the model is built, since OnModelCreating reads it to point
            // the migration initializer at the same database.
            this._connectionStringName = ConnectionStringName;
            SetDefaultConfiguration();
        }

        /// <summary>
        /// Sets the default configuration by using the Default Configuration function.
        /// </summary>
        protected virtual void SetDefaultConfiguration()
        {
            this.Configuration.ValidateOnSaveEnabled = true;
            // With lazy loading and proxies off, navigation properties stay empty unless loaded
            // with Include or explicitly, and entities are plain instances.
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
            // With automatic detection off, edits to loaded entities are not seen unless
            // DetectChanges is called or the entry state is set before SaveChanges, otherwise they
            // are silently skipped.
            this.Configuration.AutoDetectChangesEnabled = false;
        }

        #region Conceptual Model
	    /// <summary>
	    /// There are no comments for Gallerys in the schema.
	    /// </summary>
        public virtual DbSet<Gallery> Gallerys
        {
            get
            {
                return this.Gallerys1;
            }
            set
            {
                this.Gallerys1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Templates in the schema.
	    /// </summary>
        public virtual DbSet<Template> Templates
        {
            get
            {
                return this.Templates1;
            }
            set
            {
                this.Templates1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Users in the schema.
	    /// </summary>
        public virtual DbSet<User> Users
        {
            get
            {
                return this.Users1;
            }
            set
            {
                this.Users1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Categorys in the schema.
	    /// </summary>
        public virtual DbSet<Category> Categorys
        {
            get
            {
                return this.Categorys1;
            }
            set
            {
                this.Categorys1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Files in the schema.
	    /// </summary>
        public virtual DbSet<File> Files
        {
            get
            {
                return this.Files1;
            }
            set
            {
                this.Files1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Ratings in the schema.
	    /// </summary>
        public virtual DbSet<Rating> Ratings
        {
            get
            {
                return this.Ratings1;
            }
            set
            {
                this.Ratings1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for Comments in the schema.
	    /// </summary>
        public virtual DbSet<Comment> Comments
        {
            get
            {
                return this.Comments1;
            }
            set
            {
                this.Comments1 = value;
            }
        }
	    /// <summary>
	    /// There are no comments for ZippedDatas in the schema.
	    /// </summary>
        public virtual DbSet<ZippedData> ZippedDatas
        {
            get
            {
                return this.ZippedDatas1;
            }
            set
            {
                this.ZippedDatas1 = value;
            }
        }
        #endregion
    }
}
