// Stand-in for the editor's language picker: lists the string table's languages.
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.CustomArgs;

namespace Saitek.Branding.Mainstream
{
    public class LanguageSelection : ComboBox
    {
        public LanguageSelection()
        {
            ItemsSource = Localize.Languages;
            SelectedItem = Localize.Language;
            SelectionChanged += Event_SelectionChanged;
        }

        private void Event_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Localize.Language = (string)SelectedItem;
            ProfileEvents.EventsInstance.Events.LanguageChanged.Raise(new NoArgs());
        }
    }
}
