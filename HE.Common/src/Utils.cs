using System;

namespace HE.Common
{
    /// <summary>
    /// 常用工具方法
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 生成新的GUID字符串
        /// </summary>
        public static string GetGUID()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
