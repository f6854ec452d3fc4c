// Stands in for the AFXControls library: its round avatar image (the circular clip was its
// renderers' work; there is no platform here).
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// An avatar image that fills its bounds (AspectFill).
    /// </summary>
    public class CircleImage : Image
    {
        public CircleImage()
        {
            Aspect = Aspect.AspectFill;
        }
    }
}
