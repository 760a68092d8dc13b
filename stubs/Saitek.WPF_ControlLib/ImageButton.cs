// Stand-in for the editor's picture button: a plain button.
using System.Windows.Controls;

namespace Saitek.WPF_ControlLib
{
    public class ImageButton : Button
    {
    }
}
