namespace RENNOTIA.Common
{
    /// <summary>
    /// Excel文件版本：Excel03=.xls，Excel07=.xlsx
    /// </summary>
    public enum MyExcelVersion
    {
        Excel03 = 0,
        Excel07 = 1
    }
}
