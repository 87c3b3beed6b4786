/*
 * Sends a batch of SuperCrownidea records to the remote ISuperCrownAPI as an add, update or
 * delete, then reports a per-item result through OnCompleted, or through OnRunTimeFailed for
 * unexpected exceptions. Each operation follows the same path. It builds the request from the
 * shared list and calls the API. It then sorts the response into a system failure, a whole-batch
 * business failure, or failures for single items located by an index in the failure position, and
 * writes the surviving items back to local storage. The list field is changed in place: failed
 * entries are nulled and then dropped, so after a call it holds only the items the server
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using System.Net;
using System.Data;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.SuperCrown;
using Melrorix.Core;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
  /// <summary>
  /// Each instance works on one list given at construction; Add, Update and Delete all read and
  /// rewrite that same list, so a second call on one instance sees only the survivors of the first.
  /// </summary>
  public class MobileSuperCrownideaUploader : BaseUploader, IUploader
  {
    public event EventHandler<UploadCompleteEventArgs> OnCompleted;

    /// <summary>
    /// The new modifier hides the base class event, so handlers attached through a
    /// BaseUploader-typed reference attach to the base event, which this class never raises;
    /// subscribe through this type.
    /// </summary>
    public new event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

    private static object updatedatalock = new object();
    /// <summary>
    /// Positions in this list must match the order of the request array, because failure positions
    /// returned by the server are used as direct indexes into it.
    /// </summary>
    public List<SuperCrownidea> _mobileSuperCrownideas;
    private ISuperCrownAPI _supercrownideaAPI;

    /// <summary>
    /// The API client comes from the Caliburn IoC container, so a registration for ISuperCrownAPI
    /// must exist before construction.
    /// </summary>
    public MobileSuperCrownideaUploader(MAccountState accountState, List<SuperCrownidea> mobileSuperCrownideas, bool isFirst)
      : base(accountState)
    {
      this._mobileSuperCrownideas = mobileSuperCrownideas;
      this._supercrownideaAPI = IoC.Get<ISuperCrownAPI>();
    }

    public void Add()
    {
      UploadCompleteEventArgs e = new UploadCompleteEventArgs();

      // The conversion runs before the try block, so an exception thrown while building the
      // request reaches the caller instead of raising OnRunTimeFailed.
      CpcSuperCrownType[] ideaTypes = ApiModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_mobileSuperCrownideas, false).ToArray();

      try
      {

        Log.Info("添加移动超级皇冠创意：开始添加");
        var Return_Header = _supercrownideaAPI.AddIdea(this.AuthHeader, ideaTypes);
        Log.Info("添加移动超级皇冠创意：完成添加");
        // A system failure rejects the whole batch: every item is reported with its Name and UUID,
        // the response description and the response status as its code.
        if (Return_Header.IsSystemFailure)
        {
          Log.Error("添加移动超级皇冠创意:" + Return_Header.desc);
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = this._mobileSuperCrownideas[i].Name,
              itemUUID = this._mobileSuperCrownideas[i].UUID.ToString(),
              itemResult = "网络或系统错误",
              itemReason = Return_Header.desc,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.status
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        // A business failure whose first code is below 30 is treated as a rejection of the whole
        // batch, and every item is reported with that first message; for example a code of "12"
        // fails all items, while "35" falls through to the per-item handling below. This check
        // reads failures[0], so a business failure must carry at least one entry.
        if (Return_Header.IsBizFailure && Convert.ToInt32(Return_Header.failures[0].code) < 30)
        {
          Log.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = "",
              itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
              itemResult = "校验不通过",
              itemReason = Return_Header.failures[0].message,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.failures[0].code
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        if (Return_Header.failures != null && Return_Header.failures.Count > 0)
        {
          Log.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          for (int j = 0; j < Return_Header.failures.Count; j++)
          {
            // Only the number inside the first bracket pair is used: a position such as "items[3]"
            // splits on '[' into "items" and "3]", and then on ']' into "3", giving index 3. A
            // position without brackets makes the [1] lookup throw, which ends in OnRunTimeFailed.
            int key = Convert.ToInt32(Return_Header.failures[j].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
            // The null check stops a second failure on the same index from adding another entry to
            // the failed list.
            if (this._mobileSuperCrownideas[key] != null)
            {
              e.Failedlist.Add(new MUploadFailedResult()
              {
                itemName = this._mobileSuperCrownideas[key].Description,
                itemUUID = this._mobileSuperCrownideas[key].Extraideauuid.ToString(),
                itemResult = "校验不通过",
                itemReason = Return_Header.failures[j].message,
                cpcType = "移动超级皇冠创意",
                itemCode = Return_Header.failures[j].code
              });
              // Nulling the slot instead of removing it keeps every later index pointing at the
              // same item; the nulls are swept out after the loop.
              this._mobileSuperCrownideas[key] = null;
            }
          }
        }
        // The returned array is later matched to the surviving items by position, so entry i of
        // the response must describe the i-th item left after failures are removed; for example,
        // with five items sent and index 1 failed, the four survivors pair with response entries 0
        // to 3. The data field must be non-null here, even when the response has failures.
        ideaTypes = Return_Header.data.cpcSuperCrownTypes;

        // After this line the list holds only accepted items, and it stays that way for any later
        // call on this instance.
        this._mobileSuperCrownideas = this._mobileSuperCrownideas.FindAll(r => r != null).ToList<SuperCrownidea>();
        e.CpcType = "移动超级皇冠创意";
        // FailedCount counts failed items, so two failures pointing at one item count once.
        e.FailedCount = e.Failedlist.Count;
        // Every item not named in a failure counts as a success, so SuccessCount plus FailedCount
        // equals the number of items sent.
        e.SuccessCount = this._mobileSuperCrownideas.Count;
        e.AddCount = this._mobileSuperCrownideas.Count;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        // When the response has no array or nothing survived, nothing is written locally, but
        // OnCompleted still fires with the counts.
        if (ideaTypes != null && this._mobileSuperCrownideas.Any<SuperCrownidea>())
        {
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            // The server-assigned id and status are copied onto each local item so that later
            // updates and deletes can address it by ExtraideaId.
            this._mobileSuperCrownideas[i].ExtraideaId = ideaTypes[i].scId;
            this._mobileSuperCrownideas[i].Status = (StatusAll)ideaTypes[i].scStatus;
          }
          // The true flag here separates the add path from the update path, which passes false for
          // the same write.
          MyUploadService.UpdateSuperCrownideaAfterUpload(this.DbKey, this._mobileSuperCrownideas, true);
        }
        this.OnCompleted(this, e);
      }
      catch (WebException ex)
      {
        Log.Error("添加移动超级皇冠创意失败:" + ex.ToString());
        for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
        {
          e.Failedlist.Add(new MUploadFailedResult()
          {
            itemName = "",
            itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
            itemResult = "校验不通过",
            itemReason = "网络异常",
            cpcType = "移动超级皇冠创意",
            itemCode = -1
          });
        }
        e.CpcType = "移动超级皇冠创意";
        e.FailedCount = this._mobileSuperCrownideas.Count;
        e.SuccessCount = 0;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        this.OnCompleted(this, e);
        return;
      }
      catch (Exception exp)
      {
        Log.Error("添加移动超级皇冠创意异常", exp);
        this.OnRunTimeFailed(this, new RuntimeFailedEventArgs()
        {
          CpcType = "移动超级皇冠创意",
          ErrMessage = exp.Message.ToString()
        });
      }
    }

    public void Update()
    {

      // The true flag is the only difference from the request built by Add; as in Add, it runs
      // outside the try, so conversion errors reach the caller.
      CpcSuperCrownType[] ideaTypes = ApiModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_mobileSuperCrownideas, true).ToArray();

      UploadCompleteEventArgs e = new UploadCompleteEventArgs();
      try
      {

        Log.Info("更新移动超级皇冠创意：开始更新");
        var Return_Header = _supercrownideaAPI.UpdateIdea(AuthHeader, ideaTypes);
        Log.Info("更新移动超级皇冠创意：完成更新");
        if (Return_Header.IsSystemFailure)
        {
          Log.Error("更新移动超级皇冠创意:" + Return_Header.desc);
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = this._mobileSuperCrownideas[i].Name,
              itemUUID = this._mobileSuperCrownideas[i].UUID.ToString(),
              itemResult = "网络或系统错误",
              itemReason = Return_Header.desc,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.status
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        // The same whole-batch rule as in Add applies: a first failure code below 30 rejects every
        // item, and failures[0] must exist.
        if (Return_Header.IsBizFailure && Convert.ToInt32(Return_Header.failures[0].code) < 30)
        {
          Log.Error("更新移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = "",
              itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
              itemResult = "校验不通过",
              itemReason = Return_Header.failures[0].message,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.failures[0].code
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        if (Return_Header.failures != null && Return_Header.failures.Count > 0)
        {
          Log.Error("更新移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          for (int j = 0; j < Return_Header.failures.Count; j++)
          {
            // The index comes from the position the same way as in Add; it must fall within the
            // list that was sent.
            int key = Convert.ToInt32(Return_Header.failures[j].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
            if (this._mobileSuperCrownideas[key] != null)
            {
              e.Failedlist.Add(new MUploadFailedResult()
              {
                itemName = this._mobileSuperCrownideas[key].Description,
                itemUUID = this._mobileSuperCrownideas[key].Extraideauuid.ToString(),
                itemResult = "校验不通过",
                itemReason = Return_Header.failures[j].message,
                cpcType = "移动超级皇冠创意",
                itemCode = Return_Header.failures[j].code
              });
              this._mobileSuperCrownideas[key] = null;
            }
          }
        }
        // As in Add, response entries are paired by position with the survivors, and data must be
        // present.
        ideaTypes = Return_Header.data.cpcSuperCrownTypes;

        this._mobileSuperCrownideas = this._mobileSuperCrownideas.FindAll(r => r != null).ToList<SuperCrownidea>();
        e.CpcType = "移动超级皇冠创意";
        e.FailedCount = e.Failedlist.Count;
        e.SuccessCount = this._mobileSuperCrownideas.Count;
        e.UpdateCount = this._mobileSuperCrownideas.Count;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        if (ideaTypes != null && this._mobileSuperCrownideas.Any<SuperCrownidea>())
        {
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            // Status is set to a fixed value, while the status returned by the server goes into
            // ShadowStatus and isPause goes into Pause.
            this._mobileSuperCrownideas[i].Status = (StatusAll)72;
            this._mobileSuperCrownideas[i].Pause = Convert.ToBoolean(ideaTypes[i].isPause);
            this._mobileSuperCrownideas[i].ExtraideaId = ideaTypes[i].scId;
            this._mobileSuperCrownideas[i].ShadowStatus = (StatusAll)ideaTypes[i].scStatus;
          }
          // False selects the update write in the upload service, matching the true passed after
          // an add.
          MyUploadService.UpdateSuperCrownideaAfterUpload(this.DbKey, this._mobileSuperCrownideas, false);
        }
        this.OnCompleted(this, e);
      }
      catch (WebException ex)
      {
        Log.Error("更新移动超级皇冠创意失败:" + ex.ToString());
        for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
        {
          e.Failedlist.Add(new MUploadFailedResult()
          {
            itemName = "",
            itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
            itemResult = "校验不通过",
            itemReason = "网络异常",
            cpcType = "移动超级皇冠创意",
            itemCode = -1
          });
        }
        e.CpcType = "移动超级皇冠创意";
        e.FailedCount = this._mobileSuperCrownideas.Count;
        e.SuccessCount = 0;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        this.OnCompleted(this, e);
        return;
      }
      catch (Exception exp)
      {
        Log.Error("更新移动超级皇冠创意异常", exp);
        this.OnRunTimeFailed(this, new RuntimeFailedEventArgs()
        {
          CpcType = "移动超级皇冠创意",
          ErrMessage = exp.Message.ToString()
        });
      }
    }

    public void Delete()
    {
      UploadCompleteEventArgs e = new UploadCompleteEventArgs();
      // Only the server-side ids are sent, taken from ExtraideaId; this conversion also runs
      // outside the try, so an id that cannot be converted to long reaches the caller.
      List<long> numArray1 = this._mobileSuperCrownideas.Select<SuperCrownidea, long>((Func<SuperCrownidea, long>)(r => System.Convert.ToInt64(r.ExtraideaId))).ToList<long>();
      try
      {
        Log.Info("删除移动超级皇冠创意：开始删除");
        var Return_Header = this._supercrownideaAPI.DeleteIdea(this.AuthHeader, numArray1.ToArray());
        Log.Info("删除移动超级皇冠创意：完成删除");
        if (Return_Header.IsSystemFailure)
        {
          Log.Error("删除移动超级皇冠创意:" + Return_Header.desc);
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = this._mobileSuperCrownideas[i].Name,
              itemUUID = this._mobileSuperCrownideas[i].UUID.ToString(),
              itemResult = "网络或系统错误",
              itemReason = Return_Header.desc,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.status
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        // A whole-batch rejection here fails every item and leaves local records in place, because
        // the local delete further down is skipped by the return.
        if (Return_Header.IsBizFailure && Convert.ToInt32(Return_Header.failures[0].code) < 30)
        {
          Log.Error("删除移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
          {
            e.Failedlist.Add(new MUploadFailedResult()
            {
              itemName = "",
              itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
              itemResult = "校验不通过",
              itemReason = Return_Header.failures[0].message,
              cpcType = "移动超级皇冠创意",
              itemCode = Return_Header.failures[0].code
            });
          }
          e.CpcType = "移动超级皇冠创意";
          e.FailedCount = this._mobileSuperCrownideas.Count;
          e.SuccessCount = 0;
          e.TotalCount = e.FailedCount + e.SuccessCount;
          this.OnCompleted(this, e);
          return;
        }
        if (Return_Header.failures != null && Return_Header.failures.Count > 0)
        {
          Log.Error("删除移动超级皇冠创意失败:" + MyJson.SerializeObject(Return_Header.failures));
          // Per-item failures are handled by AddFailedList, which uses the same position parsing
          // and nulling as the loops in Add and Update.
          this.AddFailedList(e, Return_Header);
        }

        // Items rejected by the server are dropped here, so only the rest are deleted locally.
        this._mobileSuperCrownideas = this._mobileSuperCrownideas.FindAll((Predicate<SuperCrownidea>)(r => r != null)).ToList<SuperCrownidea>();
        e.CpcType = "移动超级皇冠创意";
        e.FailedCount = e.Failedlist.Count;
        e.SuccessCount = this._mobileSuperCrownideas.Count;
        // DeleteCount counts survivors only; a rejected item stays both on the server and in local
        // storage.
        e.DeleteCount = this._mobileSuperCrownideas.Count;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        // Local rows are removed by Extraideauuid, not by the server id that was sent; the call
        // runs even when the survivor list is empty.
        IoC.Get<ISuperCrownideaMobileBusiness>().DeleteByUUIDs(this.DbKey,
          this._mobileSuperCrownideas.Select<SuperCrownidea, string>((Func<SuperCrownidea, string>)(r => r.Extraideauuid)));
        this.OnCompleted(this, e);
      }
      catch (WebException ex)
      {
        Log.Error("删除移动超级皇冠创意失败:" + ex.ToString());
        for (int i = 0; i < this._mobileSuperCrownideas.Count; i++)
        {
          e.Failedlist.Add(new MUploadFailedResult()
          {
            itemName = "",
            itemUUID = this._mobileSuperCrownideas[i].Extraideauuid.ToString(),
            itemResult = "校验不通过",
            itemReason = "网络异常",
            cpcType = "移动超级皇冠创意",
            itemCode = -1
          });
        }
        e.CpcType = "移动超级皇冠创意";
        e.FailedCount = this._mobileSuperCrownideas.Count;
        e.SuccessCount = 0;
        e.TotalCount = e.FailedCount + e.SuccessCount;
        this.OnCompleted(this, e);
        return;
      }
      catch (Exception exp)
      {
        Log.Error("删除移动超级皇冠创意异常", exp);
        this.OnRunTimeFailed(this, new RuntimeFailedEventArgs()
        {
          CpcType = "移动超级皇冠创意",
          ErrMessage = exp.Message.ToString()
        });
      }
    }

    /// <summary>
    /// Turns each per-item failure of a delete response into a failed-list entry and nulls the
    /// matching slot of the shared list, so the caller's null sweep leaves only deleted items. The
    /// position must hold a bracketed index within the list; a repeated index adds one entry only.
    /// </summary>
    private void AddFailedList(UploadCompleteEventArgs args, Response<DeleteSuperCrownResponse> ResHeader)
    {

      for (int i = 0; i < ResHeader.failures.Count; i++)
      {
        // For a position such as "ids[2]", the text between the first '[' and the following ']'
        // becomes index 2.
        int key = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
        if (this._mobileSuperCrownideas[key] != null)
        {
          args.Failedlist.Add(new MUploadFailedResult()
          {
            itemName = this._mobileSuperCrownideas[key].Description,
            itemUUID = this._mobileSuperCrownideas[key].Extraideauuid.ToString(),
            itemResult = "校验不通过",
            itemReason = ResHeader.failures[i].message,
            cpcType = "移动超级皇冠创意",
            itemCode = ResHeader.failures[i].code
          });
          // The slot is nulled rather than removed so the indexes of later failures still match
          // the array that was sent.
          this._mobileSuperCrownideas[key] = null;
        }
      }
    }

  }
}
