using System;
using www.ralrador.com.MoDel.Entities;
using MoDel.Shared.Security;

namespace MoDel.DataLayer.Entities
{
	/// <summary>
	/// Represents chat message entity that is persisted into local DB
	/// </summary>
	public class ChatMessage : IEntityBase, IPrivateEntity
	{
		/// <summary>
		/// ID
		/// </summary>
		public long Id { get; set; }

		/// <summary>
		/// Message guid
		/// </summary>
		public Guid Guid { get; set; }

		/// <summary>
		/// Vehicle guid
		/// </summary>
		public Guid? VehicleGuid { get; set; }

		/// <summary>
		/// Message content
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Driver guid
		/// </summary>
		public Guid? DriverGuid { get; set; }

		/// <summary>
		/// Driver name
		/// </summary>
		public string DriverName { get; set; }

		/// <summary>
		/// Portal user guid
		/// </summary>
		public Guid? PortalUserGuid { get; set; }

		/// <summary>
		/// Portal user name
		/// </summary>
		public string PortalUserName { get; set; }

		/// <summary>
		/// Date/Time message was sent
		/// </summary>
		public DateTime CreatedAt { get; set; }

		/// <summary>
		/// User guid associated with message
		/// </summary>
		public Guid? UserGuid { get; set; }
		public bool IsViewed { get; set; }

		/// <summary>
		/// The driver is preferred as author: when both guids are set, the portal user is not
		/// shown.
		/// </summary>
		public Guid? AuthorGuid => DriverGuid ?? PortalUserGuid;
		/// <summary>
		/// Same precedence as AuthorGuid, but applied to the names on their own, so the name can
		/// come from a different side than the guid.
		/// </summary>
		public string AuthorName => DriverName ?? PortalUserName;
	}
}
