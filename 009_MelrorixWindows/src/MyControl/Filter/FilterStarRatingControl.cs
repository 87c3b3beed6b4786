/*
 * Lets the user pick star scores from 1 to 10 as filter values, with one checkbox beside each star
 * display. The constructor indexes the ten checkboxes by their Tag text. One shared handler keeps
 * checkScores in step with every tick and untick. SetSelectValues ticks boxes from a list of
 * scores, and GetSelectValues reads the selection back in numeric order.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Melrorix.MyControl.MyControl;

#endregion

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterStarRatingControl : UserControl
    {
        private List<MyCheckBox> checkBoxs = new List<MyCheckBox>();
        /// <summary>
        /// Maps the Tag text "1" through "10" to its checkbox; Add throws on a repeated key, so
        /// each Tag must be unique.
        /// </summary>
        private Dictionary<string, MyCheckBox> checkBoxDicByValue = new Dictionary<string, MyCheckBox>();
        /// <summary>
        /// Ticked scores as Tag text, in the order they were ticked.
        /// </summary>
        private List<string> checkScores = new List<string>();

        public FilterStarRatingControl()
        {
            InitializeComponent();

            this.checkBoxs.Add(this.cbStarScore1);
            this.checkBoxs.Add(this.cbStarScore2);
            this.checkBoxs.Add(this.cbStarScore3);
            this.checkBoxs.Add(this.cbStarScore4);
            this.checkBoxs.Add(this.cbStarScore5);
            this.checkBoxs.Add(this.cbStarScore6);
            this.checkBoxs.Add(this.cbStarScore7);
            this.checkBoxs.Add(this.cbStarScore8);
            this.checkBoxs.Add(this.cbStarScore9);
            this.checkBoxs.Add(this.cbStarScore10);

            this.checkBoxDicByValue.Add(this.cbStarScore1.Tag.ToString(), this.cbStarScore1);
            this.checkBoxDicByValue.Add(this.cbStarScore2.Tag.ToString(), this.cbStarScore2);
            this.checkBoxDicByValue.Add(this.cbStarScore3.Tag.ToString(), this.cbStarScore3);
            this.checkBoxDicByValue.Add(this.cbStarScore4.Tag.ToString(), this.cbStarScore4);
            this.checkBoxDicByValue.Add(this.cbStarScore5.Tag.ToString(), this.cbStarScore5);
            this.checkBoxDicByValue.Add(this.cbStarScore6.Tag.ToString(), this.cbStarScore6);
            this.checkBoxDicByValue.Add(this.cbStarScore7.Tag.ToString(), this.cbStarScore7);
            this.checkBoxDicByValue.Add(this.cbStarScore8.Tag.ToString(), this.cbStarScore8);
            this.checkBoxDicByValue.Add(this.cbStarScore9.Tag.ToString(), this.cbStarScore9);
            this.checkBoxDicByValue.Add(this.cbStarScore10.Tag.ToString(), this.cbStarScore10);
        }

        /// <summary>
        /// All ten checkboxes share this handler; the Contains check keeps a score from being
        /// listed twice when a box is ticked whose value is already recorded, and Remove on an
        /// absent value does nothing.
        /// </summary>
        private void cbStarScore1_CheckedChanged(object sender, EventArgs e)
        {
            MyCheckBox cb = (MyCheckBox)sender;
            string value = cb.Tag.ToString();
            if (cb.Checked)
            {
                if (!checkScores.Contains(value))
                {
                    checkScores.Add(value);
                }
            }
            else
            {
                checkScores.Remove(value);
            }
        }

        public void SetSelectValues(List<string> selectValues)
        {
            if (selectValues == null)
            {
                return;
            }

            // A copy of the caller's list is kept as the live selection, so later ticks leave the
            // caller's list alone. It is assigned before the loop so that each Checked = true fires
            // the handler, which finds the value already present and never adds to the list being
            // enumerated.
            this.checkScores = new List<string>(selectValues);
            foreach (string value in this.checkScores)
            {
                // Each value must be a key of checkBoxDicByValue; any other string throws
                // KeyNotFoundException.
                MyCheckBox cb = this.checkBoxDicByValue[value];
                cb.Checked = true;
            }
        }

        public List<string> GetSelectValues()
        {
            // Sorts by numeric value, not text: ["10","2","9"] yields ["2","9","10"], where text
            // order would put "10" first.
            return (from s in this.checkScores orderby int.Parse(s) select s).ToList();
        }
    }
}
