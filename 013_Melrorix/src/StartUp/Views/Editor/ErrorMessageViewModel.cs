/*
 * Collects editor validation error codes into a numbered list with no repeats, and keeps a count
 * caption and a panel visibility in step with that list. ErrorMessageAdd appends an entry,
 * refreshes the caption and shows the panel. ListMessageClear empties the list, resets the caption
 * to a zero count and collapses the panel.
 */
using System.Linq;
using System.Windows;
using Melrorix.StartUp.Core.Models.Editor;

namespace Melrorix.StartUp.Views.Editor
{
    public class ErrorMessageViewModel : BaseViewModel

    {
        private Visibility visibility;

        public Caliburn.Micro.BindableCollection<ErrorMessageModel> ListMessage { get; set; }

        public Visibility Visibility
        {
            get{return this.visibility;}
            set
            {
                this.visibility = value;
                this.NotifyOfPropertyChange(() => Visibility);
            }
        }

        public string ErrorMessage
        {
            get { return iStrErrorMess; }
            set
            {
                this.iStrErrorMess = value;
                this.NotifyOfPropertyChange(() => ErrorMessage);
            }
        }
        

        private string iStrErrorMess = "{0} 项错误";

        public ErrorMessageViewModel()
        {
            ListMessage = new Caliburn.Micro.BindableCollection<ErrorMessageModel>();
            Visibility = Visibility.Collapsed;
        }

        public void ErrorMessageAdd(RENNOTIA.Model.MelrorixEnum.ErrorCode aValidateMessage)
        {
            // ErrorCode.Other is never listed, so it neither adds an entry nor makes the panel
            // visible.
            if (aValidateMessage == RENNOTIA.Model.MelrorixEnum.ErrorCode.Other)
                return;
            //这里要判断一下是否已经存在
            if
            (
              !ListMessage.Any(m => m.ErrorCode == aValidateMessage)
            )
            {
                // The number prefix comes from the list size before adding: with two entries
                // present, the new one reads "3、" followed by its message text. After
                // ListMessageClear, numbering starts again at 1.
                var message = (ListMessage.Count + 1).ToString() + "、" +  RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(aValidateMessage);

                ErrorMessageModel item = new ErrorMessageModel();
                item.ErrorCode = aValidateMessage;
                item.Message = message;

                this.ListMessage.Add(item);
                // Built from the same format string as the field's initial value, so one added
                // entry gives "1 项错误".
                this.ErrorMessage = string.Format("{0} 项错误", this.ListMessage.Count.ToString());
                this.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// True exactly when at least one entry is in the list, so it becomes false again after
        /// ListMessageClear.
        /// </summary>
        public bool HasErrorMessage
        {
            get {
                if (ListMessage.Count > 0)
                    return true;
                else
                    return false;
            }
            
        }


        public void ListMessageClear()
        {
            ListMessage.Clear();
            this.ErrorMessage = string.Format("{0} 项错误", this.ListMessage.Count.ToString());
            this.Visibility = Visibility.Collapsed;
        }
        
    }

}
