/*
 * A WPF user control for a device's programming page: nine command sections, a modes combo box,
 * and Apply and Reset buttons. Initialize must run after BrandingParent is set, because it passes
 * the sections to SetupCommandSection before initializing each one. It also wires the buttons and
 * registers for new-profile events. Uninitialize unregisters that event and the combo box handler,
 * then uninitializes the sections. New profile data refills the combo box with the profile's Shift
 * entries, and picking one sets the shared ProfileParts shift state. Apply and Reset forward to
 * the Programming parent and do nothing while it is unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Saitek.Branding.Mainstream;
using Saitek.Devices;
using Saitek.Interfaces;
using Saitek.ProfileControl;
using SaiNode.Schema.SD;
using Pr0fileEditorForms;


namespace RATTE
{
	public partial class RATTE_Programming : UserControl
	{
		#region data members

		private DpiDevice m_device;
		private Programming m_programmingParent;
		/// <summary>
		/// Empty until Initialize fills it, so an early Uninitialize loops over nothing.
		/// </summary>
		CommandSection[] m_sectionList = new CommandSection[0];
		#endregion

		#region constructor / destructor

		public RATTE_Programming( )
		{
			InitializeComponent( );
		}

		#endregion

		public DpiDevice Device
		{
			set
			{
				m_device = value;
				// A null device disables Apply and any other device enables it.
				if ( m_device == null )
				{
					w_apply.IsEnabled = false;
					return;
				}
				w_apply.IsEnabled = true;
			}
		}

		public Programming ProgrammingParent
		{
			set
			{
				m_programmingParent = value;
			}
		}

		public Mainstream BrandingParent
		{
			get;
			set;
		}

		public void Initialize( )
		{
			m_sectionList = new[ ]
			{
				w_scrollForward,
				w_scrollClick,
				w_scrollBack,
				w_dpiUp,
				w_dpiDown,
				w_precisionAim,
				w_forward,
				w_back,
				w_rightClick
			};

			ApplyLocalizationStrings();

			w_apply.Click += Event_Apply_Click;

			w_reset.Click += Event_Reset_Click;

			// Starting Apply state follows the plugged-in seed until the Device setter changes it.
			w_apply.IsEnabled = Saitek.DeviceSeeds.Seeds.Instance.CurSeedPluggedIn;

			w_modesComboBox.SelectionChanged += Event_ModesComboBox_SelectionChanged;

			Saitek.ProfileEvents.EventsInstance.Events.NewProfileData.Register( Event_NewProfileData );

			BrandingParent.SetupCommandSection( m_sectionList );
			foreach( CommandSection section in m_sectionList )
			{
				section.Initialize( );
			}
		}

		public void Uninitialize( )
		{
			Saitek.ProfileEvents.EventsInstance.Events.NewProfileData.Unregister( Event_NewProfileData );

			w_modesComboBox.SelectionChanged -= Event_ModesComboBox_SelectionChanged;

			foreach( CommandSection section in m_sectionList )
			{
				section.Uninitialize( );
			}
		}

		public void ApplyLocalizationStrings()
		{
			w_apply.Content = Localize.Apply.ToUpper();
			w_reset.Content = Localize.Reset.ToUpper();
		}

		private void UpdateModesComboBox()
		{
			// Index -1 makes the selection handler return early, so ShiftState is not set while
			// items are cleared.
			w_modesComboBox.SelectedIndex = -1;
			w_modesComboBox.Items.Clear( );

			foreach( SaiNode.Base shift in ProfileParts.Instance.ShiftList )
			{
				// Only Shift items are listed, matching the handler's cast to Shift.
				if ( shift is Shift )
				{
					w_modesComboBox.Items.Add( shift );
				}
			}
			// Selecting the first entry fires the handler, so ShiftState becomes the first listed
			// Shift.
			w_modesComboBox.SelectedIndex = 0;
		}

		private void Event_NewProfileData( Saitek.CustomArgs.NewProfileDataArgs args )
		{
			UpdateModesComboBox( );
		}

		private void Event_ModesComboBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			if ( w_modesComboBox.SelectedIndex < 0 )
			{
				return;
			}
			ProfileParts.Instance.ShiftState = w_modesComboBox.SelectedItem as Shift;
		}

		private void Event_Apply_Click( object sender, RoutedEventArgs e )
		{
			if ( m_programmingParent == null )
			{
				return;
			}
			m_programmingParent.Apply( );
		}

		private void Event_Reset_Click( object sender, RoutedEventArgs e )
		{
			if ( m_programmingParent == null )
			{
				return;
			}
			m_programmingParent.Reset( );
		}
	}
}
