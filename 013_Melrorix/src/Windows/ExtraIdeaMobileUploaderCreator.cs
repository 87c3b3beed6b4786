/*
 * Holds a list of mobile extra ideas and gives it, with the isFirst flag, to a new
 * ExtraIdeaMobileUploader on each CreateUploader call. CreateChecker yields no checker.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using System.Collections.Generic;

namespace Melrorix.Windows
{
    /// <summary>
    /// 内容：创建移动宝贝创意上传程序
    /// </summary>
    public class ExtraIdeaMobileUploaderCreator
    {
        List<MExtraidea> _extraidea;
        /// <summary>
        /// 移动宝贝创意的构造函数
        /// </summary>
        /// <param name="extraidea"></param>
        public ExtraIdeaMobileUploaderCreator(List<MExtraidea> extraidea)
        {
            this._extraidea = extraidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            return new ExtraIdeaMobileUploader(_extraidea, isFirst);
        }

        /// <summary>
        /// Always returns null, so no checking step is created for these items.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
