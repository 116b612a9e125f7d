// Stand-in for DLToolkit.Forms.Controls.FlowListView (FlowColumnExpand), written for this machine: the
// package is not served here. How a short last row fills its columns; the app uses only None (each
// item keeps its one column), which is how FlowListView lays rows out.
namespace DLToolkit.Forms.Controls
{
    public enum FlowColumnExpand
    {
        None
    }
}
