using System;

namespace MoDel.Shared.Security
{
	/// <summary>
	/// A stored record that belongs to one user. The data context shows a user only the records
	/// whose UserGuid is theirs (or, where the filter is optional, that have none).
	/// </summary>
	public interface IPrivateEntity
	{
		Guid? UserGuid { get; set; }
	}
}
