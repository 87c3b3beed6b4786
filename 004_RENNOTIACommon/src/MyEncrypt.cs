/*
 * Encrypts and decrypts strings with DES, using the platform's default ANSI encoding for text.
 * EncryptDesECB takes a hex key, which it also uses as the IV, and returns lowercase hex through
 * MyDesAlgorithm's converters. EncryptDesCPC and DecryptDesCPC take the key and IV as text and
 * exchange Base64, so each undoes the other when given the same key and IV.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;


namespace RENNOTIA.Common
{
    public sealed class MyEncrypt
    {
        //=========================================================
        // 加密方法
        //=========================================================
        public static string EncryptDesECB(string sourceString, string key)
        {
            // The hex key must decode to 8 bytes, that is, 16 hex digits, for DES to accept it.
            byte[] keyByteArr = MyDesAlgorithm.hexStr2ByteArr(key); //密钥

            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            desProvider.Mode = CipherMode.ECB;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                byte[] sourceStringByteArr = Encoding.Default.GetBytes(sourceString);

                // Any exception from the transform is discarded. The method then returns the hex
                // of whatever bytes reached the stream, which is an empty string if none did.
                try
                {
                    using (CryptoStream cStream = new CryptoStream(memoryStream, desProvider.CreateEncryptor(keyByteArr, keyByteArr), CryptoStreamMode.Write))
                    {
                        cStream.Write(sourceStringByteArr, 0, sourceStringByteArr.Length);
                        cStream.FlushFinalBlock();
                    }
                }
                catch
                {
                    ;
                }
                return MyDesAlgorithm.byteArr2HexStr(memoryStream.ToArray());
            }
        }


        public static string EncryptDesCPC(string sourceString, string iv, string key)
        {
            // Key and IV are the raw bytes of the strings, so each must encode to 8 bytes in the
            // default encoding. The mode stays at the provider's default, CBC.
            byte[] bKey = Encoding.Default.GetBytes(key);
            byte[] bIV = Encoding.Default.GetBytes(iv);
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                byte[] sourceStringByteArr = Encoding.Default.GetBytes(sourceString);
                try
                {
                    using (CryptoStream cStream = new CryptoStream(memoryStream, desProvider.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write))
                    {
                        cStream.Write(sourceStringByteArr, 0, sourceStringByteArr.Length);
                        cStream.FlushFinalBlock();
                    }
                }
                catch
                {
                    ;
                }
                return Convert.ToBase64String(memoryStream.ToArray());
            }

        }

        public static string DecryptDesCPC(string encryptedString, string iv, string key)
        {
            byte[] bKey = Encoding.Default.GetBytes(key);
            byte[] bIV = Encoding.Default.GetBytes(iv);
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Convert.FromBase64String sits outside the try, so malformed Base64 still throws
                // to the caller; only failures during decryption are swallowed.
                byte[] sourceStringByteArr = Convert.FromBase64String(encryptedString);
                try
                {
                    using (CryptoStream cStream = new CryptoStream(memoryStream, desProvider.CreateDecryptor(bKey, bIV), CryptoStreamMode.Write))
                    {
                        cStream.Write(sourceStringByteArr, 0, sourceStringByteArr.Length);
                        cStream.FlushFinalBlock();
                    }
                }
                catch
                {
                    ;
                }
                return Encoding.Default.GetString(memoryStream.ToArray());
            }

        }
    }
}
