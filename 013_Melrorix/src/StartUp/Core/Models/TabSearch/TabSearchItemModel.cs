/*
 * Holds one search-tab item: a material name and its text, shown as a short "name:text" label and
 * a longer tooltip. Setting Text builds both display strings from the current Name. Name must
 * therefore be set first, and changing it later leaves both strings as they were.
 */
using Caliburn.Micro;
namespace Melrorix.StartUp.Core.Models.TabSearch
{
    public class TabSearchItemModel : PropertyChangedBase
    {
        private bool isCloseAll;
        /// <summary>
        /// 物料名字
        /// </summary>
        public string Name
        {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        /// <summary>
        /// 物料内容
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                // Text must not be null here, since both display setters call value.ToString().
                ShowText = _text;
                ToolTipShowText = _text;
            }
        }

        /// <summary>
        /// 工具提示栏显示内容
        /// </summary>
        public string ToolTipShowText
        {
            get
            {
                // The tooltip is cut when it is read: a stored string longer than 300 characters
                // shows its first 300 followed by "...".
                if (_tooltext.Length > 300)
                {
                    return _tooltext.Substring(0, 300) + "...";
                }
                else
                {
                    return _tooltext;
                }
            }
            set
            {
                _tooltext = _name + ":" + value.ToString();
                NotifyOfPropertyChange(() => this.ToolTipShowText);
            }
        }

        private static int _textShowLen = 10;

        /// <summary>
        /// 列表内容显示
        /// </summary>
        public string ShowText
        {
            get { return _showText; }
            set
            { 
                string temp = _name + ":" + value.ToString();
                // With the limit of 10, "Title:abcdef" (12 characters) becomes its first 9
                // characters plus "...", giving "Title:abc...". A string of 10 or fewer characters
                // is kept whole, and a limit of 0 or less turns truncation off.
                if (temp.Length > _textShowLen && _textShowLen>0)
                {
                    _showText = temp.Substring(0, _textShowLen - 1) + "...";
                }
                else
                {
                    _showText = temp;
                }
                NotifyOfPropertyChange(() => this.ShowText);
            }
        }

        /// <summary>
        /// 是否有全部关闭操作
        /// </summary>
        public bool IsCloseAll
        {
            get { return isCloseAll; }
            set
            {
                isCloseAll = value;
            }
        }

        public TabSearchItemModel()
        {
        }

        #region Private Data

        private string _tooltext = string.Empty;
        private string _text = string.Empty;
        private string _name = string.Empty;
        private string _showText = string.Empty;
        #endregion 
    }
}
