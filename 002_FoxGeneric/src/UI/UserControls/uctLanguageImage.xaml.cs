using Fox.ORM;
using FoxGeneric.Classes;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;


namespace FoxGeneric.UI.UserControls
{
  /// <summary>
  /// Interaction logic for uctLanguageImage.xaml
  /// </summary>
  public partial class uctLanguageImage : UserControl
  {
    
    //set up the backgroundworker to load the data
    private BackgroundWorker BackgroundWorker = new BackgroundWorker();

    public uctLanguageImage()
    {
      InitializeComponent();
      BackgroundWorker.DoWork += BackgroundWorker_DoWork;
      BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
      BackgroundWorker.WorkerSupportsCancellation = true;
    }

    #region Events 

    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // The DataContext passed from Loaded is read as a Language; a null or non-Language context
      // gives null, and the lookup below throws into the catch, which turns that into a null result.
      var lang = e.Argument as Language;
      try
      {
        using (BriroTo ent = new BriroTo(SessionVariables.ActiveConnectionString))
        {
          var image = ent.Languages.Where(l => l.LanguageId == lang.LanguageId).Select(l => l.Image).SingleOrDefault();
          if (image != null)
          {
            using (MemoryStream ms = new MemoryStream(image))
            {
              if (ms.Length > 0)
              {
                //if there is data fill the image control
                //convert the data back to an image
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = ms;
                // OnLoad decodes the whole stream during EndInit, so the bitmap stays valid after
                // the using block disposes the MemoryStream.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                //Freeze the data so the Dispatcher thread can use the file
                bitmap.Freeze();
                e.Result = bitmap;
              }
              else
              {
                e.Result = null;
              }
            }
          }
          else
          {
            e.Result = null;
          }
        }
      }
      catch
      {
        // Any failure leaves the image blank rather than surfacing an error.
        e.Result = null;
      }
    }

    private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // A null result leaves whatever Source the control already shows.
      if (e.Result != null)
      {
        imgImage.Source = (BitmapImage)e.Result;
        imgImage.InvalidateVisual();
      }

    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Guards against a second Loaded while a fetch is still running, since RunWorkerAsync throws
      // when the worker is busy.
      if (!BackgroundWorker.IsBusy)
      {
        BackgroundWorker.RunWorkerAsync(DataContext);
      }
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      // CancelAsync only sets a flag; DoWork never checks it, so a running fetch still finishes
      // and completes.
      BackgroundWorker.CancelAsync();
      BackgroundWorker.Dispose();
    }
    #endregion
  }
}
