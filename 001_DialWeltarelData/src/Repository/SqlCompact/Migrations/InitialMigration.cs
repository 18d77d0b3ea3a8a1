namespace Dial.Weltarel.Data.Repository.SqlCompact.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialMigration : DbMigration
    {
        public override void Up()
        {
            // Tables are created in an order where some foreign keys point at tables created
            // later, such as MarketingInfoFile pointing at MarketingInfo. The migration runner
            // applies the key constraints after all tables exist, so this order works as written.
            CreateTable(
                "dbo.MarketingInfoBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Data = c.Binary(),
                        FileName = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key is the pair (MarketingInfoBinaryId, MarketingInfoId), so one binary can be
            // attached once to each marketing info and reused across several. Deleting a
            // MarketingInfoBinary cascades to its MarketingInfoFile rows. Deleting a MarketingInfo
            // does not cascade, so its file rows must be removed first.
            CreateTable(
                "dbo.MarketingInfoFile",
                c => new
                    {
                        MarketingInfoBinaryId = c.Int(nullable: false),
                        MarketingInfoId = c.Int(nullable: false),
                        Description = c.String(maxLength: 4000),
                        Order = c.Int(nullable: false),
                        FromMonth = c.Int(nullable: false),
                        ToMonth = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.MarketingInfoBinaryId, t.MarketingInfoId })
                .ForeignKey("dbo.MarketingInfo", t => t.MarketingInfoId)
                .ForeignKey("dbo.MarketingInfoBinary", t => t.MarketingInfoBinaryId, cascadeDelete: true)
                .Index(t => t.MarketingInfoId)
                .Index(t => t.MarketingInfoBinaryId);
            
            CreateTable(
                "dbo.LanguageDependentObject",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Language = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Every system must belong to a HierarchyElement, and that key does not cascade. A
            // hierarchy element with systems under it cannot be deleted until those systems are
            // removed or moved. GeometryId is nullable here and is not constrained by a foreign
            // key from this table.
            CreateTable(
                "dbo.DayLightSystem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Guid = c.Guid(nullable: false),
                        HierarchyId = c.Int(nullable: false),
                        GeometryId = c.Int(),
                        Name = c.String(nullable: false, maxLength: 128),
                        PyrocloudID = c.Int(),
                        NumberOfDaysPerMonth = c.Double(),
                        Longitude = c.Double(),
                        Latitude = c.Double(),
                        DcToAcDeratingFactor = c.Double(),
                        GroundAlbedo = c.Double(),
                        TimeZoneOffset = c.Double(),
                        DaylightSavingShiftInHours = c.Double(),
                        Compass = c.Double(),
                        PlantSize = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.HierarchyElement", t => t.HierarchyId)
                .Index(t => t.HierarchyId);
            
            // The foreign key runs from Geometry.GeometryId to DayLightSystem.Id. Despite the
            // column name, each row points at its owning system, and one system can have several
            // geometry rows. Active is a required flag with no default, so inserts must set it.
            CreateTable(
                "dbo.Geometry",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GeometryId = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        _Gwp = c.Double(),
                        _Ggi = c.Double(),
                        _Upf = c.Double(),
                        _TcoC = c.Double(),
                        _TcoNs = c.Double(),
                        _TcdC = c.Double(),
                        _TcdNs = c.Double(),
                        _RefC = c.Double(),
                        _RefNs = c.Double(),
                        Landscaping = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DayLightSystem", t => t.GeometryId)
                .Index(t => t.GeometryId);
            
            CreateTable(
                "dbo.TranslatableContent",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TranslationDomain = c.Int(nullable: false),
                        Explanation = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // This has the same shape as MarketingInfoFile. Deleting the binary cascades, but
            // deleting the HierarchyElement does not, so file rows block removing an element until
            // they are deleted. FromMonth and ToMonth are plain ints with no range check in the
            // schema.
            CreateTable(
                "dbo.HierarchyFile",
                c => new
                    {
                        HierarchyFileBinaryId = c.Int(nullable: false),
                        HierarchyId = c.Int(nullable: false),
                        Description = c.String(maxLength: 4000),
                        Order = c.Int(nullable: false),
                        FromMonth = c.Int(nullable: false),
                        ToMonth = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.HierarchyFileBinaryId, t.HierarchyId })
                .ForeignKey("dbo.HierarchyFileBinary", t => t.HierarchyFileBinaryId, cascadeDelete: true)
                .ForeignKey("dbo.HierarchyElement", t => t.HierarchyId)
                .Index(t => t.HierarchyId)
                .Index(t => t.HierarchyFileBinaryId);
            
            CreateTable(
                "dbo.HierarchyFileBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Data = c.Binary(),
                        FileName = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // LayerId is not an identity column, and the key is (LayerId, DayLightSystemId).
            // Callers must pick LayerId themselves, and it only has to be unique within one
            // system. For example, systems 1 and 2 can both have a layer 1.
            CreateTable(
                "dbo.Layer",
                c => new
                    {
                        LayerId = c.Int(nullable: false),
                        DayLightSystemId = c.Int(nullable: false),
                        GeometryLayerId = c.Int(nullable: false),
                        Global_WorkingHeight = c.Double(nullable: false),
                    })
                .PrimaryKey(t => new { t.LayerId, t.DayLightSystemId })
                .ForeignKey("dbo.DayLightSystem", t => t.DayLightSystemId)
                .Index(t => t.DayLightSystemId);
            
            // The composite foreign key to Layer must list its columns in the same order as
            // Layer's primary key (LayerId, DayLightSystemId). Both foreign keys cascade, so
            // deleting either the layer or the binary removes the LayerFile row.
            CreateTable(
                "dbo.LayerFile",
                c => new
                    {
                        LayerFileBinaryId = c.Int(nullable: false),
                        Layer_LayerId = c.Int(nullable: false),
                        Layer_DayLightSystemId = c.Int(nullable: false),
                        Description = c.String(maxLength: 4000),
                        Order = c.Int(nullable: false),
                        FromMonth = c.Int(nullable: false),
                        ToMonth = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LayerFileBinaryId, t.Layer_LayerId, t.Layer_DayLightSystemId })
                .ForeignKey("dbo.Layer", t => new { t.Layer_LayerId, t.Layer_DayLightSystemId }, cascadeDelete: true)
                .ForeignKey("dbo.LayerFileBinary", t => t.LayerFileBinaryId, cascadeDelete: true)
                .Index(t => new { t.Layer_LayerId, t.Layer_DayLightSystemId })
                .Index(t => t.LayerFileBinaryId);
            
            CreateTable(
                "dbo.LayerFileBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Data = c.Binary(),
                        FileName = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Culture is stored as an int, not a culture name. The schema does not stop several
            // translations for the same content and culture.
            CreateTable(
                "dbo.Translation",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TranslatableContentId = c.Int(nullable: false),
                        Culture = c.Int(nullable: false),
                        Text = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TranslatableContent", t => t.TranslatableContentId)
                .Index(t => t.TranslatableContentId);
            
            // This is the join table for the many-to-many link between TranslatableContent and
            // LanguageDependentObject. Its composite key prevents the same pair from being stored
            // twice. Neither key cascades, so links must be removed before either side is deleted.
            CreateTable(
                "dbo.TranslatableContentLanguageDependentObject",
                c => new
                    {
                        TranslatableContent_Id = c.Int(nullable: false),
                        LanguageDependentObject_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TranslatableContent_Id, t.LanguageDependentObject_Id })
                .ForeignKey("dbo.TranslatableContent", t => t.TranslatableContent_Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.LanguageDependentObject_Id)
                .Index(t => t.TranslatableContent_Id)
                .Index(t => t.LanguageDependentObject_Id);
            
            // Id is not an identity here. It is both the primary key and a foreign key to
            // LanguageDependentObject.Id, so a LanguageDependentObject row with the same Id must
            // be inserted first. This table shares its key with that base row, and the same
            // one-to-one pattern is used by HierarchyElement, LayerMaterial and MarketingInfo.
            CreateTable(
                "dbo.GeometryMaterial",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        GeometryId = c.Int(nullable: false),
                        ComponentId = c.Int(nullable: false),
                        MaterialId = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        Tco = c.Double(nullable: false),
                        Tcd = c.Double(nullable: false),
                        Ref = c.Double(nullable: false),
                        R = c.Double(nullable: false),
                        Augm = c.Double(nullable: false),
                        Eqmo = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.Geometry", t => t.GeometryId)
                .Index(t => t.Id)
                .Index(t => t.GeometryId);
            
            // This table references itself through ParentId. A null ParentId marks a root. The
            // schema does not prevent cycles, and because the key does not cascade, a parent
            // cannot be deleted while it still has children.
            CreateTable(
                "dbo.HierarchyElement",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ParentId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.HierarchyElement", t => t.ParentId)
                .Index(t => t.Id)
                .Index(t => t.ParentId);
            
            // The foreign key (LayerId, DayLightSystemId) must match an existing Layer pair. A
            // material cannot point at a layer belonging to a different system than the one named
            // in DayLightSystemId.
            CreateTable(
                "dbo.LayerMaterial",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LayerId = c.Int(nullable: false),
                        DayLightSystemId = c.Int(nullable: false),
                        ComponentId = c.Int(nullable: false),
                        MaterialId = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        Tco = c.Double(nullable: false),
                        Tcd = c.Double(nullable: false),
                        Ref = c.Double(nullable: false),
                        R = c.Double(nullable: false),
                        Augm = c.Double(nullable: false),
                        Eqmo = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Layer", t => new { t.LayerId, t.DayLightSystemId })
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .Index(t => t.Id)
                .Index(t => new { t.LayerId, t.DayLightSystemId });
            
            // DayLightSystemId is nullable, so marketing info can exist without a system. The
            // schema does not enforce that ValidFrom is earlier than ValidTo. Id is shared with
            // LanguageDependentObject, like the other derived tables.
            CreateTable(
                "dbo.MarketingInfo",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        DayLightSystemId = c.Int(),
                        ValidFrom = c.DateTime(nullable: false),
                        ValidTo = c.DateTime(nullable: false),
                        InputForCreatorLabel = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.DayLightSystem", t => t.DayLightSystemId)
                .Index(t => t.Id)
                .Index(t => t.DayLightSystemId);
            
        }
        
        /// <summary>
        /// Reverses Up. All foreign keys are dropped first, then indexes, then tables. Once no
        /// constraint is left, the order of the DropTable calls no longer matters. Keep that
        /// three-phase shape if a table or key is added, because dropping a table that a live
        /// foreign key still points at fails.
        /// </summary>
        public override void Down()
        {
            // Each DropForeignKey must name the same table, columns and principal table that Up
            // used. Otherwise the generated constraint name does not match and the drop fails.
            DropForeignKey("dbo.MarketingInfo", "DayLightSystemId", "dbo.DayLightSystem");
            DropForeignKey("dbo.MarketingInfo", "Id", "dbo.LanguageDependentObject");
            DropForeignKey("dbo.LayerMaterial", new[] { "LayerId", "DayLightSystemId" }, "dbo.Layer");
            DropForeignKey("dbo.LayerMaterial", "Id", "dbo.LanguageDependentObject");
            DropForeignKey("dbo.HierarchyElement", "ParentId", "dbo.HierarchyElement");
            DropForeignKey("dbo.HierarchyElement", "Id", "dbo.LanguageDependentObject");
            DropForeignKey("dbo.GeometryMaterial", "GeometryId", "dbo.Geometry");
            DropForeignKey("dbo.GeometryMaterial", "Id", "dbo.LanguageDependentObject");
            DropForeignKey("dbo.MarketingInfoFile", "MarketingInfoBinaryId", "dbo.MarketingInfoBinary");
            DropForeignKey("dbo.MarketingInfoFile", "MarketingInfoId", "dbo.MarketingInfo");
            DropForeignKey("dbo.Translation", "TranslatableContentId", "dbo.TranslatableContent");
            DropForeignKey("dbo.TranslatableContentLanguageDependentObject", "LanguageDependentObject_Id", "dbo.LanguageDependentObject");
            DropForeignKey("dbo.TranslatableContentLanguageDependentObject", "TranslatableContent_Id", "dbo.TranslatableContent");
            DropForeignKey("dbo.LayerFile", new[] { "Layer_LayerId", "Layer_DayLightSystemId" }, "dbo.Layer");
            DropForeignKey("dbo.LayerFile", "LayerFileBinaryId", "dbo.LayerFileBinary");
            DropForeignKey("dbo.Layer", "DayLightSystemId", "dbo.DayLightSystem");
            DropForeignKey("dbo.HierarchyFile", "HierarchyId", "dbo.HierarchyElement");
            DropForeignKey("dbo.HierarchyFile", "HierarchyFileBinaryId", "dbo.HierarchyFileBinary");
            DropForeignKey("dbo.DayLightSystem", "HierarchyId", "dbo.HierarchyElement");
            DropForeignKey("dbo.Geometry", "GeometryId", "dbo.DayLightSystem");
            DropIndex("dbo.MarketingInfo", new[] { "DayLightSystemId" });
            DropIndex("dbo.MarketingInfo", new[] { "Id" });
            DropIndex("dbo.LayerMaterial", new[] { "LayerId", "DayLightSystemId" });
            DropIndex("dbo.LayerMaterial", new[] { "Id" });
            DropIndex("dbo.HierarchyElement", new[] { "ParentId" });
            DropIndex("dbo.HierarchyElement", new[] { "Id" });
            DropIndex("dbo.GeometryMaterial", new[] { "GeometryId" });
            DropIndex("dbo.GeometryMaterial", new[] { "Id" });
            DropIndex("dbo.TranslatableContentLanguageDependentObject", new[] { "LanguageDependentObject_Id" });
            DropIndex("dbo.TranslatableContentLanguageDependentObject", new[] { "TranslatableContent_Id" });
            DropIndex("dbo.Translation", new[] { "TranslatableContentId" });
            DropIndex("dbo.LayerFile", new[] { "Layer_LayerId", "Layer_DayLightSystemId" });
            DropIndex("dbo.LayerFile", new[] { "LayerFileBinaryId" });
            DropIndex("dbo.Layer", new[] { "DayLightSystemId" });
            DropIndex("dbo.HierarchyFile", new[] { "HierarchyFileBinaryId" });
            DropIndex("dbo.HierarchyFile", new[] { "HierarchyId" });
            DropIndex("dbo.Geometry", new[] { "GeometryId" });
            DropIndex("dbo.DayLightSystem", new[] { "HierarchyId" });
            DropIndex("dbo.MarketingInfoFile", new[] { "MarketingInfoBinaryId" });
            DropIndex("dbo.MarketingInfoFile", new[] { "MarketingInfoId" });
            DropTable("dbo.MarketingInfo");
            DropTable("dbo.LayerMaterial");
            DropTable("dbo.HierarchyElement");
            DropTable("dbo.GeometryMaterial");
            DropTable("dbo.TranslatableContentLanguageDependentObject");
            DropTable("dbo.Translation");
            DropTable("dbo.LayerFileBinary");
            DropTable("dbo.LayerFile");
            DropTable("dbo.Layer");
            DropTable("dbo.HierarchyFileBinary");
            DropTable("dbo.HierarchyFile");
            DropTable("dbo.TranslatableContent");
            DropTable("dbo.Geometry");
            DropTable("dbo.DayLightSystem");
            DropTable("dbo.LanguageDependentObject");
            DropTable("dbo.MarketingInfoFile");
            DropTable("dbo.MarketingInfoBinary");
        }
    }
}
