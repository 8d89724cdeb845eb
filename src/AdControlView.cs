using Xamarin.Forms;

namespace ZenleNex.Controls
{
    /// <summary>
    /// The place of the ad banner at the bottom of each page; the ad service itself is not part of
    /// this app, so this is a plain View.
    /// </summary>
    public class AdControlView : View
    {
    }
}
