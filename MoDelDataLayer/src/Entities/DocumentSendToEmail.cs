/*
 * Entity linking one document Id to one recipient email address.
 */
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
	public class DocumentSendToEmail : IEntityBase
	{
		public long Id { get; set; }

		public long DocumentId { get; set; }

		public string EmailTo { get; set; }
	}
}
