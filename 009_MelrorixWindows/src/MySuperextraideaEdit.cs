using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;

using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 新建超级皇冠创意（计算机）第二步的编辑区：描述、子链、活动、栏目与推广图
    /// </summary>
    public partial class MySuperextraideaEdit : UserControl
    {
        private const string DEFAULT_PIC = "ApplicationPath/logo.png";

        /// <summary>
        /// 26 个链接的位置：子链1-4、活动1-2、第1行至第4行的5列（枚举值 1 至 26）
        /// </summary>
        private static readonly SupercrownideaSubchainRank[] Ranks = BuildRanks();

        /// <summary>
        /// 预览模板中与 Ranks 一一对应的占位符（也是 AppSetting 中默认文字的名称）
        /// </summary>
        private static readonly string[] PreviewKeys = BuildPreviewKeys();

        /// <summary>
        /// 图片不合格时引发，sender 为提示文字
        /// </summary>
        public event EventHandler AddPicErrorEvent;

        /// <summary>
        /// 内容改变时引发，sender 为预览页面
        /// </summary>
        public event EventHandler ShowUrlEvent;

        public MySuperextraideaEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按编辑区内容生成超级皇冠创意
        /// </summary>
        public MSuperCrownidea SetSupercrownidea()
        {
            MSuperCrownidea aSupercrownidea = new MSuperCrownidea();
            aSupercrownidea.Description = tbDescription.Text.Trim();
            aSupercrownidea.DescriptionBackup = aSupercrownidea.Description;
            aSupercrownidea.DescriptionTag = ColumnState.Normal;
            aSupercrownidea.SubchainList = new List<MSuperCrownideaSubchain>();
            for (int i = 0; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                string url = tbUrls[i].Text.Trim();
                url = string.IsNullOrEmpty(url) ? string.Empty : MyTools.AddHttpHeader(url);
                aSupercrownidea.SubchainList.Add(new MSuperCrownideaSubchain()
                {
                    Name = tbNames[i].Text.Trim(),
                    NameBackup = tbNames[i].Text.Trim(),
                    NameTag = ColumnState.Normal,
                    Url = url,
                    UrlBackup = url,
                    UrlTag = ColumnState.Normal,
                    Rank = Ranks[i]
                });
            }
            string pic = string.IsNullOrEmpty(pbPic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbPic.ImageLocation, BAccount.GetLocalPath(Path.GetFileName(pbPic.ImageLocation)), false);
            string picUrl = string.IsNullOrEmpty(tbPicUrl.Text.Trim()) ? string.Empty : MyTools.AddHttpHeader(tbPicUrl.Text.Trim());
            aSupercrownidea.PicList = new List<MSuperCrownideaPic>
            {
                new MSuperCrownideaPic() { Pic = pic, PicBackup = pic, PicUrl = picUrl, PicUrlBackup = picUrl, PicType = 0 }
            };
            aSupercrownidea.Tag = OnlineType.Offline;
            aSupercrownidea.CreateTime = DateTime.Now;
            aSupercrownidea.UpdateTime = DateTime.Now;
            aSupercrownidea.DeviceType = (int)DeviceType.PC;
            // A style of its own (the enum has no 0): Clone, which copies the idea to each group, serializes it.
            aSupercrownidea.Style = SuperCrownideaStyle.NormalStyle;
            return aSupercrownidea;
        }

        /// <summary>
        /// 清空编辑区
        /// </summary>
        public void ClearTextBox()
        {
            tbDescription.Text = string.Empty;
            for (int i = 0; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                tbNames[i].Text = string.Empty;
                tbUrls[i].Text = string.Empty;
            }
            tbPicUrl.Text = string.Empty;
            pbPic.ImageLocation = null;
            btDeletePic.Visible = false;
            ShowPreview();
        }

        /// <summary>
        /// 显示上次编辑的超级皇冠创意
        /// </summary>
        public void SetControlLastValue()
        {
            MSuperCrownidea last = MyApplication.C_PCSuperCrownidea == null ? null : MyApplication.C_PCSuperCrownidea.SuperCrownIdea;
            if (last != null)
            {
                tbDescription.Text = last.Description;
                if (last.SubchainList != null)
                {
                    foreach (MSuperCrownideaSubchain chain in last.SubchainList)
                    {
                        int i = Array.IndexOf(Ranks, chain.Rank);
                        if (i >= 0)
                        {
                            tbNames[i].Text = chain.Name;
                            tbUrls[i].Text = chain.Url;
                        }
                    }
                }
                if (last.PicList != null && last.PicList.Count > 0)
                {
                    pbPic.ImageLocation = string.IsNullOrEmpty(last.PicList[0].Pic) ? null : BAccount.GetLocalPath(last.PicList[0].Pic);
                    tbPicUrl.Text = last.PicList[0].PicUrl;
                }
            }
            btDeletePic.Visible = !string.IsNullOrEmpty(pbPic.ImageLocation);
            ShowPreview();
        }

        private static SupercrownideaSubchainRank[] BuildRanks()
        {
            SupercrownideaSubchainRank[] ranks = new SupercrownideaSubchainRank[MSuperCrownidea.PC_CHAIN_COUNT];
            for (int i = 0; i < ranks.Length; i++)
            {
                ranks[i] = SupercrownideaSubchainRank.Subchain1 + i;
            }
            return ranks;
        }

        private static string[] BuildPreviewKeys()
        {
            List<string> keys = new List<string>();
            for (int i = 1; i <= 4; i++) keys.Add("SuperCrownideaSubchain" + i);
            for (int i = 1; i <= 2; i++) keys.Add("SuperCrownideaActivity" + i);
            for (int i = 1; i <= 5; i++) keys.Add("SuperCrownideaList" + i);
            for (int row = 1; row <= 3; row++)
            {
                for (int i = 1; i <= 5; i++) keys.Add("SuperCrownideaList" + i + "Row" + row);
            }
            return keys.ToArray();
        }

        private void Content_TextChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        /// <summary>
        /// 生成预览页面（空项使用默认文字），交给 ShowUrlEvent
        /// </summary>
        private void ShowPreview()
        {
            if (ShowUrlEvent == null)
            {
                return;
            }
            string html = AppSetting.SuperExtraideaPreview.Replace("{0}", AppSetting.SupercrownideaHtml);
            html = html.Replace("{SuperCrownideaDescripion}", string.IsNullOrEmpty(tbDescription.Text) ? AppSetting.SupercrownideaDescription : tbDescription.Text);
            html = html.Replace(DEFAULT_PIC, string.IsNullOrEmpty(pbPic.ImageLocation) ? DEFAULT_PIC : pbPic.ImageLocation);
            html = html.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            for (int i = 0; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                string key = PreviewKeys[i];
                string text = tbNames[i].Text;
                if (string.IsNullOrEmpty(text))
                {
                    text = typeof(AppSetting).GetProperty(key).GetValue(null, null) as string;
                }
                html = html.Replace("{" + key + "}", text);
            }
            ShowUrlEvent(html.Replace("\\", "/"), EventArgs.Empty);
        }

        private void btAddPic_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "上传文件";
            fileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string error = null;
            if (new FileInfo(fileDialog.FileName).Length > 55 * 1024)
            {
                error = "图片大小超过55k，请重新上传。";
            }
            else
            {
                try
                {
                    using (Image img = Image.FromFile(fileDialog.FileName))
                    {
                        if (img.Height != 75 || img.Width != 120)
                        {
                            error = "图片尺寸不等于120*75像素，请重新上传。";
                        }
                    }
                }
                catch (Exception)
                {
                    error = "图片格式错误，请重新上传。";
                }
            }
            if (error != null)
            {
                if (AddPicErrorEvent != null)
                {
                    AddPicErrorEvent(error, EventArgs.Empty);
                }
                return;
            }
            pbPic.ImageLocation = fileDialog.FileName;
            btDeletePic.Visible = true;
            ShowPreview();
        }

        private void btDeletePic_Click(object sender, EventArgs e)
        {
            pbPic.ImageLocation = null;
            btDeletePic.Visible = false;
            ShowPreview();
        }
    }
}
