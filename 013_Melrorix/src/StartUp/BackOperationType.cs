/*
 * Lists the kinds of background operation, each with a Chinese Description attribute as display
 * text. The explicit values 0 to 6 fix the integer stored or compared for each kind.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace Melrorix.StartUp
{
    public enum BackOperationType
    {
        [Description("下载")]
        Dowload = 0,

        [Description("上传")]
        Upload = 1,

        [Description("更新状态与质量度")]
        UpdateQualityStatus = 2,

        [Description("更新")]
        Update = 3,

        [Description("复制")]
        Copy = 4,

        [Description("粘贴")]
        Paste = 5,

        [Description("删除")]
        Delete = 6
    }
}
