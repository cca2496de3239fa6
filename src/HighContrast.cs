/*
 * Reports whether Windows high contrast is on and, using the current user's registry, whether the
 * active high-contrast theme id equals 4. A registry failure falls back to an id of 0, so the mode
 * check returns false.
 */
using System;
using System.Windows;

namespace MelsaRa.Lanytix.WinApp
{
    public static class HighContrast
    {
        private static string REGKEY_HIGHCONTRAST = @"Control Panel\Accessibility\HighContrast";
        private static string REGVAL_THEMEID = "LastUpdatedThemeId";


        public static bool IsHighContrast
        {
            get { return SystemParameters.HighContrast; }
        }



        private static int ThemeID
        {
            get
            {
                try
                {
                    using var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REGKEY_HIGHCONTRAST);
                    // A missing key leaves key null, so the call throws and lands in the catch. A
                    // missing value is null, which Convert.ToInt32 turns into 0.
                    return Convert.ToInt32(key.GetValue(REGVAL_THEMEID));

                }
                catch
                {
                    return 0;
                }

            }
        }

        public static bool IsModeWhite
        {
            get
            {
                try
                {
                    // Checked first, so the registry is read only while high contrast is on.
                    if (!IsHighContrast)
                        return false;
                    return ThemeID== 4;
                }
                catch
                {

                }
                return false;

            }
        }


        
    }
}
