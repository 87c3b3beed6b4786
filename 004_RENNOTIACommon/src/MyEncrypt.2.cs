/*
 * Encrypts and decrypts text with DES under two schemes. EncryptDesECB takes a hex key, encrypts
 * in ECB mode and returns lowercase hex, using MyDesAlgorithm's hex helpers for key and output, so
 * its result has the form Decode parses. EncryptDesCPC and DecryptDesCPC form a pair that take key
 * and IV as text, use the provider's default CBC mode and carry the ciphertext as Base64. Each
 * method writes through a CryptoStream into a MemoryStream and reads the buffer after that stream
 * is closed.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

// ReSharper disable once CheckNamespace
namespace RENNOTIA.Common
{
    public sealed class MyEncrypt
    {
        /// <summary>
        /// 采用ECB方式,以DES算法,对字符串进行加密
        /// </summary>
        public static string EncryptDesECB(string sourceString, string key)
        {
            var rgbKey = MyDesAlgorithm.hexStr2ByteArr(key);  //DES.Key

            var des = new DESCryptoServiceProvider();
            // Source text becomes bytes through Encoding.Default, while Decode reads its plain
            // bytes as GBK; the two agree only where both encodings give the same bytes.
            var inputByteArray = Encoding.Default.GetBytes(sourceString);
            des.Mode = CipherMode.ECB;

            using (var ms = new MemoryStream())
            {
                // ReSharper disable once UnusedVariable
                try
                {
                    // The key bytes are also passed as the IV, which ECB mode ignores.
                    using (var cs = new CryptoStream(ms, des.CreateEncryptor(rgbKey, rgbKey), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                    }
                }
// ReSharper disable once EmptyGeneralCatchClause
                catch
                {
                }
                // If the transform throws, the empty catch lets the method return the hex of
                // whatever reached the stream, possibly an empty string.
                return MyDesAlgorithm.byteArr2HexStr(ms.ToArray());
            }
        }



        /// <summary>
        ///  CPC 采用DES加盐进行加密解密 
        /// </summary>
        public static string EncryptDesCPC(string sourceString, string iv, string key)
        {
            // Key and IV text must each encode to 8 bytes under Encoding.Default for DES, for
            // example eight ASCII characters.
            var rgbKey = Encoding.Default.GetBytes(key);
            var rgbIv = Encoding.Default.GetBytes(iv);
            var des = new DESCryptoServiceProvider();
            using (var ms = new MemoryStream())
            {
                var inputByteArray = Encoding.Default.GetBytes(sourceString);
                // ReSharper disable once UnusedVariable
                try
                {
                    using (var cs = new CryptoStream(ms, des.CreateEncryptor(rgbKey, rgbIv), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                    }
                }
                // ReSharper disable once EmptyGeneralCatchClause
                catch
                {
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }



        public static string DecryptDesCPC(string encryptedString, string iv, string key)
        {
            var rgbKey = Encoding.Default.GetBytes(key);
            var rgbIv = Encoding.Default.GetBytes(iv);
            var des = new DESCryptoServiceProvider();
            using (var ms = new MemoryStream())
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                var inputByteArray = Convert.FromBase64String(encryptedString);
                // ReSharper disable once UnusedVariable
                try
                {
                    using (var cs = new CryptoStream(ms, des.CreateDecryptor(rgbKey, rgbIv), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                    }
                }
                // ReSharper disable once EmptyGeneralCatchClause
                catch
                {
                }
                // Decoding with Encoding.Default mirrors EncryptDesCPC, so text round-trips only
                // when both run under the same default encoding.
                return Encoding.Default.GetString(ms.ToArray());
            }
        }
    }
}
