/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * digits, two per byte, e.g. 0x0a becomes "0a".
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UHFServices
{
    // <summary>  
    // MD5加密算法  
    // </summary>  
    // <remarks>  
    // 定义类MD5Manager对字符串进行加密  
    // </remarks>  
    public class MD5Manager
    {
        public static string Encrypt(string value)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            var bytes = UTF8Encoding.UTF8.GetBytes(value);

            var hashBytes = md5.ComputeHash(bytes);
            return hashBytes.Aggregate("", (current, t) => current + t.ToString("x2")).ToLower();
        }
    }
    
}
