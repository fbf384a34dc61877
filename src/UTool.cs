/*
 * Hashes the UTF-8 bytes of a string with MD5 and writes the 16 result bytes as 32 lowercase hex
 * digits, two per byte through the "x2" format. A null string makes GetBytes throw.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace U.Tool
{
    /// <summary>
    /// 通用工具方法
    /// </summary>
    public class UTool
    {
        /// <summary>
        /// 获取字符串UTF-8字节的MD5值（32位小写十六进制）
        /// </summary>
        /// <param name="str">源字符串</param>
        /// <returns></returns>
        public static string md5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(str)).Select(b => b.ToString("x2")));
            }
        }
    }
}
