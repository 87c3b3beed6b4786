/*
 * Collects a common-keyword material, validates it against the account's domains and saves it. The
 * form's controls hold up to three tabs, each with a name, a picture and eight text/link rows. The
 * save path runs in order: `SetSupercrownidea` builds a `CrownCommonKey`, then validation runs. A
 * failure fills and shows the warning panel. A success runs the insert inside a
 * `ShowStateProgress` dialog, then refreshes the account tree, then closes the form. `aDbKey`,
 * `aAccount` and the `SelecteEffectArg` given to the constructor are shared state that the save
 * path reads, so they must be non-null before saving.
 */
using Caliburn.Micro;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ErrorCodeMessage = RENNOTIA.Bll.ModelService.ErrorCodeMessage;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
	public partial class CommonKeyAdds2 : MyDialogForm
	{
		/// <summary>
		/// Database key passed to `NewUUID`, `InsertList` and `GetAccountByAccountId` during a
		/// save.
		/// </summary>
		private DBKey aDbKey;
		/// <summary>
		/// Account whose `domains` list the keyword is validated against.
		/// </summary>
		private MAccount aAccount;
		private const string DEFAULT_PIC = "file:///ApplicationPath/logo.png";
		/// <summary>
		/// Holds the `Binders` that the saved keyword is attached to, one style group per binder.
		/// </summary>
		private SelecteEffectArg _selecteEffectArg;
		private IContainer components;
		private Panel plContent;
		private Panel plShow;
		private Label label2;
		private Label label3;
		private WebBrowser webBrowser1;
		private Panel panel_warning;
		private Label label16;
		private Label label_Warning;
		private Label label4;
		private Panel pLeftPadding;
		private Panel plEdit;
		private Panel pTab1;
		private Panel pTab1Header;
		private Label lbTab1Name;
		private Label lbTab1Tip;
		private MyTextBox tbTab1Name;
		private Panel panel1;
		private Panel pTab1PicArea;
		private PictureBox pbTab1Pic;
		private Label lbTab1PicUrl;
		private MyTextBox tbTab1PicUrl;
		private Label label7;
		private MyButton btDeleteTab1Pic;
		private MyButton btAddTab1Pic;
		private Label label6;
		private Label label5;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel3;
		private Label label10;
		private Label label11;
		private Panel panel2;
		private Label label8;
		private Label label9;
		private Panel panel11;
		private MyTextBox tbTab1Url8;
		private Label lbTab1Url8;
		private Panel panel10;
		private MyTextBox tbTab1Url7;
		private Label lbTab1Url7;
		private Label lbTab1Text7;
		private MyTextBox tbTab1Text7;
		private Panel panel9;
		private MyTextBox tbTab1Url6;
		private Label lbTab1Url6;
		private Label lbTab1Text6;
		private MyTextBox tbTab1Text6;
		private Panel panel8;
		private MyTextBox tbTab1Url5;
		private Label lbTab1Url5;
		private Label lbTab1Text5;
		private MyTextBox tbTab1Text5;
		private Panel panel7;
		private MyTextBox tbTab1Url4;
		private Label lbTab1Url4;
		private Label lbTab1Text4;
		private MyTextBox tbTab1Text4;
		private Panel panel6;
		private MyTextBox tbTab1Url3;
		private Label lbTab1Url3;
		private Label lbTab1Text3;
		private MyTextBox tbTab1Text3;
		private Panel panel5;
		private MyTextBox tbTab1Url2;
		private Label lbTab1Url2;
		private Label lbTab1Text2;
		private MyTextBox tbTab1Text2;
		private Panel panel4;
		private MyTextBox tbTab1Url1;
		private Label lbTab1Url1;
		private Label lbTab1Text1;
		private MyTextBox tbTab1Text1;
		private Panel pTab3;
		private Panel panel26;
		private TableLayoutPanel tableLayoutPanel3;
		private Panel panel27;
		private MyTextBox tbTab3Url8;
		private Label lbTab3Url8;
		private Panel panel28;
		private MyTextBox tbTab3Url7;
		private Label lbTab3Url7;
		private Label lbTab3Text7;
		private MyTextBox tbTab3Text7;
		private Panel panel29;
		private MyTextBox tbTab3Url6;
		private Label lbTab3Url6;
		private Label lbTab3Text6;
		private MyTextBox tbTab3Text6;
		private Panel panel30;
		private MyTextBox tbTab3Url5;
		private Label lbTab3Url5;
		private Label lbTab3Text5;
		private MyTextBox tbTab3Text5;
		private Panel panel31;
		private MyTextBox tbTab3Url4;
		private Label lbTab3Url4;
		private Label lbTab3Text4;
		private MyTextBox tbTab3Text4;
		private Panel panel32;
		private MyTextBox tbTab3Url3;
		private Label lbTab3Url3;
		private Label lbTab3Text3;
		private MyTextBox tbTab3Text3;
		private Panel panel33;
		private MyTextBox tbTab3Url2;
		private Label lbTab3Url2;
		private Label lbTab3Text2;
		private MyTextBox tbTab3Text2;
		private Panel panel34;
		private Label label69;
		private Label label70;
		private Panel panel35;
		private Label label71;
		private Label label72;
		private Panel panel36;
		private MyTextBox tbTab3Url1;
		private Label lbTab3Url1;
		private Label lbTab3Text1;
		private MyTextBox tbTab3Text1;
		private Panel panel37;
		private PictureBox pbTab3Pic;
		private Label lbTab3PicUrl;
		private MyTextBox tbTab3PicUrl;
		private Label label76;
		private MyButton btDeleteTab3Pic;
		private MyButton btAddTab3Pic;
		private Label label77;
		private Label label78;
		private Panel panel38;
		private Label lbTab3Name;
		private Label label80;
		private MyTextBox tbTab3Name;
		private Panel pTab2;
		private Panel panel13;
		private TableLayoutPanel tableLayoutPanel2;
		private Panel panel14;
		private MyTextBox tbTab2Url8;
		private Label lbTab2Url8;
		private Panel panel15;
		private MyTextBox tbTab2Url7;
		private Label lbTab2Url7;
		private Label lbTab2Text7;
		private MyTextBox tbTab2Text7;
		private Panel panel16;
		private MyTextBox tbTab2Url6;
		private Label lbTab2Url6;
		private Label lbTab2Text6;
		private MyTextBox tbTab2Text6;
		private Panel panel17;
		private MyTextBox tbTab2Url5;
		private Label lbTab2Url5;
		private Label lbTab2Text5;
		private MyTextBox tbTab2Text5;
		private Panel panel18;
		private MyTextBox tbTab2Url4;
		private Label lbTab2Url4;
		private Label lbTab2Text4;
		private MyTextBox tbTab2Text4;
		private Panel panel19;
		private MyTextBox tbTab2Url3;
		private Label lbTab2Url3;
		private Label lbTab2Text3;
		private MyTextBox tbTab2Text3;
		private Panel panel20;
		private MyTextBox tbTab2Url2;
		private Label lbTab2Url2;
		private Label lbTab2Text2;
		private MyTextBox tbTab2Text2;
		private Panel panel21;
		private Label label43;
		private Label label44;
		private Panel panel22;
		private Label label45;
		private Label label46;
		private Panel panel23;
		private MyTextBox tbTab2Url1;
		private Label lbTab2Url1;
		private Label lbTab2Text1;
		private MyTextBox tbTab2Text1;
		private Panel panel24;
		private PictureBox pbTab2Pic;
		private Label lbTab2PicUrl;
		private MyTextBox tbTab2PicUrl;
		private Label label50;
		private MyButton btDeleteTab2Pic;
		private MyButton btAddTab2Pic;
		private Label label51;
		private Label label52;
		private Panel panel25;
		private Label lbTab2Name;
		private Label label54;
		private MyTextBox tbTab2Name;
		private LinkLabel tbTab1Text8;
		private LinkLabel tbTab3Text8;
		private LinkLabel tbTab2Text8;
		private Label label12;
		private MyButton btOK;
		private MyButton btClear;
		private MyButton btCancel;
		private MyButton btPriv;
		private Panel plStep;

		/// <summary>
		/// Points at the most recently constructed dialog. Each construction overwrites it.
		/// </summary>
		public static CommonKeyAdds2 Instance
		{
			get;
			set;
		}

		/// <summary>
		/// `InitializeComponent` runs first so that every control field exists before the form is
		/// used.
		/// </summary>
		public CommonKeyAdds2(SelecteEffectArg arg)
		{
			this.InitializeComponent();
			this._selecteEffectArg = arg;
			CommonKeyAdds2.Instance = this;
		}

		/// <summary>
		/// The sender carries the HTML string itself rather than a control. A null, empty or
		/// non-string sender is ignored, so the preview keeps its current page.
		/// </summary>
		private void superCrownEdit_ShowUrlEvent(object sender, EventArgs e)
		{
			string empty = sender as string;
			if (!string.IsNullOrEmpty(empty))
			{
				this.refreshWebBrowser(this.webBrowser1, empty);
			}
		}

		/// <summary>
		/// The sender is expected to be the message text. A non-string sender yields null text, yet
		/// the panel is shown anyway.
		/// </summary>
		private void superCrownEdit_AddPicEvent(object sender, EventArgs e)
		{
			this.label_Warning.Text = (sender as string);
			this.panel_warning.Show();
		}

		/// <summary>
		/// Navigating to `about:blank` and writing an empty string clear the old page before
		/// `DocumentText` loads the new HTML. `Document` is null when nothing has loaded yet, hence
		/// the check.
		/// </summary>
		private void refreshWebBrowser(WebBrowser webBrowswer, string html)
		{
			webBrowswer.Navigate("about:blank");
			HtmlDocument document = webBrowswer.Document;
			if (document != null)
			{
				document.Write(string.Empty);
			}
			webBrowswer.DocumentText = html;
		}

		/// <summary>
		/// Hides this dialog and opens the add view model from the IoC container as a modal window,
		/// which blocks until that window closes.
		/// </summary>
		private void btPriv_Click(object sender, EventArgs e)
		{
			base.Hide();
			base.Hide();
			Add.AddViewModel addViewModel = Caliburn.Micro.IoC.Get<Add.AddViewModel>(null);
			Caliburn.Micro.IoC.Get<Caliburn.Micro.IWindowManager>(null).ShowDialog(addViewModel, null, null);
		}

		/// <summary>
		/// Builds, validates and saves one common keyword, attaching it to every selected binder.
		/// The form is closed only when validation succeeds.
		/// </summary>
		private void saveMobileCrownCommonKeyword()
		{
			CrownCommonKey crownCommonKeyword = this.SetSupercrownidea();
			ErrorCode errorCode = MobileCrownCommonKeyValue.Validate(crownCommonKeyword, this.aAccount.domains);
			if (errorCode != ErrorCode.Successed)
			{
				// The message comes from the error code. When the static `ErrorDetail` is set, the
				// failing location is appended after the "出错处:" (error location) label.
				this.label_Warning.Text = ErrorCodeMessage.GetMessage(errorCode);
				if (!string.IsNullOrEmpty(MobileCrownCommonKeyValue.ErrorDetail))
				{
					Label labelWarning = this.label_Warning;
					labelWarning.Text = string.Concat(labelWarning.Text, " 出错处:", MobileCrownCommonKeyValue.ErrorDetail);
				}
				this.panel_warning.Show();
			}
			else
			{
				// Both lists are captured by the completion callback and passed to the plan and
				// group node updates.
				List<string> planUUIDs = new List<string>();
				List<string> needupdateGrpuuids = new List<string>();
				(new ShowStateProgress("通用词保存中...", () => {
					List<string> newUuids = new List<string>();
					// A fresh UUID identifies the keyword. It is also written as `Extraideauuid`
					// on every subchain and picture so that they link back to it.
					string str = BMobileCrownCommonKey.NewUUID(this.aDbKey);
					newUuids.Add(str);
					crownCommonKeyword.UUID = str;
					// A new keyword has no group or plan, starts unpaused and not shadowed, and is
					// tagged `Create` for upload.
					crownCommonKeyword.Groupuuid = "";
					crownCommonKeyword.Planuuid = "";
					crownCommonKeyword.Pause = false;
					crownCommonKeyword.IsShadow = false;
					crownCommonKeyword.Tag = OnlineType.Create;
					if (crownCommonKeyword.SubchainList != null && crownCommonKeyword.SubchainList.Count > 0)
					{
						crownCommonKeyword.SubchainList.ForEach((CrownCommonKeySubchain r) => r.Extraideauuid = str);
					}
					if (crownCommonKeyword.PicList != null && crownCommonKeyword.PicList.Count > 0)
					{
						crownCommonKeyword.PicList.ForEach((CrownCommonKeyPic r) => r.Extraideauuid = str);
					}
					List<MaterialStyleGrp> materialStyleGrps1 = new List<MaterialStyleGrp>();
					// Produces one style group per binder, each sharing the keyword's
					// `MaterialUUID`. For example, two binders give two rows with different
					// `TargetUUID` and the same material. No binders give an empty list.
					foreach (BinderModel binder in this._selecteEffectArg.Binders)
					{
						var materialStyleGrp = new MaterialStyleGrp()
						{
							Level = binder.Level,
							TargetId = binder.Id,
							TargetUUID = binder.UUID,
							MaterialUUID = crownCommonKeyword.UUID,
							DeviceType = crownCommonKeyword.DeviceType,
							MaterialType = MaterialType.CommonKey,
							CreateTime = DateTime.Now,
							Tag = OnlineType.Create
						};
						materialStyleGrps1.Add(materialStyleGrp);
					}
					crownCommonKeyword.MaterialStyleGrpList = materialStyleGrps1;
					List<CrownCommonKey> crownCommonKeys = new List<CrownCommonKey>();
					crownCommonKeys.Add(crownCommonKeyword);
					// The insert API takes a list, so the single keyword is wrapped in one.
					IoC.Get<ICrownCommonKeyMobileBusiness>(null).InsertList(this.aDbKey, crownCommonKeys);
					// The static index list is shared and may be null. When present, it is locked
					// while the new UUID is inserted at index 0, so the newest keyword comes
					// first.
					if (BMobileCrownCommonKey.extraIdeaIndexList != null)
					{
						lock (BMobileCrownCommonKey.extraIdeaIndexList)
						{
							BMobileCrownCommonKey.extraIdeaIndexList.InsertRange(0, newUuids);
						}
						// `Invoke` needs a created window handle, so the count refresh is
						// marshalled to the grid's UI thread only when both the view and the grid
						// have handles.
						if (MyApplication.C_CommonKey.IsHandleCreated && MyApplication.C_CommonKey.myDGV_CommonKeywords.IsHandleCreated)
						{
							MyApplication.C_CommonKey.myDGV_CommonKeywords.Invoke(new MyDelegate(() => {
								MyApplication.C_CommonKey.SetDisplayDataCount();
							}));
						}
					}
				}, () => {
					// Runs after the work action. It re-reads the current user's account,
					// refreshes its plan and group nodes, expands the left plan tree and turns off
					// the loading indicator.
					MAccount accountByAccountId = BAccount.GetAccountByAccountId(this.aDbKey, BUser.CurrentUser.AccountID);
					MyApplication.C_Account.NodesPlanUpdate(this.aDbKey, accountByAccountId.Accountuuid, planUUIDs);
					MyApplication.C_Account.NodesGroupUpdate(this.aDbKey, accountByAccountId.Accountuuid, needupdateGrpuuids);
					MyApplication.C_Account.ExpendLeftPlan();
					MyApplication.Loading(false);
				})).ShowDialog(this.Parent);
				// Reached only on the success path, after the progress dialog has closed.
				MyTools.FormClose(this);
			}
		}
	}
}
