/*
 * Moves focus to a UI element in two deferred ways: DelayedFocus queues the work on the element's
 * dispatcher at Render priority, and TimedFocus waits 200 ms on one shared timer. For an
 * AutoCompleteBox, focus goes to the TextBox named "Text" in its template. The timer path keeps
 * its target in a static field, so a later TimedFocus call before the tick replaces the earlier
 * target and only the latest element is focused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace FoxGeneric.Classes
{
    public static class ScreenFunctions
    {
        /// <summary>This timer delays setting the focus.</summary>
        private static DispatcherTimer _delayTimer;

        /// <summary>This variable will hold the uiElement being focussed.</summary>
        private static UIElement _uiElement;

        /// <summary>Set focus in a screen.</summary>
        public static void DelayedFocus(this System.Windows.UIElement uiElement)
        {
            uiElement.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (uiElement is AutoCompleteBox)
                {
                    var acb = uiElement as AutoCompleteBox;
                    var txt = acb.Template.FindName("Text", acb) as TextBox;
                    if (txt != null)
                    {
                        if (!txt.IsFocused)
                            txt.Focus();
                        // Any selected text is cleared and the caret moved to the end, so typing
                        // appends instead of overwriting the selection.
                        if (txt.SelectedText != string.Empty)
                        {
                            txt.Select(0, 0);
                            txt.CaretIndex = txt.Text.Length;
                        }
                    }
                }
                else
                {
                    // Focus has no effect on an element that is not focusable, so it is made
                    // focusable first.
                    if (!uiElement.Focusable)
                        uiElement.Focusable = true;
                    if (!uiElement.IsFocused)
                        uiElement.Focus();
                    // Keyboard.Focus is a fallback for when the Focus call did not give the
                    // element keyboard focus.
                    if (!uiElement.IsKeyboardFocused)
                        Keyboard.Focus(uiElement);
                }
            }),
            DispatcherPriority.Render);
        }

        /// <summary>Some controls need a delay when setting focus, as it has no effect initially.</summary>
        public static void TimedFocus(this System.Windows.UIElement uiElement)
        {
            if (_delayTimer == null)
            {
                // The timer is created and its handler attached once, on the first call, so
                // repeated calls never add duplicate Tick handlers.
                _delayTimer = new DispatcherTimer();
                _delayTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                _delayTimer.Tick += new EventHandler(delayTimer_Tick);
            }
            _uiElement = uiElement;
            _delayTimer.Start();
        }

        /// <summary>Sets focus after a delay (<see cref="TimedFocus"/>).</summary>
        private static void delayTimer_Tick(object sender, EventArgs e)
        {
            // Stopping at once makes the timer fire only once for each TimedFocus.
            _delayTimer.Stop();
            if (_uiElement != null)
            {
                if (!_uiElement.Focusable)
                    _uiElement.Focusable = true;
                if (!_uiElement.IsFocused)
                    _uiElement.Focus();
                if (!_uiElement.IsKeyboardFocused)
                    Keyboard.Focus(_uiElement);
                // Unlike DelayedFocus, this path focuses the AutoCompleteBox itself before
                // focusing its inner TextBox.
                if (_uiElement is AutoCompleteBox)
                {
                    var acb = _uiElement as AutoCompleteBox;
                    var txt = acb.Template.FindName("Text", acb) as TextBox;
                    if (txt != null)
                    {
                        txt.Focus();
                    }
                }
            }
        }
    }
}
