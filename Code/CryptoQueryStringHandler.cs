/*
 * Turns a set of query-string pairs into one URL-safe token and back again. EncryptQueryStrings
 * URL-encodes the pairs, joins them with "&", encrypts the UTF-8 text and writes the 16-byte IV
 * ahead of the ciphertext. DecryptQueryStrings takes the token without its "q=" prefix, splits the
 * IV off and parses the decrypted text. Both methods derive their key through CreateAes, so both
 * sides must pass the same key string.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace FT.TradingBL
{
    // The query string between pages: "q=" and the parameters, AES-encrypted with a key made from the caller's key.
    public static class CryptoQueryStringHandler
    {
        public static string EncryptQueryStrings(NameValueCollection objParams, string strKey)
        {
            string strPlain = string.Join("&", objParams.AllKeys.Select(k => HttpUtility.UrlEncode(k) + "=" + HttpUtility.UrlEncode(objParams[k])));
            using (Aes objAes = CreateAes(strKey))
            using (MemoryStream objStream = new MemoryStream())
            {
                objStream.Write(objAes.IV, 0, objAes.IV.Length);
                // The CryptoStream must be disposed before ToArray so that the final padded block
                // is flushed; ToArray still works on the closed MemoryStream.
                using (CryptoStream objCrypto = new CryptoStream(objStream, objAes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytPlain = Encoding.UTF8.GetBytes(strPlain);
                    objCrypto.Write(bytPlain, 0, bytPlain.Length);
                }
                return "q=" + HttpServerUtility.UrlTokenEncode(objStream.ToArray());
            }
        }

        public static NameValueCollection DecryptQueryStrings(string strEncrypted, string strKey)
        {
            byte[] bytData = HttpServerUtility.UrlTokenDecode(strEncrypted);
            using (Aes objAes = CreateAes(strKey))
            {
                objAes.IV = bytData.Take(16).ToArray();
                using (ICryptoTransform objDecryptor = objAes.CreateDecryptor())
                {
                    // Offset 16 skips the IV. A wrong key or a damaged token usually makes this
                    // throw, and the caller must catch it.
                    byte[] bytPlain = objDecryptor.TransformFinalBlock(bytData, 16, bytData.Length - 16);
                    return HttpUtility.ParseQueryString(Encoding.UTF8.GetString(bytPlain));
                }
            }
        }

        /// <summary>
        /// SHA-256 of the key text always gives 32 bytes, so this is AES-256 whatever length the
        /// key string has.
        /// </summary>
        private static Aes CreateAes(string strKey)
        {
            Aes objAes = Aes.Create();
            using (SHA256 objSha = SHA256.Create())
            {
                objAes.Key = objSha.ComputeHash(Encoding.UTF8.GetBytes(strKey));
            }
            return objAes;
        }
    }
}
