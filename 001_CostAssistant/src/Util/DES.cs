using System;
using System.Security.Cryptography;
using System.Text;

namespace telviria.Util
{
    /// <summary>
    /// DES (CBC, PKCS7) over UTF-8 text, written as Base64. The web service sends User.Pwd in this
    /// form and T_User stores it so; the key doubles as the IV.
    /// </summary>
    public class DES
    {
        /// <summary>
        /// Eight ASCII characters: DES takes a 64-bit key.
        /// </summary>
        public static string key = "Cost@123";

        public static string DESEnCode(string text, string key)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                byte[] input = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// Throws FormatException or CryptographicException when the text was not made by
        /// DESEnCode with this key.
        /// </summary>
        public static string DESDeCode(string text, string key)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                byte[] input = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }
    }
}
