namespace Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The package's text resources (template texts). The resources file itself is not part of
    /// the project, so reading any of them throws <see cref="MissingManifestResourceException"/>.
    /// </summary>
    internal static class LocalizedResources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Resources.LocalizedResources", typeof(LocalizedResources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>The text of a new dependent template.</summary>
        internal static string dependent_tt
        {
            get { return ResourceManager.GetString("dependent_tt", CultureInfo.CurrentUICulture); }
        }

        /// <summary>The Visual Basic source of the MVC text template host.</summary>
        internal static string mvctexttemplatehost_4_0_vb
        {
            get { return ResourceManager.GetString("mvctexttemplatehost_4_0_vb", CultureInfo.CurrentUICulture); }
        }
    }
}
