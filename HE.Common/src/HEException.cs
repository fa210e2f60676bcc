/*
 * Appends a formatted error record to a log file whose path comes from appSettings. Logging is
 * switched on only by the LogInFile setting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;

namespace HE.Common
{
    /// <summary>
    /// 自定义异常处理，适用于输出错误状态信息
    /// </summary>
    public class HEException
    {
        /// <summary>
        /// Mapped again on each access, so a change to ErrorLogFilePath takes effect without a
        /// restart.
        /// </summary>
        static string fileName { get { return System.Web.Hosting.HostingEnvironment.MapPath(HEConfig.GetAppSettings("ErrorLogFilePath")); } }
        /// <summary>
        /// Serializes appends from concurrent requests within this process.
        /// </summary>
        static readonly object fileLock = new object();

        /// <summary>
        /// 自定义异常处理方法
        /// </summary>
        /// <param name="description">错误信息描述</param>
        /// <param name="ex">异常类信息</param>
        public  static void WriteLog(string description, Exception ex)
        {
            // Only the exact, case-sensitive string "true" enables logging.
            if (HEConfig.GetAppSettings("LogInFile") == "true")	//是否记录到日志
            {
                try
                {
                    // ex must not be null. Its members are read here, and any failure is rethrown
                    // below as the configuration message.
                    string str = "错误描述：" + description + "\r\n";										//描述
                    str += "发生时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n";		//发生时间
                    str += "错误消息：" + ex.Message + "\r\n";										//消息
                    str += "错误源：" + ex.Source + "\r\n";											//来源
                    str += "错误Stack：" + ex.StackTrace + "\r\n";									//Stack
                    str += "---------------------------------------------------------\r\n\r\n";
                    lock (fileLock)
                    {
                        File.AppendAllText(fileName, str);
                    }
                }
                catch (Exception e)
                { throw new Exception("请确认已在配置文件AppSettings添加错误日志文件ErrorLogFilePath正确的值!", e); }
                finally
                { }
            }
        }
    }
}
