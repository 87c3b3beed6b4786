namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// The "type" codes of the downloaded account files (SGmodel.filetype) that the readers test.
    /// </summary>
    public enum DalFileType
    {
        fileMobileCrownList = 8,
    }
}
