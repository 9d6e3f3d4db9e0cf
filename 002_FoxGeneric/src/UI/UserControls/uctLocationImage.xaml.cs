/*
 * Shows an image for the Location held in DataContext when the control loads. SetDataContext reads
 * the bytes from the session-wide LocationImages cache. On a miss it falls back to the location's
 * nearest ancestor info with a booker image and caches that info. It then decodes the bytes into a
 * frozen BitmapImage stored in Result, which SetImageSource assigns to the image.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace FoxGeneric.UI.UserControls
{
    public partial class uctLocationImage : UserControl
    {
        public BitmapImage Result { get; set; }

        public uctLocationImage() => this.InitializeComponent();

        private void SetImageSource()
        {
            // A null Result leaves the image already shown unchanged.
            if (this.Result != null)
            {
                this.imgImage.Source = this.Result;
                this.imgImage.InvalidateVisual();
            }
        }

        private void SetDataContext()
        {
            Fox.ORM.Location l = null;

            if (this.DataContext is Fox.ORM.Location)
                l = (Fox.ORM.Location)this.DataContext;

            if (l == null)
            {
                this.Result = null;
                return;
            }

            try
            {
                using (Fox.ORM.BriroTo context = new Fox.ORM.BriroTo(Classes.SessionVariables.ActiveConnectionString))
                {
                    byte[] stream = new byte[] { };

                    // SingleOrDefault throws if the cache holds two entries for this id, and the
                    // catch below then clears Result.
                    Fox.ORM.LocationInfo locationInfoFromCache = Classes.SessionVariables.LocationImages.SingleOrDefault(li => li.LocationId == l.LocationId);

                    if (locationInfoFromCache != null)
                        stream = locationInfoFromCache.Image;
                    else
                    {
                        Fox.ORM.LocationInfo LocationInfo = l.NearestAncestorLocationInfoWithBookerImage;
                        if (LocationInfo != null)
                        {
                            // The cache keeps one entry per LocationId: entries under this
                            // location's id are removed, and the ancestor info is added only if
                            // its id is not already present.
                            Classes.SessionVariables.LocationImages.RemoveAll(li => li.LocationId == l.LocationId);

                            bool infoAlreadyCached = Classes.SessionVariables.LocationImages.Any(li => li.LocationId == LocationInfo.LocationId);
                            if (!infoAlreadyCached)
                                Classes.SessionVariables.LocationImages.Add(LocationInfo);

                            stream = LocationInfo.Image;
                        }
                    }

                    using (MemoryStream ms = new MemoryStream(stream))
                    {
                        // Empty bytes build no image and leave Result as it was.
                        if (ms.Length > 0)
                        {
                            BitmapImage image = new BitmapImage();
                            image.BeginInit();
                            image.StreamSource = ms;
                            // OnLoad decodes the whole stream during EndInit, so the image stays
                            // valid after the MemoryStream is disposed; Freeze then makes it
                            // read-only.
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            image.EndInit();
                            image.Freeze();

                            this.Result = image;
                        }
                    }
                }
            }
            catch
            {
                this.Result = null;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.SetDataContext();
            this.SetImageSource();
        }
    }
}
