/*
 * Names twenty-six consecutive values from 0 to 25 with no aliases. Spellings such as Cancel 4 and
 * CANCEL 8, or Success 2 and success 22, are separate values that compare unequal.
 */
namespace RENNOTIA.Model
{
    /// <summary>
    /// 任务的状态
    /// </summary>
    public enum EnumState
    {
        Ready = 0,
        Failure = 1,
        Success = 2,
        Active = 3,
        Cancel = 4,
        ACTION = 5,
        ERROR = 6,
        END = 7,
        CANCEL = 8,
        GENING = 9,
        complete = 10,
        Start = 11,
        MiddleState = 12,
        oSucess = 13,
        Progressing = 14,
        Doing = 15,
        Running = 16,
        RunningState = 17,
        Processing = 18,
        PROGRESS = 19,
        fail = 20,
        onGoing = 21,
        success = 22,
        refuse = 23,
        Fail = 24,
        CallBackDone = 25
    }
}
