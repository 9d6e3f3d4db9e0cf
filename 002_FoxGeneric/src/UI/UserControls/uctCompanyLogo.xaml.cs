/*
 * Loads a company logo off the UI thread and shows it in an image control. When the control loads,
 * its DataContext goes to a BackgroundWorker, which resolves a Company from several argument
 * shapes, decodes the logo bytes into a frozen bitmap and returns it. The completion handler, back
 * on the UI thread, shows that bitmap or a placeholder, or collapses the control. A session-wide
 * list of logos serves as a cache when the entity's logo can no longer be read. The two write-only
 * flags are read only when the worker completes.
 */
using Fox.ORM;
using FoxGeneric.Classes;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Interaction logic for uctCompanyLogo.xaml
    /// </summary>
    public partial class uctCompanyLogo : UserControl
    {

        /// <summary>
        /// Created once per control and reused; IsBusy in UserControl_Loaded prevents a second run
        /// while one is in progress.
        /// </summary>
        private BackgroundWorker BackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// When true, a placeholder image is shown if the worker finishes uncancelled but produced
        /// no bitmap.
        /// </summary>
        private bool _showPlacementHolder = false;
        public bool ShowPlacementHolder
        {
            set { _showPlacementHolder = value; }
        }

        /// <summary>
        /// When true, the whole control collapses if no company with a non-empty id could be
        /// resolved.
        /// </summary>
        private bool _collapsedOnNull = false;
        public bool CollapsedOnNull
        {
            set { _collapsedOnNull = value; }
        }

        #region Constructors
        public uctCompanyLogo()
        {
            InitializeComponent();
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorker.WorkerSupportsCancellation = true;
        }
        #endregion

        #region Private Methods
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = null;

            Guid companyId = Guid.Empty;
            Company Company = null;
            // Arguments are tried in this order: a VisitCompanyDate with a non-null VisitCompany,
            // a VisitCompany, a Company, then a bare Guid. Anything else leaves both Company and
            // companyId empty.
            if(e.Argument is VisitCompanyDate && ((VisitCompanyDate)e.Argument).VisitCompany != null)
                Company = ((VisitCompanyDate)e.Argument).VisitCompany.Company;
            else if (e.Argument is VisitCompany)
                Company = ((VisitCompany)e.Argument).Company;
            else if (e.Argument is Company)
                Company = (Company)e.Argument;
            else if (e.Argument is Guid)
                companyId = (Guid)e.Argument;

            if (Company != null)
                companyId = Company.CompanyId;

            // Only a resolved Company with a non-empty id continues. A bare Guid argument leaves
            // Company null and so also ends here as cancelled.
            if (Company == null || Company.CompanyId == Guid.Empty)
                e.Cancel = true;
            else
            {
                try
                {
                    // first try to grab from the entity that was passed in
                    try
                    {
                        // If the logo exists but its image is empty, e.Result stays null, and the
                        // completion handler may show the placeholder.
                        if (Company != null && Company.CompanyLogo != null)
                        {
                            using (MemoryStream ms = new MemoryStream(Company.CompanyLogo.Image))
                            {
                                if (ms.Length > 0)
                                {
                                    BitmapImage bi = new BitmapImage();
                                    bi.BeginInit();
                                    bi.StreamSource = ms;
                                    // OnLoad reads the whole stream during EndInit, so the bitmap
                                    // stays valid after the using block disposes the MemoryStream.
                                    bi.CacheOption = BitmapCacheOption.OnLoad;
                                    bi.EndInit();

                                    //Use this only when using data binding with a custom thread
                                    bi.Freeze();

                                    // A frozen bitmap can cross from this worker thread to the UI
                                    // thread, where RunWorkerCompleted assigns it.
                                    e.Result = bi;
                                }
                            }
                        }
                    }
                    // try again if the entity is disposed
                    catch (ObjectDisposedException)
                    {
                        // Reached when reading the entity's logo throws ObjectDisposedException; a
                        // fresh context is opened only for this fallback.
                        using (BriroTo ObjectContext = new BriroTo(SessionVariables.ActiveConnectionString))
                        {
                            // grab from cache if it exists
                            byte[] memory = new byte[] { };
                            // SessionVariables.CompanyLogos acts as a cache keyed by CompanyId; a
                            // hit skips the database query.
                            CompanyLogo CompanyLogo = SessionVariables.CompanyLogos.FirstOrDefault(cl => cl.CompanyId == companyId);
                            if (CompanyLogo != null)
                                memory = CompanyLogo.Image;
                            else
                            {
                                // go get the logo from the database
                                CompanyLogo = ObjectContext.Companies.Where(c => c.CompanyId == companyId).Select(c => c.CompanyLogo).SingleOrDefault();

                                // if a logo is found, cache it
                                if (CompanyLogo != null)
                                {
                                    // Removing any entry with the same id before adding keeps at
                                    // most one cached logo per company.
                                    SessionVariables.CompanyLogos.RemoveAll(cl => cl.CompanyId == companyId);
                                    SessionVariables.CompanyLogos.Add(CompanyLogo);
                                    memory = CompanyLogo.Image;
                                }
                            }

                            // memory starts as an empty array, so a company with no logo leaves
                            // e.Result null instead of decoding nothing.
                            if (memory.Length > 0)
                            {
                                using (MemoryStream ms = new MemoryStream(memory))
                                {
                                    BitmapImage bi = new BitmapImage();
                                    bi.BeginInit();
                                    bi.StreamSource = ms;
                                    bi.CacheOption = BitmapCacheOption.OnLoad;
                                    bi.EndInit();

                                    //Use this only when using data binding with a custom thread
                                    bi.Freeze();

                                    e.Result = bi;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any other failure, including one from the fallback or from decoding, ends as
                    // a null result, which the completion handler treats as no logo.
                    e.Result = null;
                }
            }
        }
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled here means DoWork found no usable company; with CollapsedOnNull false the
            // control keeps its current look.
            if (e.Cancelled)
            {
                if (_collapsedOnNull)
                    this.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (e.Result != null)
                {
                    imgImage.Source = (BitmapImage)e.Result;
                    imgImage.InvalidateVisual();
                }
                else if (_showPlacementHolder)
                {
                    // The placeholder comes from a pack URI into the FoxGeneric assembly's
                    // resources. It is built on the UI thread, so it is not frozen.
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    bi.UriSource = new Uri("pack://application:,,,/FoxGeneric;component/Images/PlaceHolders/NoCompany.jpg");
                    bi.EndInit();

                    imgImage.Source = bi;
                    imgImage.InvalidateVisual();
                }
            }
        }
        #endregion

        #region Control Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!BackgroundWorker.IsBusy)
            {
                // The DataContext at the moment of loading is the value the worker resolves into a
                // company.
                BackgroundWorker.RunWorkerAsync(this.DataContext);
            }
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // CancelAsync only sets CancellationPending, and DoWork does not check it, so a load
            // already running still completes.
            BackgroundWorker.CancelAsync();
            BackgroundWorker.Dispose();
        }
        #endregion
    }
}
