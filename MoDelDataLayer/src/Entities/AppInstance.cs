/*
 * Entity record pairing a numeric Id with a Guid and a creation time.
 */
using www.ralrador.com.MoDel.Entities;
using System;

namespace MoDel.DataLayer.Entities
{
	public class AppInstance : IEntityBase
	{
		public long Id { get; set; }

		public Guid Guid { get; set; }

		public DateTime Created { get; set; }
	}
}
