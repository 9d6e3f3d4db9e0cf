/*
 * Builds a fire report on a background thread and fills a grid with its rows. When auto-print is
 * on, it prints after a one-second countdown shown in a text block, which Escape or a cancel
 * button can stop. CreateReport starts a run; InitFireReport resets the UI and launches the
 * worker; the completion handler chooses between printing at once, running the countdown, or only
 * showing the print button. A static flag shared by every instance blocks CreateReport while a run
 * is active, and EndTimerAndShowPrintButton and CancelReport clear it and detach the timer and key
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using FoxMessage;
using Fox.ORM;
using FoxGeneric.Helpers;
using FenraFen.Printing;
using FoxGeneric.Classes;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Interaction logic for uctFireReport.xaml
    /// </summary>
    public partial class uctFireReport : UserControl
    {
        #region Private Variables
        // static member:
        private static bool threadRunning = false;
        // Define a DispatcherTimer
        DispatcherTimer ReportCountDown;
        /// <summary>
        /// Supplies the location ids passed to the report; CreateReport sets it before the worker
        /// starts.
        /// </summary>
        List<Location> _locations;
        /// <summary>
        /// Passed to CreateFireReport and toggled by the filter button; each CreateReport resets it
        /// to true.
        /// </summary>
        private bool _filterReport = true;
        /// <summary>
        /// True while the worker runs, and makes the filter button ignore clicks.
        /// </summary>
        private bool _loading = false;
        /// <summary>
        /// Starting value of the countdown display; zero or less means print immediately once the
        /// data arrives.
        /// </summary>
        private int _countDown = 5;
        #endregion

        #region Constructor
        public uctFireReport()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the Fire Report
        /// </summary>
        public void CreateReport(List<Location> Locations, int CountDown = 5)
        {
            // While any instance has a run active, the call is ignored, including its new
            // locations and countdown.
            if (!threadRunning)
            {
                _filterReport = true;
                _locations = Locations;
                lblFilterFireReport.Text = "Unfilter Report";
                _countDown = CountDown;
                txbReportPrintTimer.Text = _countDown.ToString();
                InitFireReport();
            }
        }

        /// <summary>
        /// Cancel's the Report (cleanup basically)
        /// </summary>
        public void CancelReport()
        {
            txbReportPrintTimer.Text = _countDown.ToString();
            if (ReportCountDown != null)
            {
                ReportCountDown.Stop();
                ReportCountDown.Tick -= ReportCountDown_Tick;
            }
            // Removing a handler that was never attached has no effect, so this cleanup can run at
            // any point.
            KeyUp -= frmMainWindow_KeyUp;
            threadRunning = false;
        }
        #endregion

        #region Control Events
        private void btnFilterFireReport_Click(object sender, RoutedEventArgs e)
        {
            if (_loading)
                return;
            ReportCountDown.Stop();
            _filterReport = !_filterReport;
            if (_filterReport)
                lblFilterFireReport.Text = "Unfilter Report";
            else
                lblFilterFireReport.Text = "Filter Report";
            // The old timer's Tick and the key handler are detached here before InitFireReport
            // attaches fresh ones, so a refiltered report does not double its handlers.
            EndTimerAndShowPrintButton();
            txbReportPrintTimer.Text = _countDown.ToString();
            InitFireReport();
        }
        #endregion

        #region Private Methods
        private void InitFireReport()
        {
            // create the countdown timer instance
            ReportCountDown = new DispatcherTimer();
            trgVisitUsers.Rows.Clear();
            tbPrint.Text = "Print";

            // Attach to the KeyUp event for the form for chance to cancel the print job
            KeyUp += new KeyEventHandler(frmMainWindow_KeyUp);

            // make canceling the Fire Report visible if it is going to auto print once the data is populated
            if (SettingsManager.ReportFireAutoPrint && _countDown != 0)
                btnCancel.Visibility = Visibility.Visible;

            // hide the print button
            btnReprintFireReport.Visibility = Visibility.Collapsed;

            // The filter button appears only when the configured fire locations resolve to at
            // least one id. This query uses its own short-lived context on the UI thread.
            btnFilterFireReport.Visibility = Visibility.Collapsed;
            using (BriroTo ObjectContext = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                var FireFilter = FireReportHelper.GetFireFilterLocationIds(ObjectContext, SettingsManager.ReportFireLocations);
                if (FireFilter != null && FireFilter.Count() > 0)
                    btnFilterFireReport.Visibility = Visibility.Visible;
            }

            // create the Fire Report
            threadRunning = true;
            _loading = true;
            // A new worker is created for each run; threadRunning, set just before, makes
            // CreateReport reject overlapping requests.
            BackgroundWorker FireReportBGW = new BackgroundWorker();
            FireReportBGW.DoWork += FireReportBGW_DoWork;
            FireReportBGW.RunWorkerCompleted += FireReportBGW_RunWorkerCompleted;
            FireReportBGW.RunWorkerAsync();
        }

        /// <summary>
        /// Only Escape acts. It ends the countdown and shows the cancel dialog, even when no
        /// countdown is running.
        /// </summary>
        void frmMainWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                EndTimerAndShowPrintButton();
                MessageDialog.Show(Application.Current.MainWindow, "Autoprinting cancelled by User", "Cancelled");
            }
        }

        private void FireReportBGW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread but reads _filterReport and _locations, which the UI
            // thread set before starting it.
            e.Result = FireReportHelper.CreateFireReport(_filterReport, SessionVariables.ActiveConnectionString, SettingsManager.ReportFireSort, SettingsManager.ReportFireLocations
            , _locations.Select(x => x.LocationId).ToList());
        }

        private void FireReportBGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _loading = false;
            // On error the grid stays empty, because InitFireReport already cleared it, and the
            // run is closed.
            if (e.Error != null)
            {
                CancelReport();
                return;
            }
            trgVisitUsers.Rows.Clear();

            foreach (FireReportHelper.FireReportItem ri in e.Result as List<FireReportHelper.FireReportItem>)
            {
                trgVisitUsers.Rows.Add(ri);
            }

            if (SettingsManager.ReportFireAutoPrint)
            {
                // The delay is decided by the ReportFirePrintTimer setting and _countDown, while the
                // countdown shown comes from _countDown.
                if (SettingsManager.ReportFirePrintTimer == 0 || _countDown <= 0)
                {
                    EndTimerAndShowPrintButton();
                    SendToPrint();
                }
                else
                {
                    // Each tick lowers the displayed number by one. EndTimerAndShowPrintButton
                    // detaches this handler, so a rerun does not add a second subscription.
                    ReportCountDown.Tick += ReportCountDown_Tick;
                    ReportCountDown.Interval = new TimeSpan(0, 0, 1);
                    ReportCountDown.Start();
                }
            }
            else
                EndTimerAndShowPrintButton();
        }

        void ReportCountDown_Tick(object sender, EventArgs e)
        {
            // The displayed text itself holds the countdown state. Starting from 5, the ticks show
            // 4, 3, 2, 1, 0, and the fifth tick prints.
            txbReportPrintTimer.Text = (int.Parse(txbReportPrintTimer.Text) - 1).ToString();
            // Only an exact "0" triggers printing; a starting countdown of 0 prints without the
            // timer.
            if (txbReportPrintTimer.Text.Equals("0"))
            {
                EndTimerAndShowPrintButton();
                SendToPrint();
            }
        }

        private void btnReprintFireReport_Click(object sender, RoutedEventArgs e)
        {
            SendToPrint();
        }
        private void SendToPrint()
        {
            string PrintingMessage = "";

            // The first block of the flow document is replaced by a heading stamped with the
            // current date and time, so each print or reprint carries its own time.
            Paragraph paragraph = new Paragraph(new Run("Fire Report - " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString()));
            flwFireReport.Blocks.Remove(flwFireReport.Blocks.FirstBlock);
            flwFireReport.Blocks.InsertBefore(flwFireReport.Blocks.FirstBlock, paragraph);
            PrintingHelper.Print(flwFireReport, SettingsManager.SelectReportPrinter(Application.Current.MainWindow), "FireReport", out PrintingMessage);

            // After the first print the button reads Reprint; InitFireReport sets it back to Print
            // for the next run.
            tbPrint.Text = "Reprint";
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            EndTimerAndShowPrintButton();
        }

        private void EndTimerAndShowPrintButton()
        {
            // stop the countdown timer
            txbReportPrintTimer.Text = _countDown.ToString();
            // The display is reset to _countDown and the cancel button hidden, leaving only manual
            // printing available.
            btnCancel.Visibility = Visibility.Collapsed;
            btnReprintFireReport.Visibility = Visibility.Visible;

            if (ReportCountDown != null)
            {
                ReportCountDown.Stop();
                ReportCountDown.Tick -= ReportCountDown_Tick;
            }

            // Detach from the KeyUp event for the form
            KeyUp -= frmMainWindow_KeyUp;

            // Clearing the static flag lets any instance start a new report; the rows already in
            // the grid remain.
            threadRunning = false;
        }
        #endregion
    }
}
