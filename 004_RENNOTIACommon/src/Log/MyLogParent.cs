using log4net;

namespace RENNOTIA.Log
{
    /// <summary>
    /// One named logger: Print writes the messages, Monitor times a block of work.
    /// </summary>
    public class MyLogParent
    {
        public MyLogParent(string name)
        {
            Print = LogManager.GetLogger(name);
            Monitor = new MyLogMonitor(Print);
        }

        public ILog Print { get; private set; }

        public MyLogMonitor Monitor { get; private set; }
    }
}
