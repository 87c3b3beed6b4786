/*
 * Keeps a list of mobile super crown ideas and passes that list, with the isFirst flag, to a new
 * MobileSuperCrownideaUploader each time CreateUploader runs. Every uploader it returns therefore
 * works on the same list instance.
 */
using System.Collections.Generic;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    /// <summary>
    /// 内容：创建移动超级皇冠创意上传程序
    /// </summary>
    public class MobileSuperCrownideaUploaderCreator
    {
         List<MSuperCrownidea> _mobileSuperCrownidea;
         /// <summary>
         /// 移动超级皇冠创意的构造函数
         /// </summary>
         /// <param name="mobileSuperCrownidea"></param>
        public MobileSuperCrownideaUploaderCreator(List<MSuperCrownidea> mobileSuperCrownidea)
        {
            this._mobileSuperCrownidea = mobileSuperCrownidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            var superbaobei = new MobileSuperCrownideaUploader(_mobileSuperCrownidea, isFirst);
            return superbaobei;
        }

        /// <summary>
        /// Always returns null, so no checker is produced for these ideas.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
