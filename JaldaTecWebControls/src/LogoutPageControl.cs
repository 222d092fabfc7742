/*
 * Signs out by overwriting the ID cookie with an empty value that expired a day ago, which makes
 * the browser discard it, then sets a confirmation message.
 */
using System;
using System.Web.UI;
using FAQFrameworks;
using DTOFrameworks;
using System.Web;

namespace JaldaTec.Web.Controls
{
    public class LogoutPageControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // 清除COOKIE
            HttpCookie cookie = new HttpCookie("ID");
            cookie.Value = string.Empty;
            cookie.Expires = DateTime.Now.AddDays(-1);
            this.Page.Response.Cookies.Add(cookie);

            MessageUtil.SetMessage("注销成功");
        }
    }
}
