/*
 * Encodes plain text as HTML first, so the <br/> added afterwards for CRLF stays markup; each pair
 * of spaces becomes two &nbsp;.
 */
using System;
using System.Web;
namespace FAQFrameworks
{
    public class StringEncoder
    {
        public static string ContentToHtml(string str)
        {
            str = HttpUtility.HtmlEncode(str);
            str = str.Replace("\r\n", "<br/>");
            str = str.Replace("  ", "&nbsp;&nbsp;");
            return str;
        }
    }
}
