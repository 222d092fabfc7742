/*
 * Exposes the appSettings "Theme" value as the default theme, or null when that key is missing.
 */
using System.Configuration;

namespace FAQFrameworks
{
    public class ConfigManager
    {
        public static string DefaultTheme
        {
            get
            {
                return ConfigurationManager.AppSettings["Theme"];
            }
        }
    }
}
