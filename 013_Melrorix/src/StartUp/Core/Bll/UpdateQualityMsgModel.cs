using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Bll
{
    /// <summary>
    /// One row of the update-quality dialog: the material type, its progress text and its state.
    /// </summary>
    public class UpdateQualityMsgModel : PropertyChangedBase
    {
        private string content;
        private string stateType;

        public string Type { get; set; }

        public string Content
        {
            get { return content; }
            set { content = value; NotifyOfPropertyChange(() => Content); }
        }

        public string StateType
        {
            get { return stateType; }
            set { stateType = value; NotifyOfPropertyChange(() => StateType); }
        }
    }
}
