/*
 * Holds the fields collected for registration: an optional user id, names, contact details, a
 * UK-delivery answer, credentials and two agreement flags. The nullable members can stay unset,
 * which is distinct from false or a real id.
 */
using System;

namespace MoDel.Models
{
    public class RegistrationData
    {
        public Guid? UserGuid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumberPrefix { get; set; }
        public string PhoneNumber { get; set; }
        public bool? IsUKDelivery { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsAgreedToTaC { get; set; }
        public bool IsAgreedToPCP { get; set; }
    }
}
