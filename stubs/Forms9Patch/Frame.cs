// Stand-in for Forms9Patch (Frame), written for this machine: the package is not served here.
// A Forms9Patch.ContentView (outlined, rounded box around its Content) under the name the app uses.
namespace Forms9Patch
{
    public class Frame : ContentView
    {
    }
}
