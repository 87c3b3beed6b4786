/*
 * Gives out a new SuperCrownideaUploader over the stored MSuperCrownidea list for each request,
 * with isFirst passed as given. No interface is declared, so it is referenced by its concrete
 * type.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class SuperCrownideaUploaderCreator
    {
        private List<MSuperCrownidea> _superCrownidea;

        public SuperCrownideaUploaderCreator(List<MSuperCrownidea> superCrownidea)
        {
            _superCrownidea = superCrownidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            SuperCrownideaUploader superCrownideaUploader =
                    new SuperCrownideaUploader(_superCrownidea, isFirst);
            return superCrownideaUploader;
        }

        /// <summary>
        /// Returns null rather than a checker.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
