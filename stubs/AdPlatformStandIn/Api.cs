// Part of the ad platform stand-in (not the real service): the operations of the API host, by
// "<service>/<op>" as the JSON API names them (/api/v2/<service>/<op>); the SOAP services call the same table.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    public class Call
    {
        public Caller Caller;
        public JObject Body;
        public string Host;

        public JObject Account { get { return Caller.NeedAccount(); } }
    }

    public class Api
    {
        private readonly Store store;
        private readonly Dictionary<string, Func<Call, JObject>> ops = new Dictionary<string, Func<Call, JObject>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Ops whose JSON data is the array held in this property rather than an object.</summary>
        private readonly Dictionary<string, string> arrayData = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Api(Store store)
        {
            this.store = store;
            Account();
            Materials();
            SplitDownload();
            Others();
        }

        public JObject Invoke(string host, string op, JObject header, JObject body)
        {
            Func<Call, JObject> handler;
            if (!ops.TryGetValue(op, out handler)) throw new Fault(3, "系统错误: " + op);
            return handler(new Call { Caller = store.Authenticate(header), Body = body ?? new JObject(), Host = host });
        }

        /// <summary>{"header":..,"body":..} in, {"status","desc","failures","data"} out.</summary>
        public string HandleJson(string host, string op, string text)
        {
            var request = string.IsNullOrEmpty(text) ? new JObject() : JObject.Parse(text);
            var reply = new JObject();
            try
            {
                // ServiceInputStyle sends a list as the whole body.
                var body = request["body"] is JArray ? new JObject { ["list"] = request["body"] } : request["body"] as JObject;
                JToken data = Invoke(host, op, request["header"] as JObject, body);
                string field;
                if (arrayData.TryGetValue(op, out field)) data = data[field];
                reply["status"] = 0;
                reply["desc"] = "success";
                reply["failures"] = new JArray();
                reply["data"] = data;
            }
            catch (Fault f)
            {
                reply["status"] = 2;
                reply["desc"] = f.Message;
                reply["failures"] = new JArray(Failure(f));
                reply["data"] = null;
            }
            return reply.ToString(Formatting.None);
        }

        public static JObject Failure(Fault f)
        {
            return new JObject { ["code"] = f.Code, ["message"] = f.Message, ["position"] = "", ["content"] = "" };
        }

        public static List<long> Ids(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return new List<long>();
            if (token is JArray) return token.Select(t => (long)t).ToList();
            return new List<long> { (long)token };
        }

        public static List<JObject> Objects(JToken token)
        {
            if (token is JArray) return token.OfType<JObject>().ToList();
            return token is JObject ? new List<JObject> { (JObject)token } : new List<JObject>();
        }

        private void R(string op, Func<Call, JObject> handler)
        {
            ops[op] = handler;
        }

        private static JObject Out(JToken value, params string[] names)
        {
            var result = new JObject();
            foreach (string name in names) result[name] = value.DeepClone();
            return result;
        }

        private static bool Temp(Call c)
        {
            return ((int?)c.Body["getTemp"] ?? 0) == 1;
        }

        /// <summary>add/update/delete/get-by-id of one kind.</summary>
        private void Crud(string service, Kind kind, string add, string update, string delete, string listField, string idsField, string byId, params string[] byIdOut)
        {
            R(service + "/" + add, c => Out(new JArray(Objects(c.Body[listField]).Select(i => store.Add(c.Account, kind, i))), listField));
            R(service + "/" + update, c => Out(new JArray(Objects(c.Body[listField]).Select(i => store.Update(c.Account, kind, i))), listField));
            R(service + "/" + delete, c => new JObject { ["response"] = store.Delete(c.Account, kind, Ids(c.Body[idsField])).ToString() });
            R(service + "/" + byId, c =>
            {
                var ids = new HashSet<long>(Ids(c.Body[idsField]));
                return Out(new JArray(Temp(c) ? new JObject[0] : store.Items(c.Account, kind).Where(i => ids.Contains((long)i[kind.IdField]))), byIdOut);
            });
        }

        /// <summary>Gives each material of an op's reply a field, made from the material's fields (a field it lacks is none).</summary>
        private void With(string op, string field, Func<JObject, JToken> value)
        {
            var get = ops[op];
            R(op, c =>
            {
                var result = get(c);
                foreach (var item in result.Properties().SelectMany(p => Objects(p.Value))) item[field] = value(item);
                return result;
            });
        }

        /// <summary>Keeps the pictures that the ops' materials send as bytes (picBytes, anywhere in them) and names each by its CDN-like URL (picUploadUrl) instead.</summary>
        private void KeepPictures(params string[] names)
        {
            foreach (string op in names)
            {
                var save = ops[op];
                R(op, c =>
                {
                    foreach (var pic in c.Body.Descendants().OfType<JObject>().Where(o => o["picBytes"]?.Type == JTokenType.String).ToList())
                    {
                        if (((string)pic["picBytes"]).Length > 0) pic["picUploadUrl"] = store.SavePicture(c.Host, Convert.FromBase64String((string)pic["picBytes"]));
                        pic.Remove("picBytes");
                    }
                    return save(c);
                });
            }
        }

        /// <summary>An opt list of {key, value} from key, value, key, value...</summary>
        private static JArray Map(params object[] pairs)
        {
            return new JArray(Enumerable.Range(0, pairs.Length / 2).Select(i => new JObject { ["key"] = (string)pairs[2 * i], ["value"] = JToken.FromObject(pairs[2 * i + 1]) }));
        }

        /// <summary>Materials grouped under their parents: [{parentField: id, listField: [...]}, ...].</summary>
        private void ByParent(string op, Kind kind, string parentIdsField, string outField, string listField, bool idsOnly)
        {
            R(op, c =>
            {
                var parents = c.Body[parentIdsField] == null
                    ? store.Items(c.Account, kind.Parent).Select(p => (long)p[kind.Parent.IdField]).ToList()
                    : Ids(c.Body[parentIdsField]);
                var result = new JArray();
                foreach (long parent in parents)
                {
                    var items = Temp(c) ? new JObject[0] : store.Items(c.Account, kind).Where(i => (long)i[kind.ParentField] == parent).ToArray();
                    result.Add(new JObject { [kind.ParentField] = parent, [listField] = idsOnly ? new JArray(items.Select(i => i[kind.IdField])) : new JArray(items) });
                }
                return Out(result, outField);
            });
        }

        private void Account()
        {
            R("account/getAccountInfo", c => Out(AccountInfo(c.Account), "accountInfoType"));
            R("account/updateAccountInfo", c =>
            {
                var sent = c.Body["accountInfoType"] as JObject ?? new JObject();
                foreach (string field in new[] { "budget", "regions", "excludeIps", "domains", "budgetOfflineTime" })
                {
                    if (sent[field] != null && sent[field].Type != JTokenType.Null) c.Account[field] = sent[field].DeepClone();
                }
                return Out(AccountInfo(c.Account), "accountInfoType");
            });
            foreach (string op in new[] { "getChangedCampaignId", "getChangedAdgroupId", "getChangedItemId", "getChangedId" })
            {
                R("account/" + op, c => new JObject { ["endTime"] = DateTime.Now });
            }
            Func<Call, JObject> page = c =>
            {
                if (c.Caller.Agent == null) throw new Fault(2, "用户操作没权限");
                int size = (int?)c.Body["pageSize"] ?? 200, no = (int?)c.Body["pageNo"] ?? 0;
                var names = c.Caller.Agent["accounts"].Values<string>().ToList();
                var accounts = store.Accounts.Where(a => names.Contains((string)a["username"])).ToList();
                return new JObject
                {
                    ["accountTypeVos"] = new JArray(accounts.Skip(no * size).Take(size).Select(a => new JObject { ["username"] = a["username"], ["company"] = a["company"], ["updateDateTime"] = DateTime.Now })),
                    ["totalCount"] = accounts.Count,
                    ["pageSize"] = size,
                    ["pageNo"] = no
                };
            };
            R("admin/getAccountsByAgent", page);
            R("admin/getAccountsByAdmin", page);
        }

        public static JObject AccountInfo(JObject account)
        {
            var info = new JObject();
            foreach (string field in new[] { "accountid", "balance", "totalCost", "totalPay", "budget", "type", "regions", "excludeIps", "domains", "budgetOfflineTime", "accountLevel" })
            {
                if (account[field] != null) info[field] = account[field].DeepClone();
            }
            return info;
        }

        private void Materials()
        {
            Crud("cpcplan", Store.Plan, "addCpcPlan", "updateCpcPlan", "deleteCpcPlan", "cpcPlanTypes", "cpcPlanIds", "getCpcPlanByCpcPlanId", "cpcPlanTypes");
            R("cpcplan/getAllCpcPlan", c => Out(new JArray(store.Items(c.Account, Store.Plan)), "cpcPlanTypes"));
            R("cpcplan/getAllCpcPlanId", c => Out(new JArray(store.Items(c.Account, Store.Plan).Select(p => p["cpcPlanId"])), "cpcPlanIds"));

            // One all-zero slot is the schedule of a plan with no paused hours (the client sends it for an empty schedule).
            foreach (string op in new[] { "cpcplan/addCpcPlan", "cpcplan/updateCpcPlan" })
            {
                var save = ops[op];
                R(op, c =>
                {
                    foreach (var plan in Objects(c.Body["cpcPlanTypes"]).Where(p => Objects(p["schedule"]).Count == 1 && Objects(p["schedule"])[0].Properties().All(h => (long)h.Value == 0)))
                    {
                        plan["schedule"] = new JArray();
                    }
                    return save(c);
                });
            }

            Crud("cpcgrp", Store.Group, "addCpcGrp", "updateCpcGrp", "deleteCpcGrp", "cpcGrpTypes", "cpcGrpIds", "getCpcGrpByCpcGrpId", "cpcGrpType", "cpcGrpTypes");
            ByParent("cpcgrp/getCpcGrpByCpcPlanId", Store.Group, "cpcPlanIds", "cpcPlanGrp", "cpcGrpTypes", false);
            ByParent("cpcgrp/getCpcGrpIdByCpcPlanId", Store.Group, "cpcPlanIds", "cpcPlanGrpId", "cpcGrpIds", true);
            ByParent("cpcgrp/getAllCpcGrpId", Store.Group, "cpcPlanIds", "cpcPlanGrpId", "cpcGrpIds", true);

            Crud("cpc", Store.Keyword, "addCpc", "updateCpc", "deleteCpc", "cpcTypes", "cpcIds", "getCpcByCpcId", "cpcType", "cpcTypes");
            // The review details that the quality sync reads from opt, as the download file gives them.
            With("cpc/getCpcByCpcId", "opt", k => new JObject { ["optString"] = Map("cpcNotFill", k["cpcNotFill"] ?? false, "offlineReason", k["offlineReason"] ?? "", "cpcNotFillReason", k["cpcNotFillReason"] ?? "", "refuseReason", k["refuseReason"] ?? ""), ["optDouble"] = Map("CpcMobileQuality", k["cpcQuality"] ?? 0) });
            ByParent("cpc/getCpcByCpcGrpId", Store.Keyword, "cpcGrpIds", "cpcGrpCpcs", "cpcTypes", false);
            ByParent("cpc/getCpcIdByCpcGrpId", Store.Keyword, "cpcGrpIds", "cpcGrpCpcId", "cpcIds", true);

            Crud("cpcidea", Store.Idea, "addCpcIdea", "updateCpcIdea", "deleteCpcIdea", "cpcIdeaTypes", "cpcIdeaIds", "getCpcIdeaByCpcIdeaId", "cpcIdeaTypes");
            // A change of an idea's text goes to review (审核中): it is held as the idea's review copy ("modi"), which getTemp=1
            // gives and a delete with temp=1 drops; the idea keeps its text meanwhile.
            string[] texts = { "title", "description1", "description2", "visitUrl", "showUrl", "mobileVisitUrl", "mobileShowUrl" };
            R("cpcidea/updateCpcIdea", c => Out(new JArray(Objects(c.Body["cpcIdeaTypes"]).Select(i =>
            {
                var idea = store.Update(c.Account, Store.Idea, new JObject(i.Properties().Where(p => !texts.Contains(p.Name))));
                var sent = i.Properties().Where(p => texts.Contains(p.Name) && p.Value.Type != JTokenType.Null && (string)p.Value != (string)idea[p.Name]).ToList();
                if (sent.Count == 0) return idea;
                var modi = (JObject)(idea["modi"] ?? idea).DeepClone();
                modi.Remove("modi");
                foreach (var p in sent) modi[p.Name] = p.Value;
                modi["status"] = 37;
                idea["modi"] = modi;
                return modi;
            })), "cpcIdeaTypes"));
            var ideasById = ops["cpcidea/getCpcIdeaByCpcIdeaId"];
            R("cpcidea/getCpcIdeaByCpcIdeaId", c => !Temp(c) ? ideasById(c)
                : Out(new JArray(Ids(c.Body["cpcIdeaIds"]).Select(id => store.Find(c.Account, Store.Idea, id)?["modi"]).OfType<JObject>()), "cpcIdeaTypes"));
            var deleteIdeas = ops["cpcidea/deleteCpcIdea"];
            R("cpcidea/deleteCpcIdea", c => ((int?)c.Body["temp"] ?? 0) != 1 ? deleteIdeas(c)
                : new JObject { ["response"] = Ids(c.Body["cpcIdeaIds"]).Count(id => store.Find(c.Account, Store.Idea, id)?.Remove("modi") == true).ToString() });
            R("cpcidea/getCpcIdeaByCpcGrpId", c =>
            {
                var groups = new HashSet<long>(Ids(c.Body["cpcGrpIds"]));
                return Out(new JArray(Temp(c) ? new JObject[0] : store.Items(c.Account, Store.Idea).Where(i => groups.Contains((long)i["cpcGrpId"]))), "cpcIdeaTypes");
            });
            ByParent("cpcidea/getCpcIdeaIdByCpcGrpId", Store.Idea, "cpcGrpIds", "cpcGrpIdeaId", "cpcIdeaIds", true);

            Crud("cpcextraidea", Store.ExtraIdea, "addExtraIdea", "updateExtraIdea", "deleteExtraIdea", "extraIdeas", "exIdeaIds", "getExtraIdeaByExIdeaId", "cpcExIdeaType", "cpcExIdeaTypes");
            With("cpcextraidea/getExtraIdeaByExIdeaId", "opt", e => new JObject { ["optInt"] = Map("status", e["status"]), ["optString"] = Map("subChainRefuseReason", e["subChainRefuseReason"] ?? "", "picRefuseReason", e["picRefuseReason"] ?? "") });
            arrayData["cpcextraidea/addExtraIdea"] = "extraIdeas";
            arrayData["cpcextraidea/updateExtraIdea"] = "extraIdeas";
            ByParent("cpcextraidea/getExtraIdeaByCpcGrpId", Store.ExtraIdea, "cpcGrpIds", "cpcGrpExIdeaType", "cpcExIdeaTypes", false);

            Crud("crowncommonkey", Store.CrownCommonKey, "addCrownCommonKey", "updateCrownCommonKey", "deleteCrownCommonKey", "crownCommonKeyList", "crownCommonKeyIds", "getCrownCommonKeyById", "crownCommonKeyList");
            ByParent("crowncommonkey/getCrownCommonKeyByGrpId", Store.CrownCommonKey, "cpcGrpIds", "grpCrownCommonKeyType", "crownCommonKeyList", false);

            Crud("crownlist", Store.CrownList, "addCrownList", "updateCrownList", "deleteCrownList", "crownListList", "crownListIds", "getCrownListById", "crownListList");
            ByParent("crownlist/getCrownListByGrpId", Store.CrownList, "cpcGrpIds", "grpCrownListType", "crownListList", false);

            Crud("supercrown", Store.SuperCrown, "addSuperCrown", "updateSuperCrown", "deleteSuperCrown", "cpcSuperCrownTypes", "superCrownIds", "getSuperCrownByScId", "cpcSuperCrownType", "cpcSuperCrownTypes");
            ByParent("supercrown/getSuperCrownByCpcGrpId", Store.SuperCrown, "cpcGrpIds", "cpcGrpSuperCrowns", "cpcSuperCrownTypes", false);
            // A super crown's status and refusal, as the client reads them (scStatus, scRefuseReason).
            With("supercrown/getSuperCrownByScId", "scStatus", sc => sc["status"]);
            With("supercrown/getSuperCrownByScId", "scRefuseReason", sc => sc["refuseReason"]);

            KeepPictures("crowncommonkey/addCrownCommonKey", "crowncommonkey/updateCrownCommonKey", "supercrown/addSuperCrown", "supercrown/updateSuperCrown");

            Crud("supercrownkey", Store.SuperCrownKey, "addSuperCrownKey", "updateSuperCrownKey", "deleteSuperCrownKey", "cpcSuperCrownKeyTypes", "cpcIds", "getSuperCrownKeysById", "cpcSuperCrownKeyType", "cpcSuperCrownKeyTypes");
            // Recommended super crown keys: the account's own keywords.
            R("supercrownkey/getRecomKeysByAccountId", c => Out(new JArray(store.Items(c.Account, Store.Keyword).Select(k => new JObject
            {
                ["accountId"] = c.Account["accountid"], ["cpcId"] = k["cpcId"], ["cpc"] = k["cpc"], ["cpcGrpId"] = k["cpcGrpId"],
                ["cpcPlanId"] = store.PlanIdOf(c.Account, Store.Keyword, k), ["deviceType"] = c.Body["deviceType"]
            })), "cpcSuperCrownKeyType", "cpcSuperCrownKeyTypes"));
        }

        private void SplitDownload()
        {
            Func<Call, JObject> fileId = c =>
            {
                var request = c.Body["cpcPlanIds"] != null || c.Body["opt"] != null ? c.Body : c.Body.Properties().Select(p => p.Value).OfType<JObject>().FirstOrDefault() ?? c.Body;
                string downloadType = Objects(request["opt"]?["optString"]).Where(o => (string)o["key"] == "downloadType").Select(o => (string)o["value"]).FirstOrDefault() ?? "";
                string id = Guid.NewGuid().ToString("N");
                // getChangedAccountFileId sends startTime: the files carry what changed after it.
                DateTime? since = (request["startTime"]?.Type ?? JTokenType.Null) == JTokenType.Null ? (DateTime?)null : (DateTime)request["startTime"];
                store.Files[id] = AccountFiles.Build(store, c.Account, Ids(request["cpcPlanIds"]), downloadType, id, since);
                return new JObject { ["accountFileId"] = id };
            };
            R("accountsplitdownload/getAccountFileId", fileId);
            R("accountsplitdownload/getChangedAccountFileId", fileId);
            // [changed after startTime (deleted ones too), all] of each level asked for.
            R("accountsplitdownload/getChangedScale", c =>
            {
                var plans = Ids(c.Body["cpcPlanIds"]);
                var since = (DateTime)c.Body["startTime"];
                var scale = new JObject { ["isSupport"] = true, ["lastChangeTime"] = DateTime.Now };
                foreach (var level in new[] { Tuple.Create("Plan", Store.Plan), Tuple.Create("Group", Store.Group), Tuple.Create("Cpc", Store.Keyword), Tuple.Create("Idea", Store.Idea) })
                {
                    if ((bool?)c.Body["query" + level.Item1 + "ChangedScale"] != true) continue;
                    int all = store.Items(c.Account, level.Item2).Count(i => plans.Count == 0 || plans.Contains(store.PlanIdOf(c.Account, level.Item2, i)));
                    scale[level.Item1.ToLower() + "ChangedScale"] = new JArray(store.ChangedSince(c.Account, level.Item2, since, plans).Count, all);
                }
                return scale;
            });
            R("accountsplitdownload/getWaitingCount", c => new JObject { ["waitingCount"] = 0 });
            R("accountsplitdownload/getMaterialCount", c => new JObject
            {
                ["materialCount"] = AccountFiles.Count(store, c.Account, Ids(c.Body["cpcPlanIds"]), (string)c.Body["downloadType"] ?? "").ToString(Formatting.None)
            });
            R("accountsplitdownload/getAccountSplitFileStatus", c =>
            {
                string id = (string)c.Body["accountFileId"];
                Dictionary<string, byte[]> task;
                if (id == null || !store.Files.TryGetValue(id, out task)) throw new Fault(53, "整账户下载fileId无效");
                var list = new JArray(task.Keys.GroupBy(name => name.Split('_')[1]).Select(g => new JObject
                {
                    ["type"] = int.Parse(g.Key), ["status"] = 1,
                    ["fid"] = new JArray(g.Select(name => c.Host + "/files?fileId=" + id + "&fid=" + name))
                }));
                return new JObject { ["isGenerated"] = 1, ["accountFilePath"] = new JObject { ["materialList"] = list }.ToString(Formatting.None) };
            });
            R("accountsplitdownload/cancelTask", c => new JObject { ["isCanceled"] = store.Files.Remove((string)c.Body["accountFileId"] ?? "") });
            R("accountsplitdownload/getCurrentTime", c => new JObject { ["currentTime"] = DateTime.Now });
        }

        private void Others()
        {
            R("keywordrecommend/getKRBySeedWords", c =>
            {
                var seeds = c.Body["seedWords"] is JArray ? c.Body["seedWords"].Values<string>().ToList() : new List<string> { (string)c.Body["seedWords"] ?? "" };
                var words = Words(c.Account, c.Body["filterType"]);
                return Out(new JArray(seeds.Select(seed => new JObject { ["seedWord"] = seed, ["krResultTypes"] = new JArray(words.Where(w => ((string)w["word"]).Contains(seed))) })), "seedWordKRResultType", "seedWordKRResultTypes");
            });
            R("keywordrecommend/getKRCustom", c => Out(new JArray(Words(c.Account, c.Body["filterType"]).Where(w => w["cpcGrpName"] != null)), "kRResultType", "krResultTypes"));
            R("keywordrecommend/getKRFileId", c => new JObject { ["string1"] = "kr" + store.NewId() });
            R("keywordrecommend/getKRFileStatus", c => new JObject { ["isGenerated"] = 1 });
            R("keywordrecommend/getKRFilePath", c => new JObject { ["krFilePath"] = c.Host + "/files?fileId=" + (string)c.Body["krFileId"] + "&fid=kr.zip" });

            Func<Call, JObject> preview = c =>
            {
                string key = (string)c.Body["adQueryRequest"]?["adKey"] ?? (string)c.Body["adKey"] ?? "";
                // The ads of the groups whose keywords match the query, and ideas that name it.
                var groups = new HashSet<long>(store.Items(c.Account, Store.Keyword).Where(k => key.Length > 0 && (((string)k["cpc"]).Contains(key) || key.Contains((string)k["cpc"]))).Select(k => (long)k["cpcGrpId"]));
                var ideas = store.Items(c.Account, Store.Idea).Where(i => groups.Contains((long)i["cpcGrpId"]) || ((string)i["title"] ?? "").Contains(key) || ((string)i["description1"] ?? "").Contains(key));
                string html = "<html><body><h3>" + System.Net.WebUtility.HtmlEncode(key) + "</h3>" + string.Concat(ideas.Select(i =>
                    "<div><b>" + System.Net.WebUtility.HtmlEncode((string)i["title"]) + "</b><br/>" + System.Net.WebUtility.HtmlEncode((string)i["description1"]) + "<br/><i>" + System.Net.WebUtility.HtmlEncode((string)i["showUrl"]) + "</i></div>")) + "</body></html>";
                return Out(html, "pagePreviewContent", "return");
            };
            R("pagepreview/getPagePreview", preview);
            R("pagepreview/getMobilePagePreview", preview);

            R("redirect/getUserRedirectInfo", c => Out(c.Host + "/redirect?account=" + (string)c.Account["accountid"] + "&type=" + (string)c.Body["redirectType"] + "&path=" + Uri.EscapeDataString((string)c.Body["redirectPath"] ?? ""), "redirectInfoType", "return"));
            R("redirect/getAgentRedirectInfo", c => Out(c.Host + "/redirect?agent=" + (string)c.Caller.Agent?["name"] + "&type=" + (string)c.Body["redirectType"], "redirectInfoType", "return"));

            R("report/getReportId", c =>
            {
                string id = "report" + store.NewId();
                store.Files[id] = new Dictionary<string, byte[]> { { "report.gz", AccountFiles.Report(store, c.Account, c.Body["reportRequestType"] as JObject ?? c.Body) } };
                return new JObject { ["reportId"] = id };
            });
            R("report/getReportState", c => new JObject { ["isGenerated"] = store.Files.ContainsKey((string)c.Body["reportId"] ?? "") ? 1 : 0, ["isExist"] = true });
            R("report/getReportPath", c => new JObject { ["reportPath"] = c.Host + "/files?fileId=" + (string)c.Body["reportId"] + "&fid=report.gz" });

            // Batch upload (BatchService): the file is kept as the task's result file.
            R("batch/uploadFile", c =>
            {
                long task = store.NewId();
                store.Files["batch" + task] = new Dictionary<string, byte[]> { { "result.zip", Convert.FromBase64String((string)c.Body["file"] ?? "") } };
                return new JObject { ["taskId"] = task, ["isSync"] = false };
            });
            R("batch/queryTaskStatus", c => new JObject { ["status"] = store.Files.ContainsKey("batch" + (string)c.Body["taskId"]) ? 1 : 2, ["isFinish"] = true });
            R("batch/getDownloadFilePath", c => new JObject { ["filePath"] = c.Host + "/files?fileId=batch" + (string)c.Body["taskId"] + "&fid=result.zip" });

            R("colortag/getUserColorTagInfo", c => Out(store.Data["colorTags"] ?? new JArray(), "colorTagType"));
            // Material styles and the CDN: the body and the data are lists.
            R("materialstyle/add", c => Out(new JArray(Objects(c.Body["list"]).Select(m => store.Add(c.Account, Store.MaterialStyle, m))), "list"));
            R("materialstyle/update", c => Out(new JArray(Objects(c.Body["list"]).Select(m => store.Update(c.Account, Store.MaterialStyle, m))), "list"));
            R("materialstyle/delete", c => Out(new JArray(Ids(c.Body["list"]).Where(id => store.Delete(c.Account, Store.MaterialStyle, new[] { id }) > 0)), "list"));
            // A style's review copy is held as its "modi".
            R("materialstyle/deleteShadow", c => Out(new JArray(Ids(c.Body["list"]).Where(id => store.Find(c.Account, Store.MaterialStyle, id)?.Remove("modi") == true)), "list"));
            R("upload/uploadCdn", c => Out(new JArray((c.Body["picbytes"] ?? new JArray()).Select(b =>
            {
                string url = store.SavePicture(c.Host, Convert.FromBase64String((string)b));
                return new JObject { ["picUrl"] = url, ["smallPicUrl"] = url, ["errmsg"] = "" };
            })), "list"));
            R("upload/showCdnImage", c =>
            {
                string url = (string)c.Body["imageUrl"] ?? "";
                byte[] pic;
                if (!store.Pictures.TryGetValue(url.Substring(url.LastIndexOf('/') + 1), out pic)) throw new Fault(4, "参数为空");
                return new JObject { ["picbytes"] = Convert.ToBase64String(pic) };
            });
            foreach (string op in new[] { "materialstyle/add", "materialstyle/update", "materialstyle/delete", "materialstyle/deleteShadow", "upload/uploadCdn", "pageguide/query" })
            {
                arrayData[op] = "list";
            }
            // Page guides: each is shown until the account confirms it.
            R("pageguide/query", c => Out(new JArray((store.Data["pageGuides"] ?? new JArray()).Values<string>()
                .Where(g => !(c.Account["confirmedGuides"] ?? new JArray()).Values<string>().Contains(g)).Select(g => new JObject { ["name"] = g })), "list"));
            R("pageguide/confirm", c =>
            {
                var confirmed = c.Account["confirmedGuides"] as JArray ?? new JArray();
                foreach (var type in c.Body["types"] ?? new JArray()) confirmed.Add(type);
                c.Account["confirmedGuides"] = confirmed;
                return new JObject();
            });

            InputStyles();
        }

        /// <summary>The back office page a redirect URL opens: the account (or the agent's accounts) as held now.</summary>
        public string BackOffice(string accountId, string agentName)
        {
            Func<object, string> h = o => System.Net.WebUtility.HtmlEncode(Convert.ToString(o));
            var account = store.FindAccount(accountId ?? "");
            var agent = store.Agents.FirstOrDefault(a => (string)a["name"] == agentName);
            string body = account != null
                ? "<h3>" + h(account["company"]) + " (" + h(account["username"]) + ")</h3><p>余额 " + h(account["balance"]) + " 预算 " + h(account["budget"]) + "</p><ul>"
                  + string.Concat(store.Items(account, Store.Plan).Select(p => "<li>" + h(p["cpcPlanName"]) + " 预算 " + h(p["budget"]) + ((bool?)p["pause"] == true ? " 暂停" : "") + "</li>")) + "</ul>"
                : agent != null ? "<h3>" + h(agent["company"]) + "</h3><ul>" + string.Concat(agent["accounts"].Values<string>().Select(n => "<li>" + h(n) + "</li>")) + "</ul>" : "";
            return "<html><head><meta charset=\"utf-8\"/></head><body>" + body + "</body></html>";
        }

        /// <summary>
        /// Keyword ideas: the research words of the data file and the account's own keywords, holding one of the filter's
        /// inclusiveWords (when it has any) and none of its exclusiveWords.
        /// </summary>
        private List<JObject> Words(JObject account, JToken filter)
        {
            var include = (filter?["inclusiveWords"] as JArray ?? new JArray()).Values<string>().ToList();
            var exclude = (filter?["exclusiveWords"] as JArray ?? new JArray()).Values<string>().ToList();
            var words = store.Data["krWords"].Select(w => new JObject { ["word"] = w["word"], ["broadPV"] = w["broadPV"], ["competition"] = w["competition"], ["flags"] = new JArray() }).ToList();
            foreach (var k in store.Items(account, Store.Keyword))
            {
                var group = store.Find(account, Store.Group, (long)k["cpcGrpId"]);
                var plan = group == null ? null : store.Find(account, Store.Plan, (long)group["cpcPlanId"]);
                words.Add(new JObject { ["word"] = k["cpc"], ["broadPV"] = 0, ["competition"] = 0, ["flags"] = new JArray(), ["cpcGrpName"] = group?["cpcGrpName"], ["cpcPlanName"] = plan?["cpcPlanName"] });
            }
            return words.Where(w => (include.Count == 0 || include.Any(((string)w["word"]).Contains)) && !exclude.Any(((string)w["word"]).Contains)).ToList();
        }

        /// <summary>The input style calls of ServiceInputStyle (/api/v2/inputStyle/...): data is a list.</summary>
        private void InputStyles()
        {
            Func<Call, JObject, JObject> view = (c, s) => new JObject { ["styleId"] = s["styleId"], ["mainTitle"] = s["mainTitle"], ["subtitle"] = s["subtitle"], ["checkStatus"] = s["checkStatus"] ?? 0, ["refuseReason"] = "", ["picUrl"] = s["picUrl"] };
            Func<Call, JObject, JObject> keep = (c, s) =>
            {
                var style = (JObject)s.DeepClone();
                if (style["picBytes"] != null && style["picBytes"].Type == JTokenType.String)
                {
                    style["picUrl"] = store.SavePicture(c.Host, Convert.FromBase64String((string)style["picBytes"]));
                }
                style.Remove("picBytes");
                return style;
            };
            R("inputStyle/addInputStyle", c => Out(new JArray(Objects(c.Body["list"]).Select(s => view(c, store.Add(c.Account, Store.InputStyle, keep(c, s))))), "list"));
            // A changed style goes to review: the change is kept as the style's review copy ("modi"), which getModis gives.
            R("inputStyle/updateInputStyle", c => Out(new JArray(Objects(c.Body["list"]).Select(s =>
            {
                var style = store.Find(c.Account, Store.InputStyle, (long?)s["styleId"] ?? 0);
                if (style == null) throw new Fault(2, "用户操作没权限");
                var modi = (JObject)style.DeepClone();
                modi.Remove("modi");
                foreach (var p in keep(c, s).Properties().Where(p => p.Value.Type != JTokenType.Null)) modi[p.Name] = p.Value;
                modi["checkStatus"] = 72;
                style["modi"] = modi;
                store.Changed[style] = DateTime.Now;
                return view(c, modi);
            })), "list"));
            R("inputStyle/getModis", c => Out(new JArray(Ids(c.Body["list"]).Select(id => store.Find(c.Account, Store.InputStyle, id)?["modi"]).OfType<JObject>().Select(m => view(c, m))), "list"));
            // A style's delete ends its binds too.
            R("inputStyle/deleteInputStyle", c =>
            {
                var ids = Ids(c.Body["inputStyleIds"]);
                store.Delete(c.Account, Store.InputStyleBind, store.Items(c.Account, Store.InputStyleBind).Where(b => ids.Contains((long)b["styleId"])).Select(b => (long)b["id"]).ToList());
                return Out(new JArray(store.Delete(c.Account, Store.InputStyle, ids)), "list");
            });
            // Binds of a style to groups: {id, cpcGrpId, styleId, isPause}; update and delete name them by group and style.
            Func<JObject, JObject> bindView = b => new JObject { ["id"] = b["id"], ["styleId"] = b["styleId"], ["isPause"] = b["isPause"] };
            Func<Call, JObject, JObject> bound = (c, g) => store.Items(c.Account, Store.InputStyleBind)
                .FirstOrDefault(b => (long)b["cpcGrpId"] == ((long?)g["cpcGrpId"] ?? 0) && (long)b["styleId"] == ((long?)g["styleId"] ?? 0)) ?? throw new Fault(2, "用户操作没权限");
            R("inputStyle/createInputStyleGroup", c => Out(new JArray(Objects(c.Body["inputGrps"]).Select(g =>
            {
                if (store.Find(c.Account, Store.InputStyle, (long?)c.Body["styleId"] ?? 0) == null) throw new Fault(2, "用户操作没权限");
                return bindView(store.Add(c.Account, Store.InputStyleBind, new JObject { ["cpcGrpId"] = g["cpcGrpId"], ["styleId"] = c.Body["styleId"], ["isPause"] = (int?)g["isPause"] ?? 0 }));
            })), "list"));
            R("inputStyle/updatePauseForInputGroup", c => Out(new JArray(Objects(c.Body["inputGrps"]).Select(g =>
                bindView(store.Update(c.Account, Store.InputStyleBind, new JObject { ["id"] = bound(c, g)["id"], ["isPause"] = c.Body["isPause"] })))), "list"));
            R("inputStyle/deleteInputGroups", c => Out(new JArray(Objects(c.Body["inputGrps"]).Select(g =>
            {
                var bind = bound(c, g);
                store.Delete(c.Account, Store.InputStyleBind, new[] { (long)bind["id"] });
                return bindView(bind);
            })), "list"));
            R("cpc/updateCpcInput", c =>
            {
                foreach (var app in Objects(c.Body["list"]))
                {
                    var keyword = store.Find(c.Account, Store.Keyword, (long)app["cpcId"]);
                    if (keyword == null) throw new Fault(2, "用户操作没权限");
                    keyword["appUrl"] = app["appUrl"];
                    keyword["appPackageName"] = app["appPackageName"];
                }
                return Out(new JArray(), "list");
            });
            foreach (string op in new[] { "inputStyle/addInputStyle", "inputStyle/updateInputStyle", "inputStyle/getModis", "inputStyle/deleteInputStyle", "inputStyle/createInputStyleGroup", "inputStyle/updatePauseForInputGroup", "inputStyle/deleteInputGroups", "cpc/updateCpcInput" })
            {
                arrayData[op] = "list";
            }
        }
    }
}
