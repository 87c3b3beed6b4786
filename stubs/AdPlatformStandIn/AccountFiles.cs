// Part of the ad platform stand-in (not the real service): the files of a split account download,
// one zip per material type holding one GB2312 CSV with the header row the client's parsers read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    public static class AccountFiles
    {
        private class Column
        {
            public string Header;
            public Func<JObject, string> Value;

            public Column(string header, Func<JObject, string> value)
            {
                Header = header; Value = value;
            }
        }

        /// <summary>A cell: invariant numbers, true/false, dates as yyyy-MM-dd HH:mm:ss, "" for none.</summary>
        private static string V(JToken token)
        {
            if (token == null) return "";
            switch (token.Type)
            {
                case JTokenType.Null: return "";
                case JTokenType.Boolean: return (bool)token ? "true" : "false";
                case JTokenType.Float: return ((double)token).ToString(CultureInfo.InvariantCulture);
                case JTokenType.Date: return ((DateTime)token).ToString("yyyy-MM-dd HH:mm:ss");
                default: return (string)token;
            }
        }

        /// <summary>A list cell: items joined by ||, the sub-fields of an item by **.</summary>
        private static string L(JToken list, params string[] fields)
        {
            return string.Join("||", Api.Objects(list).Count == 0 && list is JArray
                ? list.Select(V)
                : Api.Objects(list).Select(o => string.Join("**", fields.Select(f => V(o[f])))));
        }

        /// <summary>A column of one field, given by its JSON path (a sub-field as a.b, an item as a[0]).</summary>
        private static Column C(string header, string field)
        {
            return new Column(header, o => V(o.SelectToken(field)));
        }

        /// <summary>A column of several fields, each in its place (an empty one too) and joined by &lt;分隔&gt;: the client ranks them by place.</summary>
        private static Column J(string header, string format, int from, int to)
        {
            return new Column(header, o => string.Join("<分隔>", Enumerable.Range(from, to - from + 1).Select(n => V(o.SelectToken(string.Format(format, n))))));
        }

        /// <summary>A column of the opt.optInt entry of the key the client sends, 0 where none was sent.</summary>
        private static Column O(string header, string key)
        {
            return new Column(header, o => V(o.SelectToken("opt.optInt[?(@.key=='" + key + "')].value") ?? 0));
        }

        private static Column K(string header, string text)
        {
            return new Column(header, o => text);
        }

        private static Column[] AccountColumns()
        {
            return new[]
            {
                C("账户ID", "accountid"), C("账户余额", "balance"), C("账户累积消费", "totalCost"), C("账户投资", "totalPay"), C("账户预算", "budget"),
                new Column("投放地区代码", o => L(o["regions"])), K("投放地区名称", ""), new Column("IP排除列表", o => L(o["excludeIps"])),
                new Column("账户开放域名列表", o => L(o["domains"])), C("用户星级", "accountLevel"), new Column("账户门店", o => L(o["stores"], "id", "name", "branch", "province"))
            };
        }

        private static Column[] PlanColumns()
        {
            return new[]
            {
                C("推广计划ID", "cpcPlanId"), C("推广计划名称", "cpcPlanName"), C("推广计划每日预算", "budget"), new Column("投放地区代码", o => L(o["regions"])),
                K("投放地区名称", ""), new Column("IP排除列表", o => L(o["excludeIps"])), new Column("否定关键词列表", o => L(o["negativeWords"])),
                new Column("精确否定关键词列表", o => L(o["exactNegativeWords"])), new Column("推广暂停时段", o => L(o["schedule"], "weekDay", "startHour", "endHour")),
                new Column("分时段出价系数", o => L(o["schedulePriceFactors"], "timeId", "priceFactor")),
                new Column("到达预算下线时段", o => L(o["budgetOfflineTime"], "flag", "time")), C("创意展现方式", "showProb"), C("暂停/启用推广计划", "pause"),
                C("是否内容关联", "joinUnion"), C("内容关联出价", "unionPrice"), C("推广计划状态", "status"), C("移动出价比例", "mobilePriceRate"),
                new Column("推广目标", o => V(o["cpcPlanType"] ?? 1)), new Column("绑定门店", o => string.Join("||", Api.Objects(o["storeList"]).Select(s => V(s["storeId"]) + "|" + V(s["landingUrl"]))))
            };
        }

        private static Column[] GroupColumns()
        {
            return new[]
            {
                C("推广计划ID", "cpcPlanId"), C("推广组ID", "cpcGrpId"), C("推广组名称", "cpcGrpName"), C("推广组出价", "maxPrice"),
                new Column("推广组否定关键词", o => L(o["negativeWords"])), new Column("推广组精确否定关键词", o => L(o["exactNegativeWords"])),
                C("暂停/取消暂停推广组", "pause"), C("推广组状态", "status"), C("deepLink链接", "deepLink")
            };
        }

        /// <summary>A keyword with no price, or with the price 0 the client sends for one that follows its group's, uses its group's price.</summary>
        private static bool GroupPrice(JObject keyword)
        {
            return ((double?)keyword["price"] ?? 0) == 0;
        }

        private static Column[] KeywordColumns(Func<JObject, JObject> groupOf)
        {
            return new[]
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C("关键词ID", "cpcId"), C("关键词", "cpc"),
                new Column("关键词出价", o => V(GroupPrice(o) ? groupOf(o)?["maxPrice"] : o["price"])),
                C("访问URL", "visitUrl"), C("关键词移动访问URL", "mobileVisitUrl"), C("匹配方式", "matchType"), C("暂停/取消暂停关键词", "pause"),
                C("关键词状态", "status"), C("关键词质量度", "cpcQuality"), K("是否为修改未生效物料", "false"), new Column("能否展现", o => V(o["isShow"] ?? 0)),
                new Column("是否使用组出价", o => GroupPrice(o) ? "1" : "0"), C("关键词移动质量度", "cpcQuality"),
                C("关键词不能展示原因", "offlineReason"), C("审核不通过原因", "refuseReason"), new Column("是否不回插", o => (bool?)o["cpcNotFill"] == true ? "1" : "0"), C("不回插原因", "cpcNotFillReason"), O("颜色", "colorTagValue"), C("APP URL", "appUrl"), C("APP 包名", "appPackageName")
            };
        }

        private static Column[] IdeaColumns(Func<JObject, JObject> groupOf)
        {
            return new[]
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C("创意ID", "cpcIdeaId"), C("加密创意ID", "cpcIdeaId"),
                C("创意标题", "title"), C("创意描述第一行", "description1"), C("创意描述第二行", "description2"), C("访问URL", "visitUrl"), C("显示URL", "showUrl"),
                C("创意移动访问URL", "mobileVisitUrl"), C("创意移动显示URL", "mobileShowUrl"), C("暂停/取消暂停创意", "pause"), C("创意状态", "status"),
                new Column("是否为修改未生效物料", o => o.Parent is JProperty ? "true" : "false"), K("创意审核不通过原因", ""), K("创意质量", "0"), O("创意偏好", "tag"), O("颜色", "colorTagValue")
            };
        }

        /// <summary>PC (type 40) or mobile (type 41, headers with 移动) extra ideas.</summary>
        private static Column[] ExtraIdeaColumns(Func<JObject, JObject> groupOf, bool mobile)
        {
            string m = mobile ? "移动" : "";
            var columns = new List<Column>
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C(m + "附加创意ID", "cpcExtraIdeaId"), C(m + "附加创意加密ID", "cpcExtraIdeaId"),
                C(m + "附加创意子链状态", "subChainCheckStatus"), C(m + "附加创意图片状态", "picCheckStatus"), C(m + "附加创意有效性", "status"), C("取消暂停/暂停", "pause")
            };
            for (int n = 1; n <= 5; n++)
            {
                int rank = n;
                Func<JObject, JObject> chain = o => Api.Objects(o["exIdeaSubChains"]).FirstOrDefault(s => ((int?)s["rank"] ?? 0) == rank);
                columns.Add(new Column("子链" + n + "ID", o => V(chain(o)?["exIdeaSubChainId"])));
                columns.Add(new Column("子链" + n + m + "名称", o => V(chain(o)?["name"])));
                columns.Add(new Column("子链" + n + m + "访问URL", o => V(chain(o)?["url"])));
            }
            columns.Add(new Column("图片ID", o => V(o["exIdeaPic"]?["exIdeaPicId"])));
            columns.Add(new Column(mobile ? "移动图片" : "图片", o => V(o["exIdeaPic"]?["picUploadUrl"])));
            columns.Add(new Column(mobile ? "图片移动访问URL" : "图片访问URL", o => V(o["exIdeaPic"]?["picVisitUrl"])));
            columns.Add(K("是否为修改未生效物料", "false"));
            columns.Add(C("子链审核不通过原因", "subChainRefuseReason"));
            columns.Add(C("图片审核不通过原因", "picRefuseReason"));
            return columns.ToArray();
        }

        /// <summary>PC (type 51) or mobile (type 61) super crown keys: bought keywords with their super crown price.</summary>
        private static Column[] SuperCrownKeyColumns(Func<JObject, JObject> groupOf, bool mobile)
        {
            string m = mobile ? "移动" : "计算机";
            return new[]
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C(m + "超级皇冠关键词ID", "cpcId"), C(m + "超级皇冠关键词加密ID", "cpcId"),
                C(m + "超级皇冠关键词", "cpc"), C("出价", "maxPrice"), C("暂停/取消暂停", "isPause"), C(m + "超级皇冠关键词状态", "status"), C("质量度", "cpcQuality"),
                new Column("能否展现", o => V(o["isShow"] ?? 0)), C("不能展示原因", "offlineReason"), C("审核不通过原因", "refuseReason")
            };
        }

        /// <summary>PC (type 9, 6 rows) or mobile (type 8, 4 rows) crown lists: 列表样式列n holds the names (and URLs) of the list's row n, joined by &lt;分隔&gt;, as the client ranks them.</summary>
        private static Column[] CrownListColumns(Func<JObject, JObject> groupOf, bool mobile)
        {
            string m = mobile ? "移动" : "计算机";
            var columns = new List<Column>
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C(m + "皇冠列表ID", "crownListId"), C(m + "皇冠列表加密ID", "crownListId")
            };
            for (int n = 1; n <= (mobile ? 4 : 6); n++)
            {
                int row = n;
                Func<JObject, string, string> cells = (o, field) => string.Join("<分隔>", Api.Objects(o["crownListRowList"]).Skip(row - 1).Take(1)
                    .SelectMany(r => Enumerable.Range(1, 6).Where(c => V(r["col" + c + "Name"]) != "").Select(c => V(r["col" + c + field]))));
                columns.Add(new Column("列表样式列" + n, o => cells(o, "Name")));
                columns.Add(new Column("列表样式列" + n + "URL", o => cells(o, "Url")));
            }
            columns.AddRange(new[] { C("皇冠列表状态", "status"), C("取消暂停/暂停", "isPause"), K("是否为修改未生效物料", "false"), C("审核不通过原因", "refuseReason") });
            return columns.ToArray();
        }

        /// <summary>
        /// PC super crown ideas (type 50): the picture, the description, 4 sub-chains, 2 activities and the list's 4 rows of 5
        /// (names only in row 1); mobile ones (type 60): the main picture, 2 activities (picture, text, 3 sub-chains) and 4 sub-chains.
        /// </summary>
        private static Column[] SuperCrownColumns(Func<JObject, JObject> groupOf, bool mobile)
        {
            string m = mobile ? "" : "计算机";
            var columns = new List<Column>
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C(m + "超级皇冠创意ID", "scId"), C(m + "超级皇冠创意加密ID", "scId"),
                C(mobile ? "主图" : "图片", "scPicure.picUploadUrl"), C(mobile ? "主图访问URL" : "图片访问URL", "scPicure.picVisitUrl")
            };
            if (mobile)
            {
                for (int n = 1; n <= 2; n++)
                {
                    string a = "scActivityType[" + (n - 1) + "].";
                    columns.AddRange(new[] { C("活动" + n + "图片", a + "activityPicure.picUploadUrl"), C("活动" + n + "图片访问URL", a + "activityPicure.picVisitUrl"), C("活动" + n + "描述", a + "activityDesc"),
                        C("活动" + n + "URL", a + "activityUrl"), J("活动" + n + "子链", a + "activitySubChainType{0}.activitySubChainName", 1, 3), J("活动" + n + "子链URL", a + "activitySubChainType{0}.activitySubChainUrl", 1, 3) });
                }
                columns.Add(J("子链", "scTextSubChainType.subChain{0}.TextSubChainName", 1, 4));
                columns.Add(J("子链URL", "scTextSubChainType.subChain{0}.TextSubChainUrl", 1, 4));
                columns.Add(C("样式", "scType"));
            }
            else
            {
                columns.AddRange(new[] { C("创意描述", "scDesc"), J("子链文字", "scTextSubChainType.subChain{0}.TextSubChainName", 1, 4), J("子链URL", "scTextSubChainType.subChain{0}.TextSubChainUrl", 1, 4),
                    J("活动文字", "scActivityType[{0}].activityDesc", 0, 1), J("活动URL", "scActivityType[{0}].activityUrl", 0, 1), J("表格第1行文字", "scSublistType[0].column{0}.colName", 1, 5) });
                for (int n = 2; n <= 4; n++)
                {
                    columns.Add(J("表格第" + n + "行文字", "scSublistType[" + (n - 1) + "].column{0}.colName", 1, 5));
                    columns.Add(J("表格第" + n + "行URL", "scSublistType[" + (n - 1) + "].column{0}.colUrl", 1, 5));
                }
            }
            columns.AddRange(new[] { C("超级皇冠创意状态", "status"), C("取消暂停/暂停", "isPause"), K("是否为修改未生效物料", "false"), C("审核不通过原因", "refuseReason") });
            return columns.ToArray();
        }

        /// <summary>
        /// PC crown common keys (type 70): the picture (row 1's), the names of 4 rows and each row's 8 sub-chains; mobile ones
        /// (type 71): 3 tabs (页签), each with its name, picture and 8 sub-chains.
        /// </summary>
        private static Column[] CrownCommonKeyColumns(Func<JObject, JObject> groupOf, bool mobile)
        {
            string[] nth = { "一", "二", "三", "四" };
            var columns = new List<Column>
            {
                new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C("皇冠通用词ID", "crownCommonKeyId"), C("皇冠通用词加密ID", "crownCommonKeyId")
            };
            for (int n = 1; n <= (mobile ? 3 : 4); n++)
            {
                string row = "crownCommonKeyRowList[" + (n - 1) + "].", name = mobile ? "页签" + n : "列表第" + nth[n - 1] + "行";
                columns.Add(C(name + "名称", row + "title"));
                if (mobile || n == 1)
                {
                    columns.Add(C(mobile ? name + "图片" : "图片", row + "picUploadUrl"));
                    columns.Add(C(mobile ? name + "图片访问URL" : "图片访问URL", row + "picVisitUrl"));
                }
                columns.Add(J(name + "子链文字", row + "col{0}Name", 1, 8));
                columns.Add(J(name + "子链URL", row + "col{0}Url", 1, 8));
            }
            columns.AddRange(new[] { C("皇冠通用词状态", "status"), C("取消暂停/暂停", "isPause"), K("是否为修改未生效物料", "false"), C("审核不通过原因", "refuseReason") });
            return columns.ToArray();
        }

        private static string Cell(string text)
        {
            return text.IndexOfAny(new[] { ',', '"' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private static byte[] Csv(Column[] columns, IEnumerable<JObject> rows)
        {
            var text = new StringBuilder();
            text.Append(string.Join(",", columns.Select(c => c.Header))).Append("\r\n");
            foreach (var row in rows)
            {
                text.Append(string.Join(",", columns.Select(c => Cell(c.Value(row).Replace("\r", " ").Replace("\n", " "))))).Append("\r\n");
            }
            return Encoding.GetEncoding("GB2312").GetBytes(text.ToString());
        }

        /// <summary>A zip with the CSV at its root and, under attach/imgs/, each held picture its cells name.</summary>
        private static byte[] Zip(Store store, string csvName, byte[] csv)
        {
            var buffer = new MemoryStream();
            using (var zip = new ZipOutputStream(buffer))
            {
                zip.PutNextEntry(new ZipEntry(csvName));
                zip.Write(csv, 0, csv.Length);
                string text = Encoding.GetEncoding("GB2312").GetString(csv);
                foreach (var picture in store.Pictures.Where(p => text.Contains("/app/a/" + p.Key)))
                {
                    zip.PutNextEntry(new ZipEntry("attach/imgs/" + picture.Key));
                    zip.Write(picture.Value, 0, picture.Value.Length);
                }
            }
            return buffer.ToArray();
        }

        /// <summary>
        /// The rows of one download by file type, in the order the client wants them (account first). An incremental
        /// download (since given) carries only what changed after that time, with an 操作 column: 2 for deleted, 1 else.
        /// </summary>
        private static List<KeyValuePair<int, byte[]>> Files(Store store, JObject account, List<long> planIds, string downloadType, DateTime? since)
        {
            var plans = store.Items(account, Store.Plan).Where(p => planIds.Count == 0 || planIds.Contains((long)p["cpcPlanId"])).ToList();
            var groups = store.Items(account, Store.Group).Where(g => plans.Any(p => (long)p["cpcPlanId"] == (long)g["cpcPlanId"])).ToList();
            Func<JObject, JObject> groupOf = o => groups.FirstOrDefault(g => (long)g["cpcGrpId"] == (long)o["cpcGrpId"]);
            Func<Kind, List<JObject>> under = kind => store.Items(account, kind).Where(i => groupOf(i) != null).ToList();
            Func<int, bool> wanted = i => downloadType.Length > i && downloadType[i] == '1';
            // A material followed by its review copy ("modi", a row of its own) when it has one.
            Func<JObject, JObject[]> withReviewCopy = i => i["modi"] is JObject ? new[] { i, (JObject)i["modi"] } : new[] { i };
            Func<Kind, List<JObject>, List<JObject>> changed = (kind, all) => since == null ? all : store.ChangedSince(account, kind, since.Value, planIds);
            Func<Column[], Column[]> opt = columns => since == null ? columns
                : columns.Concat(new[] { new Column("操作", o => store.Deleted.Any(d => d.Item == o) ? "2" : "1") }).ToArray();
            var files = new List<KeyValuePair<int, byte[]>>
            {
                new KeyValuePair<int, byte[]>(0, Csv(opt(AccountColumns()), new[] { account })),
                new KeyValuePair<int, byte[]>(1, Csv(opt(PlanColumns()), changed(Store.Plan, plans))),
                new KeyValuePair<int, byte[]>(2, Csv(opt(GroupColumns()), changed(Store.Group, groups)))
            };
            if (wanted(0)) files.Add(new KeyValuePair<int, byte[]>(10, Csv(opt(KeywordColumns(groupOf)), changed(Store.Keyword, under(Store.Keyword)))));
            if (wanted(1)) files.Add(new KeyValuePair<int, byte[]>(3, Csv(opt(IdeaColumns(groupOf)), changed(Store.Idea, under(Store.Idea)).SelectMany(withReviewCopy))));
            if (wanted(2))
            {
                var extra = under(Store.ExtraIdea);
                files.Add(new KeyValuePair<int, byte[]>(40, Csv(ExtraIdeaColumns(groupOf, false), extra.Where(e => ((int?)e["cpcExtraIdeaDeviceType"] ?? 1) != 2))));
                files.Add(new KeyValuePair<int, byte[]>(41, Csv(ExtraIdeaColumns(groupOf, true), extra.Where(e => ((int?)e["cpcExtraIdeaDeviceType"] ?? 1) == 2))));
            }
            // Super crown ideas and keys, crown common keys and crown lists: PC ones, then mobile ones (device type 2).
            Func<Kind, string, bool, List<JObject>> byDevice = (kind, field, mobile) => under(kind).Where(i => (((int?)i[field] ?? 1) == 2) == mobile).ToList();
            if (wanted(3))
            {
                files.Add(new KeyValuePair<int, byte[]>(50, Csv(SuperCrownColumns(groupOf, false), byDevice(Store.SuperCrown, "scDeviceType", false))));
                files.Add(new KeyValuePair<int, byte[]>(60, Csv(SuperCrownColumns(groupOf, true), byDevice(Store.SuperCrown, "scDeviceType", true))));
                files.Add(new KeyValuePair<int, byte[]>(51, Csv(SuperCrownKeyColumns(groupOf, false), byDevice(Store.SuperCrownKey, "deviceType", false))));
                files.Add(new KeyValuePair<int, byte[]>(61, Csv(SuperCrownKeyColumns(groupOf, true), byDevice(Store.SuperCrownKey, "deviceType", true))));
            }
            if (wanted(4))
            {
                files.Add(new KeyValuePair<int, byte[]>(70, Csv(CrownCommonKeyColumns(groupOf, false), byDevice(Store.CrownCommonKey, "deviceType", false))));
                files.Add(new KeyValuePair<int, byte[]>(71, Csv(CrownCommonKeyColumns(groupOf, true), byDevice(Store.CrownCommonKey, "deviceType", true))));
            }
            if (wanted(5))
            {
                files.Add(new KeyValuePair<int, byte[]>(9, Csv(CrownListColumns(groupOf, false), byDevice(Store.CrownList, "deviceType", false))));
                files.Add(new KeyValuePair<int, byte[]>(8, Csv(CrownListColumns(groupOf, true), byDevice(Store.CrownList, "deviceType", true))));
            }
            if (wanted(6))
            {
                // Input styles (a style's review copy, when it has one, as a row of its own) and their group binds.
                var styles = store.Items(account, Store.InputStyle).SelectMany(withReviewCopy);
                files.Add(new KeyValuePair<int, byte[]>(12, Csv(new[]
                {
                    C("输入流样式ID", "styleId"), C("输入流加密ID", "styleId"), C("主标题", "mainTitle"), C("副标题", "subtitle"), C("图片", "picUrl"),
                    new Column("输入流样式状态", o => V(o["checkStatus"] ?? 0)), new Column("是否为修改未生效物料", o => o.Parent is JProperty ? "true" : "false"), K("审核不通过原因", "")
                }, styles)));
                files.Add(new KeyValuePair<int, byte[]>(13, Csv(new[]
                {
                    new Column("推广计划ID", o => V(groupOf(o)?["cpcPlanId"])), C("推广组ID", "cpcGrpId"), C("输入流样式ID", "styleId"), C("输入流样式加密ID", "styleId"), C("取消暂停/暂停", "isPause")
                }, under(Store.InputStyleBind))));
            }
            return files;
        }

        /// <summary>Builds the zips of a download now, from the data as it stands; names are "<fileId>_<type>_.zip".</summary>
        public static Dictionary<string, byte[]> Build(Store store, JObject account, List<long> planIds, string downloadType, string fileId, DateTime? since)
        {
            var zips = new Dictionary<string, byte[]>();
            foreach (var file in Files(store, account, planIds, downloadType, since))
            {
                string name = fileId + "_" + file.Key + "_";
                zips[name + ".zip"] = Zip(store, name + ".csv", file.Value);
            }
            return zips;
        }

        /// <summary>getMaterialCount: how many of each material a download would carry.</summary>
        public static JObject Count(Store store, JObject account, List<long> planIds, string downloadType)
        {
            var plans = store.Items(account, Store.Plan).Where(p => planIds.Count == 0 || planIds.Contains((long)p["cpcPlanId"])).Select(p => (long)p["cpcPlanId"]).ToList();
            var groups = store.Items(account, Store.Group).Where(g => plans.Contains((long)g["cpcPlanId"])).Select(g => (long)g["cpcGrpId"]).ToList();
            Func<Kind, int> under = kind => store.Items(account, kind).Count(i => groups.Contains((long)i["cpcGrpId"]));
            return new JObject
            {
                ["PLAN"] = plans.Count, ["GROUP"] = groups.Count,
                ["CPC"] = downloadType.Length > 0 && downloadType[0] == '1' ? under(Store.Keyword) : 0,
                ["IDEA"] = downloadType.Length > 1 && downloadType[1] == '1' ? under(Store.Idea) : 0
            };
        }

        /// <summary>
        /// A report file as the client reads it (ReadCSV of the screens): one GZip'd GB2312 CSV, a row per object of the
        /// report type (1 account, 2 plan, 3 group, 4 keyword, 5 idea, 6 search term) in statIds (all when none) and per day
        /// of the range (unitOfTime 1; otherwise one row for the range). The figures are the sums of the data file's per-day
        /// figures of the keywords under the object (of the idea itself in an idea report): 点击率 = clicks/impressions in %,
        /// 平均点击价格 = cost/clicks.
        /// </summary>
        public static byte[] Report(Store store, JObject account, JObject request)
        {
            int type = (int?)request["reportType"] ?? 2;
            var ids = Api.Ids(request["statIds"]);
            Func<JToken, DateTime> date = t => t == null ? DateTime.Today : t.Type == JTokenType.Date ? (DateTime)t : DateTime.Parse((string)t);
            DateTime start = date(request["startDate"]).Date, end = date(request["endDate"]).Date;
            var days = new List<DateTime>();
            bool daily = ((int?)request["unitOfTime"] ?? 1) == 1;
            for (var day = start; day <= end && (days.Count == 0 || daily); day = day.AddDays(1)) days.Add(day);

            Kind kind = type == 1 ? null : type == 2 ? Store.Plan : type == 3 ? Store.Group : type == 5 ? Store.Idea : Store.Keyword;
            var columns = new List<Column> { new Column("日期", o => V(o["日期"])) };
            if (type == 1) columns.AddRange(new[] { C("账户ID", "accountid"), C("账户", "username") });
            if (type >= 2)
            {
                columns.Add(new Column("推广计划ID", o => store.PlanIdOf(account, kind, o).ToString()));
                columns.Add(new Column("推广计划名称", o => V(store.Find(account, Store.Plan, store.PlanIdOf(account, kind, o))?["cpcPlanName"])));
            }
            if (type >= 3) columns.AddRange(new[] { C("推广组ID", "cpcGrpId"), new Column("推广组名称", o => V(store.Find(account, Store.Group, (long)o["cpcGrpId"])?["cpcGrpName"])) });
            if (type == 4 || type == 6) columns.AddRange(new[] { C("关键词ID", "cpcId"), C("关键词", "cpc") });
            if (type == 6) columns.Add(C("搜索词", "cpc"));
            if (type == 5)
            {
                columns.AddRange(new[] { C("创意ID", "cpcIdeaId"), C("创意标题", "title"), C("创意描述1", "description1"), C("创意描述2", "description2"), C("访问URL", "visitUrl"),
                    C("显示URL", "showUrl"), C("移动访问URL", "mobileVisitUrl"), C("移动显示URL", "mobileShowUrl") });
            }
            columns.AddRange(new[] { C("展现量", "展现量"), C("点击量", "点击量"), C("消费", "消费"), C("点击率", "点击率"), C("平均点击价格", "平均点击价格") });
            // The ids whose figures make up an object's: an idea's own, else the keywords under it.
            Func<JObject, HashSet<long>> under = o => new HashSet<long>(kind == Store.Idea ? new[] { (long)o["cpcIdeaId"] }
                : store.Items(account, Store.Keyword).Where(k => kind == null || (kind == Store.Keyword ? k == o : kind == Store.Group ? (long)k["cpcGrpId"] == (long)o["cpcGrpId"]
                    : store.PlanIdOf(account, Store.Keyword, k) == (long)o["cpcPlanId"])).Select(k => (long)k["cpcId"]));

            var objects = kind == null ? new List<JObject> { account } : store.Items(account, kind).Where(o => ids.Count == 0 || ids.Contains((long)o[kind.IdField])).ToList();
            var rows = days.SelectMany(day => objects.Select(o =>
            {
                var row = (JObject)o.DeepClone();
                row["日期"] = day.ToString("yyyy-MM-dd");
                var ids = under(o);
                var figures = (store.Data["figures"] ?? new JArray()).Where(f => ids.Contains((long)f["id"]))
                    .Where(f => { var at = DateTime.Today.AddDays(-(int)f["daysAgo"]); return daily ? at == day : at >= start && at <= end; }).ToList();
                long shown = figures.Sum(f => (long)f["impression"]), clicks = figures.Sum(f => (long)f["click"]);
                double cost = Math.Round(figures.Sum(f => (double)f["cost"]), 2);
                row["展现量"] = shown;
                row["点击量"] = clicks;
                row["消费"] = cost;
                row["点击率"] = (shown == 0 ? 0 : Math.Round(clicks * 100.0 / shown, 2)).ToString(CultureInfo.InvariantCulture) + "%";
                row["平均点击价格"] = clicks == 0 ? 0 : Math.Round(cost / clicks, 2);
                return row;
            }));
            var buffer = new MemoryStream();
            using (var gzip = new GZipOutputStream(buffer))
            {
                byte[] csv = Csv(columns.ToArray(), rows);
                gzip.Write(csv, 0, csv.Length);
            }
            return buffer.ToArray();
        }
    }
}
