// Stand-in for the editor's precision aim slider: the DPI used while the aim button is held.
using System.Windows.Controls;

namespace Saitek.Branding.Mainstream
{
    public class PrecisionAim : Slider
    {
        public PrecisionAim()
        {
            Minimum = 0;
            Maximum = 8200;
        }
    }
}
