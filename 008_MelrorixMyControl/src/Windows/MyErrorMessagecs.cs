using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// List of the error messages of the selected rows, one line each, above the edit panel.
    /// ErrorMessageAdd collects codes, RefreshErrorMessage shows them and makes ParentControl
    /// as tall as its other controls (the edit panel; ParentControlHeight at least) and the list.
    /// </summary>
    public class MyErrorMessagecs : UserControl
    {
        private const int LineHeight = 20;
        private readonly List<string> messages = new List<string>();

        public MyErrorMessagecs()
        {
            DoubleBuffered = true;
        }

        public Control ParentControl { get; set; }

        public int ParentControlHeight { get; set; }

        public void ListMessageClear()
        {
            messages.Clear();
        }

        /// <summary>
        /// Adds the text of the code once; a code without text adds nothing.
        /// </summary>
        public void ErrorMessageAdd(ErrorCode code)
        {
            string text = ErrorCodeMessage.GetMessage(code);
            if (!string.IsNullOrEmpty(text) && !messages.Contains(text))
                messages.Add(text);
        }

        public void RefreshErrorMessage()
        {
            if (ParentControl != null)
                ParentControl.Height = Math.Max(ParentControlHeight, ParentControl.Controls.Cast<Control>().Where(c => c != this).Sum(c => c.Height)) + messages.Count * LineHeight;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < messages.Count; i++)
            {
                e.Graphics.DrawString(messages[i], Font, Brushes.Red, 6, i * LineHeight + (LineHeight - Font.Height) / 2);
            }
        }
    }
}
