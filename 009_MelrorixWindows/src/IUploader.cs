/*
 * Upload contracts: a creator builds an uploader from an isFirst flag, plus a checker; uploaders
 * add, update and delete and report completion or runtime failure through events.
 */
using System;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public interface IUploader
    {
        void Add();
        void Update();
        void Delete();
        event EventHandler<UploadCompleteEventArgs> OnCompleted;
        event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
    }

    public interface IChecker
    {
        /// <summary>
        /// errMsg is passed by ref so the checker can replace the caller's string.
        /// </summary>
        bool UploadValidate(ref string errMsg);
    }

    public interface IUploadCreator
    {
        IUploader CreateUploader(bool isFirst);
        IChecker CreateChecker();
    }
}
