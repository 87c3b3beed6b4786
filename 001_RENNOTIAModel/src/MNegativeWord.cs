/*
 * Plain data holder pairing a plan (uuid and name) with a source word, a destination word, and a
 * flag marking the entry as negative (true) or positive (false). Every property reads and writes
 * its field directly, with no validation or change notification.
 */
namespace RENNOTIA.Model
{
    public class MNegativeWord
    {
        //计划ID
        private string planuuid;
        //计划名称
        private string planname;
        //正面词or否定词
        private bool isNegative;    //false 正  true 否
        //原词
        private string srcWord;
        //目标词
        private string dstWord;

        public string Planuuid
        {
            get { return planuuid; }
            set { planuuid = value; }
        }

        public string PlanName
        {
            get { return planname; }
            set { planname = value; }
        }

        public bool IsNegative
        {
            get { return isNegative; }
            set { isNegative = value; }
        }

        public string SrcWord
        {
            get { return srcWord; }
            set { srcWord = value; }
        }

        public string DstWord
        {
            get { return dstWord; }
            set { dstWord = value; }
        }
    }
}
