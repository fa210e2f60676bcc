/*
 * Reads appSettings values through ConfigurationManager and writes a value back into the
 * ~/Config/appSetting.config file. Reads return "" or 0 when a key is missing. The write edits the
 * XML file on disk and then the in-memory collection, and it needs a current HttpContext to map
 * the path.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Web;

namespace HE.Common
{
    /// <summary>
    /// HEConfig 的摘要说明
    /// </summary>
    public class HEConfig
    {
        //AppSettings.config文件配置
        //<appSettings file="appSetting.config">
        //    <add key="keyName" value="keyValue"/>
        //</appSettings>
        //File设置方法 AppSettings.config前必须加 ~/Config/

        /// <summary>
        /// 从AppSetting.config中读取配置信息方法
        /// </summary>
        /// <param name="key">参数名称</param>
        /// <returns>返回已配参数名称的值</returns>
        public static String GetAppSettings(String key)
        {
            // A missing key yields "" rather than null, so callers can compare strings directly.
            if (ConfigurationManager.AppSettings[key] == null)
            {
                return "";
            }
            else
            {
                return ConfigurationManager.AppSettings[key];
            }
        }

        /// <summary>
        /// 返回AppSettings中配置参数值整型
        /// </summary>
        /// <param name="key">参数名</param>
        /// <returns>配置的参数整型值</returns>
        public static int GetIntAppSettings(String key)
        {
            // A missing key gives null, which Convert.ToInt32 turns into 0; non-numeric text
            // throws FormatException.
            return Convert.ToInt32(ConfigurationManager.AppSettings[key]);
        }

        /// <summary>
        /// 更改AppSettings.config配置参数
        /// </summary>
        /// <param name="key">指定要更改的属性名</param>
        /// <param name="value">指定属性名几的属性值</param>
        /// <returns>更改是否成功</returns>
        public static bool SetAppSettings(String key, String value)
        {
            try
            {
                //创建XmlDocument对象（专用于操作XML的类对象）
                XmlDocument doc = new XmlDocument();
                // Without a resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                //加载制定Xml文档对象，~符号转换为绝对路径符号
                doc.Load(HttpContext.Current.Server.MapPath("~/Config/appSetting.config"));
                //选中appSettings子节点
                XmlNode node = doc.SelectSingleNode("//appSettings");
                //查找属性key为指定值的节点
                XmlElement element = null;
                // "//add" searches the whole document, not only the appSettings node. The first
                // element whose key matches wins.
                foreach (XmlNode addNode in node.SelectNodes("//add"))
                {
                    XmlElement addElement = addNode as XmlElement;
                    if (addElement != null && addElement.GetAttribute("key") == key)
                    {
                        element = addElement;
                        break;
                    }
                }
                //判断是否有相关属性节点
                if (element != null)
                {
                    //对指定节点属性赋值
                    element.SetAttribute("value", value);
                }
                //保存制定Xml文档对象，~符号转换为绝对路径符号
                doc.Save(HttpContext.Current.Server.MapPath("~/Config/appSetting.config"));
                //更新Web.config中配置信息
                ConfigurationManager.AppSettings.Set(key, value);
                // When no add element has the key, the file is saved unchanged and true is still
                // returned.
                return true;
            }
            catch
            {
                // Any exception is turned into false, whether from a missing context, an
                // unreadable file or a save failure. A failure after Save leaves the file already
                // rewritten.
                return false;
            }
        }
    }
}
