/*
 * Builds one static image-folder path under the current user's local application data directory,
 * shared by every instance.
 */
using System;
using System.IO;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    public partial class MyCrownCommonKeywordAdds2 : MyDialogForm
    {
        static string aLocalImgBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\Attach\\imgs\\");
    }
}
