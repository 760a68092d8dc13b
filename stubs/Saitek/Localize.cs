// Stand-in for the profile editor's string table: the names that RATTE reads, in English and German.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Pr0fileEditorForms
{
    public static class Localize
    {
        // --------------------------------

        public static readonly string[] Languages = { "English", "Deutsch" };

        public static string Language { get; set; } = "English";

        // One row a name: its text in each of Languages, in their order.
        static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "Apply", new[] { "Apply", "Übernehmen" } },
            { "ApplyYourSettings", new[] { "Apply your settings?", "Einstellungen übernehmen?" } },
            { "ContactUs", new[] { "Contact us", "Kontakt" } },
            { "DownloadDriversAndSoftware", new[] { "Download drivers and software", "Treiber und Software herunterladen" } },
            { "DownloadProfiles", new[] { "Download profiles", "Profile herunterladen" } },
            { "DpiButtonsDescription", new[] { "Turn the mouse's DPI buttons on or off.", "Die DPI-Tasten der Maus ein- oder ausschalten." } },
            { "DpiControlDescription", new[] { "Set the X and Y DPI of each mode, and pick the active mode.", "X- und Y-DPI jedes Modus einstellen und den aktiven Modus wählen." } },
            { "DpiSwitch", new[] { "DPI switch", "DPI-Umschalter" } },
            { "Full", new[] { "Full", "Voll" } },
            { "High", new[] { "High", "Hoch" } },
            { "Knowledgebase", new[] { "Knowledge base", "Wissensdatenbank" } },
            { "LiftOffHeight", new[] { "Lift-off height", "Abhebehöhe" } },
            { "LiftOffHeightDescription", new[] { "Set how high the mouse can be lifted before it stops tracking.", "Einstellen, wie hoch die Maus angehoben werden kann, bevor sie nicht mehr abtastet." } },
            { "Low", new[] { "Low", "Niedrig" } },
            { "Medium", new[] { "Medium", "Mittel" } },
            { "MouseResponseDpi", new[] { "Mouse response (DPI)", "Mausempfindlichkeit (DPI)" } },
            { "Off", new[] { "Off", "Aus" } },
            { "On", new[] { "On", "Ein" } },
            { "PowerConsumption", new[] { "Power consumption", "Stromverbrauch" } },
            { "PowerConsumptionDescription", new[] { "Trade battery life against response.", "Akkulaufzeit gegen Reaktion abwägen." } },
            { "PrecisionAim", new[] { "Precision aim", "Präzisionszielen" } },
            { "PrecisionAimDescription", new[] { "Set the DPI used while the precision aim button is held.", "Die DPI einstellen, die gelten, solange die Präzisionstaste gedrückt ist." } },
            { "Programming", new[] { "Programming", "Programmierung" } },
            { "QuickStartGuide", new[] { "Quick start guide", "Schnellstartanleitung" } },
            { "ReadProgrammingManual", new[] { "Read the programming manual", "Programmierhandbuch lesen" } },
            { "Reset", new[] { "Reset", "Zurücksetzen" } },
            { "ResetToDefaults", new[] { "Reset to defaults", "Standardwerte wiederherstellen" } },
            { "SensorDamping", new[] { "Sensor damping", "Sensordämpfung" } },
            { "SensorDampingDescription", new[] { "Smooth the sensor's response at low speed.", "Die Sensorreaktion bei niedriger Geschwindigkeit glätten." } },
            { "Settings", new[] { "Settings", "Einstellungen" } },
            { "SubmitATicket", new[] { "Submit a ticket", "Anfrage senden" } },
            { "Support", new[] { "Support", "Support" } },
            { "TutorialVideo", new[] { "Tutorial video", "Videoanleitung" } },
            { "Update", new[] { "Update", "Aktualisierung" } },
            { "WindowsMouseSettings", new[] { "Windows mouse settings", "Windows-Mauseinstellungen" } },
        };

        // --------------------------------

        public static string Apply { get { return Text(); } }
        public static string ApplyYourSettings { get { return Text(); } }
        public static string ContactUs { get { return Text(); } }
        public static string DownloadDriversAndSoftware { get { return Text(); } }
        public static string DownloadProfiles { get { return Text(); } }
        public static string DpiButtonsDescription { get { return Text(); } }
        public static string DpiControlDescription { get { return Text(); } }
        public static string DpiSwitch { get { return Text(); } }
        public static string Full { get { return Text(); } }
        public static string High { get { return Text(); } }
        public static string Knowledgebase { get { return Text(); } }
        public static string LiftOffHeight { get { return Text(); } }
        public static string LiftOffHeightDescription { get { return Text(); } }
        public static string Low { get { return Text(); } }
        public static string Medium { get { return Text(); } }
        public static string MouseResponseDpi { get { return Text(); } }
        public static string Off { get { return Text(); } }
        public static string On { get { return Text(); } }
        public static string PowerConsumption { get { return Text(); } }
        public static string PowerConsumptionDescription { get { return Text(); } }
        public static string PrecisionAim { get { return Text(); } }
        public static string PrecisionAimDescription { get { return Text(); } }
        public static string Programming { get { return Text(); } }
        public static string QuickStartGuide { get { return Text(); } }
        public static string ReadProgrammingManual { get { return Text(); } }
        public static string Reset { get { return Text(); } }
        public static string ResetToDefaults { get { return Text(); } }
        public static string SensorDamping { get { return Text(); } }
        public static string SensorDampingDescription { get { return Text(); } }
        public static string Settings { get { return Text(); } }
        public static string SubmitATicket { get { return Text(); } }
        public static string Support { get { return Text(); } }
        public static string TutorialVideo { get { return Text(); } }
        public static string Update { get { return Text(); } }
        public static string WindowsMouseSettings { get { return Text(); } }

        // --------------------------------

        /// <summary>
        /// The text of the calling property's name in the current Language.
        /// </summary>
        private static string Text([CallerMemberName] string name = null)
        {
            return Table[name][Array.IndexOf(Languages, Language)];
        }
    }
}
