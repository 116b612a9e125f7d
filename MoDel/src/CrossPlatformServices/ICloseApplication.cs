/*
 * Platform hook that closes the running application when called.
 */
namespace MoDel.CrossPlatformServices
{
	public interface ICloseApplication
	{
		void CloseApplication();
	}
}
