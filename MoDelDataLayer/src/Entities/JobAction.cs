/*
 * Three actions numbered 0 to 2, each with a second name sharing its value.
 */
namespace MoDel.DataLayer.Entities
{
    public enum JobAction
    {
        JobHasBeenViewedInHome = 0,
        JobCameraOpenedInDocument,
        JobCameraOpenedInExpences,

        HasBeenViewed = JobHasBeenViewedInHome,
        PictureTakenNonExpenses = JobCameraOpenedInDocument,
        PictureTaken = JobCameraOpenedInExpences
    }
}
