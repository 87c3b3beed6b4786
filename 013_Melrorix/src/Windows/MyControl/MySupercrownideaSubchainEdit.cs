/*
 * A dialog for editing four text subchain rows, each a name and a URL. On Load it copies the first
 * four entries of the subchains list into the text boxes. On OK it builds four entries ranked b1
 * to b4 in row order and validates them against the current account's domains. If validation
 * passes, it stores the entries, sets DialogResult to OK and closes; if not, it shows the error
 * and stays open. Every text box reports its edits to a shared length-hint helper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using RENNOTIA.BizConstants;
namespace Melrorix.Windows.MyControl
{
	public class MySupercrownideaSubchainEdit : MyDialogForm
	{
		/// <summary>
		/// Starts empty and is replaced only after a validated OK, so a cancelled or failed dialog
		/// leaves it unchanged.
		/// </summary>
		private List<MSuperCrownideaSubchain> subchains = new List<MSuperCrownideaSubchain>();
		public List<MSuperCrownideaSubchain> Subchains
		{
			get
			{
				return this.subchains;
			}
		}
		public MySupercrownideaSubchainEdit()
		{
			this.InitializeComponent();
		}
		private void btOK_Click(object sender, EventArgs e)
		{
			// All four rows are always added, even blank ones, so ValidateSubchain alone decides
			// whether empty names or URLs are allowed.
			List<MSuperCrownideaSubchain> list = new List<MSuperCrownideaSubchain>();
			list.Add(new MSuperCrownideaSubchain
			{
				Name = this.tbSubchainName1.Text,
				Url = this.tbSubchainUrl1.Text,
				Rank = SupercrownideaSubchainRank.b1
			});
			list.Add(new MSuperCrownideaSubchain
			{
				Name = this.tbSubchainName2.Text,
				Url = this.tbSubchainUrl2.Text,
				Rank = SupercrownideaSubchainRank.b2
			});
			list.Add(new MSuperCrownideaSubchain
			{
				Name = this.tbSubchainName3.Text,
				Url = this.tbSubchainUrl3.Text,
				Rank = SupercrownideaSubchainRank.b3
			});
			list.Add(new MSuperCrownideaSubchain
			{
				Name = this.tbSubchainName4.Text,
				Url = this.tbSubchainUrl4.Text,
				Rank = SupercrownideaSubchainRank.b4
			});
			MelrorixEnum.ErrorCode errorCode = ModelService.SuperCrownideaValue.ValidateSubchain(list, BAccount.CurrentAccount.domains);
			// Any code other than ErrorCode.zero counts as a failure.
			if (errorCode != MelrorixEnum.ErrorCode.zero)
			{
				// lbError is created with width 0, so it has to be sized after its text is set, or
				// the message stays hidden.
				this.lbError.Text = ErrorCodeMessage.GetMessage(errorCode) + ModelService.SuperCrownideaValue.ErrorDetail;
				MyTools.AutoSetLabelByText(this.lbError, this.panel1);
				return;
			}
			// The list is assigned only here, so a rejected attempt keeps the previously accepted
			// entries.
			this.subchains = list;
			base.DialogResult = DialogResult.OK;
			MyTools.FormClose(this);
		}
		private void btCancel_Click(object sender, EventArgs e)
		{
			// subchains is not touched, so the caller still sees the list from before the dialog
			// opened.
			base.DialogResult = DialogResult.Cancel;
			MyTools.FormClose(this);
		}
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			// Senders that are not MyBaseTextBox are ignored; all eight boxes in this dialog are
			// wired to this handler.
			MyBaseTextBox myBaseTextBox = sender as MyBaseTextBox;
			if (myBaseTextBox != null)
			{
				MyApplication.C_PCSuperCrownidea.ShowLengthHint(myBaseTextBox, this);
			}
		}
		private void MySupercrownideaSubchainEdit_Load(object sender, EventArgs e)
		{
			// Indexes 0 to 3 fill rows 1 to 4, and any extra entries are ignored. With fewer than
			// four entries, no row is filled and all boxes stay empty.
			if (this.subchains.Count >= 4)
			{
				this.tbSubchainName1.Text = this.subchains[0].Name;
				this.tbSubchainUrl1.Text = this.subchains[0].Url;
				this.tbSubchainName2.Text = this.subchains[1].Name;
				this.tbSubchainUrl2.Text = this.subchains[1].Url;
				this.tbSubchainName3.Text = this.subchains[2].Name;
				this.tbSubchainUrl3.Text = this.subchains[2].Url;
				this.tbSubchainName4.Text = this.subchains[3].Name;
				this.tbSubchainUrl4.Text = this.subchains[3].Url;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Name boxes allow 14 characters and URL boxes 1024. This method also wires the eight
		/// TextChanged handlers, both button clicks and Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btCancel = new Melrorix.MyControl.MyButton();
			this.btOK = new Melrorix.MyControl.MyButton();
			this.lbError = new System.Windows.Forms.Label();
			this.lbSubchainName4 = new System.Windows.Forms.Label();
			this.lbSubchainName3 = new System.Windows.Forms.Label();
			this.lbSubchainName2 = new System.Windows.Forms.Label();
			this.lbSubchainName1 = new System.Windows.Forms.Label();
			this.lbSubchainUrl4 = new System.Windows.Forms.Label();
			this.lbSubchainUrl3 = new System.Windows.Forms.Label();
			this.lbSubchainUrl2 = new System.Windows.Forms.Label();
			this.lbSubchainUrl1 = new System.Windows.Forms.Label();
			this.tbSubchainName1 = new Melrorix.MyControl.MyTextBox(this.components);
			this.label25 = new System.Windows.Forms.Label();
			this.tbSubchainName2 = new Melrorix.MyControl.MyTextBox(this.components);
			this.label26 = new System.Windows.Forms.Label();
			this.tbSubchainName3 = new Melrorix.MyControl.MyTextBox(this.components);
			this.label27 = new System.Windows.Forms.Label();
			this.tbSubchainName4 = new Melrorix.MyControl.MyTextBox(this.components);
			this.label28 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.tbSubchainUrl1 = new Melrorix.MyControl.MyTextBox(this.components);
			this.tbSubchainUrl2 = new Melrorix.MyControl.MyTextBox(this.components);
			this.tbSubchainUrl3 = new Melrorix.MyControl.MyTextBox(this.components);
			this.tbSubchainUrl4 = new Melrorix.MyControl.MyTextBox(this.components);
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.btCancel);
			this.panel1.Controls.Add(this.btOK);
			this.panel1.Controls.Add(this.lbError);
			this.panel1.Controls.Add(this.lbSubchainName4);
			this.panel1.Controls.Add(this.lbSubchainName3);
			this.panel1.Controls.Add(this.lbSubchainName2);
			this.panel1.Controls.Add(this.lbSubchainName1);
			this.panel1.Controls.Add(this.lbSubchainUrl4);
			this.panel1.Controls.Add(this.lbSubchainUrl3);
			this.panel1.Controls.Add(this.lbSubchainUrl2);
			this.panel1.Controls.Add(this.lbSubchainUrl1);
			this.panel1.Controls.Add(this.tbSubchainName1);
			this.panel1.Controls.Add(this.label25);
			this.panel1.Controls.Add(this.tbSubchainName2);
			this.panel1.Controls.Add(this.label26);
			this.panel1.Controls.Add(this.tbSubchainName3);
			this.panel1.Controls.Add(this.label27);
			this.panel1.Controls.Add(this.tbSubchainName4);
			this.panel1.Controls.Add(this.label28);
			this.panel1.Controls.Add(this.label30);
			this.panel1.Controls.Add(this.label31);
			this.panel1.Controls.Add(this.label32);
			this.panel1.Controls.Add(this.label33);
			this.panel1.Controls.Add(this.label38);
			this.panel1.Controls.Add(this.label39);
			this.panel1.Controls.Add(this.label40);
			this.panel1.Controls.Add(this.label41);
			this.panel1.Controls.Add(this.tbSubchainUrl1);
			this.panel1.Controls.Add(this.tbSubchainUrl2);
			this.panel1.Controls.Add(this.tbSubchainUrl3);
			this.panel1.Controls.Add(this.tbSubchainUrl4);
			this.panel1.Location = new System.Drawing.Point(1, 38);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(363, 301);
			this.panel1.TabIndex = 2;
			this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
			this.btCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
			this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btCancel.Location = new System.Drawing.Point(206, 265);
			this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
			this.btCancel.TabIndex = 386;
			this.btCancel.Text = "取消";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
			this.btOK.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
			this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btOK.Location = new System.Drawing.Point(82, 265);
			this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
			this.btOK.TabIndex = 385;
			this.btOK.Text = "确定";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			this.lbError.ForeColor = System.Drawing.Color.Red;
			this.lbError.Location = new System.Drawing.Point(12, 221);
			this.lbError.Name = "lbError";
			this.lbError.Size = new System.Drawing.Size(0, 12);
			this.lbError.TabIndex = 238;
			this.lbSubchainName4.AutoSize = true;
			this.lbSubchainName4.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainName4.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainName4.Location = new System.Drawing.Point(79, 157);
			this.lbSubchainName4.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainName4.Name = "lbSubchainName4";
			this.lbSubchainName4.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainName4.TabIndex = 237;
			this.lbSubchainName4.Text = "0/14";
			this.lbSubchainName4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainName3.AutoSize = true;
			this.lbSubchainName3.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainName3.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainName3.Location = new System.Drawing.Point(79, 113);
			this.lbSubchainName3.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainName3.Name = "lbSubchainName3";
			this.lbSubchainName3.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainName3.TabIndex = 236;
			this.lbSubchainName3.Text = "0/14";
			this.lbSubchainName3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainName2.AutoSize = true;
			this.lbSubchainName2.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainName2.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainName2.Location = new System.Drawing.Point(79, 70);
			this.lbSubchainName2.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainName2.Name = "lbSubchainName2";
			this.lbSubchainName2.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainName2.TabIndex = 235;
			this.lbSubchainName2.Text = "0/14";
			this.lbSubchainName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainName1.AutoSize = true;
			this.lbSubchainName1.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainName1.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainName1.Location = new System.Drawing.Point(79, 20);
			this.lbSubchainName1.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainName1.Name = "lbSubchainName1";
			this.lbSubchainName1.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainName1.TabIndex = 234;
			this.lbSubchainName1.Text = "0/14";
			this.lbSubchainName1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainUrl4.AutoSize = true;
			this.lbSubchainUrl4.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainUrl4.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainUrl4.Location = new System.Drawing.Point(217, 157);
			this.lbSubchainUrl4.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl4.Name = "lbSubchainUrl4";
			this.lbSubchainUrl4.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl4.TabIndex = 230;
			this.lbSubchainUrl4.Text = "0/1017";
			this.lbSubchainUrl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainUrl3.AutoSize = true;
			this.lbSubchainUrl3.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainUrl3.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainUrl3.Location = new System.Drawing.Point(216, 113);
			this.lbSubchainUrl3.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl3.Name = "lbSubchainUrl3";
			this.lbSubchainUrl3.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl3.TabIndex = 231;
			this.lbSubchainUrl3.Text = "0/1017";
			this.lbSubchainUrl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainUrl2.AutoSize = true;
			this.lbSubchainUrl2.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainUrl2.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainUrl2.Location = new System.Drawing.Point(216, 67);
			this.lbSubchainUrl2.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl2.Name = "lbSubchainUrl2";
			this.lbSubchainUrl2.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl2.TabIndex = 233;
			this.lbSubchainUrl2.Text = "0/1017";
			this.lbSubchainUrl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbSubchainUrl1.AutoSize = true;
			this.lbSubchainUrl1.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lbSubchainUrl1.ForeColor = System.Drawing.Color.Gray;
			this.lbSubchainUrl1.Location = new System.Drawing.Point(217, 20);
			this.lbSubchainUrl1.MinimumSize = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl1.Name = "lbSubchainUrl1";
			this.lbSubchainUrl1.Size = new System.Drawing.Size(59, 12);
			this.lbSubchainUrl1.TabIndex = 232;
			this.lbSubchainUrl1.Text = "0/1017";
			this.lbSubchainUrl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbSubchainName1.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainName1.DefaultValue = null;
			this.tbSubchainName1.Format = "";
			this.tbSubchainName1.FormatOut = null;
			this.tbSubchainName1.Location = new System.Drawing.Point(54, 38);
			this.tbSubchainName1.MaxLength = 14;
			this.tbSubchainName1.Multiline = true;
			this.tbSubchainName1.Name = "tbSubchainName1";
			this.tbSubchainName1.Size = new System.Drawing.Size(95, 21);
			this.tbSubchainName1.TabIndex = 226;
			this.tbSubchainName1.Tag = "";
			this.tbSubchainName1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.label25.AutoSize = true;
			this.label25.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label25.Location = new System.Drawing.Point(164, 41);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(35, 12);
			this.label25.TabIndex = 221;
			this.label25.Text = "URL：";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbSubchainName2.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainName2.DefaultValue = null;
			this.tbSubchainName2.Format = "";
			this.tbSubchainName2.FormatOut = null;
			this.tbSubchainName2.Location = new System.Drawing.Point(54, 85);
			this.tbSubchainName2.MaxLength = 14;
			this.tbSubchainName2.Multiline = true;
			this.tbSubchainName2.Name = "tbSubchainName2";
			this.tbSubchainName2.Size = new System.Drawing.Size(95, 21);
			this.tbSubchainName2.TabIndex = 227;
			this.tbSubchainName2.Tag = "";
			this.tbSubchainName2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label26.Location = new System.Drawing.Point(164, 88);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(35, 12);
			this.label26.TabIndex = 223;
			this.label26.Text = "URL：";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbSubchainName3.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainName3.DefaultValue = null;
			this.tbSubchainName3.Format = "";
			this.tbSubchainName3.FormatOut = null;
			this.tbSubchainName3.Location = new System.Drawing.Point(54, 131);
			this.tbSubchainName3.MaxLength = 14;
			this.tbSubchainName3.Multiline = true;
			this.tbSubchainName3.Name = "tbSubchainName3";
			this.tbSubchainName3.Size = new System.Drawing.Size(95, 21);
			this.tbSubchainName3.TabIndex = 229;
			this.tbSubchainName3.Tag = "";
			this.tbSubchainName3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label27.Location = new System.Drawing.Point(164, 134);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(35, 12);
			this.label27.TabIndex = 222;
			this.label27.Text = "URL：";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbSubchainName4.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainName4.DefaultValue = null;
			this.tbSubchainName4.Format = "";
			this.tbSubchainName4.FormatOut = null;
			this.tbSubchainName4.Location = new System.Drawing.Point(54, 175);
			this.tbSubchainName4.MaxLength = 14;
			this.tbSubchainName4.Multiline = true;
			this.tbSubchainName4.Name = "tbSubchainName4";
			this.tbSubchainName4.Size = new System.Drawing.Size(95, 21);
			this.tbSubchainName4.TabIndex = 228;
			this.tbSubchainName4.Tag = "";
			this.tbSubchainName4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label28.Location = new System.Drawing.Point(164, 178);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(35, 12);
			this.label28.TabIndex = 224;
			this.label28.Text = "URL：";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label30.Location = new System.Drawing.Point(11, 41);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(41, 12);
			this.label30.TabIndex = 225;
			this.label30.Text = "名称：";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label31.AutoSize = true;
			this.label31.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label31.Location = new System.Drawing.Point(11, 88);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(41, 12);
			this.label31.TabIndex = 220;
			this.label31.Text = "名称：";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label32.AutoSize = true;
			this.label32.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label32.Location = new System.Drawing.Point(11, 134);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(41, 12);
			this.label32.TabIndex = 218;
			this.label32.Text = "名称：";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label33.AutoSize = true;
			this.label33.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label33.Location = new System.Drawing.Point(11, 178);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(41, 12);
			this.label33.TabIndex = 219;
			this.label33.Text = "名称：";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label38.AutoSize = true;
			this.label38.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label38.Location = new System.Drawing.Point(9, 20);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(70, 12);
			this.label38.TabIndex = 214;
			this.label38.Text = "·子链一：";
			this.label39.AutoSize = true;
			this.label39.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label39.Location = new System.Drawing.Point(9, 67);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(70, 12);
			this.label39.TabIndex = 216;
			this.label39.Text = "·子链二：";
			this.label40.AutoSize = true;
			this.label40.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label40.Location = new System.Drawing.Point(9, 113);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(70, 12);
			this.label40.TabIndex = 217;
			this.label40.Text = "·子链三：";
			this.label41.AutoSize = true;
			this.label41.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label41.Location = new System.Drawing.Point(9, 157);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(70, 12);
			this.label41.TabIndex = 215;
			this.label41.Text = "·子链四：";
			this.tbSubchainUrl1.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainUrl1.DefaultValue = null;
			this.tbSubchainUrl1.Format = "";
			this.tbSubchainUrl1.FormatOut = null;
			this.tbSubchainUrl1.Location = new System.Drawing.Point(199, 38);
			this.tbSubchainUrl1.MaxLength = 1024;
			this.tbSubchainUrl1.Name = "tbSubchainUrl1";
			this.tbSubchainUrl1.Size = new System.Drawing.Size(142, 21);
			this.tbSubchainUrl1.TabIndex = 211;
			this.tbSubchainUrl1.Tag = "";
			this.tbSubchainUrl1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.tbSubchainUrl2.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainUrl2.DefaultValue = null;
			this.tbSubchainUrl2.Format = "";
			this.tbSubchainUrl2.FormatOut = null;
			this.tbSubchainUrl2.Location = new System.Drawing.Point(199, 85);
			this.tbSubchainUrl2.MaxLength = 1024;
			this.tbSubchainUrl2.Name = "tbSubchainUrl2";
			this.tbSubchainUrl2.Size = new System.Drawing.Size(142, 21);
			this.tbSubchainUrl2.TabIndex = 210;
			this.tbSubchainUrl2.Tag = "";
			this.tbSubchainUrl2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.tbSubchainUrl3.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainUrl3.DefaultValue = null;
			this.tbSubchainUrl3.Format = "";
			this.tbSubchainUrl3.FormatOut = null;
			this.tbSubchainUrl3.Location = new System.Drawing.Point(199, 131);
			this.tbSubchainUrl3.MaxLength = 1024;
			this.tbSubchainUrl3.Name = "tbSubchainUrl3";
			this.tbSubchainUrl3.Size = new System.Drawing.Size(142, 21);
			this.tbSubchainUrl3.TabIndex = 212;
			this.tbSubchainUrl3.Tag = "";
			this.tbSubchainUrl3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.tbSubchainUrl4.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.tbSubchainUrl4.DefaultValue = null;
			this.tbSubchainUrl4.Format = "";
			this.tbSubchainUrl4.FormatOut = null;
			this.tbSubchainUrl4.Location = new System.Drawing.Point(199, 175);
			this.tbSubchainUrl4.MaxLength = 1024;
			this.tbSubchainUrl4.Name = "tbSubchainUrl4";
			this.tbSubchainUrl4.Size = new System.Drawing.Size(142, 21);
			this.tbSubchainUrl4.TabIndex = 213;
			this.tbSubchainUrl4.Tag = "";
			this.tbSubchainUrl4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(366, 343);
			base.CloseButton = true;
			base.Controls.Add(this.panel1);
			base.HeaderText = "修改文字子链";
			base.Name = "MySupercrownideaSubchainEdit";
			this.Text = "MySupercrownideaSubchainEdit";
			base.Load += new System.EventHandler(this.MySupercrownideaSubchainEdit_Load);
			base.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Owns the MyTextBox instances created with it and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbSubchainName4;
		private System.Windows.Forms.Label lbSubchainName3;
		private System.Windows.Forms.Label lbSubchainName2;
		private System.Windows.Forms.Label lbSubchainName1;
		private System.Windows.Forms.Label lbSubchainUrl4;
		private System.Windows.Forms.Label lbSubchainUrl3;
		private System.Windows.Forms.Label lbSubchainUrl2;
		private System.Windows.Forms.Label lbSubchainUrl1;
		private Melrorix.MyControl.MyTextBox tbSubchainName1;
		private System.Windows.Forms.Label label25;
		private Melrorix.MyControl.MyTextBox tbSubchainName2;
		private System.Windows.Forms.Label label26;
		private Melrorix.MyControl.MyTextBox tbSubchainName3;
		private System.Windows.Forms.Label label27;
		private Melrorix.MyControl.MyTextBox tbSubchainName4;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private Melrorix.MyControl.MyTextBox tbSubchainUrl1;
		private Melrorix.MyControl.MyTextBox tbSubchainUrl2;
		private Melrorix.MyControl.MyTextBox tbSubchainUrl3;
		private Melrorix.MyControl.MyTextBox tbSubchainUrl4;
		private System.Windows.Forms.Label lbError;
		private Melrorix.MyControl.MyButton btCancel;
		private Melrorix.MyControl.MyButton btOK;
	}
}
