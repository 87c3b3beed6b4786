/*
 * Keeps a list of super crown ideas and builds a new SuperCrownideaUploader over that same list on
 * every CreateUploader call. Each returned uploader therefore reads and reports against one shared
 * list instance.
 */
using System.Collections.Generic;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    /// <summary>
    /// 内容：创建超级皇冠创意上传程序
    /// </summary>
    public class SuperCrownideaUploaderCreator
    {
         List<MSuperCrownidea> _superCrownidea;
         /// <summary>
         /// 超级皇冠创意的构造函数
         /// </summary>
         /// <param name="superCrownidea"></param>
        public SuperCrownideaUploaderCreator(List<MSuperCrownidea> superCrownidea)
        {
            this._superCrownidea = superCrownidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            var superbaobei = new SuperCrownideaUploader(_superCrownidea, isFirst);
            return superbaobei;
        }

        /// <summary>
        /// Always returns null, so no checker is produced for super crown ideas.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
