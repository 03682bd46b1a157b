// Stand-in for the WPFLocalizeExtension package (not served by any registry here): only the engine's
// culture, which the terminal reads to check the language menu items.
using System.Globalization;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>The culture of the user interface; it starts as the current UI culture.</summary>
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;
    }
}
