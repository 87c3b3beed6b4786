/*
 * Contract that returns a list of KRResultType entries from GetKRWordsModel.
 */
using System.Collections.Generic;

namespace Melrorix.Windows.MyClass
{
    public interface IServiceKR
    {
        List<RENNOTIA.Model.Common.KRResultType> GetKRWordsModel();
    }
}
