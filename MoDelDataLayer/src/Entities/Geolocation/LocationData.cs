/*
 * Entity for one position reading with retrieval time, time zone value, coordinates and an
 * encrypted location string, mapped by EF Core conventions.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Geolocation
{
    public class LocationData : IEntityBase
    {
        public long Id { get; set; }
        public DateTime RetrievalTime { get; set; }
        public long TimeZone { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public string EncryptedLocation { get; set; }
    }
}
