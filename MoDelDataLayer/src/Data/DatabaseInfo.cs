/*
 * Holds database file paths and a user Guid as static, process-wide settable values.
 */
using System;

namespace MoDel.DataLayer.Data
{
	public class DatabaseInfo
	{
		public static string DbPath { get; set; }
		public static string EventsDbPath { get; set; }
		public static Guid UserGuid { get; set; }
	}
}
