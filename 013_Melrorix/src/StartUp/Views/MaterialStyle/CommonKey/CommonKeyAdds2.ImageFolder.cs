/*
 * Part of the CommonKeyAdds2 form; sets a static path for a local image folder under the user's
 * local application data directory.
 */
using Melrorix.MyControl;
using System;
using System.IO;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    public partial class CommonKeyAdds2 : MyDialogForm
    {
        private static string aLocalImgBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\Attach\\imgs\\");
    }
}
