using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using MoDel.DataLayer.Data;

namespace MoDel.DataLayer.Migrations
{
    [DbContext(typeof(DataContext))]
    [Migration("20191208201100_VehicleAndDocumentEncryption")]
    partial class VehicleAndDocumentEncryption
    {
        /// <summary>
        /// This is the snapshot of the whole model as it stands once this migration is applied. EF
        /// Core compares it with the current DataContext model when the next migration is
        /// generated, so it has to match the entity configuration of this point exactly. Any
        /// difference would show up as extra operations in the next migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This records the EF Core tooling version that produced the snapshot. It has no
            // effect on the database schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            modelBuilder.Entity("MoDel.Entities.AppInstance", b =>
                {
                    // With ValueGeneratedOnAdd, the key is assigned by the database when a row is
                    // inserted. An entity saved with Id 0 gets the next generated value instead of
                    // 0.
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

                    // The index names are set explicitly rather than left to the convention.
                    // Changing a name here or in the entity configuration makes the next migration
                    // rename or recreate the index.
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

                    // EncryptedData and IsEncryptedInDb are the two columns that Up adds to this
                    // table. EncryptedDataSet is already part of the model before this migration,
                    // because Up does not create it.
                    b.Property<byte[]>("EncryptedData");

                    b.Property<byte[]>("EncryptedDataSet");

                    // The nullable DateTime columns map to nullable columns, so a document that
                    // has not started or finished filling stores null.
                    b.Property<DateTime?>("FillingFinished");

                    b.Property<DateTime?>("FillingStarted");

                    b.Property<string>("FlatCars");

                    b.Property<long>("FormId");

                    b.Property<Guid>("Guid");

                    b.Property<bool>("IsEncryptedInDb");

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

                    // The document table has two lookup indexes, one on the numeric VehicleId and
                    // one on VehicleUid. Neither of them is unique, so many documents can point at
                    // the same vehicle.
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

                    b.Property<string>("Name")
                        .HasMaxLength(256);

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

                    // This composite unique index allows only one row per pair of VehicleUid and
                    // SelectorName. Saving a second group with the same name for the same vehicle
                    // fails with a constraint error. The same name under different vehicles is
                    // allowed.
                    b.HasIndex("VehicleUid", "SelectorName")
                        .IsUnique()
                        .HasName("UQ_FlatCarSelectorGroup_VehicleUid_SelectorName");

                    b.ToTable("tFlatCarSelectorGroup");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Code");

                    b.Property<decimal?>("Cost");

                    b.Property<long?>("DamageGroupId");

                    b.Property<string>("Description");

                    b.Property<long?>("EmbeddedFormId");

                    b.Property<long?>("ParentDamageId");

                    b.Property<int>("SortOrder");

                    b.Property<string>("TranslationKey");

                    b.HasKey("Id");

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

                    // Code is required, limited to 64 characters, and marked non-Unicode. A null
                    // Code is rejected on insert.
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

                    // This table has two indexes. The first serves lookups by LastUpdate alone.
                    // The second covers Key, Section and LastUpdate in that column order. A query
                    // can use the composite index only when it filters by Key first.
                    b.HasIndex("LastUpdate")
                        .HasName("IX_MobileLocaleEntry_LastUpdate");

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

                    // FormIds is a plain string column rather than a relationship to tForm2. Any
                    // list it holds is kept as text, and the database does not check it.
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

                    // The vehicle table gets the same pair of columns that Up adds.
                    // EncryptedPinCode and SecureKey were already part of the model before this
                    // migration.
                    b.Property<byte[]>("EncryptedData");

                    b.Property<string>("EncryptedPinCode");

                    b.Property<string>("EndUserName");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraFields");

                    b.Property<DateTime?>("FirstRegDate");

                    b.Property<string>("GroupName");

                    b.Property<string>("ImmobiliserCode");

                    b.Property<string>("IncubatorVehicleNotes");

                    b.Property<bool>("IsEncryptedInDb");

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

                    // The index on Code is not unique, so several vehicles can share a Code.
                    // Identity is enforced only through UniqueId below.
                    b.HasIndex("Code")
                        .HasName("IX_Vehicle_RegNo");

                    // Only one vehicle row may hold a given UniqueId. Inserting a duplicate Guid
                    // fails, including the all-zero Guid, if it is stored twice.
                    b.HasIndex("UniqueId")
                        .IsUnique()
                        .HasName("UQ_Vehicle_UniqueId");

                    b.ToTable("tVehicle2");
                });

            // The relationships are declared in a second pass, after every entity type exists in
            // the model, so that each one can refer to types declared later in the snapshot.
            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    // Damages belong to a DamageGroup2 with cascade delete. Removing a group also
                    // removes its damages. The foreign key is a nullable long, so a damage can
                    // exist without a group.
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageGroup2", "DamageGroup")
                        .WithMany("Damages_BF")
                        .HasForeignKey("DamageGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // This is a self-reference through ParentDamageId. A top-level damage has null
                    // here. Deleting a parent removes its child damages, and their children in
                    // turn, down the whole chain.
                    b.HasOne("www.ralrador.com.MoDel.Entities.Damage2", "ParentDamage")
                        .WithMany("Damages_BF")
                        .HasForeignKey("ParentDamageId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroup2", b =>
                {
                    // Deleting a FlatCarOverall2 also removes all of its DamageGroup2 rows.
                    // Through the rule above, that also removes their damages.
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("DamageGroups_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarPart2", b =>
                {
                    // Parts hang off a region through a nullable FlatCarRegionId, and they are
                    // deleted together with that region.
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarRegion2", "FlatCarRegion")
                        .WithMany("Parts_BF")
                        .HasForeignKey("FlatCarRegionId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Parts can nest through ParentPartId, which is null for a top-level part.
                    // Deleting a part cascades to all parts beneath it.
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarPart2", "ParentPart")
                        .WithMany("Parts_BF")
                        .HasForeignKey("ParentPartId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarRegion2", b =>
                {
                    // Regions require a FlatCarOverall2, because FlatCarId is a non-nullable long.
                    // Deleting the flat car cascades to its regions, and from there to their
                    // parts. As a result, one delete can clear a whole region and part tree.
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("Regions_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
