/*
 * Shows a modal printer picker that lists the print queues, preselects one matching the name
 * passed in, and returns a printer name through CustomShowDialog. The button handlers set the
 * fields read after ShowDialog returns. Cancel keeps the original name, Clear empties it, and OK
 * or closing the window returns the selected queue's name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenraFen;

namespace FenraFen.Printing
{
    /// <summary>
    /// Interaction logic for winPrinterSelector.xaml
    /// </summary>
    public partial class winPrinterSelector : Window
    {
        /// <summary>
        /// Holds the name passed in by the caller. It is returned when the dialog is cancelled or
        /// nothing is selected, and Clear empties it.
        /// </summary>
        private string CurrentPrinter = string.Empty;
        private Boolean WasCancelled = false;

        public winPrinterSelector(Window Owner, string CurrentPrinter = "", Boolean ShowNoDefaultButton = false)
        {
            InitializeComponent();

            if (Owner != null)
                this.Owner = Owner;

            this.CurrentPrinter = CurrentPrinter;

            if (ShowNoDefaultButton) btnClear.Visibility = Visibility.Visible;

            ConfigureDropDown(CurrentPrinter);
        }

        private void grdHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        public string CustomShowDialog()
        {
            ShowDialog();
            // These checks run only after the window has closed. Closing it any way other than
            // Cancel is treated like OK.
            if (WasCancelled)
                return CurrentPrinter;
            else if (lsvPrinters.SelectedItem != null)
            {
                System.Printing.PrintQueue pq = (lsvPrinters.SelectedItem as System.Printing.PrintQueue);

                // Shared queues are reported by ShareName and others by Name, the same two names
                // ConfigureDropDown accepts for preselection.
                if (pq.IsShared)
                    return pq.ShareName;
                else
                    return pq.Name;
            }
            else
                return CurrentPrinter;
        }

        private void ConfigureDropDown(string PreselectedPrinter = "")
        {
            System.Printing.PrintQueueCollection PrintQueues = PrintingHelper.GetPrintQueues();

            foreach (System.Printing.PrintQueue pq in PrintQueues)
            {
                lsvPrinters.Items.Add(pq);

                // Each queue is compared with the preselected name by Name or ShareName. If
                // several match, the last one stays selected.
                if (!String.IsNullOrEmpty(PreselectedPrinter))
                    if (pq.Name.Equals(PreselectedPrinter) || PreselectedPrinter.Equals(pq.ShareName))
                    {
                        lsvPrinters.SelectedItem = pq;
                    }
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (lsvPrinters.SelectedItem == null)
            {
                // With nothing selected, the user must confirm. Answering No keeps the window
                // open, and continuing makes CustomShowDialog return CurrentPrinter.
                if (FoxMessage.MessageDialog.Show("No printer has been selected" + Environment.NewLine +  "Do you want to continue?",
                    "No Printer Selected", FoxMessage.DialogMode.YesNo) == FoxMessage.DialogResultState.No)
                {
                    return;
                }
            }

            this.Close();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            lsvPrinters.SelectedItem = null;
            CurrentPrinter = string.Empty;

            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            WasCancelled = true;
            this.Close();
        }
    }
}
