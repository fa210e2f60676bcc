/*
 * Encrypts text with DES and returns it as uppercase hex, and decrypts that hex back to text. Both
 * directions derive the key and the IV from the same key string through an MD5 hash, so a string
 * decrypts only with the key used to encrypt it. The one-argument overloads share one built-in
 * key, so they pair with each other. Text passes through the system default encoding both ways, so
 * the round trip depends on the same code page being in use.
 */
using System;
using System.Text;
using System.Web.Security;
using System.Security.Cryptography;
using System.IO;
namespace HE.Common
{
    /// <summary>
    /// 将字符串加密成随机字符
    /// </summary>
    public class DES
    {
        /// <summary>
        /// 加密文本
        /// </summary>
        /// <param name="Text">加密的文本</param>
        /// <returns></returns>
        public static string Encrypt(string Text)
        {
            // Decrypt(string) uses the same constant key, so the single-argument pair round-trips.
            return Encrypt(Text, "DES_KEY_PLACEHOLDER");
        }
        /// <summary>
        /// 加密函数
        /// </summary>
        /// <param name="Text">加密的文本</param>
        /// <param name="sKey">密钥</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string Text, string sKey)
        {
            //创建密钥必要操作对象，此类对DES算法进行了包装
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray;
            // Encoding.Default is the system ANSI code page; characters it cannot represent are
            // replaced before encryption.
            inputByteArray = System.Text.Encoding.Default.GetBytes(Text);

            //转换为哈希值并赋值
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            // The key line above and this IV line produce identical bytes: MD5 of sKey as 32
            // uppercase hex characters, of which the first 8 are taken as ASCII, the 8 bytes DES
            // requires.
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));

            //内存流对象
            MemoryStream ms = new MemoryStream();
            //创建隐私数据流
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            //将输入流数据写入加密流
            cs.Write(inputByteArray, 0, inputByteArray.Length);

            //清空缓存流中数据
            cs.FlushFinalBlock();

            //创建字符串对象(轻量的内存对象处理)
            StringBuilder ret = new StringBuilder();

            //循环加密
            foreach (byte b in ms.ToArray())
            {
                // FlushFinalBlock above pads the output to whole 8-byte blocks, so 5 input bytes
                // become 8 bytes and then 16 hex characters.
                ret.AppendFormat("{0:X2}", b);
            }

            // The result is always an even number of uppercase hex digits, which is the form
            // Decrypt expects.
            return ret.ToString();
        }

        /// <summary>
        /// 解密函数，这个函数是DES加密函数的逆函数
        /// </summary>
        /// <param name="Text">解密密文文本</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string Text)
        { return Decrypt(Text, "DES_KEY_PLACEHOLDER"); }

        /// <summary>
        /// 解密函数,通过密文和密钥进行解密
        /// </summary>
        /// <param name="Text">密文串</param>
        /// <param name="sKey">密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string Text, string sKey)
        {
            //创建密钥必要操作对象，此类对DES算法进行了包装
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //规定密文字符的长度
            int len;
            // Two hex characters make one byte; an odd trailing character is ignored.
            len = Text.Length / 2;

            //创建密文字符接收数组
            byte[] inputByteArray = new byte[len];

            //当前循环操作次数
            int x;

            //循环转换将字符组中字符转化成ASC二进制值

            for (x = 0; x < len; x++)
            {
                //将密文转换为ascii码
                int i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                // Convert.ToInt32 with base 16 throws FormatException on any non-hex pair, before
                // any decryption is tried.
                inputByteArray[x] = (byte)i;

            }

            //转换为哈希值并赋值
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            // The key and IV must be derived exactly as in Encrypt. With a different sKey,
            // FlushFinalBlock usually throws CryptographicException because of bad padding.
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));

            //内存流对象
            MemoryStream ms = new MemoryStream();
            //创建隐私数据流
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            //将输入流数据写入加密流
            cs.Write(inputByteArray, 0, inputByteArray.Length);

            //清空缓存流中数据
            cs.FlushFinalBlock();
            // Decoded with the same default code page that Encrypt used.
            return System.Text.Encoding.Default.GetString(ms.ToArray());

        }
    }
}
