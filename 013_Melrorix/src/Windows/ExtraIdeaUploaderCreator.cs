/*
 * Keeps the extra idea list passed at construction and wraps that same list in a new
 * ExtraideaUploader, together with the isFirst flag, each time CreateUploader is called.
 * CreateChecker yields no checker.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using System.Collections.Generic;

namespace Melrorix.Windows
{
    /// <summary>
    /// 内容：创建下载创意上传程序
    /// </summary>
    public class ExtraIdeaUploaderCreator : IUploadCreator
    {
        List<MExtraidea> _extraidea;
        /// <summary>
        /// 下载宝贝创意的构造函数
        /// </summary>
        /// <param name="extraidea"></param>
        public ExtraIdeaUploaderCreator(List<MExtraidea> extraidea)
        {
            this._extraidea = extraidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            return new ExtraideaUploader(_extraidea, isFirst);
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
