using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using MoDel.DataLayer.Data;

namespace MoDel.DataLayer.Migrations
{
    [DbContext(typeof(DataContext))]
    [Migration("20261213180941_UserGuidsAndNewTables")]
    partial class UserGuidsAndNewTables
    {
        /// <summary>
        /// Snapshot of the whole DataContext model as it stands after this migration, written by the
        /// EF Core 3.1 tools. Entity names are those of the current classes, and column types are
        /// spelled out as 3.1 records them; leave it unedited.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.32");

            modelBuilder.Entity("MoDel.DataLayer.Entities.AppInstance", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("Created")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tAppInstance");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.ChatMessage", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("DriverGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("DriverName")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsViewed")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Message")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("PortalUserGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("PortalUserName")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("VehicleGuid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("UserGuid")
                        .HasName("IX_ChatMessage_UserGuid");

                    b.ToTable("tChatMessage");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.CheckInOut", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("Action")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("ActionDateTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("EncodedSignature")
                        .HasColumnType("TEXT");

                    b.Property<string>("Location")
                        .HasColumnType("TEXT");

                    b.Property<int>("Mileage")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("SignatureTime")
                        .HasColumnType("TEXT");

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("VehicleGuid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tCheckInOut");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.DocumentGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("DocumentGuids")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsSubmitted")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsVehicleFinished")
                        .HasColumnType("INTEGER");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<long>("VehicleId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("VehicleId")
                        .HasName("IX_DocumentGroup_VehicleId");

                    b.ToTable("tDocumentGroup");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.DocumentModel", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("AgentFullName")
                        .HasColumnType("TEXT");

                    b.Property<string>("AuctionHouseEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("CustomerEmailCC")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("EncryptedData")
                        .HasColumnType("BLOB");

                    b.Property<byte[]>("EncryptedDataSet")
                        .HasColumnType("BLOB");

                    b.Property<int?>("EncryptionVersion")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("FailedAt")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("FillingFinished")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("FillingStarted")
                        .HasColumnType("TEXT");

                    b.Property<string>("FlatCars")
                        .HasColumnType("TEXT");

                    b.Property<string>("FormControlPictures")
                        .HasColumnType("TEXT");

                    b.Property<long>("FormId")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageGuids")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEncryptedInDb")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsMandatory")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRejected")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NestedPictures")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<string>("NotesHistory")
                        .HasColumnType("TEXT");

                    b.Property<long>("ParentDocumentId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Pictures")
                        .HasColumnType("TEXT");

                    b.Property<long>("ProfileId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SecurityKey")
                        .HasColumnType("TEXT");

                    b.Property<int>("SendingAttempt")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Sequence")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SigningCount")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SubmitStatus")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("SubmittedAt")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserPhone")
                        .HasColumnType("TEXT");

                    b.Property<long>("VehicleId")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("VehicleUid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("VehicleId")
                        .HasName("IX_Document_VehicleId");

                    b.HasIndex("VehicleUid")
                        .HasName("IX_Document_VehicleUid");

                    b.ToTable("tDocumentModel");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.DocumentSendToEmail", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long>("DocumentId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("EmailTo")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tDocumentSendToEmail");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Driver", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LoginDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<string>("Telephone")
                        .HasColumnType("TEXT")
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("tDriver");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.FlatCarSelectorGroup", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("SelectorName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Selectors")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("VehicleUid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("VehicleUid", "UserGuid", "SelectorName")
                        .IsUnique()
                        .HasName("UQ_FlatCarSelectorGroup_VehicleUid_UserGuid_SelectorName");

                    b.ToTable("tFlatCarSelectorGroup");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Geolocation.ActiveVehicle", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("AccessKey")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Cancelled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Completed")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsBroken")
                        .HasColumnType("INTEGER");

                    b.Property<int>("MinimumDistance")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("ModifiedDate")
                        .HasColumnType("TEXT");

                    b.Property<bool>("Paused")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Removed")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SendingInterval")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TrackingNr")
                        .HasColumnType("TEXT");

                    b.Property<long>("VehicleId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tActiveVehicle");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Geolocation.DeviceNumber", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceNo")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tDeviceNumber");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Geolocation.LocationData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("EncryptedLocation")
                        .HasColumnType("TEXT");

                    b.Property<double>("Latitude")
                        .HasColumnType("REAL");

                    b.Property<double>("Longitude")
                        .HasColumnType("REAL");

                    b.Property<DateTime>("RetrievalTime")
                        .HasColumnType("TEXT");

                    b.Property<long>("TimeZone")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tLocationData");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Geolocation.TrackingActivity", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("ActivityData")
                        .HasColumnType("TEXT");

                    b.Property<int>("ActivityType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceNo")
                        .HasColumnType("TEXT");

                    b.Property<string>("EncryptedData")
                        .HasColumnType("TEXT");

                    b.Property<double>("Latitude")
                        .HasColumnType("REAL");

                    b.Property<double>("Longitude")
                        .HasColumnType("REAL");

                    b.Property<DateTime>("Time")
                        .HasColumnType("TEXT");

                    b.Property<long>("TimeZone")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TrackingNr")
                        .HasColumnName("TrackingNo")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tTrackingActivity");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.Geolocation.TrackingData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long>("ActiveVehicleId")
                        .HasColumnType("INTEGER");

                    b.Property<long>("LocationDataId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("RetryCount")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER");

                    b.Property<long>("TrackingActivityId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tTrackingData");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.JobActionRecord", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("ActionAmount")
                        .HasColumnType("INTEGER");

                    b.Property<int>("JobAction")
                        .HasColumnType("INTEGER");

                    b.Property<long>("VehicleId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tJobActionRecord");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.PictureMetaData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("PictureGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("Position")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("PictureGuid", "UserGuid")
                        .IsUnique()
                        .HasName("UQ_PictureMetaData_PictureGuid_UserGuid");

                    b.ToTable("tPictureMetaData");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.PushedJob", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("BaseGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionPostcode")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryPostcode")
                        .HasColumnType("TEXT");

                    b.Property<int?>("DeliveryTimeOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeliveryTown")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsReturnVehicle")
                        .HasColumnType("INTEGER");

                    b.Property<int>("JobProfile")
                        .HasColumnType("INTEGER");

                    b.Property<Guid?>("LinkedVehicleGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("Make")
                        .HasColumnType("TEXT");

                    b.Property<string>("Model")
                        .HasColumnType("TEXT");

                    b.Property<string>("RegNo")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RequestGuid")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("RequiredDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Specification")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<int>("VehicleType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("UserGuid")
                        .HasName("IX_PushedJob_UserGuid");

                    b.ToTable("PushedJob");
                });

            modelBuilder.Entity("MoDel.DataLayer.Entities.VehicleFormOrder", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("FormOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FormType")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsFinal")
                        .HasColumnType("INTEGER");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("VehicleUid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tVehicleFormOrder");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .HasColumnType("TEXT");

                    b.Property<decimal?>("Cost")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DamageGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<long?>("EmbeddedFormId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("ParentDamageId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("DamageGroupId");

                    b.HasIndex("ParentDamageId");

                    b.ToTable("tDamage2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroup2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long>("FlatCarId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarId");

                    b.ToTable("tDamageGroup2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroupFlatCar2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DamageGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FlatCarCode")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("DamageGroupId");

                    b.ToTable("tDamageGroupFlatCar2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageItem2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .HasColumnType("TEXT");

                    b.Property<long?>("DamageGroupId")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("ParentDamageId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("DamageGroupId");

                    b.HasIndex("ParentDamageId");

                    b.ToTable("tDamageItem2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageTree2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("Version")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tDamageTree2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageTreeGroup2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DamageTreeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("DamageTreeId");

                    b.ToTable("tDamageTreeGroup2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DevicePushRequestInfo", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Attachment")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("Created")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsImported")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<bool>("IsViewed")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<string>("RequestData")
                        .HasColumnType("TEXT");

                    b.Property<string>("RequestName")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("VehicleGuid")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("Created")
                        .HasName("IX_DevicePushRequestInfo_Created");

                    b.HasIndex("RequestName")
                        .HasName("IX_DevicePushRequestInfo_RequestName");

                    b.HasIndex("UserGuid")
                        .HasName("IX_DevicePushRequestInfo_UserGuid");

                    b.ToTable("tDevicePushRequestInfo");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarOverall2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("HiResImageHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("HiResImageHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("HiResMaskHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("HiResMaskHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageMaskName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageName")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("tFlatCarOverall2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarPart2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .HasColumnType("TEXT");

                    b.Property<int>("ColorARGB")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DamageGroup")
                        .HasColumnType("TEXT");

                    b.Property<long?>("FlatCarRegionId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<long?>("ParentPartId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarRegionId");

                    b.HasIndex("ParentPartId");

                    b.ToTable("tFlatCarPart2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarRegion2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("ColorARGB")
                        .HasColumnType("INTEGER");

                    b.Property<long>("FlatCarId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Height")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ImageGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskHash")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskHashKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("MaskKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TranslationKey")
                        .HasColumnType("TEXT");

                    b.Property<int>("Width")
                        .HasColumnType("INTEGER");

                    b.Property<int>("X")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Y")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("FlatCarId");

                    b.ToTable("tFlatCarRegion2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Form2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ArePicturesReadonly")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Code")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.Property<int>("FormOrder")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsEmbedded")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFinal")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<string>("Sections")
                        .HasColumnType("TEXT");

                    b.Property<int>("SortOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TypeName")
                        .HasColumnType("TEXT");

                    b.Property<int>("VersionCode")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tForm2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.MobileLocaleEntry", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.Property<string>("Language")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("LastUpdate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Section")
                        .HasColumnType("TEXT");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("LastUpdate")
                        .HasName("IX_MobileLocaleEntry_LastUpdate");

                    b.HasIndex("Key", "Section", "LastUpdate")
                        .HasName("IX_MobileLocaleEntry_Key_Section_Language");

                    b.ToTable("tMobileLocaleEntry");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Profile2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("AllFormsRequired")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DeviceType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FormIds")
                        .HasColumnType("TEXT");

                    b.Property<bool>("ImmediatelyUpload")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Locale")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<int?>("ProfileSource")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("SendJobActive")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("tProfile2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Vehicle2", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("AuctionName")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("AvailableDate")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("BaseUniqueId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Code")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.Property<string>("CollectionAddress")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionAddress2")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionCounty")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionFullName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionPostcode")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionTelephone")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionTelephone2")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionTown")
                        .HasColumnType("TEXT");

                    b.Property<string>("Color")
                        .HasColumnType("TEXT");

                    b.Property<bool>("CopyDamages")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("CopyData")
                        .HasColumnType("INTEGER");

                    b.Property<long?>("DamageTreeId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("DateRequired")
                        .HasColumnType("TEXT");

                    b.Property<string>("DealerName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DefaultCCEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverAddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverAddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverCounty")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverFax")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverFirstName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverLastName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverPostCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverTelephone")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverTelephone2")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryDriverTown")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryFullName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryTime")
                        .HasColumnType("TEXT");

                    b.Property<int?>("DeliveryTimeOrder")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeliveryTransactionAddressLine1")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryTransactionAddressLine2")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryTransactionCounty")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("DeliveryTransactionDate")
                        .HasColumnType("TEXT");

                    b.Property<bool>("DeliveryTransactionIsTimeAssigned")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeliveryTransactionPostCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryTransactionSpecialInstructions")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeliveryTransactionTown")
                        .HasColumnType("TEXT");

                    b.Property<string>("DriverEmail")
                        .HasColumnType("TEXT");

                    b.Property<string>("DriverFullName")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("EncryptedData")
                        .HasColumnType("BLOB");

                    b.Property<string>("EncryptedPinCode")
                        .HasColumnType("TEXT");

                    b.Property<int?>("EncryptionVersion")
                        .HasColumnType("INTEGER");

                    b.Property<string>("EndUserName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExternalReference")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExtraFields")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("FirstRegDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("GroupName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("HasFormSettings")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ImmobiliserCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("IncubatorVehicleNotes")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEncryptedInDb")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsReturnVehicle")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsTraining")
                        .HasColumnType("INTEGER");

                    b.Property<int>("JobProfile")
                        .HasColumnType("INTEGER");

                    b.Property<string>("KeyNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("LeaseName")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("LinkedVehicleGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("LocationToken")
                        .HasColumnType("TEXT");

                    b.Property<bool>("LocationTracking")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Make")
                        .HasColumnType("TEXT");

                    b.Property<string>("Model")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasMaxLength(256);

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<string>("OrderNo")
                        .HasColumnType("TEXT");

                    b.Property<string>("PinCode")
                        .HasColumnType("TEXT");

                    b.Property<long?>("ProfileId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RadioCode")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("RemovedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("SecureKey")
                        .HasColumnType("TEXT");

                    b.Property<bool>("SendJobActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("SkipFlatCar")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SpecialNotes")
                        .HasColumnType("TEXT");

                    b.Property<string>("Specification")
                        .HasColumnType("TEXT");

                    b.Property<string>("TransportingCompanyName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Trim")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("UniqueId")
                        .HasColumnType("TEXT");

                    b.Property<Guid?>("UserGuid")
                        .HasColumnType("TEXT");

                    b.Property<string>("VIN")
                        .HasColumnType("TEXT");

                    b.Property<string>("VehicleOptions")
                        .HasColumnType("TEXT");

                    b.Property<int?>("VehicleSource")
                        .HasColumnType("INTEGER");

                    b.Property<int>("VehicleType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("Code")
                        .HasName("IX_Vehicle_RegNo");

                    b.HasIndex("UserGuid")
                        .HasName("IX_Vehicle_UserGuid");

                    b.HasIndex("UniqueId", "UserGuid")
                        .IsUnique()
                        .HasName("UQ_Vehicle_UniqueId_UserGuid");

                    b.ToTable("tVehicle2");
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.Damage2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageGroup2", "DamageGroup")
                        .WithMany("Damages_BF")
                        .HasForeignKey("DamageGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("www.ralrador.com.MoDel.Entities.Damage2", "ParentDamage")
                        .WithMany("Damages_BF")
                        .HasForeignKey("ParentDamageId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroup2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("DamageGroups_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageGroupFlatCar2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageTreeGroup2", "DamageGroup")
                        .WithMany("FlatCars_2")
                        .HasForeignKey("DamageGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageItem2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageTreeGroup2", "DamageGroup")
                        .WithMany("Damages_2")
                        .HasForeignKey("DamageGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageItem2", "ParentDamage")
                        .WithMany("Damages_2")
                        .HasForeignKey("ParentDamageId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.DamageTreeGroup2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.DamageTree2", "DamageTree")
                        .WithMany("DamageGroups_2")
                        .HasForeignKey("DamageTreeId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarPart2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarRegion2", "FlatCarRegion")
                        .WithMany("Parts_BF")
                        .HasForeignKey("FlatCarRegionId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarPart2", "ParentPart")
                        .WithMany("Parts_BF")
                        .HasForeignKey("ParentPartId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("www.ralrador.com.MoDel.Entities.FlatCarRegion2", b =>
                {
                    b.HasOne("www.ralrador.com.MoDel.Entities.FlatCarOverall2", "FlatCar")
                        .WithMany("Regions_BF")
                        .HasForeignKey("FlatCarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
