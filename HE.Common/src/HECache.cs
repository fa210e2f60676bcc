using System;
using System.Web.Caching;
using System.Web;
namespace HE.Common
{
    /// <summary>
    /// HECache 的摘要说明 系统缓存类
    /// </summary>
    public class HECache
    {
        /// <summary>
        /// 得到cache中指定键的值
        /// </summary>
        /// <param name="cacheKey">要得值对应的键</param>
        /// <returns></returns>
        public static object GetCache(string cacheKey)
        {
            Cache objCache = HttpRuntime.Cache;
            // Null when the key is absent or expired.
            return objCache[cacheKey];
        }

        /// <summary>
        /// 设置cache值
        /// </summary>
        /// <param name="cacheKey">键</param>
        /// <param name="value">具体对象值</param>
        public static void SetCacheValue(string cacheKey, object value)
        {
            Cache objCache = HttpRuntime.Cache;
            // Overwrites any existing entry and sets no expiry.
            objCache[cacheKey] = value;
        }

        /// <summary>
        /// 设置cache过期时间以决定是否删除该cache项目
        /// </summary>
        /// <param name="cacheKey">cache缓存变量名称</param>
        /// <param name="objValue">具体对象值</param>
        /// <param name="minutes">过期时间（以分钟为单位） </param>
        public static void SetCacheAbsolute(string cacheKey, object objValue, int minutes)
        {
            Cache objCache = HttpRuntime.Cache;
            //没必要的每次都赋对象值，因为对象中有double检验机制
            if (GetCache(cacheKey) == null)
            {
                // TimeSpan.Zero means no sliding, so reads never extend the deadline; an existing
                // entry keeps its old value and deadline.
                objCache.Insert(cacheKey, objValue, null, DateTime.Now.AddMinutes(minutes), TimeSpan.Zero);
            }
        }


        /// <summary>
        /// 设置cache过期时间以决定是否删除该cache项目
        /// </summary>
        /// <param name="cacheKey">cache缓存变量名称</param>
        /// <param name="objValue">具体对象值</param>
        /// <param name="minutes">过期时间（以分钟为单位） </param>
        public static void SetCache(string cacheKey, object objValue, int minutes)
        {
            // A new value for an existing key is ignored.
            if (GetCache(cacheKey) == null)
            {
                Cache objCache = HttpRuntime.Cache;
                // Sliding expiry: each read restarts the timer, so with minutes 20 the item lives
                // until 20 minutes pass without access.
                objCache.Insert(cacheKey, objValue, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(minutes));
            }
        }

    }
}
