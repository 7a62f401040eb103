using System.Data.Entity.Migrations;
using dorbevo.TemplateGallery.ObjectModel.EF;

namespace dorbevo.TemplateGallery.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<GalleryContext>
    {
        public Configuration()
        {
            // Model changes apply without explicit migration classes. Changes that would lose data
            // still stop unless AutomaticMigrationDataLossAllowed is set.
            AutomaticMigrationsEnabled = true;
        }
    }
}
