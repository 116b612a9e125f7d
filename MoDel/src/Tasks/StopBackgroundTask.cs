/*
 * Empty marker sent via MessagingCenter to request stopping the background service.
 */
using Xamarin.Forms;

namespace MoDel.Tasks
{
	public class StopBackgroundTask
	{
		public StopBackgroundTask()
		{
		}
	}
}
