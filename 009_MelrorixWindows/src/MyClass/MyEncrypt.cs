/*
 * Encrypts and decrypts strings with DES in the provider's default mode, producing and accepting
 * Base64 text. Key, IV and plain text are converted with Encoding.Default, the machine's ANSI code
 * page under .NET Framework. Both sides must therefore share that code page and the same key and
 * IV strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Melrorix.Windows.MyClass
{
	public sealed class MyEncrypt
	{
		public static string Encrypt(string sourceString, string iv, string key)
		{

			// DES needs an 8-byte key and IV. Strings that encode to other byte lengths make
			// CreateEncryptor throw.
			var bt = Encoding.Default.GetBytes(key);
			var btIv = Encoding.Default.GetBytes(iv);
			var encryptProvider = new DESCryptoServiceProvider();
			using (var mStream = new MemoryStream())
			{
				byte[] bt2 = Encoding.Default.GetBytes(sourceString);
				try
				{
					using (
						var cStream = new CryptoStream(mStream, encryptProvider.CreateEncryptor(bt, btIv),
													   CryptoStreamMode.Write))
					{
						cStream.Write(bt2, 0, bt2.Length);
						cStream.FlushFinalBlock();
					}
				}catch
				{
					throw;

				}
				// ToArray still works after disposing the CryptoStream has closed mStream, and by
				// then the final padded block is in the buffer.
				return Convert.ToBase64String(mStream.ToArray());
			}
		}

		public static string Decrypt(string encryptedString, string iv,string key)
		{
			var bt = Encoding.Default.GetBytes(key);
			var btIv = Encoding.Default.GetBytes(iv);
			var encryptProvider = new DESCryptoServiceProvider();
			using (var mStream = new MemoryStream())
			{
				// Invalid Base64 throws FormatException here. A wrong key or IV usually surfaces
				// as a CryptographicException from FlushFinalBlock when the padding check fails.
				var bt2 = Convert.FromBase64String(encryptedString);
				try
				{
					using (
						var cStream = new CryptoStream(mStream, encryptProvider.CreateDecryptor(bt, btIv),
													   CryptoStreamMode.Write))
					{
						cStream.Write(bt2, 0, bt2.Length);
						cStream.FlushFinalBlock();
					}
				}
				catch
				{
					throw;

				}
				return Encoding.Default.GetString(mStream.ToArray());
			}
		}
	}
}
