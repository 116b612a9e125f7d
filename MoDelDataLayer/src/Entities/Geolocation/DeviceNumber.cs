/*
 * Entity storing a single device number string alongside its numeric Id.
 */
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Geolocation
{
	public class DeviceNumber : IEntityBase
	{
		public long Id { get; set; }
		public string DeviceNo { get; set; }
	}
}
