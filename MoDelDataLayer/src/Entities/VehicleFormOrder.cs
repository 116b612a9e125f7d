using MoDel.Shared.Security;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
    /// <summary>
    /// Defines the order for forms submit event
    /// </summary>
    public class VehicleFormOrder : IEntityBase, IPrivateEntity
    {
        /// <summary>
        /// One row sets the position of one form type within a vehicle's submit sequence.
        /// </summary>
        public long Id { get; set; }

        public Guid VehicleUid { get; set; }

        /// <summary>
        /// <see cref="www.ralrador.com.MoDel.DocumentFormTypes"/>
        /// </summary>
        public string FormType { get; set; }

        /// <summary>
        /// Order is important for documents which are using fields from other forms
        /// </summary>
        public int FormOrder { get; set; }

        /// <summary>
        /// Indicate whether form fields can be edited or values are appeared from fields from other forms
        /// </summary>
        public bool IsFinal { get; set; }

        /// <summary>
        /// Null when the row is not tied to a user.
        /// </summary>
        public Guid? UserGuid { get; set; }
    }
}
