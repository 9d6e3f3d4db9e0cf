/*
 * Applies colours, letter casing and kiosk wording to a WPF application by rewriting entries in
 * resource dictionaries that are already merged into Application.Current.Resources. Every method
 * finds its target dictionary through GetDictionaryByName, so the XAML dictionaries must be merged
 * before any of them runs. The colour loaders pick a colour set (the logged-in user's settings,
 * the location's settings, or the dictionary's own *_default entries) and write each colour under
 * a fixed key, together with a fresh SolidColorBrush and, for Booker, a cloned background
 * gradient. Resources are replaced under their existing keys, and styles are rebuilt rather than
 * edited, so elements that refer to the keys dynamically pick up the new values. The
 * database-backed loaders also need SessionVariables to hold an active connection string and, for
 * Booker, the logged-in user id.
 */
using Fox;
using Fox.ORM;
using FoxGeneric.Classes.IValueConverters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Linq = System.Linq.Expressions;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// Static holder for the dictionaries it last loaded. Callers choose which loaders to run and
    /// in what order; the class keeps no state besides the two properties below.
    /// </summary>
    public static class DesignManager
    {

        /// <summary>
        /// Points at the merged Language3.xaml instance once LoadTouchLanguage has run, and is null
        /// before that. Writing through it changes the application-wide resource.
        /// </summary>
        public static System.Windows.ResourceDictionary Language { get; private set; }
        /// <summary>
        /// Points at the merged SkinColours.xaml instance. LoadSkyTouchColors always sets it, but
        /// LoadBookerColors sets it only on its customised path, so after a Booker reset to
        /// defaults it may still be null or keep its earlier value.
        /// </summary>
        public static System.Windows.ResourceDictionary Colors { get; private set; }

        /// <summary>
        /// Dispatches to the loader for the given application. Any other LoginApplication value
        /// changes nothing. useLocationOnly is used only by the Booker path, and the SkyTouch path
        /// ignores it.
        /// </summary>
        public static void LoadColors(LoginApplication LoginApplication, Fox.ORM.LocationInfo locationInfo = null, bool useLocationOnly = false)
        {
            // The two checks are independent ifs, but the enum value can match at most one of
            // them, so only one loader runs per call.
            if (LoginApplication == LoginApplication.Booker) LoadBookerColors(locationInfo, useLocationOnly);
            if (LoginApplication == LoginApplication.SkyTouch) LoadSkyTouchColors(locationInfo);
        }

        /// <summary>
        /// Chooses a Booker colour set and writes it into the merged SkinColours dictionary. If no
        /// custom set applies, it copies the *_default entries into the live keys instead. It opens
        /// its own database context for the user-settings lookup and disposes it before returning.
        /// </summary>
        public static void LoadBookerColors(Fox.ORM.LocationInfo locationInfo = null, bool useLocationOnly = false)
        {
            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // Takes the first settings row for the logged-in user. If there is no row,
                // userSettings is null and only the location can supply colours.
                UserSetting userSettings = db.UserSettings.Where(us => us.UserId == SessionVariables.LoggedInUserId).FirstOrDefault();
                Dictionary<string, System.Windows.Media.Color> colors = null;
                // Precedence rules: a non-empty user palette wins unless useLocationOnly is true;
                // otherwise the location's palette is used, but only when CustomiseBooker is set.
                // Example: a user with colours and useLocationOnly=false gets their own palette
                // even if the location is customised.
                if (userSettings != null && userSettings.BookerColors.Count > 0 && !useLocationOnly)
                    colors = userSettings.BookerColors;
                else if (locationInfo != null && locationInfo.CustomiseBooker)
                    colors = locationInfo.BookerColors;

                // An empty location palette falls through to the defaults branch just as a null
                // one does.
                if (colors != null && colors.Count > 0)
                {
                    // Colors is assigned here, on the customised path only. Every later write goes
                    // into the merged application dictionary through this reference.
                    Colors = DesignManager.GetDictionaryByName("UI/Styles/SkinColours.xaml");

                    // Dictionary keys are unique, so each Where yields at most one pair. A key
                    // missing from the palette makes FirstOrDefault return default(Color), whose
                    // channels are all zero, and that colour is written as is.
                    System.Windows.Media.Color MainBackground = colors.Where(c => c.Key == "MainBackground").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color SecondBackground = colors.Where(c => c.Key == "SecondBackground").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorMainBorder = colors.Where(c => c.Key == "colorMainBorder").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontHeader = colors.Where(c => c.Key == "colorFontHeader").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontMain = colors.Where(c => c.Key == "colorFontMain").Select(c => c.Value).FirstOrDefault();
                    // The four state colours fall back to opaque red, not default(Color), when
                    // their key is absent. The Any check tells a missing key apart from a stored
                    // value.
                    System.Windows.Media.Color colorFontOverdue = System.Windows.Media.Color.FromRgb(255, 0, 0);
                    if (colors.Where(c => c.Key == "colorFontOverdue").Select(c => c.Value).Any())
                        colorFontOverdue = colors.Where(c => c.Key == "colorFontOverdue").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontOverstay = System.Windows.Media.Color.FromRgb(255, 0, 0);
                    if (colors.Where(c => c.Key == "colorFontOverstay").Select(c => c.Value).Any())
                        colorFontOverstay = colors.Where(c => c.Key == "colorFontOverstay").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontNotValid = System.Windows.Media.Color.FromRgb(255, 0, 0);
                    if (colors.Where(c => c.Key == "colorFontNotValid").Select(c => c.Value).Any())
                        colorFontNotValid = colors.Where(c => c.Key == "colorFontNotValid").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontExpired = System.Windows.Media.Color.FromRgb(255, 0, 0);
                    if (colors.Where(c => c.Key == "colorFontExpired").Select(c => c.Value).Any())
                        colorFontExpired = colors.Where(c => c.Key == "colorFontExpired").Select(c => c.Value).FirstOrDefault();
                    // The totals colours fall back to the dictionary's *_default entries instead.
                    // The cast throws if those entries are missing or are not Color values.
                    System.Windows.Media.Color colorFontTotals = (System.Windows.Media.Color)Colors["colorFontTotals_default"];
                    if (colors.Where(c => c.Key == "colorFontTotals").Select(c => c.Value).Any())
                        colorFontTotals = colors.Where(c => c.Key == "colorFontTotals").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorFontFilteredTotals = (System.Windows.Media.Color)Colors["colorFontFilteredTotals_default"];
                    if (colors.Where(c => c.Key == "colorFontFilteredTotals").Select(c => c.Value).Any())
                        colorFontFilteredTotals = colors.Where(c => c.Key == "colorFontFilteredTotals").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorButtonBackground = colors.Where(c => c.Key == "colorButtonBackground").Select(c => c.Value).FirstOrDefault();

                    // The raw Color values are stored as well as the brushes below, so XAML can
                    // bind either the colour or the brush key.
                    Colors["MainBackground"] = MainBackground;
                    Colors["SecondBackground"] = SecondBackground;
                    Colors["colorMainBorder"] = colorMainBorder;
                    Colors["colorFontHeader"] = colorFontHeader;
                    Colors["colorFontMain"] = colorFontMain;
                    Colors["colorFontOverdue"] = colorFontOverdue;
                    Colors["colorFontOverstay"] = colorFontOverstay;
                    Colors["colorFontNotValid"] = colorFontNotValid;
                    Colors["colorFontExpired"] = colorFontExpired;

                    Colors["colorButtonBackground"] = colorButtonBackground;
                    // The title has no palette key of its own; it always mirrors the header
                    // colour.
                    Colors["colorFontTitle"] = colorFontHeader;
                    Colors["colorFontTotals"] = colorFontTotals;
                    Colors["colorFontFilteredTotals"] = colorFontFilteredTotals;

                    // Each brush is a new SolidColorBrush assigned under the key. Replacing the
                    // object, rather than changing the old brush's Color, is what makes dynamic
                    // references refresh.
                    Colors["brushMainBackground"] = new SolidColorBrush(MainBackground);
                    Colors["brushSecondBackground"] = new SolidColorBrush(SecondBackground);
                    Colors["brushMainBorder"] = new SolidColorBrush(colorMainBorder);
                    Colors["brushFontHeader"] = new SolidColorBrush(colorFontHeader);
                    Colors["brushFontMain"] = new SolidColorBrush(colorFontMain);
                    // These state and totals brushes are written only if the dictionary already
                    // defines them, so the code never adds keys the XAML does not declare.
                    if (Colors.Contains("brushFontOverdue")) Colors["brushFontOverdue"] = new SolidColorBrush(colorFontOverdue);
                    if (Colors.Contains("brushFontOverstay")) Colors["brushFontOverstay"] = new SolidColorBrush(colorFontOverstay);
                    if (Colors.Contains("brushFontNotValid")) Colors["brushFontNotValid"] = new SolidColorBrush(colorFontNotValid);
                    if (Colors.Contains("brushFontExpired")) Colors["brushFontExpired"] = new SolidColorBrush(colorFontExpired);
                    if (Colors.Contains("brushFontTotals")) Colors["brushFontTotals"] = new SolidColorBrush(colorFontTotals);
                    if (Colors.Contains("colorFontFilteredTotals")) Colors["brushFontFilteredTotals"] = new SolidColorBrush(colorFontFilteredTotals);

                    Colors["brushButtonBackground"] = new SolidColorBrush(colorButtonBackground);
                    Colors["brushFontTitle"] = new SolidColorBrush(colorFontHeader);
                    // change to new 
                    System.Windows.Media.LinearGradientBrush linearGradBackground = ((System.Windows.Media.LinearGradientBrush)Colors["gradBackground"]).Clone();
                    // The gradient is a Clone of the existing resource, because a resource brush
                    // may be frozen and only an unfrozen copy can be edited. Stops 0 and 1 become
                    // the main and second backgrounds, so the XAML gradient needs at least two
                    // stops. The clone is then stored back under the same key.
                    linearGradBackground.GradientStops[0].Color = MainBackground;
                    linearGradBackground.GradientStops[1].Color = SecondBackground;
                    Colors["gradBackground"] = linearGradBackground;
                }
                else
                {
                    // Reset path: it writes to a local reference to the same merged dictionary and
                    // leaves the Colors property unchanged. Each live key is restored from its
                    // *_default twin, with the title again mirroring the header.
                    System.Windows.ResourceDictionary defaultColors = DesignManager.GetDictionaryByName("UI/Styles/SkinColours.xaml");
                    defaultColors["MainBackground"] = defaultColors["MainBackground_default"];
                    defaultColors["SecondBackground"] = defaultColors["SecondBackground_default"];
                    defaultColors["colorMainBorder"] = defaultColors["colorMainBorder_default"];
                    defaultColors["colorFontHeader"] = defaultColors["colorFontHeader_default"];
                    defaultColors["colorFontMain"] = defaultColors["colorFontMain_default"];
                    defaultColors["colorFontOverdue"] = defaultColors["colorFontOverdue_default"];
                    defaultColors["colorFontOverstay"] = defaultColors["colorFontOverstay_default"];
                    defaultColors["colorFontNotValid"] = defaultColors["colorFontNotValid_default"];
                    defaultColors["colorFontExpired"] = defaultColors["colorFontExpired_default"];
                    defaultColors["colorButtonBackground"] = defaultColors["colorButtonBackground_default"];
                    defaultColors["colorFontTitle"] = defaultColors["colorFontHeader_default"];
                    defaultColors["colorFontTotals"] = defaultColors["colorFontTotals_default"];
                    defaultColors["colorFontFilteredTotals"] = defaultColors["colorFontFilteredTotals_default"];

                    // The brushes are rebuilt from the *_default colours, not from the live keys
                    // just written. Each cast needs those default entries to be Color values.
                    defaultColors["brushMainBackground"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["MainBackground_default"]);
                    defaultColors["brushSecondBackground"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["SecondBackground_default"]);
                    defaultColors["brushMainBorder"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorMainBorder_default"]);
                    defaultColors["brushFontHeader"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontHeader_default"]);
                    defaultColors["brushFontMain"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontMain_default"]);
                    if (defaultColors.Contains("brushFontOverdue")) defaultColors["brushFontOverdue"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontOverdue_default"]);
                    if (defaultColors.Contains("brushFontOverstay")) defaultColors["brushFontOverstay"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontOverstay_default"]);
                    if (defaultColors.Contains("brushFontNotValid")) defaultColors["brushFontNotValid"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontNotValid_default"]);
                    if (defaultColors.Contains("brushFontExpired")) defaultColors["brushFontExpired"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontExpired_default"]);
                    if (defaultColors.Contains("brushFontTotals")) defaultColors["brushFontTotals"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontTotals_default"]);
                    if (defaultColors.Contains("colorFontFilteredTotals")) defaultColors["brushFontFilteredTotals"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontFilteredTotals_default"]);

                    defaultColors["brushButtonBackground"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorButtonBackground_default"]);
                    defaultColors["brushFontTitle"] = new SolidColorBrush((System.Windows.Media.Color)defaultColors["colorFontHeader_default"]);
                    // change to new 
                    System.Windows.Media.LinearGradientBrush linearGradBackground = ((System.Windows.Media.LinearGradientBrush)defaultColors["gradBackground"]).Clone();
                    // Same clone-and-replace step as on the customised path, using the default
                    // main and second background colours.
                    linearGradBackground.GradientStops[0].Color = (System.Windows.Media.Color)defaultColors["MainBackground_default"];
                    linearGradBackground.GradientStops[1].Color = (System.Windows.Media.Color)defaultColors["SecondBackground_default"];
                    defaultColors["gradBackground"] = linearGradBackground;
                }
            }
        }

        /// <summary>
        /// Switches the global text casing between Upper and Normal by replacing two shared styles.
        /// It returns true only when the change was applied; a locked configuration makes it return
        /// false without touching anything, including the UseCapitalCase setting.
        /// </summary>
        public static bool ChangeCaseMode(CharacterCasing c)
        {
            // Starts as false so that the locked case reports failure to
            // ChangeCaseModeFromSettings, which then uses up a retry.
            bool useCapital = false;
            //Prevent changes to locked (POS) configurations
            if (!SettingsManager.IsConfigFileLocked())
            {
                // Persists the choice first, so the setting is updated even if a later dictionary
                // lookup throws.
                SettingsManager.UseCapitalCase = c == CharacterCasing.Upper;

                {
                    // Both dictionaries must be merged already. If either lookup returns null, the
                    // indexer writes below throw and the exception reaches the caller.
                    System.Windows.ResourceDictionary ACStyle = DesignManager.GetDictionaryByName("UI/Styles/rsdAutoComplete.xaml");
                    System.Windows.ResourceDictionary TBStyle = DesignManager.GetDictionaryByName("UI/Styles/rsdTextBox.xaml");

                    // New Style objects are built because a Style that has been used is sealed and
                    // its setters cannot be changed.
                    System.Windows.Style newAStyle = new System.Windows.Style();
                    System.Windows.Style newTStyle = new System.Windows.Style();
                    newTStyle.Setters.Add(new Setter(TextBox.CharacterCasingProperty, c));
                    // The AutoCompleteBox style holds the casing only through its TextBoxStyle
                    // setter, which nests newTStyle, so the inner text box gets the same casing as
                    // plain text boxes.
                    newAStyle.Setters.Add(new Setter(AutoCompleteBox.TextBoxStyleProperty, newTStyle));
                    // Replacing the value under GlobalAutoCompleteStyle and GlobalTextBoxStyle
                    // swaps the shared styles for every element that refers to these keys
                    // dynamically.
                    ACStyle["GlobalAutoCompleteStyle"] = newAStyle;
                    System.Windows.Style newBoxStyle = new System.Windows.Style();
                    newBoxStyle.Setters.Add(new Setter(TextBox.CharacterCasingProperty, c));

                    TBStyle["GlobalTextBoxStyle"] = newBoxStyle;
                    useCapital = true;
                }
            }
            return useCapital;
        }

        /// <summary>
        /// Re-applies the stored casing preference, making up to 10 attempts. A false result
        /// (locked configuration) uses up an attempt straight away with no wait, while an exception
        /// is written to the console and followed by a 100 ms pause. The method gives up silently
        /// once the attempts run out.
        /// </summary>
        public static void ChangeCaseModeFromSettings()
        {
            bool useCapital = false;
            // Attempt budget: with an exception on every try, the loop ends after 10 tries and
            // about one second of sleeping.
            int retries = 10;
            while (retries > 0)
            {
                try
                {
                    useCapital = SettingsManager.UseCapitalCase;
                    bool result = false;
                    // UseCapitalCase is read and then passed back through ChangeCaseMode, which
                    // writes the same value again while rebuilding the styles.
                    if (useCapital) result = DesignManager.ChangeCaseMode(CharacterCasing.Upper);
                    else result = DesignManager.ChangeCaseMode(CharacterCasing.Normal);
                    // Setting retries to 0 is the only way out of the loop on success; a locked
                    // file runs through all 10 attempts before the method returns.
                    if (result) retries = 0;
                    else retries -= 1;
                }
                catch (Exception ex) { System.Threading.Thread.Sleep(100); retries -= 1; System.Console.WriteLine(ex.Message); if (retries < 1) return; };
            }
        }

        /// <summary>
        /// Loads the SkyTouch palette from the location into the merged SkinColours dictionary. The
        /// main colours and the keyboard colours are handled separately: the keyboard set is
        /// applied only when complete, and otherwise reset to its defaults.
        /// </summary>
        public static void LoadSkyTouchColors(LocationInfo locationInfo)
        {
            // Colors is assigned before the null check, so even a null location leaves the
            // property pointing at the dictionary, with its entries unchanged.
            Colors = DesignManager.GetDictionaryByName("UI/Styles/SkinColours.xaml");
            if (locationInfo == null) return;
            Dictionary<string, System.Windows.Media.Color> colors = locationInfo.SkyTouchColors;

            if (colors != null && colors.Count > 0)
            {
                // As in the Booker path, a missing key gives default(Color) with all channels
                // zero, and that value is stored.
                System.Windows.Media.Color MainBackground = colors.Where(c => c.Key == "MainBackground").Select(c => c.Value).FirstOrDefault();
                System.Windows.Media.Color SecondBackground = colors.Where(c => c.Key == "SecondBackground").Select(c => c.Value).FirstOrDefault();
                System.Windows.Media.Color colorMainBorder = colors.Where(c => c.Key == "colorMainBorder").Select(c => c.Value).FirstOrDefault();
                System.Windows.Media.Color colorFontHeader = colors.Where(c => c.Key == "colorFontHeader").Select(c => c.Value).FirstOrDefault();
                System.Windows.Media.Color colorFontMain = colors.Where(c => c.Key == "colorFontMain").Select(c => c.Value).FirstOrDefault();
                System.Windows.Media.Color colorButtonBackground = colors.Where(c => c.Key == "colorButtonBackground").Select(c => c.Value).FirstOrDefault();
                // The keyboard colours are all-or-nothing: if any one of the four keys is missing,
                // all keyboard entries fall back to their *_default values.
                if (colors.ContainsKey("colorKeyboardBackground") &&
                    colors.ContainsKey("colorKeyboardButtonBackground") &&
                    colors.ContainsKey("colorKeyboardButtonBorder") &&
                    colors.ContainsKey("colorKeyboardOpacity"))
                {
                    System.Windows.Media.Color colorKeyboardBackground = colors.Where(c => c.Key == "colorKeyboardBackground").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorKeyboardButtonBackground = colors.Where(c => c.Key == "colorKeyboardButtonBackground").Select(c => c.Value).FirstOrDefault();
                    System.Windows.Media.Color colorKeyboardButtonBorder = colors.Where(c => c.Key == "colorKeyboardButtonBorder").Select(c => c.Value).FirstOrDefault();

                    System.Windows.Media.Color colorKeyboardOpacity = colors.Where(c => c.Key == "colorKeyboardOpacity").Select(c => c.Value).FirstOrDefault();
                    ColourToOpacityConverter colourToOpacity = new ColourToOpacityConverter();
                    // The opacity is stored in the palette as a Color and turned into a double by
                    // ColourToOpacityConverter. The cast assumes the converter returns a boxed
                    // double.
                    double opacity = (double)colourToOpacity.Convert(colorKeyboardOpacity, typeof(double), null, null);
                    // Rounds to one decimal place through a formatted string. Example: 0.456
                    // becomes "0.5" and then 0.5. Format and parse both use the current culture,
                    // so the round trip holds under comma-decimal cultures too.
                    String roundedOpacity = string.Format("{0:f1}", opacity);

                    // Stored under its own double-valued key, separate from the colour keys, so
                    // XAML can bind the Opacity property directly.
                    Colors["dblKeyboardOpacity"] = Convert.ToDouble(roundedOpacity);

                    Colors["colorKeyboardBackground"] = colorKeyboardBackground;
                    Colors["colorKeyboardButtonBackground"] = colorKeyboardButtonBackground;
                    Colors["colorKeyboardButtonBorder"] = colorKeyboardButtonBorder;

                    Colors["brushKeyboardBackground"] = new SolidColorBrush(colorKeyboardBackground);
                    Colors["brushKeyboardButtonBackground"] = new SolidColorBrush(colorKeyboardButtonBackground);
                    Colors["brushKeyboardButtonBorder"] = new SolidColorBrush(colorKeyboardButtonBorder);


                }
                else
                {
                    // Keyboard reset used when the palette is incomplete. The brushes are rebuilt
                    // from the default colours so they stay consistent with the colour keys.
                    Colors["colorKeyboardBackground"] = Colors["colorKeyboardBackground_default"];
                    Colors["colorKeyboardButtonBackground"] = Colors["colorKeyboardButtonBackground_default"];
                    Colors["colorKeyboardButtonBorder"] = Colors["colorKeyboardButtonBorder_default"];
                    Colors["dblKeyboardOpacity"] = Colors["dblKeyboardOpacity_default"];

                    Colors["brushKeyboardBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardBackground_default"]);
                    Colors["brushKeyboardButtonBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardButtonBackground_default"]);
                    Colors["brushKeyboardButtonBorder"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardButtonBorder_default"]);
                }

                // The main colours are written after the keyboard block. As on the Booker path,
                // the title mirrors the header colour.
                Colors["MainBackground"] = MainBackground;
                Colors["SecondBackground"] = SecondBackground;
                Colors["colorMainBorder"] = colorMainBorder;
                Colors["colorFontHeader"] = colorFontHeader;
                Colors["colorFontMain"] = colorFontMain;
                Colors["colorButtonBackground"] = colorButtonBackground;
                Colors["colorFontTitle"] = colorFontHeader;

                Colors["brushMainBackground"] = new SolidColorBrush(MainBackground);
                Colors["brushSecondBackground"] = new SolidColorBrush(SecondBackground);
                Colors["brushMainBorder"] = new SolidColorBrush(colorMainBorder);
                Colors["brushFontHeader"] = new SolidColorBrush(colorFontHeader);
                Colors["brushFontMain"] = new SolidColorBrush(colorFontMain);
                Colors["brushButtonBackground"] = new SolidColorBrush(colorButtonBackground);
                Colors["brushFontTitle"] = new SolidColorBrush(colorFontHeader);
            }
            else
            {
                // Reset path for a location with no SkyTouch palette (null or empty): live keys
                // are restored from their *_default twins.
                Colors["MainBackground"] = Colors["MainBackground_default"];
                Colors["SecondBackground"] = Colors["SecondBackground_default"];
                Colors["colorFontHeader"] = Colors["colorFontHeader_default"];
                Colors["colorFontMain"] = Colors["colorFontMain_default"];
                Colors["colorButtonBackground"] = Colors["colorButtonBackground_default"];
                Colors["colorFontTitle"] = Colors["colorFontHeader_default"];

                Colors["brushMainBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["MainBackground_default"]);
                Colors["brushSecondBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["SecondBackground_default"]);
                Colors["brushMainBorder"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorMainBorder_default"]);
                Colors["brushFontHeader"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorFontHeader_default"]);
                Colors["brushFontMain"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorFontMain_default"]);
                Colors["brushButtonBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorButtonBackground_default"]);
                Colors["brushFontTitle"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorFontHeader_default"]);

                // The keyboard entries are reset here as well, so a location without a palette
                // also loses any keyboard customisation left from an earlier call.
                Colors["colorKeyboardBackground"] = Colors["colorKeyboardBackground_default"];
                Colors["colorKeyboardButtonBackground"] = Colors["colorKeyboardButtonBackground_default"];
                Colors["colorKeyboardButtonBorder"] = Colors["colorKeyboardButtonBorder_default"];
                Colors["dblKeyboardOpacity"] = Colors["dblKeyboardOpacity_default"];

                Colors["brushKeyboardBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardBackground_default"]);
                Colors["brushKeyboardButtonBackground"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardButtonBackground_default"]);
                Colors["brushKeyboardButtonBorder"] = new SolidColorBrush((System.Windows.Media.Color)Colors["colorKeyboardButtonBorder_default"]);
                Colors["dblKeyboardOpacity"] = Colors["dblKeyboardOpacity_default"];
            }
        }

        /// <summary>
        /// When capital case is on, forces upper-case input on a fixed list of named styles in
        /// Styling.xaml. When it is off, nothing is changed, so those styles keep whatever casing
        /// they already have.
        /// </summary>
        public static void LoadSkyTouchStyling()
        {
            System.Windows.ResourceDictionary resource = DesignManager.GetDictionaryByName("UI/Styles/Styling.xaml");
            if (SettingsManager.UseCapitalCase)
            {
                // Each call rebuilds one named style with its CharacterCasing setter changed. A
                // style with no such setter is copied unchanged, and a missing style name is
                // skipped.
                UpdateSetter(resource, "VisitorNameInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitorCompanyInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitorPhoneInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitorEmailInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitorVehicleRegistrationInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitorNotesInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "VisitNotesInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "CompanyEmailInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "HostNameInput", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "CustomFieldText", "CharacterCasing", CharacterCasing.Upper);
                UpdateSetter(resource, "LocationSearchInput", "CharacterCasing", CharacterCasing.Upper);
            }
        }

        public static void LoadTouchButtons(LocationInfo locationInfo)
        {
            if (locationInfo == null) return;
            System.Windows.ResourceDictionary resource = DesignManager.GetDictionaryByName("UI/Styles/Buttons.xaml");
        }

        /// <summary>
        /// Loads kiosk wording into the merged Language3 dictionary. Defaults and custom text are
        /// applied only when a language with a non-empty definition is found; otherwise the
        /// dictionary keeps its current entries.
        /// </summary>
        public static void LoadTouchLanguage(Guid? LanguageId = null)
        {
            // Because GetDictionaryByName matches by substring, the full pack URI must appear
            // inside the merged dictionary's Source string.
            Language = DesignManager.GetDictionaryByName("pack://application:,,,/FoxGeneric;component/UI/Styles/Language3.xaml");
            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // With no LanguageId the database context is still opened and disposed, but
                // nothing is written.
                if (LanguageId.HasValue)
                {
                    Language language = db.Languages.Where(lang => lang.LanguageId == LanguageId).FirstOrDefault();
                    if (language != null)
                    {
                        Dictionary<string, string> languageDic = language.LanguageDefinition;
                        if (languageDic != null && languageDic.Count > 0)
                        {
                            // Only the keys listed in GetResourceDictionaryKeys are touched. Any
                            // other keys in the stored definition are ignored.
                            foreach (KeyValuePair<string, string> lkey in GetResourceDictionaryKeys())
                            {
                                // The built-in default is written first, so a key the custom
                                // definition lacks is reset rather than keeping text from a
                                // previously loaded language.
                                Language[lkey.Key] = lkey.Value;
                                // A non-null custom value overrides the default. Example: if the
                                // definition maps Button_Next to "Next step", the button shows
                                // "Next step" instead of "Continue".
                                string customText = languageDic.Where(def => def.Key == lkey.Key).Select(def => def.Value).FirstOrDefault();
                                if (customText != null) Language[lkey.Key] = customText;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list on every call, holding the resource key and the built-in text for
        /// each translatable string. Most screen sections come as Header, Caption and Footer
        /// triples, followed by button labels and status messages.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetResourceDictionaryKeys()
        {
            List<KeyValuePair<string, string>> resources = new List<KeyValuePair<string, string>>();
            resources.Add(new KeyValuePair<string, string>("Visit_MainCheckinCheckoutHeader", "checkout_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_MainCheckinCheckoutFooter", "checkout_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_LocationHeader", "location_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_Location", "Location"));
            resources.Add(new KeyValuePair<string, string>("Visit_LocationFooter", "location_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_Description", "Description"));
            resources.Add(new KeyValuePair<string, string>("Visit_SearchLocation", "Please Select a Location or Click Here To Search"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorHeader", "visitorname_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorNameCaption", "Please enter your name"));
            resources.Add(new KeyValuePair<string, string>("Visit_CompanyNameCaption", "Please enter your company name"));
            resources.Add(new KeyValuePair<string, string>("Visit_ExpectedVisitorsCaption", "Expected Visitors"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorsCaption", "Visitors. Please select your name"));
            resources.Add(new KeyValuePair<string, string>("Visit_OnsiteVisitorsCaption", "Onsite Visitors. Please select your name to checkout"));
            resources.Add(new KeyValuePair<string, string>("Visit_CompanyCaption", "Please select your company name"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorFooter", "visitorname_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_OpenVisitHeader", "openvisits_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_OpenVisitCaption", "Events"));
            resources.Add(new KeyValuePair<string, string>("Visit_OpenVisitFooter", "openvisits_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_SelectVisitorHeader", "selectvisitor_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_SelectVisitorsCaption", "Please select the your prebooked visit or create new visit"));
            resources.Add(new KeyValuePair<string, string>("Visit_SelectVisitorFooter", "selectvisitor_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_TitleHeader", "title_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorTitleCaption", "Please select your title"));
            resources.Add(new KeyValuePair<string, string>("Visit_TitleFooter", "title_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_GenderHeader", "gender_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorGenderCaption", "Please select your gender"));
            resources.Add(new KeyValuePair<string, string>("Visit_GenderFooter", "gender_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_NationalityHeader", "nationality_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorNationalityCaption", "Please select your nationality"));
            resources.Add(new KeyValuePair<string, string>("Visit_NationalityFooter", "nationality_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_PhoneHeader", "phone_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorPhoneCaption", "Please enter your telephone number"));
            resources.Add(new KeyValuePair<string, string>("Visit_PhoneFooter", "phone_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_EmailHeader", "email_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorEmailCaption", "Please enter your email address"));
            resources.Add(new KeyValuePair<string, string>("Visit_EmailFooter", "email_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_VehicleRegistrationHeader", "vehicleregistration_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorVehicleRegistrationCaption", "Please enter your vehicle registration"));
            resources.Add(new KeyValuePair<string, string>("Visit_VehicleRegistrationFooter", "vehicleregistration_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorNotesHeader", "visitorNotes_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorNotesCaption", "Visitor notes"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorNotesFooter", "visitorNotes_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitCategoryHeader", "visitCategory_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitCategory", "Visit Category"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitCategoryCaption", "Please select visit category"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitCategoryFooter", "visitCategory_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorTypeHeader", "visitorType_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorType", "Visitor Type"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorTypeCaption", "Please select visitor type"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitorTypeFooter", "visitorType_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_HostsHeader", "hosts_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_Hosts", "Visiting"));
            resources.Add(new KeyValuePair<string, string>("Visit_HostNameCaption", "Please enter the name of the person you are here to see"));
            resources.Add(new KeyValuePair<string, string>("Visit_HostsCaption", "Please select the person you are here to see"));
            resources.Add(new KeyValuePair<string, string>("Visit_HostsFooter", "hosts_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_PhotoHeader", "photo_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_PhotoCaption", "Please take photo"));
            resources.Add(new KeyValuePair<string, string>("Visit_PhotoFooter", "photo_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_SignatureHeader", "signature_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_SignatureCaption", "Please sign"));
            resources.Add(new KeyValuePair<string, string>("Visit_SignatureFooter", "signature_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitNotesHeader", "visitNotes_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitNotesCaption", "Visit notes"));
            resources.Add(new KeyValuePair<string, string>("Visit_VisitNotesFooter", "visitNotes_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_CompanyEmailHeader", "companyEmail_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_CompanyEmailCaption", "Please enter your company email address"));
            resources.Add(new KeyValuePair<string, string>("Visit_CompanyEmailFooter", "companyEmail_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_SummaryHeader", "summary_header"));
            resources.Add(new KeyValuePair<string, string>("Visit_SummaryCaption", "Confirm Details"));
            resources.Add(new KeyValuePair<string, string>("Visit_SummaryFooter", "summary_footer"));
            resources.Add(new KeyValuePair<string, string>("Visit_CheckedIn", "Welcome to +Visit.Location+"));
            resources.Add(new KeyValuePair<string, string>("Visit_RejectedCheckIn", "Please go to reception"));
            resources.Add(new KeyValuePair<string, string>("Button_Back", "Back"));
            resources.Add(new KeyValuePair<string, string>("Button_Next", "Continue"));
            resources.Add(new KeyValuePair<string, string>("Button_CreateNewVisit", "Create New Visit"));
            resources.Add(new KeyValuePair<string, string>("Button_TakePhoto", "Take Photo"));
            resources.Add(new KeyValuePair<string, string>("Button_RetakePhoto", "Retake Photo"));
            resources.Add(new KeyValuePair<string, string>("Button_ClearSignature", "Clear"));
            resources.Add(new KeyValuePair<string, string>("Button_AddVisitor", "Add Visitor"));
            resources.Add(new KeyValuePair<string, string>("Button_Cancel", "Cancel"));
            resources.Add(new KeyValuePair<string, string>("Button_CheckIn", "Check-in"));
            resources.Add(new KeyValuePair<string, string>("Button_Checkout", "Checkout"));
            resources.Add(new KeyValuePair<string, string>("Button_Complete", "Complete"));
            resources.Add(new KeyValuePair<string, string>("Application_TimeoutMessage", "Please touch the screen to continue"));
            resources.Add(new KeyValuePair<string, string>("Message_CheckedIn", "checked in"));
            resources.Add(new KeyValuePair<string, string>("Message_CheckedOut", "checked out"));
            resources.Add(new KeyValuePair<string, string>("Message_PassDisabled", "This pass has been DISABLED"));
            resources.Add(new KeyValuePair<string, string>("Message_PassExpired", "This pass has EXPIRED"));
            resources.Add(new KeyValuePair<string, string>("Message_IncorrectPass", "You are expected onsite today but not for the scanned visit"));
            resources.Add(new KeyValuePair<string, string>("Message_NotExpected", "You are not expected onsite today"));
            resources.Add(new KeyValuePair<string, string>("Message_BannedVisitor", "Please report to reception"));
            resources.Add(new KeyValuePair<string, string>("Message_BannedCompany", "Please report to reception"));
            resources.Add(new KeyValuePair<string, string>("Message_BannedParentCompany", "Please report to reception"));
            resources.Add(new KeyValuePair<string, string>("Message_DeletedVisitor", "Please report to reception"));
            resources.Add(new KeyValuePair<string, string>("Message_VisitorNotFound", "Visitor details not found. Please report to reception"));
            resources.Add(new KeyValuePair<string, string>("Message_HostNotFound", "The entered name cannot be found"));
            resources.Add(new KeyValuePair<string, string>("Message_SelectHost", "Please select the name from the list below"));
            return resources;
        }

        /// <summary>
        /// Rebuilds a named style with one property's setter value replaced, then swaps the new
        /// style in under the same key. Sealed styles cannot be edited, which is why a copy is
        /// made. It returns true in every case, including when the style is absent.
        /// </summary>
        private static bool UpdateSetter(System.Windows.ResourceDictionary Dictionary, string StyleName, string ProperyName, object Value)
        {
            // The ResourceDictionary indexer returns null for a missing key, so an unknown style
            // name leaves the dictionary untouched.
            if (Dictionary[StyleName] != null)
            {
                System.Windows.Style style = (System.Windows.Style)Dictionary[StyleName];
                if (style != null)
                {
                    // The copy keeps TargetType and BasedOn and carries over the setters only; the
                    // old style's triggers and resources are not copied.
                    System.Windows.Style newStyle = new System.Windows.Style(style.TargetType);
                    newStyle.BasedOn = style.BasedOn;
                    foreach (Setter s in style.Setters)
                    {
                        // Every setter is copied, and only the one whose dependency property has
                        // the given name gets a new value.
                        System.Windows.Setter setter = new System.Windows.Setter(s.Property, s.Value);
                        if (s.Property.Name == ProperyName)
                        {
                            // The new value is converted to the runtime type of the old setter
                            // value. Brushes go through BrushConverter, so Value can be, for
                            // example, a colour string such as "#FF0000". Any other type goes
                            // through Convert.ChangeType, so the setter keeps the type its
                            // property expects.
                            Type propType = s.Value.GetType();
                            if (propType == typeof(SolidColorBrush))
                                setter.Value = (SolidColorBrush)new BrushConverter().ConvertFrom(Value);
                            else
                                setter.Value = Convert.ChangeType(Value, s.Value.GetType());
                        }
                        newStyle.Setters.Add(setter);
                    }

                    // Remove followed by Add stores a new object under the key, which lets dynamic
                    // references to the style update.
                    Dictionary.Remove(StyleName);
                    Dictionary.Add(StyleName, newStyle);
                }
            }
            return true;
        }

        /// <summary>
        /// Extension method that returns an unsealed copy of a style with the same TargetType and
        /// BasedOn and a fresh Setter for each setter. Triggers and resources are not copied, and
        /// the setter values themselves are shared with the original.
        /// </summary>
        public static System.Windows.Style CloneStyle(this System.Windows.Style style)
        {
            System.Windows.Style newStyle = new System.Windows.Style(style.TargetType);
            newStyle.BasedOn = style.BasedOn;
            foreach (Setter s in style.Setters)
            {
                newStyle.Setters.Add(new System.Windows.Setter() { Property = s.Property, Value = s.Value });
            }
            return newStyle;
        }

        /// <summary>
        /// Returns the first top-level merged dictionary whose Source contains the given text, or
        /// null if none does. Nested merged dictionaries are not searched, and the match is a
        /// case-sensitive substring test.
        /// </summary>
        public static System.Windows.ResourceDictionary GetDictionaryByName(String DictionaryName)
        {
            // Reads Application.Current, so this needs a running WPF Application whose resources
            // have been loaded.
            System.Collections.ObjectModel.Collection<System.Windows.ResourceDictionary> resourceDictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;
            foreach (System.Windows.ResourceDictionary resourceDictionary in resourceDictionaries)
            {
                if (resourceDictionary.Source.ToString().IndexOf(DictionaryName) > -1)
                {
                    return (System.Windows.ResourceDictionary)resourceDictionary;
                }
            }
            // Callers in this class index into the result without checking it, so a name that
            // matches nothing surfaces as an exception at the caller.
            return null;
        }
    }
}
