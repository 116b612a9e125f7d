using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MoDel.DataLayer.Migrations.Events
{
    /// <summary>
    /// The first migration of EventsDataContext, which keeps its own database file. Its
    /// DbContext attribute (in the designer part) is what keeps it out of DataContext's
    /// migrations; the namespace keeps its names apart from theirs.
    /// </summary>
    public partial class EventsInitial : Migration
    {
        /// <summary>
        /// Creates the one table of client events.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "tPdaClientEvent",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DeviceId = table.Column<string>(nullable: true),
                    FileName = table.Column<string>(nullable: true),
                    EventLevel = table.Column<int>(nullable: false),
                    LineNr = table.Column<int>(nullable: false),
                    EventSpecificInfo = table.Column<string>(nullable: true),
                    ExceptionType = table.Column<string>(nullable: true),
                    StackTrace = table.Column<string>(nullable: true),
                    LocalTime = table.Column<DateTime>(nullable: false),
                    Message = table.Column<string>(nullable: true),
                    OsType = table.Column<string>(nullable: true),
                    SessionId = table.Column<Guid>(nullable: false),
                    SourceClass = table.Column<string>(nullable: true),
                    UserName = table.Column<string>(nullable: true),
                    Version = table.Column<string>(nullable: true),
                    Hash = table.Column<string>(nullable: true),
                    DuplicatesCount = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tPdaClientEvent", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "tPdaClientEvent");
        }
    }
}
