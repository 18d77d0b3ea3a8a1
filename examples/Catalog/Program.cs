/*
 * Command-line example that opens the catalogue file named by the first argument, creating and
 * seeding it when the factory's service is not connected. It then adds one new film under the
 * hierarchy's root, prints all products, and prints those matching the optional second argument.
 * The SQL Server Compact configuration must be set before the factory runs, since Entity Framework
 * accepts a code configuration only before its first use.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Text;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Repository.SqlCompact;
using SqlServerCompact;

namespace Catalog
{
    /// <summary>
    /// Opens (or creates) the catalogue FILE, adds one film under the root element and lists the
    /// products, and those that contain TEXT when it is given.
    /// Usage: Catalog FILE [TEXT]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only FILE is required; without it the run ends with exit code 2 before any database
            // is touched.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Catalog FILE [TEXT]");
                return 2;
            }

            // As a host's config file would: the provider that stands in for SQL Server Compact.
            DbConfiguration.SetConfiguration(new SqlCeConfiguration());

            var service = new SqlCePersistenceFactory().GetPersistenceService(args[0]);
            if (!service.IsConnected)
            {
                service.CreateDb(args[0], true);
            }

            // Single throws unless exactly one element has no parent; a freshly created file holds
            // just that root.
            var root = service.Hierarchy.GetAll().Single(element => element.Parent == null);
            // Films are daylight systems too, so each run numbers its film one higher: with three
            // daylight systems stored, this film becomes F-4, Window film 4.
            var number = service.DayLights.GetAll().Count() + 1;
            var film = new FilmSystem
            {
                InternalIdentifier = Guid.NewGuid(),
                Thickness = 0.2,
                Hierarchy = root,
                Geometry = new Geometry { MaxX = 2000, MaxY = 1500 },
                MarketingInfo = new MarketingInfo("F-" + number, "Window film " + number, "A clear film for glazing")
            };
            // InitMaterial adds the default transparent material to the geometry set above and
            // returns it, so the geometry must exist before this call.
            film.InitMaterial().Transmission = 0.8;
            film.MarketingInfo.Files.Add(new MarketingInfoFile
            {
                Name = "datasheet.pdf",
                FileType = FileType.Pdf,
                Content = Encoding.UTF8.GetBytes("Data sheet of window film " + number)
            });
            service.Films.Add(film);

            Console.WriteLine("Products in " + service.DbFilePath + ":");
            foreach (var product in service.ProductSearchRepository.GetAll())
            {
                Console.WriteLine("  " + product.ProductType + ": " + product);
            }

            if (args.Length > 1)
            {
                Console.WriteLine("Products with \"" + args[1] + "\":");
                foreach (var product in service.ProductSearchRepository.GetAllWithText(args[1]))
                {
                    Console.WriteLine("  " + product.ProductType + ": " + product);
                }
            }

            return 0;
        }
    }
}
