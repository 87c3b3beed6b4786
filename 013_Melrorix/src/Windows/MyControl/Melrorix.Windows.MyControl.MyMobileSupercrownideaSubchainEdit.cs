/*
 * A modal dialog edits four ranked name/URL subchain pairs for one or more selected super
 * crownidea items. The constructor sets name length limits from the style and builds a mobile
 * database key from the current user. On Load, SetTextBox fills the boxes from the first selected
 * idea and, when several ideas are selected, replaces fields that differ among them with a marker.
 * Leaving a URL box adds the HTTP prefix when it is missing. OK builds the four entries in rank
 * order, validates them only for a single selection, and publishes them through Subchains.
 */
namespace Melrorix.Windows.MyControl
{
    using Melrorix.MyControl;
    using RENNOTIA.Bll;
    using RENNOTIA.BizConst.Constants;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class MyMobileSupercrownideaSubchainEdit : MyDialogForm
    {
        /// <summary>
        /// Decides the name limit (12 for SUBJECT, otherwise 8) and is passed to subchain
        /// validation on OK.
        /// </summary>
        private SuperCrownideaStyle style;
        /// <summary>
        /// Stays null when no user is logged in; SetTextBox passes it unchanged to the
        /// multi-selection comparison.
        /// </summary>
        private DBKey aDbkey = null;
        /// <summary>
        /// Replaced by the constructor argument; SetTextBox reads element 0, so the list must hold
        /// at least one idea before Load fires.
        /// </summary>
        private List<MSuperCrownidea> selectedIdeas = new List<MSuperCrownidea>();
        /// <summary>
        /// Stays empty unless OK succeeds, so a cancelled dialog or one with a failed validation
        /// leaves it empty.
        /// </summary>
        private List<MSuperCrownideaSubchain> subchains = new List<MSuperCrownideaSubchain>();
        private IContainer components = null;
        private Panel panel1;
        private Label lbSubchainName4;
        private Label lbSubchainName3;
        private Label lbSubchainName2;
        private Label lbSubchainName1;
        private Label lbSubchainUrl4;
        private Label lbSubchainUrl3;
        private Label lbSubchainUrl2;
        private Label lbSubchainUrl1;
        private MyTextBox tbSubchainName1;
        private Label label25;
        private MyTextBox tbSubchainName2;
        private Label label26;
        private MyTextBox tbSubchainName3;
        private Label label27;
        private MyTextBox tbSubchainName4;
        private Label label28;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private MyTextBox tbSubchainUrl1;
        private MyTextBox tbSubchainUrl2;
        private MyTextBox tbSubchainUrl3;
        private MyTextBox tbSubchainUrl4;
        private Label lbError;
        private MyButton btCancel;
        private MyButton btOK;
        private Label lbtip;
        private Label lbSplitter;

        /// <summary>
        /// Callers should read this only after the dialog closed with DialogResult.OK; it holds
        /// exactly four entries ranked ONE to FOUR.
        /// </summary>
        public List<MSuperCrownideaSubchain> Subchains
        {
            get
            {
                return this.subchains;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the boxes and counter labels; its
        /// default limit of 8 and its tip text are then overwritten for the chosen style.
        /// </summary>
        public MyMobileSupercrownideaSubchainEdit(SuperCrownideaStyle style, List<MSuperCrownidea> ideas)
        {
            this.InitializeComponent();
            this.style = style;
            this.selectedIdeas = ideas;
            // The counter labels are reset along with MaxLength, so the hint starts as "0/12"
            // rather than the designer's "0/8".
            if (style == SuperCrownideaStyle.SUBJECT)
            {
                this.lbSubchainName1.Text = "0/12";
                this.lbSubchainName2.Text = "0/12";
                this.lbSubchainName3.Text = "0/12";
                this.lbSubchainName4.Text = "0/12";
                this.tbSubchainName1.MaxLength = 12;
                this.tbSubchainName2.MaxLength = 12;
                this.tbSubchainName3.MaxLength = 12;
                this.tbSubchainName4.MaxLength = 12;
                this.lbtip.Text = "说明：子链为3条时，单条子链最多填写12个字节；子链为4时，单条子链最多填写8字节";
            }
            else
            {
                this.lbSubchainName1.Text = "0/8";
                this.lbSubchainName2.Text = "0/8";
                this.lbSubchainName3.Text = "0/8";
                this.lbSubchainName4.Text = "0/8";
                this.tbSubchainName1.MaxLength = 8;
                this.tbSubchainName2.MaxLength = 8;
                this.tbSubchainName3.MaxLength = 8;
                this.tbSubchainName4.MaxLength = 8;
                this.lbtip.Text = "说明：4条子链均为必填，单条子链最多填写8个字节";
            }
            // Resized because the tip text just changed length.
            MyTools.AutoSetLabelByText(this.lbtip, this.panel1);
            if (BUser.CurrentUser != null)
            {
                this.aDbkey = new DBKey();
                this.aDbkey.Type = DBType.MOBILE;
                this.aDbkey.Key = BUser.CurrentUser.AccountID.ToString();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// All four rows are collected, empty ones included, so the result always has four entries
        /// in fixed rank order.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            List<MSuperCrownideaSubchain> list = new List<MSuperCrownideaSubchain>();
            MSuperCrownideaSubchain item = new MSuperCrownideaSubchain();
            item.Name = this.tbSubchainName1.Text;
            item.Url = this.tbSubchainUrl1.Text;
            item.Rank = SupercrownideaSubchainRank.ONE;
            list.Add(item);
            item = new MSuperCrownideaSubchain();
            item.Name = this.tbSubchainName2.Text;
            item.Url = this.tbSubchainUrl2.Text;
            item.Rank = SupercrownideaSubchainRank.TWO;
            list.Add(item);
            item = new MSuperCrownideaSubchain();
            item.Name = this.tbSubchainName3.Text;
            item.Url = this.tbSubchainUrl3.Text;
            item.Rank = SupercrownideaSubchainRank.THREE;
            list.Add(item);
            item = new MSuperCrownideaSubchain();
            item.Name = this.tbSubchainName4.Text;
            item.Url = this.tbSubchainUrl4.Text;
            item.Rank = SupercrownideaSubchainRank.FOUR;
            list.Add(item);
            // Only a single selection is checked against the account's domains. With several ideas
            // the texts pass through unchecked, including any "<各异>" marker that SetTextBox left
            // in a box.
            if (this.selectedIdeas.Count == 1)
            {
                RENNOTIA.Model.MelrorixEnum.ErrorCode code = ModelService.MobileSuperCrownideaValue.ValidateSubchain(list, BAccount.CurrentAccount.domains, this.style);
                if (code != RENNOTIA.Model.MelrorixEnum.ErrorCode.SUCCESS)
                {
                    // On failure the dialog stays open and Subchains keeps its previous value; the
                    // label is resized to fit the message plus the detail.
                    this.lbError.Text = ErrorCodeMessage.GetMessage(code) + ModelService.MobileSuperCrownideaValue.ErrorDetail;
                    MyTools.AutoSetLabelByText(this.lbError, this.panel1);
                }
                else
                {
                    this.subchains = list;
                    base.DialogResult = DialogResult.OK;
                    MyTools.FormClose(this);
                }
            }
            else
            {
                this.subchains = list;
                base.DialogResult = DialogResult.OK;
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// Runs after the constructor, so the boxes and the database key already exist when they
        /// are filled.
        /// </summary>
        private void MySupercrownideaSubchainEdit_Load(object sender, EventArgs e)
        {
            this.SetTextBox(this.aDbkey);
        }

        /// <summary>
        /// The text boxes were created with this container, so disposing it also releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four rows, each with a name box, a URL box and their counters. Every box raises
        /// TextChanged, but only the URL boxes raise Leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.lbSplitter = new Label();
            this.lbtip = new Label();
            this.btCancel = new MyButton();
            this.btOK = new MyButton();
            this.lbError = new Label();
            this.lbSubchainName4 = new Label();
            this.lbSubchainName3 = new Label();
            this.lbSubchainName2 = new Label();
            this.lbSubchainName1 = new Label();
            this.lbSubchainUrl4 = new Label();
            this.lbSubchainUrl3 = new Label();
            this.lbSubchainUrl2 = new Label();
            this.lbSubchainUrl1 = new Label();
            this.tbSubchainName1 = new MyTextBox(this.components);
            this.label25 = new Label();
            this.tbSubchainName2 = new MyTextBox(this.components);
            this.label26 = new Label();
            this.tbSubchainName3 = new MyTextBox(this.components);
            this.label27 = new Label();
            this.tbSubchainName4 = new MyTextBox(this.components);
            this.label28 = new Label();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.label38 = new Label();
            this.label39 = new Label();
            this.label40 = new Label();
            this.label41 = new Label();
            this.tbSubchainUrl1 = new MyTextBox(this.components);
            this.tbSubchainUrl2 = new MyTextBox(this.components);
            this.tbSubchainUrl3 = new MyTextBox(this.components);
            this.tbSubchainUrl4 = new MyTextBox(this.components);
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.lbSplitter);
            this.panel1.Controls.Add(this.lbtip);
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
            this.panel1.Location = new Point(1, 0x24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x18e, 0x13c);
            this.panel1.TabIndex = 2;
            this.lbSplitter.BackColor = Color.FromArgb(0xd0, 0xdb, 0xe1);
            this.lbSplitter.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSplitter.Location = new Point(30, 0x10b);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new Size(340, 1);
            this.lbSplitter.TabIndex = 0x185;
            this.lbtip.AutoSize = true;
            this.lbtip.ForeColor = Color.Gray;
            this.lbtip.Location = new Point(11, 0xd5);
            this.lbtip.Name = "lbtip";
            this.lbtip.Size = new Size(0x173, 12);
            this.lbtip.TabIndex = 0x183;
            this.lbtip.Text = "说明：子链为3条时，最多填写12个字节；子链为4时，最多填写8字节";
            this.btCancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = Color.FromArgb(0xac, 200, 0xdd);
            this.btCancel.Cursor = Cursors.Hand;
            this.btCancel.Location = new Point(220, 0x119);
            this.btCancel.MouseOverColor = Color.FromArgb(0x9c, 0xd3, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x4b, 0x17);
            this.btCancel.State = MyButtonState.Normal;
            this.btCancel.TabIndex = 386;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.btOK.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btOK.BorderColor = Color.FromArgb(0xac, 200, 0xdd);
            this.btOK.Cursor = Cursors.Hand;
            this.btOK.Location = new Point(0x5e, 0x119);
            this.btOK.MouseOverColor = Color.FromArgb(0x9c, 0xd3, 250);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(0x4b, 0x17);
            this.btOK.State = MyButtonState.Normal;
            this.btOK.TabIndex = 0x181;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.lbError.ForeColor = Color.Red;
            this.lbError.Location = new Point(0x15, 0xe8);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(10, 0x19);
            this.lbError.TabIndex = 0xee;
            this.lbSubchainName4.AutoSize = true;
            this.lbSubchainName4.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainName4.ForeColor = Color.Gray;
            this.lbSubchainName4.Location = new Point(110, 0xa1);
            this.lbSubchainName4.Name = "lbSubchainName4";
            this.lbSubchainName4.Size = new Size(0x17, 12);
            this.lbSubchainName4.TabIndex = 0xed;
            this.lbSubchainName4.Text = "0/8";
            this.lbSubchainName4.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainName3.AutoSize = true;
            this.lbSubchainName3.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainName3.ForeColor = Color.Gray;
            this.lbSubchainName3.Location = new Point(110, 0x6f);
            this.lbSubchainName3.Name = "lbSubchainName3";
            this.lbSubchainName3.Size = new Size(0x17, 12);
            this.lbSubchainName3.TabIndex = 0xec;
            this.lbSubchainName3.Text = "0/8";
            this.lbSubchainName3.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainName2.AutoSize = true;
            this.lbSubchainName2.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainName2.ForeColor = Color.Gray;
            this.lbSubchainName2.Location = new Point(110, 0x3d);
            this.lbSubchainName2.Name = "lbSubchainName2";
            this.lbSubchainName2.Size = new Size(0x17, 12);
            this.lbSubchainName2.TabIndex = 0xeb;
            this.lbSubchainName2.Text = "0/8";
            this.lbSubchainName2.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainName1.AutoSize = true;
            this.lbSubchainName1.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainName1.ForeColor = Color.Gray;
            this.lbSubchainName1.Location = new Point(110, 11);
            this.lbSubchainName1.Name = "lbSubchainName1";
            this.lbSubchainName1.Size = new Size(0x17, 12);
            this.lbSubchainName1.TabIndex = 0xea;
            this.lbSubchainName1.Text = "0/8";
            this.lbSubchainName1.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainUrl4.AutoSize = true;
            this.lbSubchainUrl4.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainUrl4.ForeColor = Color.Gray;
            this.lbSubchainUrl4.Location = new Point(0x149, 0xa1);
            this.lbSubchainUrl4.Name = "lbSubchainUrl4";
            this.lbSubchainUrl4.Size = new Size(0x29, 12);
            this.lbSubchainUrl4.TabIndex = 230;
            this.lbSubchainUrl4.Text = "0/1017";
            this.lbSubchainUrl4.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainUrl3.AutoSize = true;
            this.lbSubchainUrl3.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainUrl3.ForeColor = Color.Gray;
            this.lbSubchainUrl3.Location = new Point(0x149, 0x6f);
            this.lbSubchainUrl3.Name = "lbSubchainUrl3";
            this.lbSubchainUrl3.Size = new Size(0x29, 12);
            this.lbSubchainUrl3.TabIndex = 0xe7;
            this.lbSubchainUrl3.Text = "0/1017";
            this.lbSubchainUrl3.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainUrl2.AutoSize = true;
            this.lbSubchainUrl2.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainUrl2.ForeColor = Color.Gray;
            this.lbSubchainUrl2.Location = new Point(0x149, 0x3d);
            this.lbSubchainUrl2.Name = "lbSubchainUrl2";
            this.lbSubchainUrl2.Size = new Size(0x29, 12);
            this.lbSubchainUrl2.TabIndex = 0xe9;
            this.lbSubchainUrl2.Text = "0/1017";
            this.lbSubchainUrl2.TextAlign = ContentAlignment.MiddleRight;
            this.lbSubchainUrl1.AutoSize = true;
            this.lbSubchainUrl1.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lbSubchainUrl1.ForeColor = Color.Gray;
            this.lbSubchainUrl1.Location = new Point(0x149, 11);
            this.lbSubchainUrl1.Name = "lbSubchainUrl1";
            this.lbSubchainUrl1.Size = new Size(0x29, 12);
            this.lbSubchainUrl1.TabIndex = 0xe8;
            this.lbSubchainUrl1.Text = "0/1017";
            this.lbSubchainUrl1.TextAlign = ContentAlignment.MiddleRight;
            this.tbSubchainName1.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainName1.DefaultValue = null;
            this.tbSubchainName1.Format = "";
            this.tbSubchainName1.FormatOut = null;
            this.tbSubchainName1.Location = new Point(0x36, 0x1f);
            this.tbSubchainName1.MaxLength = 8;
            this.tbSubchainName1.Multiline = true;
            this.tbSubchainName1.Name = "tbSubchainName1";
            this.tbSubchainName1.Size = new Size(0x4b, 0x15);
            this.tbSubchainName1.TabIndex = 0xe2;
            this.tbSubchainName1.Tag = "";
            this.tbSubchainName1.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.label25.AutoSize = true;
            this.label25.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label25.Location = new Point(0x8e, 0x22);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x23, 12);
            this.label25.TabIndex = 0xdd;
            this.label25.Text = "URL：";
            this.label25.TextAlign = ContentAlignment.MiddleRight;
            this.tbSubchainName2.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainName2.DefaultValue = null;
            this.tbSubchainName2.Format = "";
            this.tbSubchainName2.FormatOut = null;
            this.tbSubchainName2.Location = new Point(0x36, 0x51);
            this.tbSubchainName2.MaxLength = 8;
            this.tbSubchainName2.Multiline = true;
            this.tbSubchainName2.Name = "tbSubchainName2";
            this.tbSubchainName2.Size = new Size(0x4b, 0x15);
            this.tbSubchainName2.TabIndex = 0xe3;
            this.tbSubchainName2.Tag = "";
            this.tbSubchainName2.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.label26.AutoSize = true;
            this.label26.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label26.Location = new Point(0x8e, 0x54);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0x23, 12);
            this.label26.TabIndex = 0xdf;
            this.label26.Text = "URL：";
            this.label26.TextAlign = ContentAlignment.MiddleRight;
            this.tbSubchainName3.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainName3.DefaultValue = null;
            this.tbSubchainName3.Format = "";
            this.tbSubchainName3.FormatOut = null;
            this.tbSubchainName3.Location = new Point(0x36, 0x83);
            this.tbSubchainName3.MaxLength = 8;
            this.tbSubchainName3.Multiline = true;
            this.tbSubchainName3.Name = "tbSubchainName3";
            this.tbSubchainName3.Size = new Size(0x4b, 0x15);
            this.tbSubchainName3.TabIndex = 0xe5;
            this.tbSubchainName3.Tag = "";
            this.tbSubchainName3.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.label27.AutoSize = true;
            this.label27.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label27.Location = new Point(0x8e, 0x86);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x23, 12);
            this.label27.TabIndex = 0xde;
            this.label27.Text = "URL：";
            this.label27.TextAlign = ContentAlignment.MiddleRight;
            this.tbSubchainName4.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainName4.DefaultValue = null;
            this.tbSubchainName4.Format = "";
            this.tbSubchainName4.FormatOut = null;
            this.tbSubchainName4.Location = new Point(0x36, 0xb5);
            this.tbSubchainName4.MaxLength = 8;
            this.tbSubchainName4.Multiline = true;
            this.tbSubchainName4.Name = "tbSubchainName4";
            this.tbSubchainName4.Size = new Size(0x4b, 0x15);
            this.tbSubchainName4.TabIndex = 0xe4;
            this.tbSubchainName4.Tag = "";
            this.tbSubchainName4.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.label28.AutoSize = true;
            this.label28.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label28.Location = new Point(0x8e, 0xb8);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x23, 12);
            this.label28.TabIndex = 0xe0;
            this.label28.Text = "URL：";
            this.label28.TextAlign = ContentAlignment.MiddleRight;
            this.label30.AutoSize = true;
            this.label30.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label30.Location = new Point(11, 0x22);
            this.label30.Name = "label30";
            this.label30.Size = new Size(0x29, 12);
            this.label30.TabIndex = 0xe1;
            this.label30.Text = "名称：";
            this.label30.TextAlign = ContentAlignment.MiddleRight;
            this.label31.AutoSize = true;
            this.label31.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label31.Location = new Point(11, 0x54);
            this.label31.Name = "label31";
            this.label31.Size = new Size(0x29, 12);
            this.label31.TabIndex = 0xdc;
            this.label31.Text = "名称：";
            this.label31.TextAlign = ContentAlignment.MiddleRight;
            this.label32.AutoSize = true;
            this.label32.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label32.Location = new Point(11, 0x86);
            this.label32.Name = "label32";
            this.label32.Size = new Size(0x29, 12);
            this.label32.TabIndex = 0xda;
            this.label32.Text = "名称：";
            this.label32.TextAlign = ContentAlignment.MiddleRight;
            this.label33.AutoSize = true;
            this.label33.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label33.Location = new Point(11, 0xb8);
            this.label33.Name = "label33";
            this.label33.Size = new Size(0x29, 12);
            this.label33.TabIndex = 0xdb;
            this.label33.Text = "名称：";
            this.label33.TextAlign = ContentAlignment.MiddleRight;
            this.label38.AutoSize = true;
            this.label38.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label38.Location = new Point(9, 10);
            this.label38.Name = "label38";
            this.label38.Size = new Size(70, 12);
            this.label38.TabIndex = 0xd6;
            this.label38.Text = "·子链一：";
            this.label39.AutoSize = true;
            this.label39.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label39.Location = new Point(9, 60);
            this.label39.Name = "label39";
            this.label39.Size = new Size(70, 12);
            this.label39.TabIndex = 0xd8;
            this.label39.Text = "·子链二：";
            this.label40.AutoSize = true;
            this.label40.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label40.Location = new Point(9, 110);
            this.label40.Name = "label40";
            this.label40.Size = new Size(70, 12);
            this.label40.TabIndex = 0xd9;
            this.label40.Text = "·子链三：";
            this.label41.AutoSize = true;
            this.label41.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label41.Location = new Point(9, 160);
            this.label41.Name = "label41";
            this.label41.Size = new Size(70, 12);
            this.label41.TabIndex = 0xd7;
            this.label41.Text = "·子链四：";
            this.tbSubchainUrl1.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainUrl1.DefaultValue = null;
            this.tbSubchainUrl1.Format = "";
            this.tbSubchainUrl1.FormatOut = null;
            this.tbSubchainUrl1.Location = new Point(0xb3, 0x1f);
            this.tbSubchainUrl1.MaxLength = 0x400;
            this.tbSubchainUrl1.Name = "tbSubchainUrl1";
            this.tbSubchainUrl1.Size = new Size(0xcd, 0x15);
            this.tbSubchainUrl1.TabIndex = 0xd3;
            this.tbSubchainUrl1.Tag = "";
            this.tbSubchainUrl1.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl1.Leave += new EventHandler(this.tbSubchainUrl_Leave);
            this.tbSubchainUrl2.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainUrl2.DefaultValue = null;
            this.tbSubchainUrl2.Format = "";
            this.tbSubchainUrl2.FormatOut = null;
            this.tbSubchainUrl2.Location = new Point(0xb3, 0x51);
            this.tbSubchainUrl2.MaxLength = 0x400;
            this.tbSubchainUrl2.Name = "tbSubchainUrl2";
            this.tbSubchainUrl2.Size = new Size(0xcd, 0x15);
            this.tbSubchainUrl2.TabIndex = 210;
            this.tbSubchainUrl2.Tag = "";
            this.tbSubchainUrl2.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl2.Leave += new EventHandler(this.tbSubchainUrl_Leave);
            this.tbSubchainUrl3.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainUrl3.DefaultValue = null;
            this.tbSubchainUrl3.Format = "";
            this.tbSubchainUrl3.FormatOut = null;
            this.tbSubchainUrl3.Location = new Point(0xb3, 0x83);
            this.tbSubchainUrl3.MaxLength = 0x400;
            this.tbSubchainUrl3.Name = "tbSubchainUrl3";
            this.tbSubchainUrl3.Size = new Size(0xcd, 0x15);
            this.tbSubchainUrl3.TabIndex = 0xd4;
            this.tbSubchainUrl3.Tag = "";
            this.tbSubchainUrl3.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl3.Leave += new EventHandler(this.tbSubchainUrl_Leave);
            this.tbSubchainUrl4.BackColorEnter = Color.FromArgb(180, 220, 0xff);
            this.tbSubchainUrl4.DefaultValue = null;
            this.tbSubchainUrl4.Format = "";
            this.tbSubchainUrl4.FormatOut = null;
            this.tbSubchainUrl4.Location = new Point(0xb3, 0xb5);
            this.tbSubchainUrl4.MaxLength = 0x400;
            this.tbSubchainUrl4.Name = "tbSubchainUrl4";
            this.tbSubchainUrl4.Size = new Size(0xcd, 0x15);
            this.tbSubchainUrl4.TabIndex = 0xd5;
            this.tbSubchainUrl4.Tag = "";
            this.tbSubchainUrl4.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl4.Leave += new EventHandler(this.tbSubchainUrl_Leave);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(400, 0x16c);
            base.CloseButton = true;
            base.Controls.Add(this.panel1);
            base.HeaderText = "修改文字子链";
            base.Name = "MyMobileSupercrownideaSubchainEdit";
            this.Text = "MySupercrownideaSubchainEdit";
            base.Load += new EventHandler(this.MySupercrownideaSubchainEdit_Load);
            base.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds a copy of each rank's stored subchain, so writing the marker never changes the
        /// ideas themselves.
        /// </summary>
        private void SetTextBox(DBKey aDbkey)
        {
            List<SupercrownideaSubchainRank> ranks = new List<SupercrownideaSubchainRank>();
            ranks.Add(SupercrownideaSubchainRank.ONE);
            ranks.Add(SupercrownideaSubchainRank.TWO);
            ranks.Add(SupercrownideaSubchainRank.THREE);
            ranks.Add(SupercrownideaSubchainRank.FOUR);
            List<MSuperCrownideaSubchain> shownSubchains = new List<MSuperCrownideaSubchain>();
            MSuperCrownideaSubchain storedSubchain = null;
            MSuperCrownideaSubchain subchain = null;
            foreach (SupercrownideaSubchainRank rank in ranks)
            {
                SupercrownideaSubchainRank capturedRank = rank;
                // Copying the rank into a per-iteration local keeps the lambda from capturing the
                // loop variable. Find returns the first match, or null when that rank is absent.
                storedSubchain = this.selectedIdeas[0].SubchainList.Find(r => r.Rank == capturedRank);
                subchain = new MSuperCrownideaSubchain();
                // A rank with no stored subchain still gets an empty entry, so the list always
                // holds exactly four items in rank order and the shownSubchains[0..3] reads below cannot go
                // out of range.
                if (storedSubchain == null)
                {
                    subchain.Rank = capturedRank;
                    shownSubchains.Add(subchain);
                }
                else
                {
                    subchain.Name = storedSubchain.Name;
                    subchain.Url = storedSubchain.Url;
                    subchain.Rank = storedSubchain.Rank;
                    shownSubchains.Add(subchain);
                }
            }
            // Each idea's Extraideauuid, so the comparison can cover every selected idea.
            List<string> seuuids = (from r in this.selectedIdeas select r.Extraideauuid).ToList<string>();
            // For each rank, the name and URL from the first idea are compared across all selected
            // ideas. For example, if rank TWO has a different URL in some other idea, the second
            // URL box shows "<各异>" while its name may still show the shared value.
            if (this.selectedIdeas.Count > 1)
            {
                foreach (MSuperCrownideaSubchain entry in shownSubchains)
                {
                    bool nameDiffers = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Name.ToString(), entry.Name, (int) entry.Rank, seuuids);
                    bool urlDiffers = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Url.ToString(), entry.Url, (int) entry.Rank, seuuids);
                    if (nameDiffers)
                    {
                        entry.Name = "<各异>";
                    }
                    if (urlDiffers)
                    {
                        entry.Url = "<各异>";
                    }
                }
            }
            // Positions 0 to 3 match ranks ONE to FOUR because the list was built in that order.
            this.tbSubchainName1.Text = shownSubchains[0].Name;
            this.tbSubchainUrl1.Text = shownSubchains[0].Url;
            this.tbSubchainName2.Text = shownSubchains[1].Name;
            this.tbSubchainUrl2.Text = shownSubchains[1].Url;
            this.tbSubchainName3.Text = shownSubchains[2].Name;
            this.tbSubchainUrl3.Text = shownSubchains[2].Url;
            this.tbSubchainName4.Text = shownSubchains[3].Name;
            this.tbSubchainUrl4.Text = shownSubchains[3].Url;
        }

        /// <summary>
        /// The name check lets this handler act only on the URL boxes. Leading and trailing spaces
        /// are trimmed and ReplaceSpace is applied; an empty result is left alone. The box text is
        /// rewritten only when the prefix is added, so "example.com" becomes the HTTP protocol
        /// constant followed by "example.com", while a value that already starts with http or https
        /// keeps its original text.
        /// </summary>
        private void tbSubchainUrl_Leave(object sender, EventArgs e)
        {
            TextBox box = (TextBox) sender;
            if (box.Name.IndexOf("Url") != -1)
            {
                string str = MyTools.ReplaceSpace(box.Text.Trim());
                if (!string.IsNullOrEmpty(str) && (!str.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !str.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)))
                {
                    str = CpcConstants.HTTP_URL_PROTOCOL + str;
                    box.Text = str;
                }
            }
        }

        /// <summary>
        /// Senders that are not MyBaseTextBox are ignored. The shared helper receives the box and
        /// this form so that it can update the counter that belongs to that box.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            if (textBox != null)
            {
                MyApplication.C_PCSuperCrownidea.ShowLengthHint(textBox, this);
            }
        }
    }
}
