/*
 * Carries a one-time text message from one request to a later one in a cookie named Message.
 * SetMessage writes it with a one-day expiry; GetMessage returns its value, or an empty string
 * when no cookie came in.
 */
using System;
using System.Web;
namespace FAQFrameworks
{
    public class MessageUtil
    {
        //从登录页面传递到删除足迹的页面
        const string msgKey = "Message";
        public static void SetMessage(string msg)
        {
            //设置当前这个消息到cookie 
            HttpResponse response = HttpContext.Current.Response;//用于输出cookie http头
            HttpCookie cookie = new HttpCookie(msgKey);
            cookie.Value = msg;
            cookie.Expires = DateTime.Now.AddDays(1);//有效期为1天

            response.Cookies.Add(cookie);
        }

        //消息要求使用一次读取完
        public static string GetMessage()
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpCookie cookie = request.Cookies[msgKey];
            if (cookie != null)
            {
                string value = cookie.Value;
                //把cookie删除
                HttpResponse response = HttpContext.Current.Response;
                cookie = new HttpCookie(msgKey);
                // Sending the same cookie with a past expiry makes the browser delete it, so each
                // message is read only once.
                cookie.Expires = DateTime.Now.AddDays(-1);
                response.Cookies.Add(cookie);
                return value;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
