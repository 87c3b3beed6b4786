/*
 * Provides a form control for entering a new input style: a main title, a subtitle and one
 * picture, with a live HTML preview shown in an embedded browser. Typing in either title box runs
 * textBox_TextChanged, which converts and trims the text to its byte budget, updates the
 * remaining-count label and rebuilds the preview. The upload and delete buttons set or clear
 * pictureBox.ImageLocation, which the preview, the validators and GetInputStyle all read as the
 * chosen picture. Checking fills the MInputStyle through GetInputStyle, copying the picture into a
 * per-account local folder, and then runs the validators, which write their messages into the red
 * warning labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.Language;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using System.IO;
using RENNOTIA.Log;
using Melrorix.MyControl;

using RENNOTIA.BizConstants;
using RENNOTIA.Bll.ModelService;

namespace Melrorix.Windows.InputStyle
{
    public partial class NewInputStyle : UserControl
    {
        private Image image;

        /// <summary>
        /// The setter only assigns pictureBox.Image. ImageLocation stays unchanged, so the preview,
        /// validation and GetInputStyle do not see an image set here.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                pictureBox.Image = image;
            }
        }

        private MInputStyle inputStyle;

        /// <summary>
        /// Returns the same instance created in the constructor. Its fields are only filled once
        /// Checking or GetInputStyle has run.
        /// </summary>
        public MInputStyle InputStyle
        {
            get { return inputStyle; }
        }

        /// <summary>
        /// These hold the designer text of the two count labels, each containing its box's
        /// MaxLength as digits. textBox_TextChanged replaces those digits with the remaining count.
        /// </summary>
        private string maintitleLabel = "";
        private string subTitleLabel = "";
        /// <summary>
        /// The preview uses this path in place of the picture whenever no picture has been chosen.
        /// </summary>
        private string DEFAULT_PIC = Application.StartupPath + "/logo.png";
        /// <summary>
        /// The key is built from BUser.CurrentUser when the control is constructed, and
        /// GetInputStyle passes it to BInputStyle.NewUUID.
        /// </summary>
        private DBKey aDbkey = new DBKey
        {
            Type = DBType.Account,
            Key = BUser.CurrentUser.AccountID.ToString()
        };
        public NewInputStyle()
        {
            InitializeComponent();
            // The label texts are captured before any TextChanged rewrites them, so later
            // replacements always start from the template holding the MaxLength number.
            this.maintitleLabel = this.label_MainTitleLength.Text;
            this.subTitleLabel = this.label_SubTitleLength.Text;
            this.inputStyle = new MInputStyle();
        }

        private void NewInputStyle_Load(object sender, EventArgs e)
        {
            this.bt_DelPic.Visible = (this.pictureBox.ImageLocation != null && !String.IsNullOrEmpty(this.pictureBox.ImageLocation));
            this.SetInputStyleViewHtml();
        }

        #region File Upload

        /// <summary>
        /// GetInputStyle appends the account ID and a file name to this base path to get the
        /// picture's copy destination.
        /// </summary>
        private static string aLocalImgBaseDirectory =
                System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "RalveDor" + "\\" + "Attach" + "\\" + "imgs" + "\\");  
        #endregion

        #region //  Event

        /// <summary>
        /// Both insert buttons share this handler and are told apart by Name. It inserts "{}" at
        /// the caret and puts the caret between the braces. For example, text "ab" with the caret
        /// at 1 becomes "a{}b" with the caret at 2.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            MyButton button = sender as MyButton;
            if (button.Name == this.btn_InsertWildCards.Name)
            {
                string maintitle = this.textBox_MainTitle.Text;
                int start = this.textBox_MainTitle.SelectionStart;
                this.textBox_MainTitle.Text = maintitle.Substring(0, start) + "{}" + maintitle.Substring(start, maintitle.Length - start);
                this.textBox_MainTitle.SelectionStart = start + 1;
                this.textBox_MainTitle.Focus();
                return;
            }
            else if (button.Name == this.btn_DescOne.Name)
            {
                string subTitle = this.textBox_SubTitle.Text;
                int start = this.textBox_SubTitle.SelectionStart;
                this.textBox_SubTitle.Text = subTitle.Substring(0, start) + "{}" + subTitle.Substring(start, subTitle.Length - start);
                this.textBox_SubTitle.SelectionStart = start + 1;
                this.textBox_SubTitle.Focus();
            }
         }

        /// <summary>
        /// Each call gets a fresh UUID and overwrites the shared inputStyle. Titles are trimmed,
        /// passed through ReplaceSpace, have CR and LF turned into spaces, then go through
        /// ConvertToEn, and the backup fields get the same values. Any exception is logged, and the
        /// partly filled object is still returned.
        /// </summary>
        private MInputStyle GetInputStyle()
        {
            try
            {
                inputStyle.Styleuuid =BInputStyle.NewUUID(aDbkey);

                inputStyle.MainTitle = MyConvert.ConvertToEn(MyTools.ReplaceSpace(this.textBox_MainTitle.Text.Trim()).Replace('\r',' ').Replace('\n',' '));
                inputStyle.MainTitleBackup = inputStyle.MainTitle;

                inputStyle.MainTitleTag = MelrorixEnum.ColumnState.LoadFromEditor;
                inputStyle.SubTitle = MyConvert.ConvertToEn(MyTools.ReplaceSpace(this.textBox_SubTitle.Text.Trim()).Replace('\r', ' ').Replace('\n', ' '));
                inputStyle.SubTitleBackup = inputStyle.SubTitle;

                inputStyle.SubTitleTag = MelrorixEnum.ColumnState.LoadFromEditor;

                inputStyle.Tag = MelrorixEnum.OnlineType.Status;
                inputStyle.CreateTime = DateTime.Now;
                inputStyle.UpdateTime = DateTime.Now;
                // With a picture, this gives base + accountID + "\\" + uuid + "_" + file name, so
                // a copy never overwrites another style's file. With none, the null part adds
                // nothing and Pic stays null.
                string dest_path = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + "\\" + (String.IsNullOrEmpty(this.pictureBox.ImageLocation) ? null : (inputStyle.Styleuuid.ToString() + "_" + Path.GetFileName(this.pictureBox.ImageLocation)));
                inputStyle.PicList = new List<MInputStylePic>()
                        {
                            new MInputStylePic
                            {
                                PicTag =MelrorixEnum.ColumnState.LoadFromEditor,
                                Pic = String.IsNullOrEmpty(this.pictureBox.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(this.pictureBox.ImageLocation, dest_path),
                                PicBackup = String.IsNullOrEmpty(this.pictureBox.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(this.pictureBox.ImageLocation, dest_path)
                            }
                        };

                // Uses the InputStyleValue.Validate result computed from the fields filled above.
                inputStyle.LocalState = InputStyleValue.Validate(inputStyle);

            }
            catch (Exception err)
            {
                MyLog.Windows.Print.Error("获取新增高级样式异常：", err);
            }

            return inputStyle;
        }

        /// <summary>
        /// Only the two title boxes are wired here. Brace characters are left out of the length, so
        /// wildcards never use up the budget. When the length is over MaxLength, the loop walks
        /// back from the end, skipping braces and subtracting each character's Encoding.Default
        /// byte count until the length fits. The text is then cut from that character onward.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            MyTextBox textBox = sender as MyTextBox;
            int start = textBox.SelectionStart;
            string str = textBox.Text;
            str = MyConvert.ConvertToEn(str);
            if (textBox.Name.Equals("textBox_MainTitle") || textBox.Name.Equals("textBox_SubTitle"))
            {
                str = MyConvert.ConvertCHTToCHS(str);
            }
            int counts = str.Count(c => c == '{' || c == '}');
            int length = MyValidata.StrLength(str) - counts;
            if (length > textBox.MaxLength)
            {
                // If the loop never gets within MaxLength, index keeps this value and only the
                // last character is removed.
                int index = str.Length - 1;
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    byte[] bytes = Encoding.Default.GetBytes(str.Substring(i, 1));
                    //是{} 则无需在转换
                    if (Encoding.Default.GetString(bytes).Equals("{") || Encoding.Default.GetString(bytes).Equals("}"))
                    {
                        continue;
                    }
                    length -= bytes.Length;
                    if (length <= textBox.MaxLength)
                    {
                        index = i;
                        break;
                    }
                }
                str = textBox.Text.Remove(index);
            }
            textBox.Text = str;

            textBox.SelectionStart = start;
            if (textBox.Name == this.textBox_MainTitle.Name)
            {
                // Example: MaxLength 24 and length 10 turns the "24" in the template into "14".
                this.label_MainTitleLength.Text = this.maintitleLabel.Replace(textBox.MaxLength.ToString(), (textBox.MaxLength - length).ToString());
            }
            else if (textBox.Name == this.textBox_SubTitle.Name)
            {
                this.label_SubTitleLength.Text = this.subTitleLabel.Replace(textBox.MaxLength.ToString(), (textBox.MaxLength - length).ToString());
            }
            this.SetInputStyleViewHtml();
        }

        /// <summary>
        /// Fills the placeholders of the AppSetting.InputStyle template. With an empty main title,
        /// both title slots get the default texts. Otherwise Title1 is blanked and Title2 gets the
        /// typed title. Every backslash in the finished HTML, including any typed in a title,
        /// becomes a forward slash, so Windows picture paths also change.
        /// </summary>
        private void SetInputStyleViewHtml()
        {
            string html = AppSetting.InputStyle;
            html = html.Replace("InputStyleMainPic", String.IsNullOrEmpty(this.pictureBox.ImageLocation) ? this.DEFAULT_PIC : this.pictureBox.ImageLocation);
            html = html.Replace("InputStyleTitle1", String.IsNullOrEmpty(this.textBox_MainTitle.Text) ? AppSetting.InputStyleTitle1 : "");
            html = html.Replace("InputStyleTitle2", String.IsNullOrEmpty(this.textBox_MainTitle.Text) ? AppSetting.InputStyleTitle2 : this.textBox_MainTitle.Text);
            html = html.Replace("InputStyleSubTitle", String.IsNullOrEmpty(this.textBox_SubTitle.Text) ? AppSetting.InputStyleSubTitle : this.textBox_SubTitle.Text);
            this.refreshWebBrowser(this.wbInputStyle, html.Replace("\\", "/"));
        }

        /// <summary>
        /// The first call loads the HTML through DocumentText. Once a document exists,
        /// OpenNew(true) and Write replace its content in place.
        /// </summary>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            if (webBrowswer.Document == null)
            {
                webBrowswer.DocumentText = html;
            }
            else
            {
                webBrowswer.Document.OpenNew(true);
                webBrowswer.Document.Write(html);
            }
        }

        /// <summary>
        /// A picture is accepted only if ValidatePicPath returns a code whose message is empty. A
        /// rejected path clears ImageLocation. The finally block always writes the outcome to
        /// Pic_Warning, so an empty message clears an old warning.
        /// </summary>
        private void bt_UploadPic_Click(object sender, EventArgs e)
        {
            string error = String.Empty;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
            dlg.Title = "上传文件";
            dlg.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    error = ErrorCodeMessage.GetMessage(InputStyleValue.ValidatePicPath(dlg.FileName));
                    if (String.IsNullOrEmpty(error))
                    {
                        this.pictureBox.ImageLocation = dlg.FileName;
                        error = "";
                        this.SetInputStyleViewHtml();
                        this.bt_DelPic.Visible = (this.pictureBox.ImageLocation != null && !String.IsNullOrEmpty(this.pictureBox.ImageLocation));
                    }
                    else
                    {
                        this.pictureBox.ImageLocation = null;
                    }
                }
                catch (Exception ex)
                {
                    MyLog.Windows.Print.Error("上传图片异常：", ex);
                    error = "图片格式错误，请重新上传。";
                }
                finally
                {
                    this.Pic_Warning.Text = error;
                }
            }
            }
        }

        /// <summary>
        /// Clearing ImageLocation makes the preview fall back to DEFAULT_PIC.
        /// </summary>
        private void bt_DelPic_Click(object sender, EventArgs e)
        {
            this.pictureBox.ImageLocation = null;
            this.SetInputStyleViewHtml();
            this.bt_DelPic.Visible = false;
        }
        #endregion

        /// <summary>
        /// Validates the raw text in the box, not the converted form that GetInputStyle stores, and
        /// always shows the resulting message, even when it is an empty one.
        /// </summary>
        public bool mainTitleMatch()
        {
            MelrorixEnum.ErrorCode error = MelrorixEnum.ErrorCode.NONE;
            error = InputStyleValue.ValidateMainTitle(this.textBox_MainTitle.Text);
            this.title_Warning.Text = ErrorCodeMessage.GetMessage(error);         

            if (error != MelrorixEnum.ErrorCode.NONE)
                return false;

            return true;
        }

        public bool subTitleMatch()
        {
            MelrorixEnum.ErrorCode error = MelrorixEnum.ErrorCode.NONE;
            error = InputStyleValue.ValidateSubTitle(this.textBox_SubTitle.Text);
            this.subTitle_Warning.Text = ErrorCodeMessage.GetMessage(error);  

            if (error != MelrorixEnum.ErrorCode.NONE)
                return false;

            return true;
        }

        public bool PicMatch()
        {
            MelrorixEnum.ErrorCode error = MelrorixEnum.ErrorCode.NONE;
            error = InputStyleValue.ValidatePicPath(this.pictureBox.ImageLocation);
            this.Pic_Warning.Text = ErrorCodeMessage.GetMessage(error);

            if (error != MelrorixEnum.ErrorCode.NONE)
                return false;

            return true;
        }

        /// <summary>
        /// The style is built before any validation runs. Because &amp;&amp; short-circuits, a
        /// failing main title skips the subtitle and picture checks and leaves their warning labels
        /// unchanged.
        /// </summary>
        public bool Checking()
        {           
            inputStyle = GetInputStyle();

            return mainTitleMatch() && subTitleMatch() && PicMatch();
        }

    }
}
