// Part of the ad platform stand-in (not the real service): the data it holds in memory, the
// password check the client's hashing implies, and the materials' add/update/delete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    /// <summary>An error reply: the client shows the text of its code.</summary>
    public class Fault : Exception
    {
        public int Code { get; private set; }

        public Fault(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    /// <summary>One kind of material: its id field, the field naming its parent (plans hang on the account), and the status codes its pause gives (running, paused; none when 0).</summary>
    public class Kind
    {
        public string Name, IdField, ParentField;
        public Kind Parent;
        public int Running, Paused;

        public Kind(string name, string idField, Kind parent, string parentField, int running = 0, int paused = 0)
        {
            Name = name; IdField = idField; Parent = parent; ParentField = parentField; Running = running; Paused = paused;
        }
    }

    /// <summary>Who a request speaks for: an agent, an account, or both.</summary>
    public class Caller
    {
        public JObject Agent;
        public JObject Account;

        public JObject NeedAccount()
        {
            if (Account == null) throw new Fault(6, "无效的用户名");
            return Account;
        }
    }

    public class Store
    {
        public static readonly Kind Plan = new Kind("plans", "cpcPlanId", null, null, 11, 12);
        public static readonly Kind Group = new Kind("groups", "cpcGrpId", Plan, "cpcPlanId", 21, 22);
        public static readonly Kind Keyword = new Kind("keywords", "cpcId", Group, "cpcGrpId", 35, 31);
        public static readonly Kind Idea = new Kind("ideas", "cpcIdeaId", Group, "cpcGrpId", 35, 31);
        public static readonly Kind ExtraIdea = new Kind("extraIdeas", "cpcExtraIdeaId", Group, "cpcGrpId");
        public static readonly Kind CrownCommonKey = new Kind("crownCommonKeys", "crownCommonKeyId", Group, "cpcGrpId");
        public static readonly Kind CrownList = new Kind("crownLists", "crownListId", Group, "cpcGrpId");
        public static readonly Kind SuperCrown = new Kind("superCrowns", "scId", Group, "cpcGrpId");
        public static readonly Kind SuperCrownKey = new Kind("superCrownKeys", "cpcId", Group, "cpcGrpId");
        public static readonly Kind InputStyle = new Kind("inputStyles", "styleId", null, null);
        public static readonly Kind MaterialStyle = new Kind("materialStyles", "materialId", null, null);
        public static readonly Kind InputStyleBind = new Kind("inputStyleBinds", "id", Group, "cpcGrpId");
        public static readonly Kind[] Kinds = { Plan, Group, Keyword, Idea, ExtraIdea, CrownCommonKey, CrownList, SuperCrown, SuperCrownKey, InputStyle, MaterialStyle, InputStyleBind };

        /// <summary>A deleted material as it was, with its plan and the time it went.</summary>
        public class Removed
        {
            public Kind Kind;
            public JObject Account, Item;
            public long PlanId;
            public DateTime At;
        }

        /// <summary>Fields the platform sets itself; an update does not overwrite them.</summary>
        private static readonly HashSet<string> ReadOnly = new HashSet<string> { "status", "cpcQuality", "isShow", "picCheckStatus", "subChainCheckStatus", "picModiCheckStatus", "subChainModiCheckStatus", "checkStatus" };

        public JObject Data;
        public List<JObject> Agents = new List<JObject>();
        public List<JObject> Accounts = new List<JObject>();
        public List<JObject> Feedbacks = new List<JObject>();
        public Dictionary<string, byte[]> Pictures = new Dictionary<string, byte[]>();
        /// <summary>Account file id to the zips of that download, by their fid names.</summary>
        public Dictionary<string, Dictionary<string, byte[]>> Files = new Dictionary<string, Dictionary<string, byte[]>>();
        /// <summary>When each material was last added or changed; the data file's own are older than any time asked.</summary>
        public Dictionary<JObject, DateTime> Changed = new Dictionary<JObject, DateTime>();
        public List<Removed> Deleted = new List<Removed>();
        private readonly Dictionary<string, List<string>> keys = new Dictionary<string, List<string>>();
        private long nextId;

        public static Store Load(string path)
        {
            var store = new Store { Data = JObject.Parse(File.ReadAllText(path, Encoding.UTF8)) };
            store.Agents = store.Data["agents"].Children<JObject>().ToList();
            store.Accounts = store.Data["accounts"].Children<JObject>().ToList();
            foreach (var account in store.Accounts)
            {
                foreach (var kind in Kinds) account[kind.Name] = new JArray();
            }
            long max = 0;
            foreach (var kind in Kinds)
            {
                foreach (JObject item in store.Data[kind.Name] ?? new JArray())
                {
                    JObject owner = kind.Parent == null
                        ? store.FindAccount((string)item["accountid"])
                        : store.Accounts.FirstOrDefault(a => store.Find(a, kind.Parent, (long)item[kind.ParentField]) != null);
                    item.Remove("accountid");
                    ((JArray)owner[kind.Name]).Add(item);
                    max = Math.Max(max, (long)item[kind.IdField]);
                }
            }
            store.nextId = max + 1;
            // Pictures the data's materials name (.../app/a/name), as base64.
            foreach (var picture in (JObject)store.Data["pictures"] ?? new JObject()) store.Pictures[picture.Key] = Convert.FromBase64String((string)picture.Value);
            return store;
        }

        public JObject FindAccount(string accountId)
        {
            return Accounts.FirstOrDefault(a => (string)a["accountid"] == accountId);
        }

        /// <summary>A fresh key for /getkey.do; the last few keys of each user are accepted.</summary>
        public string IssueKey(string user)
        {
            string key = Guid.NewGuid().ToString("N").Substring(0, 12);
            List<string> list;
            if (!keys.TryGetValue(user, out list)) keys[user] = list = new List<string>();
            list.Add(key);
            if (list.Count > 20) list.RemoveAt(0);
            return key;
        }

        public static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.Default.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>True when sent is md5(md5(password)+key) for a key issued to user; clear text only where the client sends it so (an agent admin).</summary>
        private bool PasswordMatches(string user, string password, string sent, bool clearAllowed)
        {
            if (clearAllowed && sent == password) return true;
            List<string> list;
            return keys.TryGetValue(user, out list) && list.Any(k => Md5(Md5(password) + k) == sent);
        }

        /// <summary>Checks the auth header the way the client fills it, by role.</summary>
        public Caller Authenticate(JObject header)
        {
            header = header ?? new JObject();
            string agentName = (string)header["agentusername"], agentPassword = (string)header["agentpassword"];
            string userName = (string)header["username"], userPassword = (string)header["password"];
            var caller = new Caller();
            if (!string.IsNullOrEmpty(agentName) && !string.IsNullOrEmpty(agentPassword))
            {
                caller.Agent = Agents.FirstOrDefault(a => (string)a["name"] == agentName);
                if (caller.Agent == null) throw new Fault(6, "无效的用户名");
                if (!PasswordMatches(agentName, (string)caller.Agent["password"], agentPassword, (bool?)caller.Agent["admin"] == true)) throw new Fault(8, "密码错误");
                if (string.IsNullOrEmpty(userName)) return caller;
                if (!caller.Agent["accounts"].Values<string>().Contains(userName)) throw new Fault(6, "无效的用户名");
                caller.Account = Accounts.FirstOrDefault(a => (string)a["username"] == userName);
                if (caller.Account == null) throw new Fault(6, "无效的用户名");
                return caller;
            }
            if (string.IsNullOrEmpty(userName)) throw new Fault(5, "请输入用户名");
            caller.Account = Accounts.FirstOrDefault(a => (string)a["username"] == userName);
            if (caller.Account == null) throw new Fault(6, "无效的用户名");
            if (string.IsNullOrEmpty(userPassword)) throw new Fault(7, "请输入密码");
            if (!PasswordMatches(userName, (string)caller.Account["password"], userPassword, false)) throw new Fault(8, "密码错误");
            return caller;
        }

        public IEnumerable<JObject> Items(JObject account, Kind kind)
        {
            return ((JArray)account[kind.Name]).Cast<JObject>();
        }

        public JObject Find(JObject account, Kind kind, long id)
        {
            return Items(account, kind).FirstOrDefault(i => (long)i[kind.IdField] == id);
        }

        /// <summary>The plan a material belongs to, through its parents.</summary>
        public long PlanIdOf(JObject account, Kind kind, JObject item)
        {
            if (kind == Plan) return (long)item["cpcPlanId"];
            var parent = Find(account, kind.Parent, (long)item[kind.ParentField]);
            return parent == null ? 0 : PlanIdOf(account, kind.Parent, parent);
        }

        public JObject Add(JObject account, Kind kind, JObject item)
        {
            if (kind.Parent != null && Find(account, kind.Parent, (long?)item[kind.ParentField] ?? 0) == null)
            {
                throw new Fault(2, "用户操作没权限");
            }
            var added = NoneMarked((JObject)item.DeepClone());
            // Nulls and the SOAP types' xxxSpecified flags are not material fields.
            foreach (var p in added.Properties().Where(p => p.Value.Type == JTokenType.Null || p.Name.EndsWith("Specified")).ToList()) p.Remove();
            // A super crown key is a bought keyword: it keeps the keyword's id.
            added[kind.IdField] = kind == SuperCrownKey ? (long)item[kind.IdField] : nextId++;
            if (added["status"] == null || (int)added["status"] == 0) added["status"] = 0;
            StatusOfPause(kind, added);
            ((JArray)account[kind.Name]).Add(added);
            Changed[added] = DateTime.Now;
            return added;
        }

        /// <summary>Sets the status of a kind with pause codes from the item's pause, as the platform does.</summary>
        private static void StatusOfPause(Kind kind, JObject item)
        {
            if (kind.Running != 0) item["status"] = (bool?)item["pause"] == true ? kind.Paused : kind.Running;
        }

        /// <summary>Empties each list of the one word "$", the client's mark for no (negative) words.</summary>
        private static JObject NoneMarked(JObject item)
        {
            foreach (var words in item.PropertyValues().OfType<JArray>().Where(w => JToken.DeepEquals(w, new JArray("$")))) words.Clear();
            return item;
        }

        public JObject Update(JObject account, Kind kind, JObject item)
        {
            var stored = Find(account, kind, (long?)item[kind.IdField] ?? 0);
            if (stored == null) throw new Fault(2, "用户操作没权限");
            foreach (var p in NoneMarked(item).Properties())
            {
                if (p.Value.Type == JTokenType.Null || ReadOnly.Contains(p.Name) || p.Name == kind.IdField || p.Name.EndsWith("Specified")) continue;
                if (p.Name == kind.ParentField && ((long)p.Value == 0 || Find(account, kind.Parent, (long)p.Value) == null)) continue;
                // An extra idea's update sends only its changed sub-links, each by its rank; the others stay.
                if (p.Name == "exIdeaSubChains") stored[p.Name] = new JArray(Api.Objects(stored[p.Name]).Where(s => !Api.Objects(p.Value).Any(n => (int?)n["rank"] == (int?)s["rank"])).Concat(Api.Objects(p.Value)).OrderBy(s => (int?)s["rank"]));
                // A super crown idea's update sends only its changed text links (an empty part when none); the others stay.
                else if (p.Name == "scTextSubChainType" && stored[p.Name] is JObject links) links.Merge(p.Value);
                // A crown list's update sends its 6 rows with only the changed cells; the others stay.
                else if (p.Name == "crownListRowList") stored[p.Name] = new JArray(Api.Objects(p.Value).Select((r, i) => { var row = (JObject)(Api.Objects(stored[p.Name]).ElementAtOrDefault(i)?.DeepClone() ?? new JObject()); row.Merge(r, new JsonMergeSettings { MergeNullValueHandling = MergeNullValueHandling.Ignore }); return row; }));
                // An idea's update sends its preference (tag) only when changed: the opt entries it does not send stay.
                else if (p.Name == "opt" && p.Value is JObject sent && stored[p.Name] is JObject opt) opt["optInt"] = new JArray(Api.Objects(sent["optInt"]).Concat(Api.Objects(opt["optInt"]).Where(s => !Api.Objects(sent["optInt"]).Any(n => (string)n["key"] == (string)s["key"]))));
                else stored[p.Name] = p.Value.DeepClone();
            }
            if ((bool?)item["pause"] != null) StatusOfPause(kind, stored);
            Changed[stored] = DateTime.Now;
            return stored;
        }

        /// <summary>Deletes the materials and, as the platform does, everything under them.</summary>
        public int Delete(JObject account, Kind kind, IEnumerable<long> ids)
        {
            var set = new HashSet<long>(ids);
            var gone = Items(account, kind).Where(i => set.Contains((long)i[kind.IdField])).ToList();
            foreach (var child in Kinds.Where(k => k.Parent == kind))
            {
                Delete(account, child, Items(account, child).Where(i => set.Contains((long)i[child.ParentField])).Select(i => (long)i[child.IdField]).ToList());
            }
            foreach (var item in gone)
            {
                Deleted.Add(new Removed { Kind = kind, Account = account, Item = item, PlanId = kind == Plan || kind.Parent != null ? PlanIdOf(account, kind, item) : 0, At = DateTime.Now });
                item.Remove();
            }
            return gone.Count;
        }

        /// <summary>The materials of a kind added or changed after the time, and the deleted ones (as they were) of the plans (all when none).</summary>
        public List<JObject> ChangedSince(JObject account, Kind kind, DateTime since, List<long> planIds)
        {
            DateTime at;
            return Items(account, kind).Where(i => Changed.TryGetValue(i, out at) && at > since && (planIds.Count == 0 || planIds.Contains(kind == Plan || kind.Parent != null ? PlanIdOf(account, kind, i) : 0)))
                .Concat(Deleted.Where(d => d.Kind == kind && d.Account == account && d.At > since && (planIds.Count == 0 || planIds.Contains(d.PlanId))).Select(d => d.Item)).ToList();
        }

        public byte[] GetFile(string fileId, string fid)
        {
            Dictionary<string, byte[]> task;
            byte[] zip;
            if (fileId == null || fid == null || !Files.TryGetValue(fileId, out task) || !task.TryGetValue(fid, out zip)) return null;
            return zip;
        }

        /// <summary>Keeps uploaded picture bytes and gives their CDN-like URL (.../app/a/name).</summary>
        public string SavePicture(string host, byte[] bytes)
        {
            string name = "p" + (nextId++) + ".jpg";
            Pictures[name] = bytes;
            return host + "/app/a/" + name;
        }

        public long NewId()
        {
            return nextId++;
        }
    }
}
