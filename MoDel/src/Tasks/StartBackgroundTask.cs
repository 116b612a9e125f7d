/*
 * Empty marker sent via MessagingCenter to request starting the background service.
 */
using Xamarin.Forms;

namespace MoDel.Tasks
{
	public class StartBackgroundTask
	{
		public StartBackgroundTask()
		{
		}
	}
}
