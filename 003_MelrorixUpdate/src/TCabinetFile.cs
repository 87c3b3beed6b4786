namespace Melrorix.Update
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unpacks a cabinet (.cab) file through Windows' setupapi SetupIterateCabinet.
    /// </summary>
    public class TCabinetFile
    {
        private const uint SPFILENOTIFY_FILEINCABINET = 0x11;
        private const uint SPFILENOTIFY_NEEDNEWCABINET = 0x12;
        private const uint NO_ERROR = 0;
        private const uint ERROR_FILE_NOT_FOUND = 2;
        private const int MAX_PATH = 260;

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetupIterateCabinet(string cabinetFile, uint reserved, PSP_FILE_CALLBACK msgHandler, uint context);

        private string m_OutputPath;

        /// <summary>
        /// Extracts every file of the cabinet into outputPath (keeping the paths stored in the cabinet).
        /// </summary>
        public void ExtractAll(string cabinetFile, string outputPath)
        {
            this.m_OutputPath = outputPath;
            PSP_FILE_CALLBACK callback = this.FileCallback;
            if (!SetupIterateCabinet(cabinetFile, 0, callback, (uint)SetupIterateCabinetAction.Extract))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            GC.KeepAlive(callback);
        }

        private uint FileCallback(uint context, uint notification, nint param1, nint param2)
        {
            switch (notification)
            {
                case SPFILENOTIFY_FILEINCABINET:
                    if (context != (uint)SetupIterateCabinetAction.Extract)
                    {
                        return (uint)FILEOP.FILEOP_SKIP;
                    }
                    // FILE_IN_CABINET_INFO: NameInCabinet, FileSize, Win32Error, DosDate, DosTime, DosAttribs, FullTargetName[MAX_PATH].
                    string name = Marshal.PtrToStringUni(Marshal.ReadIntPtr(param1));
                    string target = Path.Combine(this.m_OutputPath, name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    char[] chars = (target + "\0").ToCharArray();
                    Marshal.Copy(chars, 0, param1 + IntPtr.Size + 4 + 4 + 2 + 2 + 2, Math.Min(chars.Length, MAX_PATH));
                    return (uint)FILEOP.FILEOP_DOIT;
                case SPFILENOTIFY_NEEDNEWCABINET:
                    return ERROR_FILE_NOT_FOUND;
                default:
                    return NO_ERROR;
            }
        }
    }
}
