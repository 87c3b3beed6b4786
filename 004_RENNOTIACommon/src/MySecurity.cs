/*
 * Wraps a native library that supplies the strings used for token generation and for the DES
 * routines in MyEncrypt. Each private getter picks the x64 or x86 import by process bitness and
 * copies the returned ANSI string into a managed string. GenerateTokens passes the role straight
 * through. Encrypt, Decrypt and GeneratePopulizeKey all hand the same two native strings, from B
 * and C, to MyEncrypt as its second and third arguments.
 */
using System;
using System.Runtime.InteropServices;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Common
{
    public class MySecurity
    {
        #region 非托管代码
        /// <summary>
        /// Each export is declared twice under x86 and x64 folder paths. P/Invoke resolves a
        /// library only on first call, so only the one matching the running process gets loaded.
        /// </summary>
        [DllImport(@"x86\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "A")]
        private static extern IntPtr A_86(int r);

        [DllImport(@"x86\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "B")]
        private static extern IntPtr B_86();

        [DllImport(@"x86\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "C")]
        private static extern IntPtr C_86();

        [DllImport(@"x86\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "D")]
        private static extern IntPtr D_86();

        [DllImport(@"x64\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "A")]
        private static extern IntPtr A_64(int r);

        [DllImport(@"x64\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "B")]
        private static extern IntPtr B_64();

        [DllImport(@"x64\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "C")]
        private static extern IntPtr C_64();

        [DllImport(@"x64\RENNOTIA.Security.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "D")]
        private static extern IntPtr D_64();

        private static string GetA(int role)
        {
            // Is64BitProcess reflects the process, not the OS, so a 32-bit process on 64-bit
            // Windows still uses the x86 library.
            IntPtr ip = (Environment.Is64BitProcess ? A_64(role) : A_86(role));
            // PtrToStringAnsi reads up to the first null byte and yields null if the native call
            // returns a zero pointer.
            return Marshal.PtrToStringAnsi(ip);
        }

        private static string GetB()
        {
            IntPtr ip = (Environment.Is64BitProcess ? B_64() : B_86());
            return Marshal.PtrToStringAnsi(ip);
        }

        private static string GetC()
        {
            IntPtr ip = (Environment.Is64BitProcess ? C_64() : C_86());
            return Marshal.PtrToStringAnsi(ip);
        }

        private static string GetD()
        {
            IntPtr ip = (Environment.Is64BitProcess ? D_64() : D_86());
            return Marshal.PtrToStringAnsi(ip);
        }
        #endregion

        #region 接口
        /// <summary>
        /// 生成Token
        /// </summary>
        /// <param name="role">登陆账户</param>
        /// <returns>Token</returns>
        public static string GenerateTokens(int role)
        {
            return GetA(role);
        }
        /// <summary>
        /// 生产配置文件Des秘钥
        /// </summary>
        /// <returns>Des秘钥</returns>
        public static string GeneratePopulizeKey()
        {
            // The string from D is treated as encrypted input and decrypted with the B and C
            // strings, the same pair that Encrypt and Decrypt use.
            return MyEncrypt.DecryptDesCPC(GetD(), GetB(), GetC());
        }

        public static string Encrypt(string sourceString)
        {
            return MyEncrypt.EncryptDesCPC(sourceString, GetB(), GetC());
        }

        public static string Decrypt(string encryptedString)
        {
            return MyEncrypt.DecryptDesCPC(encryptedString, GetB(), GetC());
        }
        #endregion
    }
}
