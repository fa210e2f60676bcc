/*
 * Writes inline script blocks into the current HTTP response to show alerts and send the window or
 * its parent frame to another address. Every piece of text goes through Quote before WriteScript
 * emits it, and these calls need a running request.
 */
using System;
using System.Web;

namespace HE.Common
{
    /// <summary>
    /// 向当前响应输出客户端脚本
    /// </summary>
    public class JScript
    {
        /// <summary>
        /// 弹出提示框
        /// </summary>
        public static void Alert(string message)
        {
            WriteScript("alert(" + Quote(message) + ");");
        }

        /// <summary>
        /// 弹出提示框后转到指定地址
        /// </summary>
        public static void AlertAndRedirect(string message, string url)
        {
            WriteScript("alert(" + Quote(message) + ");window.location.href=" + Quote(url) + ";");
        }

        /// <summary>
        /// 使父窗口（框架页）转到指定地址
        /// </summary>
        public static void RefreshParent(string url)
        {
            WriteScript("window.parent.location.href=" + Quote(url) + ";");
        }

        private static string Quote(string text)
        {
            // JavaScriptStringEncode escapes quotes and control characters, so a message
            // containing an apostrophe stays inside the single quotes.
            return "'" + HttpUtility.JavaScriptStringEncode(text) + "'";
        }

        private static void WriteScript(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }
    }
}
