/*
 * Builds the first SQLite schema for DataContext as an EF Core migration. Up creates fourteen
 * tables, each keyed on an autoincrementing long Id. Five of them form a cascade-deleting
 * hierarchy under tFlatCarOverall2: regions hold parts, and damage groups hold damages, while
 * damage and part rows can also nest under rows of their own table. Down drops each table that
 * holds a foreign key before the table it points at. BuildTargetModel restates the same columns,
 * keys, indexes and relationships as an EF model, naming entity types by string, and its names and
 * nullability have to agree with what Up creates.
 */
using System;
using MoDel.DataLayer.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MoDel.DataLayer.Migrations
{
    /// <summary>
    /// The first migration of DataContext. Its id orders it before VehicleAndDocumentEncryption,
    /// so a new database gets these tables before any later migration alters them.
    /// </summary>
    [DbContext(typeof(DataContext))]
    [Migration("20191208200000_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Creates every table, key, index and foreign key that BuildTargetModel below describes,
        /// on an empty database. Tables without foreign keys come first, then the ones that point
        /// at them, in the reverse of the order Down drops them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Sqlite:Autoincrement annotation makes the key an AUTOINCREMENT rowid. SQLite
            // then never hands out an id freed by a delete: if ids 1 to 3 exist and 3 is deleted,
            // the next insert still gets 4. Every table in Up declares its Id this way.
            migrationBuilder.CreateTable(
                name: "tAppInstance",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Created = table.Column<DateTime>(nullable: false),
                    Guid = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    // The key is the single Id column. Every other table in this migration uses
                    // the same pattern, with the name PK_ followed by the table name.
                    table.PrimaryKey("PK_tAppInstance", x => x.Id);
                });

            // VehicleId is a plain non-null long with an index but no foreign key. The database
            // therefore never checks it against tVehicle2, and deleting a vehicle leaves its
            // groups in place. DocumentGuids is one nullable text column, so the database sees a
            // single string and cannot index anything inside it.
            migrationBuilder.CreateTable(
                name: "tDocumentGroup",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DocumentGuids = table.Column<string>(nullable: true),
                    IsSubmitted = table.Column<bool>(nullable: false),
                    IsVehicleFinished = table.Column<bool>(nullable: false),
                    VehicleId = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDocumentGroup", x => x.Id);
                });

            // FormId, ProfileId, ParentDocumentId and VehicleId are non-null longs without foreign
            // keys. A row always has a value in each, and an entity that leaves one unset is
            // stored with the C# default of 0. EncryptedDataSet is the only byte array column
            // here. The three DateTime columns that are nullable stay NULL until set.
            migrationBuilder.CreateTable(
                name: "tDocumentModel",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AuctionHouseEmail = table.Column<string>(nullable: true),
                    CustomerEmail = table.Column<string>(nullable: true),
                    CustomerEmailCC = table.Column<string>(nullable: true),
                    DeliveryDriverName = table.Column<string>(nullable: true),
                    EncryptedDataSet = table.Column<byte[]>(nullable: true),
                    FillingFinished = table.Column<DateTime>(nullable: true),
                    FillingStarted = table.Column<DateTime>(nullable: true),
                    FlatCars = table.Column<string>(nullable: true),
                    FormId = table.Column<long>(nullable: false),
                    Guid = table.Column<Guid>(nullable: false),
                    IsMandatory = table.Column<bool>(nullable: false),
                    IsRejected = table.Column<bool>(nullable: false),
                    NestedPictures = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    NotesHistory = table.Column<string>(nullable: true),
                    ParentDocumentId = table.Column<long>(nullable: false),
                    Pictures = table.Column<string>(nullable: true),
                    ProfileId = table.Column<long>(nullable: false),
                    SecurityKey = table.Column<string>(nullable: true),
                    Sequence = table.Column<int>(nullable: false),
                    SigningCount = table.Column<int>(nullable: false),
                    Status = table.Column<int>(nullable: false),
                    SubmitStatus = table.Column<int>(nullable: false),
                    SubmittedAt = table.Column<DateTime>(nullable: true),
                    UserName = table.Column<string>(nullable: true),
                    UserPhone = table.Column<string>(nullable: true),
                    VehicleId = table.Column<long>(nullable: false),
                    VehicleUid = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDocumentModel", x => x.Id);
                });

            // Name carries a 256 length and Telephone is marked non-Unicode. SQLite itself does
            // not enforce a declared text length, so a longer name is still stored.
            migrationBuilder.CreateTable(
                name: "tDriver",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    LoginDate = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    Telephone = table.Column<string>(unicode: false, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDriver", x => x.Id);
                });

            // This is the root of the flat car hierarchy and holds no foreign keys. Both
            // tDamageGroup2 and tFlatCarRegion2 point at it, so it must exist before either is
            // created. The image and the mask each carry their own Guid, Hash, HashKey and Key
            // text columns, and all of them are nullable.
            migrationBuilder.CreateTable(
                name: "tFlatCarOverall2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ImageGuid = table.Column<string>(nullable: true),
                    ImageHash = table.Column<string>(nullable: true),
                    ImageHashKey = table.Column<string>(nullable: true),
                    ImageKey = table.Column<string>(nullable: true),
                    ImageMaskName = table.Column<string>(nullable: true),
                    ImageName = table.Column<string>(nullable: true),
                    MaskGuid = table.Column<string>(nullable: true),
                    MaskHash = table.Column<string>(nullable: true),
                    MaskHashKey = table.Column<string>(nullable: true),
                    MaskKey = table.Column<string>(nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    TranslationKey = table.Column<string>(nullable: true),
                    Type = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tFlatCarOverall2", x => x.Id);
                });

            // VehicleUid ties a selector group to a vehicle by Guid rather than by Id, with no
            // foreign key. The unique index created further down keeps at most one group per
            // vehicle and selector name.
            migrationBuilder.CreateTable(
                name: "tFlatCarSelectorGroup",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SelectorName = table.Column<string>(nullable: true),
                    Selectors = table.Column<string>(nullable: true),
                    VehicleUid = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tFlatCarSelectorGroup", x => x.Id);
                });

            // Code is the only NOT NULL text column here, limited to 64 characters and
            // non-Unicode. An insert without a code fails at the database instead of storing NULL.
            // Sections is one nullable text column.
            migrationBuilder.CreateTable(
                name: "tForm2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ArePicturesReadonly = table.Column<bool>(nullable: false),
                    Code = table.Column<string>(unicode: false, maxLength: 64, nullable: false),
                    IsEmbedded = table.Column<bool>(nullable: false),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    Sections = table.Column<string>(nullable: true),
                    SortOrder = table.Column<int>(nullable: false),
                    TypeName = table.Column<string>(nullable: true),
                    VersionCode = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tForm2", x => x.Id);
                });

            // Every column except Id is nullable. A row with no LastUpdate stores NULL, and in an
            // ascending SQLite sort such rows come before any dated row.
            migrationBuilder.CreateTable(
                name: "tMobileLocaleEntry",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Key = table.Column<string>(nullable: true),
                    Language = table.Column<string>(nullable: true),
                    LastUpdate = table.Column<DateTime>(nullable: true),
                    Section = table.Column<string>(nullable: true),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tMobileLocaleEntry", x => x.Id);
                });

            // DeviceType is a required int, while ProfileSource is nullable and may be absent.
            // FormIds is plain text with no link to tForm2.
            migrationBuilder.CreateTable(
                name: "tProfile2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AllFormsRequired = table.Column<bool>(nullable: false),
                    DeviceType = table.Column<int>(nullable: false),
                    FormIds = table.Column<string>(nullable: true),
                    ImmediatelyUpload = table.Column<bool>(nullable: false),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    ProfileSource = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tProfile2", x => x.Id);
                });

            // Code is required, limited to 64 characters and non-Unicode, and UniqueId is a
            // required Guid that a unique index covers further down. ProfileId is a nullable long
            // with no foreign key, so a vehicle can have no profile or an id that matches no
            // tProfile2 row. Most other columns are nullable text, and the booleans and
            // VehicleType are required.
            migrationBuilder.CreateTable(
                name: "tVehicle2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AuctionName = table.Column<string>(nullable: true),
                    Code = table.Column<string>(unicode: false, maxLength: 64, nullable: false),
                    CollectionAddress = table.Column<string>(nullable: true),
                    CollectionAddress2 = table.Column<string>(nullable: true),
                    CollectionCounty = table.Column<string>(nullable: true),
                    CollectionEmail = table.Column<string>(nullable: true),
                    CollectionFullName = table.Column<string>(nullable: true),
                    CollectionName = table.Column<string>(nullable: true),
                    CollectionPostcode = table.Column<string>(nullable: true),
                    CollectionTelephone = table.Column<string>(nullable: true),
                    CollectionTown = table.Column<string>(nullable: true),
                    Color = table.Column<string>(nullable: true),
                    CopyDamages = table.Column<bool>(nullable: false),
                    CopyData = table.Column<bool>(nullable: false),
                    DateRequired = table.Column<DateTime>(nullable: true),
                    DealerName = table.Column<string>(nullable: true),
                    DefaultCCEmail = table.Column<string>(nullable: true),
                    DeliveryDriverAddressLine1 = table.Column<string>(nullable: true),
                    DeliveryDriverAddressLine2 = table.Column<string>(nullable: true),
                    DeliveryDriverCounty = table.Column<string>(nullable: true),
                    DeliveryDriverEmail = table.Column<string>(nullable: true),
                    DeliveryDriverFax = table.Column<string>(nullable: true),
                    DeliveryDriverFirstName = table.Column<string>(nullable: true),
                    DeliveryDriverLastName = table.Column<string>(nullable: true),
                    DeliveryDriverPostCode = table.Column<string>(nullable: true),
                    DeliveryDriverTelephone = table.Column<string>(nullable: true),
                    DeliveryDriverTown = table.Column<string>(nullable: true),
                    DeliveryFullName = table.Column<string>(nullable: true),
                    DeliveryTransactionAddressLine1 = table.Column<string>(nullable: true),
                    DeliveryTransactionAddressLine2 = table.Column<string>(nullable: true),
                    DeliveryTransactionCounty = table.Column<string>(nullable: true),
                    DeliveryTransactionDate = table.Column<DateTime>(nullable: true),
                    DeliveryTransactionIsTimeAssigned = table.Column<bool>(nullable: false),
                    DeliveryTransactionPostCode = table.Column<string>(nullable: true),
                    DeliveryTransactionSpecialInstructions = table.Column<string>(nullable: true),
                    DeliveryTransactionTown = table.Column<string>(nullable: true),
                    DriverEmail = table.Column<string>(nullable: true),
                    DriverFullName = table.Column<string>(nullable: true),
                    EncryptedPinCode = table.Column<string>(nullable: true),
                    EndUserName = table.Column<string>(nullable: true),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExtraFields = table.Column<string>(nullable: true),
                    FirstRegDate = table.Column<DateTime>(nullable: true),
                    GroupName = table.Column<string>(nullable: true),
                    ImmobiliserCode = table.Column<string>(nullable: true),
                    IncubatorVehicleNotes = table.Column<string>(nullable: true),
                    IsReturnVehicle = table.Column<bool>(nullable: false),
                    IsTraining = table.Column<bool>(nullable: false),
                    KeyNumber = table.Column<string>(nullable: true),
                    LeaseName = table.Column<string>(nullable: true),
                    LocationToken = table.Column<string>(nullable: true),
                    LocationTracking = table.Column<bool>(nullable: false),
                    Make = table.Column<string>(nullable: true),
                    Model = table.Column<string>(nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    OrderNo = table.Column<string>(nullable: true),
                    PinCode = table.Column<string>(nullable: true),
                    ProfileId = table.Column<long>(nullable: true),
                    RadioCode = table.Column<string>(nullable: true),
                    SecureKey = table.Column<string>(nullable: true),
                    SkipFlatCar = table.Column<bool>(nullable: false),
                    SpecialNotes = table.Column<string>(nullable: true),
                    Specification = table.Column<string>(nullable: true),
                    TransportingCompanyName = table.Column<string>(nullable: true),
                    Trim = table.Column<string>(nullable: true),
                    UniqueId = table.Column<Guid>(nullable: false),
                    VIN = table.Column<string>(nullable: true),
                    VehicleOptions = table.Column<string>(nullable: true),
                    VehicleSource = table.Column<int>(nullable: true),
                    VehicleType = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The key is Id, like every other table here. Code and UniqueId are separate
                    // indexed columns, not part of the key.
                    table.PrimaryKey("PK_tVehicle2", x => x.Id);
                });

            // The tables from here on hold foreign keys, so each comes after the table it points at:
            // tDamageGroup2 and tFlatCarRegion2 after tFlatCarOverall2, tDamage2 after
            // tDamageGroup2 and tFlatCarPart2 after tFlatCarRegion2. The self-references of
            // tDamage2 and tFlatCarPart2 point at their own table and need no earlier one.
            migrationBuilder.CreateTable(
                name: "tDamageGroup2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    FlatCarId = table.Column<long>(nullable: false),
                    Key = table.Column<string>(nullable: true),
                    SortOrder = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamageGroup2", x => x.Id);
                    // FlatCarId is non-null, so every damage group belongs to exactly one
                    // tFlatCarOverall2 row. Cascade means deleting that row deletes its groups,
                    // and through tDamage2's own cascade also their damages. SQLite acts on
                    // foreign keys only when enforcement is switched on for the connection.
                    table.ForeignKey(
                        name: "FK_tDamageGroup2_tFlatCarOverall2_FlatCarId",
                        column: x => x.FlatCarId,
                        principalTable: "tFlatCarOverall2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // X, Y, Width and Height are required ints, and ColorARGB is a required signed int.
            // FlatCarId is non-null, so each region hangs under exactly one flat car.
            migrationBuilder.CreateTable(
                name: "tFlatCarRegion2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ColorARGB = table.Column<int>(nullable: false),
                    FlatCarId = table.Column<long>(nullable: false),
                    Height = table.Column<int>(nullable: false),
                    ImageGuid = table.Column<string>(nullable: true),
                    ImageHash = table.Column<string>(nullable: true),
                    ImageHashKey = table.Column<string>(nullable: true),
                    ImageKey = table.Column<string>(nullable: true),
                    MaskGuid = table.Column<string>(nullable: true),
                    MaskHash = table.Column<string>(nullable: true),
                    MaskHashKey = table.Column<string>(nullable: true),
                    MaskKey = table.Column<string>(nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    SortOrder = table.Column<int>(nullable: false),
                    TranslationKey = table.Column<string>(nullable: true),
                    Width = table.Column<int>(nullable: false),
                    X = table.Column<int>(nullable: false),
                    Y = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tFlatCarRegion2", x => x.Id);
                    // Deleting a flat car deletes its regions too. Through tFlatCarPart2's
                    // cascade, that also removes the parts in those regions.
                    table.ForeignKey(
                        name: "FK_tFlatCarRegion2_tFlatCarOverall2_FlatCarId",
                        column: x => x.FlatCarId,
                        principalTable: "tFlatCarOverall2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // DamageGroupId and ParentDamageId are both nullable. A damage with both NULL is tied
            // to nothing, and no cascade ever removes it. EmbeddedFormId is a nullable long with
            // no foreign key to tForm2.
            migrationBuilder.CreateTable(
                name: "tDamage2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Code = table.Column<string>(nullable: true),
                    Cost = table.Column<decimal>(nullable: true),
                    DamageGroupId = table.Column<long>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    EmbeddedFormId = table.Column<long>(nullable: true),
                    ParentDamageId = table.Column<long>(nullable: true),
                    SortOrder = table.Column<int>(nullable: false),
                    TranslationKey = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamage2", x => x.Id);
                    // This link is optional because DamageGroupId is nullable. When it is set,
                    // deleting the group deletes the damage.
                    table.ForeignKey(
                        name: "FK_tDamage2_tDamageGroup2_DamageGroupId",
                        column: x => x.DamageGroupId,
                        principalTable: "tDamageGroup2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The self-reference lets damages form a tree within this table. Cascade
                    // repeats down that tree: deleting a damage removes its children, their
                    // children, and so on.
                    table.ForeignKey(
                        name: "FK_tDamage2_tDamage2_ParentDamageId",
                        column: x => x.ParentDamageId,
                        principalTable: "tDamage2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // FlatCarRegionId and ParentPartId are nullable, so a part can sit under a region,
            // under another part, under both or under neither. DamageGroup is plain text, not a
            // key to tDamageGroup2.
            migrationBuilder.CreateTable(
                name: "tFlatCarPart2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ColorARGB = table.Column<int>(nullable: false),
                    DamageGroup = table.Column<string>(nullable: true),
                    FlatCarRegionId = table.Column<long>(nullable: true),
                    Name = table.Column<string>(maxLength: 256, nullable: true),
                    ParentPartId = table.Column<long>(nullable: true),
                    SortOrder = table.Column<int>(nullable: false),
                    TranslationKey = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tFlatCarPart2", x => x.Id);
                    // When FlatCarRegionId is set, deleting that region deletes the part.
                    table.ForeignKey(
                        name: "FK_tFlatCarPart2_tFlatCarRegion2_FlatCarRegionId",
                        column: x => x.FlatCarRegionId,
                        principalTable: "tFlatCarRegion2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The self-reference works like tDamage2's. Deleting a part cascades to every
                    // part beneath it at any depth.
                    table.ForeignKey(
                        name: "FK_tFlatCarPart2_tFlatCarPart2_ParentPartId",
                        column: x => x.ParentPartId,
                        principalTable: "tFlatCarPart2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes come once every table exists. The names without the "t" prefix are the
            // explicit ones from the entity mappings; the others are EF's default names.
            migrationBuilder.CreateIndex(
                name: "IX_tDamage2_DamageGroupId",
                table: "tDamage2",
                column: "DamageGroupId");

            // Indexing ParentDamageId lets a lookup of a damage's children, including those a
            // cascading delete performs, use the index instead of scanning tDamage2.
            migrationBuilder.CreateIndex(
                name: "IX_tDamage2_ParentDamageId",
                table: "tDamage2",
                column: "ParentDamageId");

            // This is non-unique, since one flat car has many damage groups.
            migrationBuilder.CreateIndex(
                name: "IX_tDamageGroup2_FlatCarId",
                table: "tDamageGroup2",
                column: "FlatCarId");

            // This is non-unique, so a vehicle id can appear on many document groups.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentGroup_VehicleId",
                table: "tDocumentGroup",
                column: "VehicleId");

            // Documents are indexed by VehicleId here and, separately, by VehicleUid in the next
            // index. Each index serves lookups on its own column.
            migrationBuilder.CreateIndex(
                name: "IX_Document_VehicleId",
                table: "tDocumentModel",
                column: "VehicleId");

            // This is non-unique, like the VehicleId index before it.
            migrationBuilder.CreateIndex(
                name: "IX_Document_VehicleUid",
                table: "tDocumentModel",
                column: "VehicleUid");

            // This index serves lookups of the parts in a region.
            migrationBuilder.CreateIndex(
                name: "IX_tFlatCarPart2_FlatCarRegionId",
                table: "tFlatCarPart2",
                column: "FlatCarRegionId");

            // This index serves lookups of a part's children, the same role the ParentDamageId
            // index plays for damages.
            migrationBuilder.CreateIndex(
                name: "IX_tFlatCarPart2_ParentPartId",
                table: "tFlatCarPart2",
                column: "ParentPartId");

            // This index serves lookups of the regions of a flat car.
            migrationBuilder.CreateIndex(
                name: "IX_tFlatCarRegion2_FlatCarId",
                table: "tFlatCarRegion2",
                column: "FlatCarId");

            // A second row with the same VehicleUid and SelectorName fails on insert. SelectorName
            // is nullable, and SQLite treats NULLs as distinct in a unique index. So two rows with
            // the same VehicleUid and a NULL SelectorName are both accepted.
            migrationBuilder.CreateIndex(
                name: "UQ_FlatCarSelectorGroup_VehicleUid_SelectorName",
                table: "tFlatCarSelectorGroup",
                columns: new[] { "VehicleUid", "SelectorName" },
                unique: true);

            // LastUpdate is indexed alone, so queries that filter or sort on it by itself can use
            // this index.
            migrationBuilder.CreateIndex(
                name: "IX_MobileLocaleEntry_LastUpdate",
                table: "tMobileLocaleEntry",
                column: "LastUpdate");

            // The index covers Key, Section and LastUpdate, in that order. A lookup by Key, or by
            // Key and Section, can use its leading columns, while a lookup by Section alone
            // cannot.
            migrationBuilder.CreateIndex(
                name: "IX_MobileLocaleEntry_Key_Section_Language",
                table: "tMobileLocaleEntry",
                columns: new[] { "Key", "Section", "LastUpdate" });

            // The index on Code is non-unique, so two vehicles may share a Code.
            migrationBuilder.CreateIndex(
                name: "IX_Vehicle_RegNo",
                table: "tVehicle2",
                column: "Code");

            // This unique index lets at most one vehicle hold a given UniqueId. Inserting a second
            // vehicle with the same Guid fails with a constraint error.
            migrationBuilder.CreateIndex(
                name: "UQ_Vehicle_UniqueId",
                table: "tVehicle2",
                column: "UniqueId",
                unique: true);
        }

        /// <summary>
        /// Undoes Up by dropping all fourteen tables. Dropping a table in SQLite also drops its
        /// indexes, so no index is removed separately. Each table that holds a foreign key is
        /// dropped before the table it points at.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These tables have no foreign keys either way, so they could be dropped in any order
            // here.
            migrationBuilder.DropTable("tAppInstance");

            // tDamage2 points at tDamageGroup2 and at itself, so it goes well before
            // tDamageGroup2.
            migrationBuilder.DropTable("tDamage2");

            migrationBuilder.DropTable("tDocumentGroup");

            migrationBuilder.DropTable("tDocumentModel");

            migrationBuilder.DropTable("tDriver");

            // tFlatCarPart2 points at tFlatCarRegion2, so it goes before that table.
            migrationBuilder.DropTable("tFlatCarPart2");

            migrationBuilder.DropTable("tFlatCarSelectorGroup");

            migrationBuilder.DropTable("tForm2");

            migrationBuilder.DropTable("tMobileLocaleEntry");

            migrationBuilder.DropTable("tProfile2");

            migrationBuilder.DropTable("tVehicle2");

            // tDamageGroup2 and tFlatCarRegion2 can only go once tDamage2 and tFlatCarPart2 are
            // gone. They must also go before tFlatCarOverall2, which they both point at.
            migrationBuilder.DropTable("tDamageGroup2");

            migrationBuilder.DropTable("tFlatCarRegion2");

            // This table comes last because tDamageGroup2 and tFlatCarRegion2 both pointed at it.
            migrationBuilder.DropTable("tFlatCarOverall2");
        }

        /// <summary>
        /// Describes the model as it stands after Up, and EF Core reads it as this migration's
        /// target model. Entity types are named by string, so the description does not depend on
        /// the current entity classes. Scalar properties, keys and indexes come first, entity by
        /// entity, and the relationships follow in their own blocks once every type is declared.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version that produced the model. It adds no table, column or
            // index.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Each block lists the entity's properties, its key, any indexes and the table it maps
            // to. That table name has to match the one Up creates.
            modelBuilder.Entity("MoDel.Entities.AppInstance", b =>
                {
                    // ValueGeneratedOnAdd leaves Id to the database on insert, and EF reads the
                    // new value back. This matches the autoincrement column in Up, and every
                    // entity here sets it.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Created");

                    b.Property<Guid>("Guid");

                    b.HasKey("Id");

                    b.ToTable("tAppInstance");
                });

            modelBuilder.Entity("MoDel.Entities.DocumentGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DocumentGuids");

                    b.Property<bool>("IsSubmitted");

                    b.Property<bool>("IsVehicleFinished");

                    b.Property<long>("VehicleId");

                    b.HasKey("Id");

                    // HasName sets the same explicit index name that Up used. Without it, EF would
                    // expect the default name IX_tDocumentGroup_VehicleId.
                    b.HasIndex("VehicleId")
                        .HasName("IX_DocumentGroup_VehicleId");

                    b.ToTable("tDocumentGroup");
                });

            modelBuilder.Entity("MoDel.Entities.DocumentModel", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AuctionHouseEmail");

                    b.Property<string>("CustomerEmail");

                    b.Property<string>("CustomerEmailCC");

                    b.Property<string>("DeliveryDriverName");

                    b.Property<byte[]>("EncryptedDataSet");

                    b.Property<DateTime?>("FillingFinished");

                    b.Property<DateTime?>("FillingStarted");

                    b.Property<string>("FlatCars");

                    b.Property<long>("FormId");

                    b.Property<Guid>("Guid");

                    b.Property<bool>("IsMandatory");

                    b.Property<bool>("IsRejected");

                    b.Property<string>("NestedPictures");

                    b.Property<string>("Notes");

                    b.Property<string>("NotesHistory");

                    b.Property<long>("ParentDocumentId");

                    b.Property<string>("Pictures");

                    b.Property<long>("ProfileId");

                    b.Property<string>("SecurityKey");

                    b.Property<int>("Sequence");

                    b.Property<int>("SigningCount");

                    b.Property<int>("Status");

                    b.Property<int>("SubmitStatus");

                    b.Property<DateTime?>("SubmittedAt");

                    b.Property<string>("UserName");

                    b.Property<string>("UserPhone");

                    b.Property<long>("VehicleId");

                    b.Property<Guid>("VehicleUid");

                    b.HasKey("Id");

                    b.HasIndex("VehicleId")
                        .HasName("IX_Document_VehicleId");

                    b.HasIndex("VehicleUid")
                        .HasName("IX_Document_VehicleUid");

                    b.ToTable("tDocumentModel");
                });

            modelBuilder.Entity("MoDel.Entities.Driver", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("LoginDate");

                    // HasMaxLength(256) mirrors the maxLength given to this column in Up.
                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    // IsUnicode(false) mirrors the unicode: false flag on this column in Up.
                    b.Property<string>("Telephone")
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("tDriver");
                });

            modelBuilder.Entity("MoDel.Entities.FlatCarSelectorGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("SelectorName");

                    b.Property<string>("Selectors");

                    b.Property<Guid>("VehicleUid");

                    b.HasKey("Id");

                    // This is the model side of the unique index on VehicleUid and SelectorName,
                    // with the same column order and name as in Up.
                    b.HasIndex("VehicleUid", "SelectorName")
                        .IsUnique()
                        .HasName("UQ_FlatCarSelectorGroup_VehicleUid_SelectorName");

                    b.ToTable("tFlatCarSelectorGroup");
                });

            // Damage2 is declared here with its scalars only. Its two relationships are added by a
            // second Damage2 block further down, and EF merges both blocks into one entity.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Code");

                    b.Property<decimal?>("Cost");

                    // The nullable long? type is what makes the DamageGroup relationship optional,
                    // matching the nullable column in Up.
                    b.Property<long?>("DamageGroupId");

                    b.Property<string>("Description");

                    b.Property<long?>("EmbeddedFormId");

                    b.Property<long?>("ParentDamageId");

                    b.Property<int>("SortOrder");

                    b.Property<string>("TranslationKey");

                    b.HasKey("Id");

                    // With no HasName, EF derives IX_tDamage2_DamageGroupId from the table and
                    // column. That is exactly the name Up gives this index.
                    b.HasIndex("DamageGroupId");

                    b.HasIndex("ParentDamageId");

                    b.ToTable("tDamage2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroup2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("FlatCarId");

                    b.Property<string>("Key");

                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarId");

                    b.ToTable("tDamageGroup2");
                });

            // FlatCarOverall2 declares no foreign key properties. It appears only as the principal
            // in the relationship blocks at the end.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarOverall2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ImageGuid");

                    b.Property<string>("ImageHash");

                    b.Property<string>("ImageHashKey");

                    b.Property<string>("ImageKey");

                    b.Property<string>("ImageMaskName");

                    b.Property<string>("ImageName");

                    b.Property<string>("MaskGuid");

                    b.Property<string>("MaskHash");

                    b.Property<string>("MaskHashKey");

                    b.Property<string>("MaskKey");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("TranslationKey");

                    b.Property<string>("Type");

                    b.HasKey("Id");

                    b.ToTable("tFlatCarOverall2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarPart2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    // ColorARGB is a signed 32-bit int, so any value whose top byte is 0x80 or
                    // above reads back as negative.
                    b.Property<int>("ColorARGB");

                    b.Property<string>("DamageGroup");

                    b.Property<long?>("FlatCarRegionId");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<long?>("ParentPartId");

                    b.Property<int>("SortOrder");

                    b.Property<string>("TranslationKey");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarRegionId");

                    b.HasIndex("ParentPartId");

                    b.ToTable("tFlatCarPart2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarRegion2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ColorARGB");

                    b.Property<long>("FlatCarId");

                    b.Property<int>("Height");

                    b.Property<string>("ImageGuid");

                    b.Property<string>("ImageHash");

                    b.Property<string>("ImageHashKey");

                    b.Property<string>("ImageKey");

                    b.Property<string>("MaskGuid");

                    b.Property<string>("MaskHash");

                    b.Property<string>("MaskHashKey");

                    b.Property<string>("MaskKey");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int>("SortOrder");

                    b.Property<string>("TranslationKey");

                    b.Property<int>("Width");

                    b.Property<int>("X");

                    b.Property<int>("Y");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarId");

                    b.ToTable("tFlatCarRegion2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Form2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("ArePicturesReadonly");

                    // IsRequired makes Code non-nullable in the model, matching nullable: false in
                    // Up.
                    b.Property<string>("Code")
                        .IsRequired()
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.Property<bool>("IsEmbedded");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("Sections");

                    b.Property<int>("SortOrder");

                    b.Property<string>("TypeName");

                    b.Property<int>("VersionCode");

                    b.HasKey("Id");

                    b.ToTable("tForm2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.MobileLocaleEntry", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Key");

                    b.Property<string>("Language");

                    b.Property<DateTime?>("LastUpdate");

                    b.Property<string>("Section");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.HasIndex("LastUpdate")
                        .HasName("IX_MobileLocaleEntry_LastUpdate");

                    // The columns are listed in the same order as in Up. Index column order
                    // decides which lookups can use the index.
                    b.HasIndex("Key", "Section", "LastUpdate")
                        .HasName("IX_MobileLocaleEntry_Key_Section_Language");

                    b.ToTable("tMobileLocaleEntry");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Profile2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AllFormsRequired");

                    b.Property<int>("DeviceType");

                    b.Property<string>("FormIds");

                    b.Property<bool>("ImmediatelyUpload");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<int?>("ProfileSource");

                    b.HasKey("Id");

                    b.ToTable("tProfile2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Vehicle2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AuctionName");

                    // The same Code rules as in Form2 apply here: required, at most 64 characters,
                    // non-Unicode.
                    b.Property<string>("Code")
                        .IsRequired()
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.Property<string>("CollectionAddress");

                    b.Property<string>("CollectionAddress2");

                    b.Property<string>("CollectionCounty");

                    b.Property<string>("CollectionEmail");

                    b.Property<string>("CollectionFullName");

                    b.Property<string>("CollectionName");

                    b.Property<string>("CollectionPostcode");

                    b.Property<string>("CollectionTelephone");

                    b.Property<string>("CollectionTown");

                    b.Property<string>("Color");

                    b.Property<bool>("CopyDamages");

                    b.Property<bool>("CopyData");

                    b.Property<DateTime?>("DateRequired");

                    b.Property<string>("DealerName");

                    b.Property<string>("DefaultCCEmail");

                    b.Property<string>("DeliveryDriverAddressLine1");

                    b.Property<string>("DeliveryDriverAddressLine2");

                    b.Property<string>("DeliveryDriverCounty");

                    b.Property<string>("DeliveryDriverEmail");

                    b.Property<string>("DeliveryDriverFax");

                    b.Property<string>("DeliveryDriverFirstName");

                    b.Property<string>("DeliveryDriverLastName");

                    b.Property<string>("DeliveryDriverPostCode");

                    b.Property<string>("DeliveryDriverTelephone");

                    b.Property<string>("DeliveryDriverTown");

                    b.Property<string>("DeliveryFullName");

                    b.Property<string>("DeliveryTransactionAddressLine1");

                    b.Property<string>("DeliveryTransactionAddressLine2");

                    b.Property<string>("DeliveryTransactionCounty");

                    b.Property<DateTime?>("DeliveryTransactionDate");

                    b.Property<bool>("DeliveryTransactionIsTimeAssigned");

                    b.Property<string>("DeliveryTransactionPostCode");

                    b.Property<string>("DeliveryTransactionSpecialInstructions");

                    b.Property<string>("DeliveryTransactionTown");

                    b.Property<string>("DriverEmail");

                    b.Property<string>("DriverFullName");

                    b.Property<string>("EncryptedPinCode");

                    b.Property<string>("EndUserName");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraFields");

                    b.Property<DateTime?>("FirstRegDate");

                    b.Property<string>("GroupName");

                    b.Property<string>("ImmobiliserCode");

                    b.Property<string>("IncubatorVehicleNotes");

                    b.Property<bool>("IsReturnVehicle");

                    b.Property<bool>("IsTraining");

                    b.Property<string>("KeyNumber");

                    b.Property<string>("LeaseName");

                    b.Property<string>("LocationToken");

                    b.Property<bool>("LocationTracking");

                    b.Property<string>("Make");

                    b.Property<string>("Model");

                    b.Property<string>("Name")
                        .HasMaxLength(256);

                    b.Property<string>("Notes");

                    b.Property<string>("OrderNo");

                    b.Property<string>("PinCode");

                    // ProfileId is a nullable scalar only. No relationship block names it, which
                    // matches the absence of a foreign key in Up.
                    b.Property<long?>("ProfileId");

                    b.Property<string>("RadioCode");

                    b.Property<string>("SecureKey");

                    b.Property<bool>("SkipFlatCar");

                    b.Property<string>("SpecialNotes");

                    b.Property<string>("Specification");

                    b.Property<string>("TransportingCompanyName");

                    b.Property<string>("Trim");

                    b.Property<Guid>("UniqueId");

                    b.Property<string>("VIN");

                    b.Property<string>("VehicleOptions");

                    b.Property<int?>("VehicleSource");

                    b.Property<int>("VehicleType");

                    b.HasKey("Id");

                    // The explicit name IX_Vehicle_RegNo keeps the model in line with Up, even
                    // though the indexed property is Code.
                    b.HasIndex("Code")
                        .HasName("IX_Vehicle_RegNo");

                    // IsUnique and the explicit name must both match Up's UQ_Vehicle_UniqueId, or
                    // EF sees a different index.
                    b.HasIndex("UniqueId")
                        .IsUnique()
                        .HasName("UQ_Vehicle_UniqueId");

                    b.ToTable("tVehicle2");
                });

            // Relationships are declared after every entity type exists, so each HasOne can name a
            // type declared above it.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    // Each damage has at most one DamageGroup, and DamageGroup2 exposes its
                    // damages through a collection named Damages_BF. The foreign key is
                    // DamageGroupId, with cascade delete as in Up.
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageGroup2", "DamageGroup")
                        .WithMany("Damages_BF")
                        .HasForeignKey("DamageGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Here Damages_BF names the children collection on Damage2 itself. That is a
                    // different collection from the one on DamageGroup2, even though the names
                    // match. ParentDamage is the reference back up the tree.
                    b.HasOne("www.ralrador.com.MoDel.Entities.Damage2", "ParentDamage")
                        .WithMany("Damages_BF")
                        .HasForeignKey("ParentDamageId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // DamageGroup2 requires a FlatCar, since FlatCarId is non-nullable. The flat car's
            // groups are exposed as DamageGroups_BF.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroup2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("DamageGroups_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The FlatCarRegion reference is optional because FlatCarRegionId is nullable, and the
            // region lists its parts as Parts_BF.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarPart2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarRegion2", "FlatCarRegion")
                        .WithMany("Parts_BF")
                        .HasForeignKey("FlatCarRegionId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Parts_BF on FlatCarPart2 holds a part's child parts and is separate from the
                    // region's Parts_BF. Both relationships cascade.
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarPart2", "ParentPart")
                        .WithMany("Parts_BF")
                        .HasForeignKey("ParentPartId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // FlatCarRegion2 requires a FlatCar, since FlatCarId is non-nullable. The flat car
            // lists its regions as Regions_BF.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarRegion2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("Regions_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
