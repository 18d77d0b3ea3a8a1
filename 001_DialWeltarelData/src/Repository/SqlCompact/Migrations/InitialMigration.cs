/*
 * Creates and removes the initial database schema through Entity Framework 6 code-first
 * migrations: Up builds seventeen tables with their keys and indexes, and Down drops them again.
 * The other part of this partial class supplies the migration id, a null source model and a target
 * model read from the embedded resource entry named Target, which Entity Framework uses to track
 * and compare this step. GeometryMaterial, HierarchyElement, LayerMaterial and MarketingInfo take
 * their primary key from LanguageDependentObject rather than generating their own. Deleting a
 * DayLightSystem cascades through Geometry, Layer and MarketingInfo and the rows below them, while
 * keys into HierarchyElement, MarketingInfo and LanguageDependentObject do not cascade.
 */
namespace Dial.Weltarel.Data.Repository.SqlCompact.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialMigration : DbMigration
    {
        /// <summary>
        /// Each CreateTable call declares its columns through the builder c, then chains the
        /// primary key, foreign keys and indexes. A foreign key given without cascadeDelete does
        /// not cascade, so a referenced row cannot be deleted while dependents still point at it.
        /// Every foreign key here has a matching index on the same column set. Identity columns are
        /// filled by the database, so inserts do not supply them.
        /// </summary>
        public override void Up()
        {
            // Holds raw file bytes for MarketingInfoFile rows. Content may be null, and nothing in
            // the schema makes Md5Hash unique, so two rows can hold identical content. Every
            // string column without another limit is capped at 4000 characters, as Md5Hash is
            // here.
            CreateTable(
                "dbo.MarketingInfoBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Content = c.Binary(),
                        Md5Hash = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key is the pair (Id, MarketingInfoId). Deleting a MarketingInfoBinary cascades to
            // its MarketingInfoFile rows. Deleting a MarketingInfo does not cascade, so its file
            // rows must be removed first.
            CreateTable(
                "dbo.MarketingInfoFile",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        MarketingInfoId = c.Int(nullable: false),
                        Name = c.String(maxLength: 4000),
                        FileType = c.Int(nullable: false),
                        SortNo = c.Int(nullable: false),
                        MarketingInfoBinaryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.MarketingInfoId })
                .ForeignKey("dbo.MarketingInfo", t => t.MarketingInfoId)
                .ForeignKey("dbo.MarketingInfoBinary", t => t.MarketingInfoBinaryId, cascadeDelete: true)
                .Index(t => t.MarketingInfoId)
                .Index(t => t.MarketingInfoBinaryId);
            
            // Base table for the shared-key tables further down. A GeometryMaterial,
            // HierarchyElement, LayerMaterial or MarketingInfo row reuses the Id of a row here
            // instead of generating one, so the LanguageDependentObject row must be inserted
            // first. Type is a free string, and the join table below links these rows to
            // translatable texts.
            CreateTable(
                "dbo.LanguageDependentObject",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // All product types share this table, told apart by Discriminator. A system may belong
            // to a HierarchyElement, and that key does not cascade. A hierarchy element with
            // systems under it cannot be deleted until those systems are removed or moved.
            CreateTable(
                "dbo.DayLightSystem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        InternalIdentifier = c.Guid(nullable: false),
                        HierarchyId = c.Int(),
                        MountingPlace = c.Int(nullable: false),
                        FixPoint = c.Int(),
                        Thickness = c.Double(),
                        Thickness1 = c.Double(),
                        Thickness2 = c.Double(),
                        MeanSproutFactor = c.Double(),
                        CurbAttachHeight = c.Double(),
                        CurbTiltAngle = c.Double(),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.HierarchyElement", t => t.HierarchyId)
                .Index(t => t.HierarchyId);
            
            // The foreign key runs from Geometry.GeometryId to DayLightSystem.Id. Despite the
            // column name, each row points at its owning system, and deleting the system deletes
            // its geometry.
            CreateTable(
                "dbo.Geometry",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GeometryType = c.Int(nullable: false),
                        IsAdjustable = c.Boolean(nullable: false),
                        MinX = c.Double(),
                        MaxX = c.Double(),
                        MinY = c.Double(),
                        MaxY = c.Double(),
                        StepX = c.Double(),
                        StepY = c.Double(),
                        MaxSurface = c.Double(),
                        Rise = c.Double(),
                        GeometryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DayLightSystem", t => t.GeometryId, cascadeDelete: true)
                .Index(t => t.GeometryId);
            
            // A text with an int Type and content of its own. Per-language versions live in
            // Translation, and objects reach it through the
            // TranslatableContentLanguageDependentObject join table. Deleting a row here cascades
            // into both of those tables.
            CreateTable(
                "dbo.TranslatableContent",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        Content = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // This has the same shape as MarketingInfoFile. Deleting the binary cascades, but
            // deleting the HierarchyElement does not, so file rows block removing an element until
            // they are deleted.
            CreateTable(
                "dbo.HierarchyFile",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HierarchyId = c.Int(nullable: false),
                        Name = c.String(maxLength: 4000),
                        FileType = c.Int(nullable: false),
                        SortNo = c.Int(nullable: false),
                        HierarchyFileBinaryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.HierarchyId })
                .ForeignKey("dbo.HierarchyFileBinary", t => t.HierarchyFileBinaryId, cascadeDelete: true)
                .ForeignKey("dbo.HierarchyElement", t => t.HierarchyId)
                .Index(t => t.HierarchyId)
                .Index(t => t.HierarchyFileBinaryId);
            
            // Byte store for HierarchyFile, with the same shape as MarketingInfoBinary.
            // HierarchyFile's key to this table cascades, and nothing makes HierarchyFileBinaryId
            // unique. Deleting one binary row therefore removes every HierarchyFile row that uses
            // it, even rows that sit under different hierarchy elements.
            CreateTable(
                "dbo.HierarchyFileBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Content = c.Binary(),
                        Md5Hash = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key is (Id, DayLightSystemId); Id is an identity column. Deleting the system
            // deletes its layers.
            CreateTable(
                "dbo.Layer",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DayLightSystemId = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        LayerGap = c.Double(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.DayLightSystemId })
                .ForeignKey("dbo.DayLightSystem", t => t.DayLightSystemId, cascadeDelete: true)
                .Index(t => t.DayLightSystemId);
            
            // The composite foreign key to Layer must list its columns in the same order as
            // Layer's primary key (Id, DayLightSystemId). Both foreign keys cascade, so
            // deleting either the layer or the binary removes the LayerFile row.
            CreateTable(
                "dbo.LayerFile",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LayerId = c.Int(nullable: false),
                        DayLightSystemId = c.Int(nullable: false),
                        Name = c.String(maxLength: 4000),
                        FileType = c.Int(nullable: false),
                        SortNo = c.Int(nullable: false),
                        LayerFileBinaryId = c.Int(nullable: false),
                        Layer_Id = c.Int(nullable: false),
                        Layer_DayLightSystemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.LayerId, t.DayLightSystemId })
                .ForeignKey("dbo.LayerFileBinary", t => t.LayerFileBinaryId, cascadeDelete: true)
                .ForeignKey("dbo.Layer", t => new { t.Layer_Id, t.Layer_DayLightSystemId }, cascadeDelete: true)
                .Index(t => t.LayerFileBinaryId)
                .Index(t => new { t.Layer_Id, t.Layer_DayLightSystemId });
            
            // Unlike the other binary tables, this one also stores DayLightSystemId, LayerId and
            // LayerFileId. No foreign key or index covers these three columns, so the database
            // does not check them against Layer or LayerFile. Only LayerFile.LayerFileBinaryId is
            // enforced, and deleting a binary row cascades to the LayerFile rows that name it.
            CreateTable(
                "dbo.LayerFileBinary",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DayLightSystemId = c.Int(nullable: false),
                        LayerId = c.Int(nullable: false),
                        LayerFileId = c.Int(nullable: false),
                        Content = c.Binary(),
                        Md5Hash = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // The language is stored as an int Lcid, not a culture name. The schema does not stop
            // several translations for the same content and language.
            CreateTable(
                "dbo.Translation",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TranslatableContentId = c.Int(nullable: false),
                        Lcid = c.Int(nullable: false),
                        Content = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TranslatableContent", t => t.TranslatableContentId, cascadeDelete: true)
                .Index(t => t.TranslatableContentId);
            
            // This is the join table for the many-to-many link between TranslatableContent and
            // LanguageDependentObject. Its composite key prevents the same pair from being stored
            // twice. Both keys cascade, so deleting either side removes its links.
            CreateTable(
                "dbo.TranslatableContentLanguageDependentObject",
                c => new
                    {
                        TranslatableContent_Id = c.Int(nullable: false),
                        LanguageDependentObject_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TranslatableContent_Id, t.LanguageDependentObject_Id })
                .ForeignKey("dbo.TranslatableContent", t => t.TranslatableContent_Id, cascadeDelete: true)
                .ForeignKey("dbo.LanguageDependentObject", t => t.LanguageDependentObject_Id, cascadeDelete: true)
                .Index(t => t.TranslatableContent_Id)
                .Index(t => t.LanguageDependentObject_Id);
            
            // Id is not an identity here. It is both the primary key and a non-cascading foreign
            // key to LanguageDependentObject, so a LanguageDependentObject row cannot be deleted
            // while its material exists. The chain DayLightSystem to Geometry to GeometryMaterial
            // cascades at every step, so deleting a system also removes its geometry materials.
            // The colour and optical values are required doubles, and the schema gives them no
            // range check.
            CreateTable(
                "dbo.GeometryMaterial",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        GeometryId = c.Int(nullable: false),
                        MaterialAssignment = c.Int(nullable: false),
                        MaterialType = c.Int(nullable: false),
                        HasAlpha = c.Boolean(nullable: false),
                        Transmission = c.Double(nullable: false),
                        ColorR = c.Double(nullable: false),
                        ColorG = c.Double(nullable: false),
                        ColorB = c.Double(nullable: false),
                        Reflection = c.Double(nullable: false),
                        Mirroring = c.Double(nullable: false),
                        RefractiveIndex = c.Double(nullable: false),
                        Shininess = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.Geometry", t => t.GeometryId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.GeometryId);
            
            // Shares its Id with LanguageDependentObject, like the material tables. ParentId forms
            // a tree in which a null ParentId marks a root. The self-reference does not cascade,
            // so a parent cannot be deleted while any child still points to it. A subtree must
            // therefore be removed from the leaves upward, or its children moved to another parent
            // first.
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
            
            // The foreign key (Layer_Id, Layer_DayLightSystemId) must match an existing Layer pair.
            // Deleting the layer deletes its material.
            CreateTable(
                "dbo.LayerMaterial",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Layer_Id = c.Int(nullable: false),
                        Layer_DayLightSystemId = c.Int(nullable: false),
                        DayLightSystemId = c.Int(nullable: false),
                        MaterialAssignment = c.Int(nullable: false),
                        MaterialType = c.Int(nullable: false),
                        HasAlpha = c.Boolean(nullable: false),
                        Transmission = c.Double(nullable: false),
                        ColorR = c.Double(nullable: false),
                        ColorG = c.Double(nullable: false),
                        ColorB = c.Double(nullable: false),
                        Reflection = c.Double(nullable: false),
                        Mirroring = c.Double(nullable: false),
                        RefractiveIndex = c.Double(nullable: false),
                        Shininess = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.Layer", t => new { t.Layer_Id, t.Layer_DayLightSystemId }, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => new { t.Layer_Id, t.Layer_DayLightSystemId });
            
            // DayLightSystemId is nullable, so marketing info can exist without a system. Id is
            // shared with LanguageDependentObject, like the other derived tables.
            CreateTable(
                "dbo.MarketingInfo",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        DayLightSystemId = c.Int(),
                        CreatedOn = c.DateTime(nullable: false),
                        LastUpdate = c.DateTime(nullable: false),
                        Manufacturer = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LanguageDependentObject", t => t.Id)
                .ForeignKey("dbo.DayLightSystem", t => t.DayLightSystemId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.DayLightSystemId);
            
        }
        
        /// <summary>
        /// Undoes Up in three passes. The first drops all twenty foreign keys, the second all
        /// twenty indexes, and the third all seventeen tables, in exactly the reverse of their
        /// creation order. Because every constraint is gone before any table is dropped, no drop is
        /// held up by another table that still references it.
        /// </summary>
        public override void Down()
        {
            // Each call must name the same dependent table, column list and principal table that
            // Up used for that key, so that the same constraint is found and removed.
            DropForeignKey("dbo.MarketingInfo", "DayLightSystemId", "dbo.DayLightSystem");
            DropForeignKey("dbo.MarketingInfo", "Id", "dbo.LanguageDependentObject");
            // A composite key is named by both of its columns, in the same order that Up used for
            // it.
            DropForeignKey("dbo.LayerMaterial", new[] { "Layer_Id", "Layer_DayLightSystemId" }, "dbo.Layer");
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
            DropForeignKey("dbo.LayerFile", new[] { "Layer_Id", "Layer_DayLightSystemId" }, "dbo.Layer");
            DropForeignKey("dbo.LayerFile", "LayerFileBinaryId", "dbo.LayerFileBinary");
            DropForeignKey("dbo.Layer", "DayLightSystemId", "dbo.DayLightSystem");
            DropForeignKey("dbo.HierarchyFile", "HierarchyId", "dbo.HierarchyElement");
            DropForeignKey("dbo.HierarchyFile", "HierarchyFileBinaryId", "dbo.HierarchyFileBinary");
            // Removing this key lets HierarchyElement be dropped before DayLightSystem in the
            // table pass, even though DayLightSystem rows point to it.
            DropForeignKey("dbo.DayLightSystem", "HierarchyId", "dbo.HierarchyElement");
            // This is the last constraint removed, so after this line no foreign key is left
            // between the tables of this schema.
            DropForeignKey("dbo.Geometry", "GeometryId", "dbo.DayLightSystem");
            // Index pass: each index created in Up is dropped by its table and column list, and
            // the composite Layer indexes are given as the same two-column sets.
            DropIndex("dbo.MarketingInfo", new[] { "DayLightSystemId" });
            DropIndex("dbo.MarketingInfo", new[] { "Id" });
            DropIndex("dbo.LayerMaterial", new[] { "Layer_Id", "Layer_DayLightSystemId" });
            DropIndex("dbo.LayerMaterial", new[] { "Id" });
            DropIndex("dbo.HierarchyElement", new[] { "ParentId" });
            DropIndex("dbo.HierarchyElement", new[] { "Id" });
            DropIndex("dbo.GeometryMaterial", new[] { "GeometryId" });
            DropIndex("dbo.GeometryMaterial", new[] { "Id" });
            DropIndex("dbo.TranslatableContentLanguageDependentObject", new[] { "LanguageDependentObject_Id" });
            DropIndex("dbo.TranslatableContentLanguageDependentObject", new[] { "TranslatableContent_Id" });
            DropIndex("dbo.Translation", new[] { "TranslatableContentId" });
            DropIndex("dbo.LayerFile", new[] { "Layer_Id", "Layer_DayLightSystemId" });
            DropIndex("dbo.LayerFile", new[] { "LayerFileBinaryId" });
            DropIndex("dbo.Layer", new[] { "DayLightSystemId" });
            DropIndex("dbo.HierarchyFile", new[] { "HierarchyFileBinaryId" });
            DropIndex("dbo.HierarchyFile", new[] { "HierarchyId" });
            DropIndex("dbo.Geometry", new[] { "GeometryId" });
            DropIndex("dbo.DayLightSystem", new[] { "HierarchyId" });
            DropIndex("dbo.MarketingInfoFile", new[] { "MarketingInfoBinaryId" });
            DropIndex("dbo.MarketingInfoFile", new[] { "MarketingInfoId" });
            // Tables are dropped in the reverse of Up's creation order, starting with
            // MarketingInfo because it was the last one created.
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
            // LanguageDependentObject can go at this point because the four shared-key tables and
            // the join table that referenced it have already been dropped.
            DropTable("dbo.LanguageDependentObject");
            // MarketingInfoFile is dropped after MarketingInfo, even though it points at
            // MarketingInfo. This works only because its key to MarketingInfo was removed in the
            // first pass.
            DropTable("dbo.MarketingInfoFile");
            // MarketingInfoBinary is dropped last, mirroring its place as the first table created
            // in Up.
            DropTable("dbo.MarketingInfoBinary");
        }
    }
}
