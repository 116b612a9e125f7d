/*
 * Adds a nullable binary column for encrypted content and a boolean encryption flag to both the
 * vehicle and document tables when EF Core applies this migration, and Down drops those same four
 * columns when it is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace MoDel.DataLayer.Migrations
{
    public partial class VehicleAndDocumentEncryption : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get null and need no default.
            migrationBuilder.AddColumn<byte[]>(
                name: "EncryptedData",
                table: "tVehicle2",
                nullable: true);

            // The column is non-nullable, so the default false fills existing rows and marks them
            // as not encrypted.
            migrationBuilder.AddColumn<bool>(
                name: "IsEncryptedInDb",
                table: "tVehicle2",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<byte[]>(
                name: "EncryptedData",
                table: "tDocumentModel",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "IsEncryptedInDb",
                table: "tDocumentModel",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any encrypted bytes and flags already stored; nothing copies them
            // elsewhere first.
            migrationBuilder.DropColumn(
                name: "EncryptedData",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "IsEncryptedInDb",
                table: "tVehicle2");

            migrationBuilder.DropColumn(
                name: "EncryptedData",
                table: "tDocumentModel");

            migrationBuilder.DropColumn(
                name: "IsEncryptedInDb",
                table: "tDocumentModel");
        }
    }
}
