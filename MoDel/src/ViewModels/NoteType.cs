/*
 * Note categories with fixed values 0 to 2.
 */
namespace MoDel.ViewModels
{
    public enum NoteType
    {
        Notes = 0,
        SpecialNotes = 1,
        JobProviderNotes = 2,
    }
}
