/*
 * Reports free and used storage space, each as a string rather than a number.
 */
using System.Threading.Tasks;

namespace MoDel.CrossPlatformServices
{
    public interface IStorage
    {
        Task<string> GetFreeSpace();
        Task<string> GetUsedSpace();
    }
}
