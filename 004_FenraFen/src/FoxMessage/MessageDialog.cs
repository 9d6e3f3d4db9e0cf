using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace FoxMessage
{
    public enum DialogMode { OK, Ok = OK, Close, Error, Ok_Cancel, YesNo, AllowUserInput }

    public enum DialogIcon { None, Information, Info = Information, Warning, Exclamation, Error, Question }

    public enum DialogResultState { None, OK, Cancel, Yes, No }

    public enum SoundTypes { None, CheckinSuccessful, CheckinUnsuccessful, CheckoutSuccessful }

    /// <summary>
    /// The sound files played with a dialog.
    /// </summary>
    public class DialogSounds
    {
        public string CheckinSoundSuccessfulFile { get; set; } = "";
        public string CheckinSoundUnsuccessfulFile { get; set; } = "";
        public string CheckoutSoundSuccessfulFile { get; set; } = "";

        internal void Play(SoundTypes sound)
        {
            string file = sound == SoundTypes.CheckinSuccessful ? CheckinSoundSuccessfulFile
                : sound == SoundTypes.CheckinUnsuccessful ? CheckinSoundUnsuccessfulFile
                : sound == SoundTypes.CheckoutSuccessful ? CheckoutSoundSuccessfulFile : "";
            if (string.IsNullOrEmpty(file))
                return;
            try
            {
                new SoundPlayer(file).Play();
            }
            catch (Exception ex)
            {
                Console.WriteLine("MessageDialog sound: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// The product's message box: a caption, a message, an icon and the buttons of the mode. A
    /// dialog shown with async set (from a device thread) goes through the owner's dispatcher
    /// without waiting and reports its answer to onClosed; AllowUserInput dialogs do not block
    /// the window behind them.
    /// </summary>
    public static class MessageDialog
    {
        public static DialogSounds Sounds { get; } = new DialogSounds();
        public static bool IsOpen { get; private set; }
        public static bool ApplicationClosing { get; set; }

        public static DialogResultState Show(string message, string caption, DialogMode mode = DialogMode.OK, DialogIcon icon = DialogIcon.Information, SoundTypes sound = SoundTypes.None)
        {
            Window owner = Application.Current != null ? Application.Current.MainWindow : null;
            return Show(owner, message, caption, mode, icon, sound);
        }

        public static DialogResultState Show(ContentControl owner, string message, string caption, DialogMode mode = DialogMode.OK, DialogIcon icon = DialogIcon.Information, SoundTypes sound = SoundTypes.None, Action<DialogResultState> onClosed = null, bool async = false)
        {
            if (ApplicationClosing)
                return DialogResultState.None;
            if (async && owner != null && !owner.Dispatcher.CheckAccess())
            {
                owner.Dispatcher.BeginInvoke(new Action(() =>
                {
                    DialogResultState answer = ShowWindow(owner, message, caption, mode, icon, sound);
                    if (onClosed != null) onClosed(answer);
                }));
                return DialogResultState.None;
            }
            DialogResultState result = ShowWindow(owner, message, caption, mode, icon, sound);
            if (onClosed != null) onClosed(result);
            return result;
        }

        private static DialogResultState ShowWindow(ContentControl owner, string message, string caption, DialogMode mode, DialogIcon icon, SoundTypes sound)
        {
            DialogResultState result = DialogResultState.None;
            Window window = new Window
            {
                Title = caption,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = owner is Window ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };
            Window ownerWindow = owner as Window ?? (owner != null ? Window.GetWindow(owner) : null);
            if (ownerWindow != null && ownerWindow.IsLoaded)
                window.Owner = ownerWindow;

            StackPanel panel = new StackPanel { Margin = new Thickness(16) };
            string prefix = icon == DialogIcon.None ? "" : icon.ToString() + ": ";
            panel.Children.Add(new TextBlock { Text = prefix + message, TextWrapping = TextWrapping.Wrap, MaxWidth = 480, Margin = new Thickness(0, 0, 0, 12) });
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            panel.Children.Add(buttons);
            Action<string, DialogResultState> addButton = (text, answer) =>
            {
                Button button = new Button { Content = text, MinWidth = 80, Margin = new Thickness(4, 0, 0, 0) };
                button.Click += (s, e) => { result = answer; window.Close(); };
                buttons.Children.Add(button);
            };
            switch (mode)
            {
                case DialogMode.YesNo:
                    addButton("Yes", DialogResultState.Yes);
                    addButton("No", DialogResultState.No);
                    break;
                case DialogMode.Ok_Cancel:
                    addButton("OK", DialogResultState.OK);
                    addButton("Cancel", DialogResultState.Cancel);
                    break;
                case DialogMode.Close:
                    addButton("Close", DialogResultState.OK);
                    break;
                default:
                    addButton("OK", DialogResultState.OK);
                    break;
            }
            window.Content = panel;

            Sounds.Play(sound);
            if (mode == DialogMode.AllowUserInput)
            {
                window.Show();
                return DialogResultState.None;
            }
            IsOpen = true;
            try
            {
                window.ShowDialog();
            }
            finally
            {
                IsOpen = false;
            }
            return result;
        }
    }
}
