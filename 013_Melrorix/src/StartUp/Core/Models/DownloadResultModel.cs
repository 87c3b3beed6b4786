/*
 * Pairs an integer State code with a Result string; the constructor sets both.
 */
namespace Melrorix.StartUp.Core.Models
{
  public  class DownloadResultModel
    {
        public int State { get; set; }
        public string Result { get; set; }

        public DownloadResultModel(int state, string result)
        {
            State = state;
            Result = result;
        }
    }
}
