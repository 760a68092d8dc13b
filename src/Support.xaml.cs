/*
 * Shows the support page: each button opens a fixed web or FTP location through Url.Launch, with
 * null as the second argument. Button and label texts are localized once the template is applied.
 * Initialize and Uninitialize do nothing, so this control can be driven the same way as the
 * settings page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Saitek.Internet;

namespace RATTE
{
    /// <summary>
    /// Interaction logic for Support.xaml
    /// </summary>
    public partial class Support : UserControl
    {
        public Support()
        {
            InitializeComponent();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// Button captions are upper-cased, while the three labels keep the localized text's own
        /// case.
        /// </summary>
        public void ApplyLocalizationStrings()
        {
            w_contactUsButton.Content = Pr0fileEditorForms.Localize.ContactUs.ToUpper();
            w_driversAndSoftwareButton.Content = Pr0fileEditorForms.Localize.DownloadDriversAndSoftware.ToUpper();
            w_downloadCommandPacksButton.Content = Pr0fileEditorForms.Localize.DownloadProfiles.ToUpper();
            w_knowledgeBaseButton.Content = Pr0fileEditorForms.Localize.Knowledgebase.ToUpper();
            w_submitTicketButton.Content = Pr0fileEditorForms.Localize.SubmitATicket.ToUpper();

            w_videoLabel.Content = Pr0fileEditorForms.Localize.TutorialVideo;
            w_manualLabel.Content = Pr0fileEditorForms.Localize.ReadProgrammingManual;
            w_qsgLabel.Content = Pr0fileEditorForms.Localize.QuickStartGuide;
        }

        /// <summary>
        /// Empty, but it lets the host call Initialize and Uninitialize on this page as it does on
        /// the settings page.
        /// </summary>
        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        /// <summary>
        /// Opens the same location as the drivers-and-software button.
        /// </summary>
        private void Event_DownloadCommandPacksButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://www.vendor.example/downloads/", null);
        }

        private void Event_KnowledgeBaseButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://support.vendor.example/Knowledgebase/List/Index/177/rat-te", null);
        }

        private void Event_SubmitTicketButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://support.vendor.example/Tickets/Submit", null);
        }

        private void Event_ContactUsButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://corp.vendor.example/contact-us", null);
        }

        private void Event_DriversAndSoftwareButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://www.vendor.example/downloads/", null);
        }

        private void Event_TutorialVideoButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://www.vendor.example/videos/rat-te/", null);
        }

        private void Event_ProgrammingManualButton_Click(object sender, RoutedEventArgs e)
        {
            Url.Launch("http://www.vendor.example/downloads/manuals/rat-te/", null);
        }

        private void Event_QuickStartGuideButton_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, this one launches an FTP location rather than an HTTP
            // page.
            Url.Launch("ftp://ftp.vendor.example/pub/support/manuals/2014/RAT_TE_QSG.pdf", null);
        }
    }
}
