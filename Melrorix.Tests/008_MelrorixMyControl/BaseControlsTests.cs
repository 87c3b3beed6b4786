using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Xunit;

namespace Melrorix.Tests.MyControls
{
    /// <summary>
    /// A dialog as the screens build them: a MyDialogForm holding each base control.
    /// </summary>
    internal class ControlsDialog : MyDialogForm
    {
        public readonly MyTextBox Price = new MyTextBox { Format = "^\\d{0,3}$", DefaultValue = "0", Location = new Point(10, 40) };
        public readonly MyBaseTextBox Words = new MyBaseTextBox { Multiline = true, Location = new Point(10, 70), Size = new Size(120, 40) };
        public readonly MyComboBox Kind = new MyComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawVariable, Location = new Point(150, 40) };
        public readonly MyRadioButton Pc = new MyRadioButton { Text = "PC", Checked = true, Location = new Point(150, 70) };
        public readonly MyRadioButton Mobile = new MyRadioButton { Text = "Mobile", Location = new Point(150, 95) };
        public readonly MyButton Ok = new MyButton { Text = "确定", Location = new Point(10, 130), Size = new Size(75, 25) };
        public readonly MyLabel Tip = new MyLabel { Location = new Point(100, 135), AutoSize = true };
        public readonly MyProgressBar Progress = new MyProgressBar { Location = new Point(10, 170), Size = new Size(200, 20), ShowText = false };

        public ControlsDialog()
        {
            ClientSize = new Size(300, 220);
            HeaderText = "测试";
            Kind.Items.AddRange(new object[] { "关键词名称", "出价", "创意标题" });
            Kind.Separators = new System.Collections.Generic.List<string> { "创意标题" };
            Kind.SelectedIndex = 0;
            Ok.Click += (s, e) => Tip.Text = Price.Text + "/" + Kind.Text + "/" + (Mobile.Checked ? "Mobile" : "PC");
            Controls.AddRange(new Control[] { Price, Words, Kind, Pc, Mobile, Ok, Tip, Progress });
        }
    }

    public class BaseControlsTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        internal static void Send(Control c, int msg, int wParam, int x, int y)
        {
            object[] args = { Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)((y << 16) | (x & 0xffff))) };
            WndProc.Invoke(c, args);
            Application.DoEvents();
        }

        internal static void Type(Control c, string text)
        {
            c.Focus();
            foreach (char ch in text) Send(c, 0x0102, ch, 0, 0);
        }

        internal static void Click(Control c, int x, int y)
        {
            Send(c, 0x0201, 1, x, y);
            Send(c, 0x0202, 0, x, y);
        }

        [Fact]
        public void UserFillsTheDialogAndConfirms()
        {
            using (var dialog = new ControlsDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal("测试", dialog.HeaderText);

                Type(dialog.Price, "12a3");
                Type(dialog.Words, "鲜花");
                dialog.Kind.Focus();
                Send(dialog.Kind, 0x0100, (int)Keys.Down, 0, 0);
                Click(dialog.Mobile, 5, 5);
                Click(dialog.Ok, 10, 10);

                Assert.Equal("鲜花", dialog.Words.Text);
                Assert.Equal("123/出价/Mobile", dialog.Tip.Text);
                Assert.False(dialog.Pc.Checked);
            }
        }

        [Fact]
        public void TextBoxRefusesInputOutsideFormatAndRestoresDefaultWhenLeftEmpty()
        {
            using (var dialog = new ControlsDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Type(dialog.Price, "9999");
                Assert.Equal("999", dialog.Price.Text);
                Assert.Equal(dialog.Price.BackColorEnter, dialog.Price.BackColor);

                dialog.Price.Text = "";
                dialog.Ok.Focus();
                Application.DoEvents();
                Assert.Equal("0", dialog.Price.Text);
                Assert.NotEqual(dialog.Price.BackColorEnter, dialog.Price.BackColor);
            }
        }

        [Fact]
        public void HeaderCloseButtonClosesUnlessAHandlerCancels()
        {
            using (var dialog = new ControlsDialog())
            {
                dialog.Show();
                Application.DoEvents();
                DialogHeader header = dialog.Controls.Find("dialogHeader1", false)[0] as DialogHeader;
                Control close = header.Controls.Find("btnClose", false)[0];
                bool cancel = true;
                header.DialogHeaderClosing += (s, e) => e.Cancel = cancel;

                Click(close, 5, 5);
                Assert.True(dialog.Visible);

                cancel = false;
                Click(close, 5, 5);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void TabBarPressesOnlyTheTabOfTheSelectedView()
        {
            using (var form = new Form { Size = new Size(1000, 100) })
            {
                var bar = new TabControlBar { Dock = DockStyle.Top };
                form.Controls.Add(bar);
                form.Show();
                Assert.Equal(TabControlButtonState.UP, bar.TabPlan.State);

                // The crown sub-views all sit under the extra-idea tab.
                foreach (TabItem view in new[] { TabItem.TabPCCrownCommonKey, TabItem.TabPCCrownList, TabItem.TabMobileCrownList })
                {
                    bar.SelectedIndex = TabItem.TabKeyword;
                    bar.SelectedIndex = view;
                    Assert.Equal(TabControlButtonState.DOWN, bar.TabExtraidea.State);
                    Assert.Equal(TabControlButtonState.UP, bar.TabKeyword.State);
                }
            }
        }

        [Fact]
        public void ProgressBarPaintsTheDonePartInBarColor()
        {
            using (var dialog = new ControlsDialog())
            {
                dialog.Show();
                dialog.Progress.Value = 50;
                using (var bmp = new Bitmap(200, 20))
                {
                    dialog.Progress.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 20));
                    Assert.Equal(dialog.Progress.BarColor.ToArgb(), bmp.GetPixel(50, 10).ToArgb());
                    Assert.Equal(dialog.Progress.BackColor.ToArgb(), bmp.GetPixel(150, 10).ToArgb());
                }
            }
        }
    }
}
