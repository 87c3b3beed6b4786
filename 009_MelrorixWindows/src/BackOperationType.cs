/*
 * Lists kinds of background operation, each tagged with a Description attribute from
 * System.ComponentModel that holds its display text.
 */
using System.ComponentModel;

namespace Melrorix.Windows
{
    public enum BackOperationType
    {
        [Description("下载")]
        Dowload,
        [Description("上传")]
        Upload,
        [Description("更新状态与质量度")]
        UpdateQualityStatus,
        [Description("更新")]
        Update,
        [Description("复制")]
        Copy,
        [Description("粘贴")]
        Paste,
        [Description("删除")]
        Delete
    }
}
