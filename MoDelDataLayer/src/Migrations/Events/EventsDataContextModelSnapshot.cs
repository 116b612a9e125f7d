/*
 * Describes the event database's model to the EF Core tools: one table of client events keyed by a
 * database-generated long Id. When a migration is added, the tools diff the model built from the
 * entity classes against this one, so hand edits here change what the next migration generates.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using MoDel.DataLayer.Data;

namespace MoDel.DataLayer.Migrations.Events
{
    /// <summary>
    /// The current EventsDataContext model, rewritten with every new migration of that context.
    /// </summary>
    [DbContext(typeof(EventsDataContext))]
    partial class EventsDataContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records which EF Core version wrote the snapshot.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.32");

            // The entity is named by a string, so the snapshot holds no reference to the class
            // itself.
            modelBuilder.Entity("MoDel.DataLayer.Entities.PdaClientEvent", b =>
                {
                    // The database generates this value on insert; EventsInitial maps it to a
                    // SQLite autoincrement primary key.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("DeviceId")
                        .HasColumnType("TEXT");

                    // Value-type properties such as this one become NOT NULL columns, while string
                    // properties stay nullable, as in EventsInitial.
                    b.Property<int>("DuplicatesCount")
                        .HasColumnType("INTEGER");

                    b.Property<int>("EventLevel")
                        .HasColumnType("INTEGER");

                    b.Property<string>("EventSpecificInfo")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExceptionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("FileName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Hash")
                        .HasColumnType("TEXT");

                    b.Property<int>("LineNr")
                        .HasColumnType("INTEGER");

                    // SQLite has no date or GUID type, so DateTime and Guid values are stored as
                    // TEXT.
                    b.Property<DateTime>("LocalTime")
                        .HasColumnType("TEXT");

                    b.Property<string>("Message")
                        .HasColumnType("TEXT");

                    b.Property<string>("OsType")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("SessionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("SourceClass")
                        .HasColumnType("TEXT");

                    b.Property<string>("StackTrace")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Must match the table name that EventsInitial creates and drops.
                    b.ToTable("tPdaClientEvent");
                });
#pragma warning restore 612, 618
        }
    }
}
