/*
 * Records, as Entity Framework Core migration operations, one step of the SQLite schema for the
 * data layer. Up drops two unique indexes, adds columns to eight existing tables, creates 17
 * tables and then creates its indexes; Down undoes these changes in reverse order.
 * MigrationBuilder only collects the operations, and the provider turns them into SQL when the
 * migration is applied. Order matters in both directions: a column exists before an index covers
 * it, and a referenced table exists before the table whose foreign key names it. Down removes
 * child tables first, then indexes, then columns, and restores the old indexes last. Only
 * tDamageTreeGroup2, tDamageGroupFlatCar2 and tDamageItem2 get foreign keys here.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MoDel.DataLayer.Migrations
{
    /// <summary>
    /// Brings a database from DocumentImageGuids up to the current DataContext model: the
    /// UserGuid columns that the per-user query filters read, the columns added since to vehicles,
    /// profiles, forms, flat cars and documents, and the tables of the entities mapped since.
    /// </summary>
    public partial class UserGuidsAndNewTables : Migration
    {
        /// <summary>
        /// Only adds columns, tables and indexes, which SQLite can do in place, so the rows already
        /// stored are kept. The two unique indexes that now include UserGuid are dropped and created
        /// again.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // UniqueId and the selector groups become unique per user: the old indexes go here and
            // come back with UserGuid among their columns at the end of this method.
            migrationBuilder.DropIndex(
                name: "UQ_Vehicle_UniqueId",
                table: "tVehicle2");

            // Under the old index, a second selector group with the same VehicleUid and
            // SelectorName is rejected whoever owns it. The replacement built at the end of Up
            // rejects it only when UserGuid also matches.
            migrationBuilder.DropIndex(
                name: "UQ_FlatCarSelectorGroup_VehicleUid_SelectorName",
                table: "tFlatCarSelectorGroup");

            // Each new column is nullable or has a default that fills the rows already stored; SQLite
            // refuses a NOT NULL column without one. Rows already stored get a null UserGuid, which
            // the optional filters (documents, groups) show and the strict ones (vehicles, selector
            // groups) hide.
            migrationBuilder.AddColumn<DateTime>(
                name: "AvailableDate",
                table: "tVehicle2",
                nullable: true);

            // Guid columns added to tVehicle2, such as BaseUniqueId and LinkedVehicleGuid, carry
            // no foreign key, so the database does not check their values against any other row.
            migrationBuilder.AddColumn<Guid>(
                name: "BaseUniqueId",
                table: "tVehicle2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CollectionTelephone2",
                table: "tVehicle2",
                nullable: true);

            // No foreign key is declared on this column, unlike DamageTreeId in tDamageTreeGroup2
            // further down. The database neither checks its value nor changes it when tDamageTree2
            // rows are deleted.
            migrationBuilder.AddColumn<long>(
                name: "DamageTreeId",
                table: "tVehicle2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DeliveryDriverTelephone2",
                table: "tVehicle2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DeliveryTime",
                table: "tVehicle2",
                nullable: true);

            // Nullable with no default, so stored vehicles read null here rather than a number;
            // any code that reads it must handle that case.
            migrationBuilder.AddColumn<int>(
                name: "DeliveryTimeOrder",
                table: "tVehicle2",
                nullable: true);

            // NOT NULL with a default: when the column is added, SQLite gives every stored vehicle
            // false (0), so no existing row reads null.
            migrationBuilder.AddColumn<bool>(
                name: "HasFormSettings",
                table: "tVehicle2",
                nullable: false,
                defaultValue: false);

            // Every stored vehicle reads 0 after this step. PushedJob.JobProfile, created below,
            // is also NOT NULL but needs no default because that table starts empty.
            migrationBuilder.AddColumn<int>(
                name: "JobProfile",
                table: "tVehicle2",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<Guid>(
                name: "LinkedVehicleGuid",
                table: "tVehicle2",
                nullable: true);

            // A nullable date, so every stored vehicle reads null here until the application sets
            // it.
            migrationBuilder.AddColumn<DateTime>(
                name: "RemovedAt",
                table: "tVehicle2",
                nullable: true);

            // Same pattern as HasFormSettings: stored vehicles get false. Compare
            // tProfile2.SendJobActive, which is added below with a different rule.
            migrationBuilder.AddColumn<bool>(
                name: "SendJobActive",
                table: "tVehicle2",
                nullable: false,
                defaultValue: false);

            // This column must exist before IX_Vehicle_UserGuid and UQ_Vehicle_UniqueId_UserGuid
            // are created, which is one reason all the index operations wait until the end of Up.
            migrationBuilder.AddColumn<Guid>(
                name: "UserGuid",
                table: "tVehicle2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Locale",
                table: "tProfile2",
                nullable: true);

            // Unlike tVehicle2.SendJobActive, this column is nullable with no default, so stored
            // profiles read null rather than false. Code that reads it sees three states: null,
            // false and true.
            migrationBuilder.AddColumn<bool>(
                name: "SendJobActive",
                table: "tProfile2",
                nullable: true);

            // Stored forms all get FormOrder 0 and, from the next step, IsFinal false. Any
            // ordering by FormOrder therefore ties among them until the application writes real
            // values.
            migrationBuilder.AddColumn<int>(
                name: "FormOrder",
                table: "tForm2",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "IsFinal",
                table: "tForm2",
                nullable: false,
                defaultValue: false);

            // Added before the three-column unique index that replaces the one dropped at the
            // start of Up.
            migrationBuilder.AddColumn<Guid>(
                name: "UserGuid",
                table: "tFlatCarSelectorGroup",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Code",
                table: "tFlatCarPart2",
                nullable: true);

            // The four HiRes columns are plain nullable text. Stored rows get null in each, and
            // nothing in the schema requires a hash and its key column to be filled together.
            migrationBuilder.AddColumn<string>(
                name: "HiResImageHash",
                table: "tFlatCarOverall2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "HiResImageHashKey",
                table: "tFlatCarOverall2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "HiResMaskHash",
                table: "tFlatCarOverall2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "HiResMaskHashKey",
                table: "tFlatCarOverall2",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "AgentFullName",
                table: "tDocumentModel",
                nullable: true);

            // Stored documents start with FailedAt null and, from the SendingAttempt step below,
            // SendingAttempt 0.
            migrationBuilder.AddColumn<DateTime>(
                name: "FailedAt",
                table: "tDocumentModel",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "FormControlPictures",
                table: "tDocumentModel",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SendingAttempt",
                table: "tDocumentModel",
                nullable: false,
                defaultValue: 0);

            // No index is created on this column or on tDocumentGroup.UserGuid, unlike the
            // UserGuid columns of tVehicle2, PushedJob, tChatMessage and tDevicePushRequestInfo.
            migrationBuilder.AddColumn<Guid>(
                name: "UserGuid",
                table: "tDocumentModel",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "UserGuid",
                table: "tDocumentGroup",
                nullable: true);

            // PushedJob is not an IEntityBase, so AddDefaultConventions gives it no "t" prefix and
            // its key is the Guid Id rather than a generated number.
            migrationBuilder.CreateTable(
                name: "PushedJob",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    RequestGuid = table.Column<Guid>(nullable: false),
                    RegNo = table.Column<string>(nullable: true),
                    CollectionPostcode = table.Column<string>(nullable: true),
                    DeliveryPostcode = table.Column<string>(nullable: true),
                    RequiredDate = table.Column<DateTime>(nullable: true),
                    Make = table.Column<string>(nullable: true),
                    Model = table.Column<string>(nullable: true),
                    Specification = table.Column<string>(nullable: true),
                    DeliveryTown = table.Column<string>(nullable: true),
                    VehicleType = table.Column<int>(nullable: false),
                    UserGuid = table.Column<Guid>(nullable: true),
                    IsReturnVehicle = table.Column<bool>(nullable: false),
                    BaseGuid = table.Column<Guid>(nullable: true),
                    LinkedVehicleGuid = table.Column<Guid>(nullable: true),
                    DeliveryTimeOrder = table.Column<int>(nullable: true),
                    JobProfile = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // Id has no Sqlite:Autoincrement annotation, so the database does not produce
                    // the Guid key; every row must carry its Id when it is inserted.
                    table.PrimaryKey("PK_PushedJob", x => x.Id);
                });

            // From here to tVehicleFormOrder, none of the tables has a foreign key, so their order
            // among themselves does not matter. VehicleId here is a plain column that the database
            // does not check against tVehicle2.
            migrationBuilder.CreateTable(
                name: "tActiveVehicle",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VehicleId = table.Column<long>(nullable: false),
                    TrackingNr = table.Column<string>(nullable: true),
                    AccessKey = table.Column<string>(nullable: true),
                    SendingInterval = table.Column<int>(nullable: false),
                    ModifiedDate = table.Column<DateTime>(nullable: false),
                    Completed = table.Column<bool>(nullable: false),
                    Removed = table.Column<bool>(nullable: false),
                    Cancelled = table.Column<bool>(nullable: false),
                    IsBroken = table.Column<bool>(nullable: false),
                    MinimumDistance = table.Column<int>(nullable: false),
                    Paused = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // Sqlite:Autoincrement gives the integer primary key SQLite's AUTOINCREMENT,
                    // so an Id freed by a deleted row is never reused. For example, if rows 1 to 3
                    // exist and row 3 is deleted, the next insert gets 4, not 3.
                    table.PrimaryKey("PK_tActiveVehicle", x => x.Id);
                });

            // Guid is NOT NULL but has no unique index, so only the numeric Id keeps each message
            // distinct in the database.
            migrationBuilder.CreateTable(
                name: "tChatMessage",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Guid = table.Column<Guid>(nullable: false),
                    VehicleGuid = table.Column<Guid>(nullable: true),
                    Message = table.Column<string>(nullable: true),
                    DriverGuid = table.Column<Guid>(nullable: true),
                    DriverName = table.Column<string>(nullable: true),
                    PortalUserGuid = table.Column<Guid>(nullable: true),
                    PortalUserName = table.Column<string>(nullable: true),
                    CreatedAt = table.Column<DateTime>(nullable: false),
                    UserGuid = table.Column<Guid>(nullable: true),
                    IsViewed = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tChatMessage", x => x.Id);
                });

            // VehicleGuid is NOT NULL with no foreign key, so each check-in or check-out row must
            // name a Guid, but the database does not check it against any vehicle.
            migrationBuilder.CreateTable(
                name: "tCheckInOut",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VehicleGuid = table.Column<Guid>(nullable: false),
                    Action = table.Column<int>(nullable: false),
                    ActionDateTime = table.Column<DateTime>(nullable: false),
                    Location = table.Column<string>(nullable: true),
                    Mileage = table.Column<int>(nullable: false),
                    EncodedSignature = table.Column<string>(nullable: true),
                    SignatureTime = table.Column<DateTime>(nullable: false),
                    Status = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tCheckInOut", x => x.Id);
                });

            // Holds only Id and Version. The groups, flat car codes and items below reach it
            // through tDamageTreeGroup2.DamageTreeId.
            migrationBuilder.CreateTable(
                name: "tDamageTree2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Version = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamageTree2", x => x.Id);
                });

            // DeviceNo has no unique index, so the same value can be stored in more than one row.
            migrationBuilder.CreateTable(
                name: "tDeviceNumber",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DeviceNo = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDeviceNumber", x => x.Id);
                });

            // The three defaultValue: false settings become DEFAULT clauses in the CREATE TABLE.
            // Rows inserted without those columns, for example by raw SQL, read false.
            migrationBuilder.CreateTable(
                name: "tDevicePushRequestInfo",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Guid = table.Column<Guid>(nullable: false),
                    RequestName = table.Column<string>(nullable: true),
                    RequestData = table.Column<string>(nullable: true),
                    Created = table.Column<DateTime>(nullable: true),
                    Attachment = table.Column<string>(nullable: true),
                    IsViewed = table.Column<bool>(nullable: false, defaultValue: false),
                    IsImported = table.Column<bool>(nullable: false, defaultValue: false),
                    IsDeleted = table.Column<bool>(nullable: false, defaultValue: false),
                    VehicleGuid = table.Column<Guid>(nullable: true),
                    UserGuid = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDevicePushRequestInfo", x => x.Id);
                });

            // Each row pairs one DocumentId with one EmailTo. Nothing stops the same pair from
            // being stored twice, and DocumentId is not checked against tDocumentModel.
            migrationBuilder.CreateTable(
                name: "tDocumentSendToEmail",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DocumentId = table.Column<long>(nullable: false),
                    EmailTo = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDocumentSendToEmail", x => x.Id);
                });

            // VehicleId has no foreign key, and no unique index stops two rows from holding the
            // same VehicleId and JobAction.
            migrationBuilder.CreateTable(
                name: "tJobActionRecord",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VehicleId = table.Column<long>(nullable: false),
                    JobAction = table.Column<int>(nullable: false),
                    ActionAmount = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tJobActionRecord", x => x.Id);
                });

            // Longitude and Latitude are NOT NULL doubles, so every row stores a number for both;
            // there is no null to mark a missing position.
            migrationBuilder.CreateTable(
                name: "tLocationData",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    RetrievalTime = table.Column<DateTime>(nullable: false),
                    TimeZone = table.Column<long>(nullable: false),
                    Longitude = table.Column<double>(nullable: false),
                    Latitude = table.Column<double>(nullable: false),
                    EncryptedLocation = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tLocationData", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "tPictureMetaData",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PictureGuid = table.Column<Guid>(nullable: false),
                    Position = table.Column<string>(nullable: true),
                    CreatedAt = table.Column<DateTime>(nullable: false),
                    UserGuid = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tPictureMetaData", x => x.Id);
                });

            // TimeZone is a long NOT NULL here, as in tLocationData, and Time is NOT NULL, so each
            // activity row carries both.
            migrationBuilder.CreateTable(
                name: "tTrackingActivity",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActivityType = table.Column<int>(nullable: false),
                    TrackingNo = table.Column<string>(nullable: true),
                    Latitude = table.Column<double>(nullable: false),
                    Longitude = table.Column<double>(nullable: false),
                    Time = table.Column<DateTime>(nullable: false),
                    TimeZone = table.Column<long>(nullable: false),
                    DeviceNo = table.Column<string>(nullable: true),
                    ActivityData = table.Column<string>(nullable: true),
                    EncryptedData = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tTrackingActivity", x => x.Id);
                });

            // ActiveVehicleId, TrackingActivityId and LocationDataId hold Ids by value only, with
            // no foreign keys. The database neither checks them nor removes these rows when rows
            // in other tables are deleted.
            migrationBuilder.CreateTable(
                name: "tTrackingData",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActiveVehicleId = table.Column<long>(nullable: false),
                    TrackingActivityId = table.Column<long>(nullable: false),
                    LocationDataId = table.Column<long>(nullable: false),
                    RetryCount = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    Status = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tTrackingData", x => x.Id);
                });

            // FormOrder and IsFinal repeat the columns added to tForm2 above. No unique index is
            // declared on VehicleUid and FormType, so one vehicle can have several rows for the
            // same FormType.
            migrationBuilder.CreateTable(
                name: "tVehicleFormOrder",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VehicleUid = table.Column<Guid>(nullable: false),
                    FormType = table.Column<string>(nullable: true),
                    FormOrder = table.Column<int>(nullable: false),
                    IsFinal = table.Column<bool>(nullable: false),
                    UserGuid = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tVehicleFormOrder", x => x.Id);
                });

            // These tables hold foreign keys, so each comes after the table it points at:
            // tDamageTreeGroup2 after tDamageTree2, tDamageGroupFlatCar2 and tDamageItem2 after
            // tDamageTreeGroup2.
            migrationBuilder.CreateTable(
                name: "tDamageTreeGroup2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DamageTreeId = table.Column<long>(nullable: true),
                    Key = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamageTreeGroup2", x => x.Id);
                    // DamageTreeId is nullable, so a group can exist with no tree. The cascade
                    // removes only groups whose DamageTreeId equals the deleted tree's Id.
                    table.ForeignKey(
                        name: "FK_tDamageTreeGroup2_tDamageTree2_DamageTreeId",
                        column: x => x.DamageTreeId,
                        principalTable: "tDamageTree2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tDamageGroupFlatCar2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DamageGroupId = table.Column<long>(nullable: true),
                    FlatCarCode = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamageGroupFlatCar2", x => x.Id);
                    // The cascades chain. Deleting tree 1, which owns group 5, removes group 5,
                    // which in turn removes every tDamageGroupFlatCar2 and tDamageItem2 row with
                    // DamageGroupId 5.
                    table.ForeignKey(
                        name: "FK_tDamageGroupFlatCar2_tDamageTreeGroup2_DamageGroupId",
                        column: x => x.DamageGroupId,
                        principalTable: "tDamageTreeGroup2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tDamageItem2",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DamageGroupId = table.Column<long>(nullable: true),
                    ParentDamageId = table.Column<long>(nullable: true),
                    Code = table.Column<string>(nullable: true),
                    TranslationKey = table.Column<string>(nullable: true),
                    SortOrder = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tDamageItem2", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tDamageItem2_tDamageTreeGroup2_DamageGroupId",
                        column: x => x.DamageGroupId,
                        principalTable: "tDamageTreeGroup2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The table references itself, so this constraint can sit in its own CREATE
                    // TABLE. With the cascade, deleting item 10 also deletes item 11, whose
                    // ParentDamageId is 10, and any item under 11, down the whole branch.
                    table.ForeignKey(
                        name: "FK_tDamageItem2_tDamageItem2_ParentDamageId",
                        column: x => x.ParentDamageId,
                        principalTable: "tDamageItem2",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes come once every table and column they cover exists.
            migrationBuilder.CreateIndex(
                name: "IX_Vehicle_UserGuid",
                table: "tVehicle2",
                column: "UserGuid");

            // SQLite treats NULLs as distinct in a unique index, so vehicles stored before this
            // migration, all with a null UserGuid, are not kept unique on UniqueId by it. Rows (X,
            // A) and (X, B) both pass; a second (X, A) is rejected.
            migrationBuilder.CreateIndex(
                name: "UQ_Vehicle_UniqueId_UserGuid",
                table: "tVehicle2",
                columns: new[] { "UniqueId", "UserGuid" },
                unique: true);

            // Same rule with three columns: (V, A, S) and (V, B, S) can both exist, but a second
            // (V, A, S) cannot. Rows whose UserGuid is null never collide with each other.
            migrationBuilder.CreateIndex(
                name: "UQ_FlatCarSelectorGroup_VehicleUid_UserGuid_SelectorName",
                table: "tFlatCarSelectorGroup",
                columns: new[] { "VehicleUid", "UserGuid", "SelectorName" },
                unique: true);

            // A single-column index on UserGuid lets lookups by user use the index instead of
            // scanning the whole table. The tChatMessage index that follows works the same way.
            migrationBuilder.CreateIndex(
                name: "IX_PushedJob_UserGuid",
                table: "PushedJob",
                column: "UserGuid");

            migrationBuilder.CreateIndex(
                name: "IX_ChatMessage_UserGuid",
                table: "tChatMessage",
                column: "UserGuid");

            // SQLite does not index foreign key columns by itself. These four indexes cover
            // DamageGroupId, ParentDamageId and DamageTreeId, the columns the cascades above
            // search for child rows.
            migrationBuilder.CreateIndex(
                name: "IX_tDamageGroupFlatCar2_DamageGroupId",
                table: "tDamageGroupFlatCar2",
                column: "DamageGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_tDamageItem2_DamageGroupId",
                table: "tDamageItem2",
                column: "DamageGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_tDamageItem2_ParentDamageId",
                table: "tDamageItem2",
                column: "ParentDamageId");

            migrationBuilder.CreateIndex(
                name: "IX_tDamageTreeGroup2_DamageTreeId",
                table: "tDamageTreeGroup2",
                column: "DamageTreeId");

            // The three indexes on tDevicePushRequestInfo each cover one column: Created,
            // RequestName or UserGuid. None is unique, so duplicate values are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_DevicePushRequestInfo_Created",
                table: "tDevicePushRequestInfo",
                column: "Created");

            migrationBuilder.CreateIndex(
                name: "IX_DevicePushRequestInfo_RequestName",
                table: "tDevicePushRequestInfo",
                column: "RequestName");

            migrationBuilder.CreateIndex(
                name: "IX_DevicePushRequestInfo_UserGuid",
                table: "tDevicePushRequestInfo",
                column: "UserGuid");

            // Allows one metadata row per picture per user. As with the vehicle index, rows with a
            // null UserGuid are not held unique against each other.
            migrationBuilder.CreateIndex(
                name: "UQ_PictureMetaData_PictureGuid_UserGuid",
                table: "tPictureMetaData",
                columns: new[] { "PictureGuid", "UserGuid" },
                unique: true);
        }

        /// <summary>
        /// Reverses Up. EF Core 3.1 cannot drop a column on SQLite, so like the Down methods before it
        /// this one only runs on a provider that can.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables go first. Dropping a table also removes its own indexes, so the indexes
            // created on new tables, such as IX_PushedJob_UserGuid, need no DropIndex here.
            migrationBuilder.DropTable(
                name: "PushedJob");

            migrationBuilder.DropTable(
                name: "tActiveVehicle");

            migrationBuilder.DropTable(
                name: "tChatMessage");

            migrationBuilder.DropTable(
                name: "tCheckInOut");

            // tDamageGroupFlatCar2 and tDamageItem2 are dropped before tDamageTreeGroup2 and
            // tDamageTree2, so child tables go before the tables their foreign keys reference.
            migrationBuilder.DropTable(
                name: "tDamageGroupFlatCar2");

            migrationBuilder.DropTable(
                name: "tDamageItem2");

            migrationBuilder.DropTable(
                name: "tDeviceNumber");

            migrationBuilder.DropTable(
                name: "tDevicePushRequestInfo");

            migrationBuilder.DropTable(
                name: "tDocumentSendToEmail");

            migrationBuilder.DropTable(
                name: "tJobActionRecord");

            migrationBuilder.DropTable(
                name: "tLocationData");

            migrationBuilder.DropTable(
                name: "tPictureMetaData");

            migrationBuilder.DropTable(
                name: "tTrackingActivity");

            migrationBuilder.DropTable(
                name: "tTrackingData");

            migrationBuilder.DropTable(
                name: "tVehicleFormOrder");

            // Dropped only after both tables that reference it are gone.
            migrationBuilder.DropTable(
                name: "tDamageTreeGroup2");

            // Last of the damage tables, since tDamageTreeGroup2, the only table referencing it,
            // is already gone.
            migrationBuilder.DropTable(
                name: "tDamageTree2");

            // The indexes on tables that remain are dropped before the UserGuid columns they cover
            // are removed further down.
            migrationBuilder.DropIndex(
                name: "IX_Vehicle_UserGuid",
                table: "tVehicle2");

            migrationBuilder.DropIndex(
                name: "UQ_Vehicle_UniqueId_UserGuid",
                table: "tVehicle2");

            migrationBuilder.DropIndex(
                name: "UQ_FlatCarSelectorGroup_VehicleUid_UserGuid_SelectorName",
                table: "tFlatCarSelectorGroup");

            // Data in each dropped column is lost. Running Up again refills these columns only
            // with the null or default values set there, not with the earlier contents.
            migrationBuilder.DropColumn(
                name: "AvailableDate",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "BaseUniqueId",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "CollectionTelephone2",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "DamageTreeId",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "DeliveryDriverTelephone2",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "DeliveryTime",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "DeliveryTimeOrder",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "HasFormSettings",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "JobProfile",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "LinkedVehicleGuid",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "RemovedAt",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "SendJobActive",
                table: "tVehicle2");

            // Comes after both tVehicle2 indexes over UserGuid have been dropped above.
            migrationBuilder.DropColumn(
                name: "UserGuid",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "Locale",
                table: "tProfile2");

            migrationBuilder.DropColumn(
                name: "SendJobActive",
                table: "tProfile2");

            migrationBuilder.DropColumn(
                name: "FormOrder",
                table: "tForm2");

            migrationBuilder.DropColumn(
                name: "IsFinal",
                table: "tForm2");

            // After this step, tFlatCarSelectorGroup has no per-user column left, ready for the
            // two-column index restored at the end of Down.
            migrationBuilder.DropColumn(
                name: "UserGuid",
                table: "tFlatCarSelectorGroup");

            migrationBuilder.DropColumn(
                name: "Code",
                table: "tFlatCarPart2");

            migrationBuilder.DropColumn(
                name: "HiResImageHash",
                table: "tFlatCarOverall2");

            migrationBuilder.DropColumn(
                name: "HiResImageHashKey",
                table: "tFlatCarOverall2");

            migrationBuilder.DropColumn(
                name: "HiResMaskHash",
                table: "tFlatCarOverall2");

            migrationBuilder.DropColumn(
                name: "HiResMaskHashKey",
                table: "tFlatCarOverall2");

            migrationBuilder.DropColumn(
                name: "AgentFullName",
                table: "tDocumentModel");

            migrationBuilder.DropColumn(
                name: "FailedAt",
                table: "tDocumentModel");

            migrationBuilder.DropColumn(
                name: "FormControlPictures",
                table: "tDocumentModel");

            migrationBuilder.DropColumn(
                name: "SendingAttempt",
                table: "tDocumentModel");

            // tDocumentModel and tDocumentGroup had no index over UserGuid, so their columns are
            // dropped without a matching DropIndex.
            migrationBuilder.DropColumn(
                name: "UserGuid",
                table: "tDocumentModel");

            migrationBuilder.DropColumn(
                name: "UserGuid",
                table: "tDocumentGroup");

            // The old indexes come back last, once UserGuid is gone. Creating this one fails if
            // two rows share a UniqueId, for example the same UniqueId saved once for each of two
            // users.
            migrationBuilder.CreateIndex(
                name: "UQ_Vehicle_UniqueId",
                table: "tVehicle2",
                column: "UniqueId",
                unique: true);

            // Fails in the same way if two selector groups share a VehicleUid and SelectorName, as
            // can happen once rows were stored per user.
            migrationBuilder.CreateIndex(
                name: "UQ_FlatCarSelectorGroup_VehicleUid_SelectorName",
                table: "tFlatCarSelectorGroup",
                columns: new[] { "VehicleUid", "SelectorName" },
                unique: true);
        }
    }
}
