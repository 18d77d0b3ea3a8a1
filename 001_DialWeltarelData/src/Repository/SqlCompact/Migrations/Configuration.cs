/*
 * Code-first migration settings for WeltarelDbContext, plus seeding of the root product hierarchy
 * element.
 */
using System.Data.Entity.Migrations;
using Dial.Weltarel.Data.Repository.SqlCompact.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;


namespace Dial.Weltarel.Data.Repository.SqlCompact.Migrations
{
    public sealed class Configuration : DbMigrationsConfiguration<WeltarelDbContext>
    {
        public Configuration()
        {
            // Schema changes must come from explicit migrations; the data-loss flag only matters
            // if automatic migrations are switched on.
            AutomaticMigrationsEnabled = false;
            AutomaticMigrationDataLossAllowed = true;
        }

        protected override void Seed(WeltarelDbContext context)
        {
            HierarchyElement structure = new HierarchyElement("Product Hierarchy", "Product Hierarchy")
            {
                Id = 1,
            };

            // AddOrUpdate matches on the key Id 1, so repeated seeding updates the root element
            // instead of inserting a duplicate.
            context.Hierarchy.AddOrUpdate(structure);
            
            context.SaveChanges();
         }
    }
}
