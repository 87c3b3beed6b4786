namespace LinkManager
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// After an install: tells the shell that the program's files changed, so that its shortcuts show the new icon.
    /// </summary>
    public static class Link
    {
        private const int SHCNE_ASSOCCHANGED = 0x08000000;
        private const uint SHCNF_IDLIST = 0;

        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int eventId, uint flags, IntPtr item1, IntPtr item2);

        public static void UpdateLink()
        {
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
