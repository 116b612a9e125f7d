/*
 * Records one captured picture, keyed by a long Id, with the picture's Guid, an optional encrypted
 * position, a creation time and an optional owning user.
 */
using MoDel.Shared.Security;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
    /// <summary>
    /// Meta data for logging media capture events (pictures)
    /// </summary>
    public class PictureMetaData : IEntityBase, IPrivateEntity
    {
        public long Id { get; set; }

        public Guid PictureGuid { get; set; }
        
        /// <summary>
        /// Position is nullable, so pictures without location data can still be stored.
        /// </summary>
        public EncryptedLocationData? Position { get; set; }

        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// UserGuid is nullable, so a record need not belong to a user.
        /// </summary>
        public Guid? UserGuid { get; set; }
    }
}
