using System.Diagnostics;

namespace FoxGeneric.Classes
{
    public static class TouchScreenKeyboard
    {
        /// <summary>
        /// Closes the on-screen keyboards of Windows (the touch keyboard and osk) when they are
        /// open, so a screen with its own keyboard input is not covered by them.
        /// </summary>
        public static void DeactivateKeyboard()
        {
            foreach (string name in new[] { "TabTip", "osk" })
            {
                foreach (Process keyboard in Process.GetProcessesByName(name))
                {
                    try
                    {
                        keyboard.CloseMainWindow();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
