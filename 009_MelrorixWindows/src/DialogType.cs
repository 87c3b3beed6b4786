/*
 * Names four dialog kinds: warning, question, success and plain message.
 */
namespace Melrorix.Windows
{
    public enum DialogType
    {
        WARNING,
        QUESTION,
        SUCCESS,
        MESSAGE
    }
}
