/*
 * Chooses the theme for the current request: the user's theme first, then the current forum's,
 * then the appSettings default. A null or empty value at one level falls through to the next;
 * UserTheme always returns null, so the forum theme or the default decides.
 */
namespace FAQFrameworks
{
    public class ThemeConfig
    {
        public static string Theme
        {
            get
            {
                //1:优先级是用户
                string result = UserTheme;
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                //2:板块
                result = ForumTheme;
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                //3:通用
                return DefaultTheme;
            }
        }

        public static string DefaultTheme
        {
            get
            {
                return ConfigManager.DefaultTheme;
            }
        }

        public static string ForumTheme
        {
            get
            {
                // GetTheme climbs the forum's parents, so a subforum without its own theme gets
                // the nearest ancestor's.
                ForumManager fm = new ForumManager();
                int forumId = FAQContext.Current.ForumId;
                return fm.GetTheme(forumId);
            }
        }

        //用户的Theme
        //目前用户要求，暂时没有这个界面
        public static string UserTheme
        {
            get
            {
                return null;
            }
        }
    }
}
