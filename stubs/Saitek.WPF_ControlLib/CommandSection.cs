// Stand-in for the editor's command box of one mouse button: it shows the section's name only.
using System.Windows.Controls;

namespace Saitek.ProfileControl
{
    public class CommandSection : Label
    {
        public void Initialize()
        {
            Content = Name;
        }

        public void Uninitialize()
        {
            Content = null;
        }
    }
}
