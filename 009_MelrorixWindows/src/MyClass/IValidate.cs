/*
 * Validation contract; errMsg is by ref so implementations can set it.
 */
namespace Melrorix.Windows.MyClass
{
    interface IValidate
    {
        bool Validate(ref string errMsg);
    }
}
