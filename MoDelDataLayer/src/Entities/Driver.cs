/*
 * Entity holding a driver's name, telephone number and login time.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
	public class Driver : IEntityBase
	{
		public long Id { get; set; }

		public string Name { get; set; }

		public DateTime LoginDate { get; set; }

		public string Telephone { get; set; }
	}
}
