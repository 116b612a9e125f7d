/*
 * Adds a nullable integer EncryptionVersion column to the tVehicle2 and tDocumentModel tables, and
 * Down drops both columns again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace MoDel.DataLayer.Migrations {
    public partial class EncryptionVersion : Migration {
        protected override void Up(MigrationBuilder migrationBuilder) {
            // The column is nullable, so existing rows get null and no default value is needed.
            migrationBuilder.AddColumn<int>(
                name: "EncryptionVersion",
                table: "tVehicle2",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "EncryptionVersion",
                table: "tDocumentModel",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder) {
            // Dropping the column discards any values already stored in it.
            migrationBuilder.DropColumn(
                name: "EncryptionVersion",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "EncryptionVersion",
                table: "tDocumentModel");
        }
    }
}
