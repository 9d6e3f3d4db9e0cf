/*
 * Holds the database and website connection settings of the configuration control. Editing
 * controls write their values straight into SettingsManager, and most changes raise
 * OnRestartRequired so that the new values take effect after a restart. The local server name
 * decides whether the directory panel or the login panel is shown. Website URLs are checked line
 * by line and tested through DomainDetails before they are saved. The file also deletes the local
 * cache by flagging settings and restarting, shows sync statistics, and queries a central sync
 * service over HTTP.
 */
using FoxGeneric.Classes;
using FoxMessage;
using FoxPop3;
using TorviDex;
using FenraFen;
using Fox.ORM;
using Microsoft.Synchronization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Management;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Markup;
using System.Linq.Expressions;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Security;
using System.Data.Common;
using System.Transactions;

namespace FoxGeneric.UI.UserControls
{
	/// <summary>
	/// Interaction logic for uctConfiguration.xaml
	/// </summary>
	public partial class uctConfiguration : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// One handler serves both server combo boxes, and the sender decides which branch runs.
		/// Only editable combos update settings, and a restart is flagged only when the stored name
		/// actually differs, so repeated events with the same text do nothing.
		/// </summary>
		private void cboServer_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (sender == cboLocalServer)
			{
				if (cboLocalServer.IsEditable)
				{
					// Only this exact, case-sensitive text selects LocalDB mode with the directory
					// panel. Any other text, including a half-typed name, shows the login panel
					// and clears the LocalDB flag.
					if (cboLocalServer.Text != "(localdb)\\SkyVisitor")
					{
						gridLocalServerConnectionDirectory.Visibility = Visibility.Collapsed;
						gridLocalServerConnectionLogin.Visibility = Visibility.Visible;
						SettingsManager.UseLocalDbSettings = false;
					}
					else
					{
						gridLocalServerConnectionLogin.Visibility = Visibility.Collapsed;
						gridLocalServerConnectionDirectory.Visibility = Visibility.Visible;
						SettingsManager.UseLocalDbSettings = true;
					}
					if (SettingsManager.LocalServerName != cboLocalServer.Text)
					{
						SettingsManager.LocalServerName = cboLocalServer.Text;
						btnDeleteCache.Visibility = Visibility.Collapsed;
						this.OnRestartRequired();
					}
				}
			}

			if (sender == cboCentralServer)
			{
				if (cboCentralServer.IsEditable)
				{
					if (SettingsManager.CentralServerName != cboCentralServer.Text)
					{
						SettingsManager.CentralServerName = cboCentralServer.Text;
						this.OnRestartRequired();
					}
				}
			}
		}

		/// <summary>
		/// One LostFocus handler saves whichever field was left. Password boxes are read through
		/// Password, not Text.
		/// </summary>
		private void txt_LostFocus(object sender, RoutedEventArgs e)
		{
			if (sender == txtLocalDatabaseName)
				SettingsManager.LocalDatabaseName = txtLocalDatabaseName.Text;

			if (sender == txtLocalDatabaseDirectory)
				SettingsManager.LocalDatabaseDirectory = txtLocalDatabaseDirectory.Text;

			if (sender == txtLocalDatabaseServerLogin)
				SettingsManager.LocalServerLogin = txtLocalDatabaseServerLogin.Text;

			if (sender == txtLocalDatabaseServerPassword)
				SettingsManager.LocalServerPassword = txtLocalDatabaseServerPassword.Password;

			if (sender == txtCentralDatabaseHost)
				SettingsManager.CentralDatabaseHost = txtCentralDatabaseHost.Text;

			if (sender == txtCentralDatabasePort)
			{
				// TryParse overwrites the initial value whatever the result. On failure the stored
				// port stays as it was: "abc" changes nothing, while "1433" stores 1433.
				var xx = 1004;
				if ( Int32.TryParse (txtCentralDatabasePort.Text, out xx))
					SettingsManager.CentralDatabasePort = xx;
			}

			if (sender == txtCentralDatabaseName)
				SettingsManager.CentralDatabaseName = txtCentralDatabaseName.Text;

			if (sender == txtCentralDatabaseServerLogin)
				SettingsManager.CentralServerLogin = txtCentralDatabaseServerLogin.Text;

			if (sender == txtCentralDatabaseServerPassword)
				SettingsManager.CentralServerPassword = txtCentralDatabaseServerPassword.Password;

			if (sender == txtWebsiteURL)
			{
				try
				{
					var uriList = new System.Collections.Specialized.StringCollection();
					// Each line is trimmed and blank lines are skipped. The first line that is not
					// an absolute URI, such as one without a scheme, shows a dialog and returns
					// before anything is saved and before the restart flag is raised.
					for (int i = 0; i < txtWebsiteURL.LineCount; i++)
					{
						var uri = txtWebsiteURL.GetLineText(i).TrimEnd(new char[] { '\r', '\n', ' ' }).Trim();
						if (uri != String.Empty)
						{
							Uri outUri;
							if (!Uri.TryCreate(uri, UriKind.Absolute, out outUri))
							{
								MessageDialog.Show(System.Windows.Application.Current.MainWindow, "Invalid website URL format", "New Website", DialogMode.Close);
								return;
							}
							uriList.Add(uri);
						}
					}

					// The URL list is stored only when a domain is active and DomainDetails, built
					// with the new list, reports that the domain exists.
					if (SessionVariables.ActiveDomainDetails != null)
					{
						var dd = new DomainDetails(SessionVariables.ActiveDomainDetails.Name, uriList, true);
						if (dd.DomainExists)
						{
							SettingsManager.CloudURLs = uriList;
						}
						else
							MessageDialog.Show(System.Windows.Application.Current.MainWindow, "Unable to connect to any of the Website URL", "Website Connection", DialogMode.Close);
					}
					else
						MessageDialog.Show(System.Windows.Application.Current.MainWindow, "Application started with local database only", "Website Connection", DialogMode.Close);
				}
				catch (Exception ex)
				{						
					MessageDialog.Show(System.Windows.Application.Current.MainWindow, "Error: " + ex.Message, "Website Connection", DialogMode.Close);
				}
			}

			// This is also reached after a rejected URL list or a caught exception, so the restart
			// flag is raised even then.
			this.OnRestartRequired();
		}

		/// <summary>
		/// Turns the central database on and shows its statistics and sync buttons. The unchecked
		/// handler below uses Hidden rather than Collapsed, so the buttons keep their layout space.
		/// </summary>
		private void chkUseCentralDatabase_Checked(object sender, RoutedEventArgs e)
		{
			SettingsManager.UseCentralDatabase = true;

			btnGetCentralStatistics.Visibility = Visibility.Visible;
			btnSyncDatabase.Visibility = Visibility.Visible;
			this.OnRestartRequired();
		}

		private void chkUseCentralDatabase_Unchecked(object sender, RoutedEventArgs e)
		{
			SettingsManager.UseCentralDatabase = false;

			btnGetCentralStatistics.Visibility = Visibility.Hidden;
			btnSyncDatabase.Visibility = Visibility.Hidden;
			this.OnRestartRequired();
		}

		/// <summary>
		/// Returns a display form of a connection string. It opens a BriroTo context, takes its SQL
		/// connection string and removes the Password and User ID keys. Null or empty input returns
		/// empty without creating a context.
		/// </summary>
		private String GetFormattedConnectionString(String connString)
		{
			if (String.IsNullOrEmpty(connString))
				return String.Empty;

			using (var  foxEnt = new BriroTo(connString))
			{
				var conn = foxEnt.GetSqlConnection();

				var cb = new SqlConnectionStringBuilder(conn.ConnectionString);
				cb.Remove("Password");
				cb.Remove("User ID");
				return cb.ConnectionString;
			}
		}

		/// <summary>
		/// After confirmation, the current domain's cache is marked for deletion and a sync on the
		/// next login is requested. Settings are exported and the sync log is saved before the
		/// restart. If a message dialog is still open, the settings are saved but the application
		/// keeps running.
		/// </summary>
		private void btnDeleteCache_Click(object sender, RoutedEventArgs e)
		{
			var question = String.Format("{0}\n\n{1}", "Are you sure you want to delete the local database cache?", "SkyVisitor will automatically restart to complete the deletion.");
			var response = MessageDialog.Show(Application.Current.MainWindow, question, "Delete local cache?", DialogMode.YesNo, DialogIcon.Question);
			if (response != DialogResultState.Yes)
				return;

			SettingsManager.SyncOnLogin = true;
			SettingsManager.LocalCacheDatabaseToDelete = SessionVariables.LoggedInDomain;
			SettingsManager.Export(String.Empty);

			SyncLogging.Save();

			if (!MessageDialog.IsOpen)
			{
				MessageDialog.ApplicationClosing = true;
				System.Windows.Forms.Application.Restart();
				Application.Current.Shutdown();
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// The connection text box is filled only while it is empty, so the formatted string is
		/// built once per session value.
		/// </summary>
		public void UpdateSyncStats()
		{
			txtSyncStats.Text = SessionVariables.SyncStats;

			if (String.IsNullOrEmpty(txtCloudConnection.Text) && (!String.IsNullOrEmpty(SessionVariables.CloudConnectionString)))
				txtCloudConnection.Text = this.GetFormattedConnectionString(SessionVariables.CloudConnectionString);

		}

		private void btnGetCentralStatistics_Click(object sender, RoutedEventArgs e)
		{
			ChannelFactory<ISyncService> channelFactory = null;
			try
			{
				if (SettingsManager.CentralDatabaseHost != String.Empty)
				{
					var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
					basicBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
					channelFactory = new ChannelFactory<ISyncService>(basicBinding, "http://" + SettingsManager.CentralDatabaseHost + ":" + SettingsManager.CentralDatabasePort.ToString() + "/SyncService");
					channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
					channelFactory.Credentials.Windows.ClientCredential = System.Net.CredentialCache.DefaultNetworkCredentials;

					var proxy = channelFactory.CreateChannel();

					txtSyncStats.Text = proxy.GetCentralStatistics();
				}
				else
					MessageDialog.Show(System.Windows.Application.Current.MainWindow, "Missing host name", "Central Database Sync", DialogMode.Close);
			}
			catch (Exception ex)
			{
				// The inner exception's message is preferred because it usually carries the
				// underlying connection error.
				if (ex.InnerException != null)
					MessageDialog.Show(System.Windows.Application.Current.MainWindow, ex.InnerException.Message, "Central Statistics", DialogMode.Close);
				else
					MessageDialog.Show(System.Windows.Application.Current.MainWindow, ex.Message, "Central Statistics", DialogMode.Close);
			}
			finally
			{
				// The factory is closed whether the call succeeded or failed. It stays null when
				// no host was set.
				if (channelFactory != null)
					channelFactory.Close();
			}
		}
	}
}
