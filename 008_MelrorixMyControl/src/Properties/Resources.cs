using System.Drawing;

namespace Melrorix.MyControl.Properties
{
    /// <summary>
    /// The pictures this assembly draws. No picture file is in the tree, so each one is a blank
    /// (transparent) bitmap of the size its control lays out for it.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap arrow_big { get { return Blank(9, 6); } }
        internal static Bitmap checkImage { get { return Blank(13, 13); } }
        internal static Bitmap checkedImage { get { return Blank(13, 13); } }
        internal static Bitmap checkingImage { get { return Blank(13, 13); } }
        internal static Bitmap close { get { return Blank(12, 12); } }
        internal static Bitmap max { get { return Blank(12, 12); } }
        internal static Bitmap min { get { return Blank(12, 12); } }
        internal static Bitmap edit_active { get { return Blank(32, 32); } }
        internal static Bitmap file_active { get { return Blank(32, 32); } }
        internal static Bitmap tool_active { get { return Blank(32, 32); } }
        internal static Bitmap update { get { return Blank(32, 32); } }
        internal static Bitmap update_Active { get { return Blank(32, 32); } }
        internal static Bitmap error { get { return Blank(16, 16); } }
        internal static Bitmap minus { get { return Blank(9, 9); } }
        internal static Bitmap plus { get { return Blank(9, 9); } }
        internal static Bitmap pause { get { return Blank(16, 16); } }
        internal static Bitmap xing_1 { get { return Blank(15, 15); } }
        internal static Bitmap xing_2 { get { return Blank(15, 15); } }
        internal static Bitmap xing_3 { get { return Blank(15, 15); } }
    }
}
