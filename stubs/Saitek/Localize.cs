// Stand-in for the profile editor's string table: the names that RATTE reads, in English only.
namespace Pr0fileEditorForms
{
    public static class Localize
    {
        // --------------------------------

        public static readonly string[] Languages = { "English" };

        public static string Language { get; set; } = "English";

        // --------------------------------

        public static string Apply { get { return "Apply"; } }
        public static string ApplyYourSettings { get { return "Apply your settings?"; } }
        public static string ContactUs { get { return "Contact us"; } }
        public static string DownloadDriversAndSoftware { get { return "Download drivers and software"; } }
        public static string DownloadProfiles { get { return "Download profiles"; } }
        public static string DpiButtonsDescription { get { return "Turn the mouse's DPI buttons on or off."; } }
        public static string DpiControlDescription { get { return "Set the X and Y DPI of each mode, and pick the active mode."; } }
        public static string DpiSwitch { get { return "DPI switch"; } }
        public static string Full { get { return "Full"; } }
        public static string High { get { return "High"; } }
        public static string Knowledgebase { get { return "Knowledge base"; } }
        public static string LiftOffHeight { get { return "Lift-off height"; } }
        public static string LiftOffHeightDescription { get { return "Set how high the mouse can be lifted before it stops tracking."; } }
        public static string Low { get { return "Low"; } }
        public static string Medium { get { return "Medium"; } }
        public static string MouseResponseDpi { get { return "Mouse response (DPI)"; } }
        public static string Off { get { return "Off"; } }
        public static string On { get { return "On"; } }
        public static string PowerConsumption { get { return "Power consumption"; } }
        public static string PowerConsumptionDescription { get { return "Trade battery life against response."; } }
        public static string PrecisionAim { get { return "Precision aim"; } }
        public static string PrecisionAimDescription { get { return "Set the DPI used while the precision aim button is held."; } }
        public static string Programming { get { return "Programming"; } }
        public static string QuickStartGuide { get { return "Quick start guide"; } }
        public static string ReadProgrammingManual { get { return "Read the programming manual"; } }
        public static string Reset { get { return "Reset"; } }
        public static string ResetToDefaults { get { return "Reset to defaults"; } }
        public static string SensorDamping { get { return "Sensor damping"; } }
        public static string SensorDampingDescription { get { return "Smooth the sensor's response at low speed."; } }
        public static string Settings { get { return "Settings"; } }
        public static string SubmitATicket { get { return "Submit a ticket"; } }
        public static string Support { get { return "Support"; } }
        public static string TutorialVideo { get { return "Tutorial video"; } }
        public static string Update { get { return "Update"; } }
        public static string WindowsMouseSettings { get { return "Windows mouse settings"; } }
    }
}
