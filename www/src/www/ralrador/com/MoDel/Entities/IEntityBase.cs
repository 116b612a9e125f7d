/*
 * Declares a settable 64-bit Id that any implementing entity must expose.
 */
namespace www.ralrador.com.MoDel.Entities
{
    public interface IEntityBase
    {
        long Id { get; set; }
    }
}
