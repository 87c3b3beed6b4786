using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    /// <summary>
    /// The layout of the second step of adding PC crown common keywords: four rows (a title and eight
    /// links each) and one picture beside the preview, laid out like MyCrownCommonKeywordAdds2's. The
    /// fields stand in MyPCCrownCommonKeywordAdds2.cs.cs.
    /// </summary>
    public partial class MyPCCrownCommonKeywordAdds2 : MyDialogForm
    {
        /// <summary>
        /// Resolved once per process under the user's local application data folder.
        /// </summary>
        static string aLocalImgBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\Attach\\imgs\\");

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.plContent = new Panel { Name = "plContent", Dock = DockStyle.Fill };
            // As wide as the step: a hidden panel is not docked yet, and the warning label takes its width as its own maximum.
            this.panel_warning = new Panel { Name = "panel_warning", Dock = DockStyle.Bottom, Size = new Size(900, 24), Visible = false };
            this.label_Warning = new Label { Name = "label_Warning", Dock = DockStyle.Fill, ForeColor = Color.Red };
            this.label_Warning.TextChanged += new EventHandler(this.label_Warning_TextChanged);
            this.panel_warning.Controls.Add(this.label_Warning);
            this.panel1 = new Panel { Name = "panel1", Dock = DockStyle.Bottom, Height = 40 };
            this.btPriv = Button("btPriv", "上一步", 20, this.btPriv_Click);
            this.btOK = Button("btOK", "确定", 110, this.btOK_Click);
            this.btClear = Button("btClear", "清空", 200, this.btClear_Click);
            this.btCancel = Button("btCancel", "取消", 290, this.btCancel_Click);
            this.plStep = new Panel { Name = "plStep", Dock = DockStyle.Top, Height = 32 };
            this.label_first = new Label { Name = "label_first", Location = new Point(12, 9), Size = new Size(400, 16), Text = "填写计算机皇冠通用词" };
            this.plStep.Controls.Add(this.label_first);
            this.plEdit = new Panel { Name = "plEdit", Dock = DockStyle.Fill, AutoScroll = true };
            this.plShow = new Panel { Name = "plShow", Dock = DockStyle.Right, Width = 340 };
            this.webBrowser1 = new WebBrowser { Name = "webBrowser1", Dock = DockStyle.Fill };
            this.plShow.Controls.Add(this.webBrowser1);
            this.plContent.Controls.Add(this.plEdit);
            this.plContent.Controls.Add(this.plShow);
            this.pPicEdit = new Panel { Name = "pPicEdit", Location = new Point(0, 8), Size = new Size(520, 100) };
            this.plEdit.Controls.Add(this.pPicEdit);
            this.pbPic = new PictureBox { Name = "pbPic", Location = new Point(8, 4), Size = new Size(90, 90), SizeMode = PictureBoxSizeMode.Zoom };
            this.pPicEdit.Controls.Add(this.pbPic);
            this.tbPicUrl = Box(this.pPicEdit, "tbPicUrl", 0, 1, 1024, out this.lbPicUrl);
            this.btAddPic = new MyButton { Name = "btAddPic", Location = new Point(210, 40), Size = new Size(80, 24), Text = "添加图片" };
            this.btAddPic.Click += new EventHandler(this.btAddTab1Pic_Click);
            this.btDeletePic = new MyButton { Name = "btDeletePic", Location = new Point(300, 40), Size = new Size(80, 24), Text = "删除图片", Visible = false };
            this.btDeletePic.Click += new EventHandler(this.btDeleteTab1Pic_Click);
            this.pPicEdit.Controls.Add(this.btAddPic);
            this.pPicEdit.Controls.Add(this.btDeletePic);
            this.pTab1 = Tab("pTab1", 1);
            this.tbTab1Name = Box(this.pTab1, "tbTab1Name", 0, 0, 8, out this.lbTab1Name);
            this.tbTab1Text1 = Box(this.pTab1, "tbTab1Text1", 1, 0, 10, out this.lbTab1Text1);
            this.tbTab1Url1 = Box(this.pTab1, "tbTab1Url1", 1, 1, 1024, out this.lbTab1Url1);
            this.tbTab1Text2 = Box(this.pTab1, "tbTab1Text2", 2, 0, 10, out this.lbTab1Text2);
            this.tbTab1Url2 = Box(this.pTab1, "tbTab1Url2", 2, 1, 1024, out this.lbTab1Url2);
            this.tbTab1Text3 = Box(this.pTab1, "tbTab1Text3", 3, 0, 10, out this.lbTab1Text3);
            this.tbTab1Url3 = Box(this.pTab1, "tbTab1Url3", 3, 1, 1024, out this.lbTab1Url3);
            this.tbTab1Text4 = Box(this.pTab1, "tbTab1Text4", 4, 0, 10, out this.lbTab1Text4);
            this.tbTab1Url4 = Box(this.pTab1, "tbTab1Url4", 4, 1, 1024, out this.lbTab1Url4);
            this.tbTab1Text5 = Box(this.pTab1, "tbTab1Text5", 5, 0, 10, out this.lbTab1Text5);
            this.tbTab1Url5 = Box(this.pTab1, "tbTab1Url5", 5, 1, 1024, out this.lbTab1Url5);
            this.tbTab1Text6 = Box(this.pTab1, "tbTab1Text6", 6, 0, 10, out this.lbTab1Text6);
            this.tbTab1Url6 = Box(this.pTab1, "tbTab1Url6", 6, 1, 1024, out this.lbTab1Url6);
            this.tbTab1Text7 = Box(this.pTab1, "tbTab1Text7", 7, 0, 10, out this.lbTab1Text7);
            this.tbTab1Url7 = Box(this.pTab1, "tbTab1Url7", 7, 1, 1024, out this.lbTab1Url7);
            this.tbTab1Text8 = Box(this.pTab1, "tbTab1Text8", 8, 0, 10, out this.lbTab1Text8);
            this.tbTab1Url8 = Box(this.pTab1, "tbTab1Url8", 8, 1, 1024, out this.lbTab1Url8);
            this.pTab2 = Tab("pTab2", 2);
            this.tbTab2Name = Box(this.pTab2, "tbTab2Name", 0, 0, 8, out this.lbTab2Name);
            this.tbTab2Text1 = Box(this.pTab2, "tbTab2Text1", 1, 0, 10, out this.lbTab2Text1);
            this.tbTab2Url1 = Box(this.pTab2, "tbTab2Url1", 1, 1, 1024, out this.lbTab2Url1);
            this.tbTab2Text2 = Box(this.pTab2, "tbTab2Text2", 2, 0, 10, out this.lbTab2Text2);
            this.tbTab2Url2 = Box(this.pTab2, "tbTab2Url2", 2, 1, 1024, out this.lbTab2Url2);
            this.tbTab2Text3 = Box(this.pTab2, "tbTab2Text3", 3, 0, 10, out this.lbTab2Text3);
            this.tbTab2Url3 = Box(this.pTab2, "tbTab2Url3", 3, 1, 1024, out this.lbTab2Url3);
            this.tbTab2Text4 = Box(this.pTab2, "tbTab2Text4", 4, 0, 10, out this.lbTab2Text4);
            this.tbTab2Url4 = Box(this.pTab2, "tbTab2Url4", 4, 1, 1024, out this.lbTab2Url4);
            this.tbTab2Text5 = Box(this.pTab2, "tbTab2Text5", 5, 0, 10, out this.lbTab2Text5);
            this.tbTab2Url5 = Box(this.pTab2, "tbTab2Url5", 5, 1, 1024, out this.lbTab2Url5);
            this.tbTab2Text6 = Box(this.pTab2, "tbTab2Text6", 6, 0, 10, out this.lbTab2Text6);
            this.tbTab2Url6 = Box(this.pTab2, "tbTab2Url6", 6, 1, 1024, out this.lbTab2Url6);
            this.tbTab2Text7 = Box(this.pTab2, "tbTab2Text7", 7, 0, 10, out this.lbTab2Text7);
            this.tbTab2Url7 = Box(this.pTab2, "tbTab2Url7", 7, 1, 1024, out this.lbTab2Url7);
            this.tbTab2Text8 = Box(this.pTab2, "tbTab2Text8", 8, 0, 10, out this.lbTab2Text8);
            this.tbTab2Url8 = Box(this.pTab2, "tbTab2Url8", 8, 1, 1024, out this.lbTab2Url8);
            this.pTab3 = Tab("pTab3", 3);
            this.tbTab3Name = Box(this.pTab3, "tbTab3Name", 0, 0, 8, out this.lbTab3Name);
            this.tbTab3Text1 = Box(this.pTab3, "tbTab3Text1", 1, 0, 10, out this.lbTab3Text1);
            this.tbTab3Url1 = Box(this.pTab3, "tbTab3Url1", 1, 1, 1024, out this.lbTab3Url1);
            this.tbTab3Text2 = Box(this.pTab3, "tbTab3Text2", 2, 0, 10, out this.lbTab3Text2);
            this.tbTab3Url2 = Box(this.pTab3, "tbTab3Url2", 2, 1, 1024, out this.lbTab3Url2);
            this.tbTab3Text3 = Box(this.pTab3, "tbTab3Text3", 3, 0, 10, out this.lbTab3Text3);
            this.tbTab3Url3 = Box(this.pTab3, "tbTab3Url3", 3, 1, 1024, out this.lbTab3Url3);
            this.tbTab3Text4 = Box(this.pTab3, "tbTab3Text4", 4, 0, 10, out this.lbTab3Text4);
            this.tbTab3Url4 = Box(this.pTab3, "tbTab3Url4", 4, 1, 1024, out this.lbTab3Url4);
            this.tbTab3Text5 = Box(this.pTab3, "tbTab3Text5", 5, 0, 10, out this.lbTab3Text5);
            this.tbTab3Url5 = Box(this.pTab3, "tbTab3Url5", 5, 1, 1024, out this.lbTab3Url5);
            this.tbTab3Text6 = Box(this.pTab3, "tbTab3Text6", 6, 0, 10, out this.lbTab3Text6);
            this.tbTab3Url6 = Box(this.pTab3, "tbTab3Url6", 6, 1, 1024, out this.lbTab3Url6);
            this.tbTab3Text7 = Box(this.pTab3, "tbTab3Text7", 7, 0, 10, out this.lbTab3Text7);
            this.tbTab3Url7 = Box(this.pTab3, "tbTab3Url7", 7, 1, 1024, out this.lbTab3Url7);
            this.tbTab3Text8 = Box(this.pTab3, "tbTab3Text8", 8, 0, 10, out this.lbTab3Text8);
            this.tbTab3Url8 = Box(this.pTab3, "tbTab3Url8", 8, 1, 1024, out this.lbTab3Url8);
            this.pTab4 = Tab("pTab4", 4);
            this.tbTab4Name = Box(this.pTab4, "tbTab4Name", 0, 0, 8, out this.lbTab4Name);
            this.tbTab4Text1 = Box(this.pTab4, "tbTab4Text1", 1, 0, 10, out this.lbTab4Text1);
            this.tbTab4Url1 = Box(this.pTab4, "tbTab4Url1", 1, 1, 1024, out this.lbTab4Url1);
            this.tbTab4Text2 = Box(this.pTab4, "tbTab4Text2", 2, 0, 10, out this.lbTab4Text2);
            this.tbTab4Url2 = Box(this.pTab4, "tbTab4Url2", 2, 1, 1024, out this.lbTab4Url2);
            this.tbTab4Text3 = Box(this.pTab4, "tbTab4Text3", 3, 0, 10, out this.lbTab4Text3);
            this.tbTab4Url3 = Box(this.pTab4, "tbTab4Url3", 3, 1, 1024, out this.lbTab4Url3);
            this.tbTab4Text4 = Box(this.pTab4, "tbTab4Text4", 4, 0, 10, out this.lbTab4Text4);
            this.tbTab4Url4 = Box(this.pTab4, "tbTab4Url4", 4, 1, 1024, out this.lbTab4Url4);
            this.tbTab4Text5 = Box(this.pTab4, "tbTab4Text5", 5, 0, 10, out this.lbTab4Text5);
            this.tbTab4Url5 = Box(this.pTab4, "tbTab4Url5", 5, 1, 1024, out this.lbTab4Url5);
            this.tbTab4Text6 = Box(this.pTab4, "tbTab4Text6", 6, 0, 10, out this.lbTab4Text6);
            this.tbTab4Url6 = Box(this.pTab4, "tbTab4Url6", 6, 1, 1024, out this.lbTab4Url6);
            this.tbTab4Text7 = Box(this.pTab4, "tbTab4Text7", 7, 0, 10, out this.lbTab4Text7);
            this.tbTab4Url7 = Box(this.pTab4, "tbTab4Url7", 7, 1, 1024, out this.lbTab4Url7);
            this.tbTab4Text8 = Box(this.pTab4, "tbTab4Text8", 8, 0, 10, out this.lbTab4Text8);
            this.tbTab4Url8 = Box(this.pTab4, "tbTab4Url8", 8, 1, 1024, out this.lbTab4Url8);
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.panel_warning);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.plStep);
            this.ClientSize = new Size(900, 640);
            this.HeaderText = "添加计算机皇冠通用词";
            this.Name = "MyPCCrownCommonKeywordAdds2";
            this.Text = "添加计算机皇冠通用词";
            this.Load += new EventHandler(this.MySuperextraideaAdds2_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A row's panel below the picture: its title, then eight links (text and address).
        /// </summary>
        private Panel Tab(string name, int row)
        {
            var tab = new Panel { Name = name, Location = new Point(0, 108 + (row - 1) * 350), Size = new Size(520, 345) };
            this.plEdit.Controls.Add(tab);
            return tab;
        }

        /// <summary>
        /// A text box at the given line and column of a panel, its byte counter to the right.
        /// </summary>
        private MyTextBox Box(Panel tab, string name, int line, int column, int maxLength, out Label counter)
        {
            var box = new MyTextBox { Name = name, Location = new Point(8 + column * 202, 5 + line * 38), Size = new Size(column == 0 ? 140 : 240, 21), MaxLength = maxLength };
            box.TextChanged += new EventHandler(this.TabText_TextChanged);
            counter = new Label { Name = "lb" + name.Substring(2), Location = new Point(box.Right + 4, box.Top + 3), Size = new Size(55, 16) };
            tab.Controls.Add(box);
            tab.Controls.Add(counter);
            return box;
        }

        private MyButton Button(string name, string text, int x, EventHandler click)
        {
            var button = new MyButton { Name = name, Location = new Point(x, 8), Size = new Size(80, 26), Text = text };
            button.Click += click;
            this.panel1.Controls.Add(button);
            return button;
        }
    }
}
