// Part of the ad platform stand-in (not the real service): the mobile SDK host (/sdk/...): notify,
// feedback, monitor and the update check. Replies are {success, errorCode, errorMsg, data}.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    public static class Sdk
    {
        private static string Ok(JToken data)
        {
            return new JObject { ["success"] = true, ["errorCode"] = 0, ["errorMsg"] = "", ["data"] = data }.ToString(Formatting.None);
        }

        /// <summary>/util/upload.do: keeps the file of the multipart form WebClient.UploadFile sends; cdnUrl points at it.</summary>
        public static string Upload(Store store, string host, string contentType, byte[] raw)
        {
            // ISO-8859-1 keeps one char per byte, so the offsets found in the text are the bytes' offsets.
            var bytes = Encoding.GetEncoding(28591);
            string text = bytes.GetString(raw), boundary = "--" + (contentType ?? "").Split(new[] { "boundary=" }, StringSplitOptions.None).Last().Trim('"');
            int head = text.IndexOf(boundary, StringComparison.Ordinal), start = head < 0 ? -1 : text.IndexOf("\r\n\r\n", head, StringComparison.Ordinal);
            int end = start < 0 ? -1 : text.IndexOf("\r\n" + boundary, start + 4, StringComparison.Ordinal);
            if (end < 0) return new JObject { ["success"] = false, ["errorCode"] = 1, ["errorMsg"] = "no file" }.ToString(Formatting.None);
            var name = Regex.Match(text.Substring(head, start - head), "filename=\"([^\"]*)\"").Groups[1].Value;
            var file = new byte[end - start - 4];
            Array.Copy(raw, start + 4, file, 0, file.Length);
            return Ok(new JObject { ["cdnUrl"] = store.SavePicture(host, file), ["name"] = Encoding.UTF8.GetString(bytes.GetBytes(name)) });
        }

        public static string Handle(Store store, string path, string text)
        {
            var body = text.TrimStart().StartsWith("{") ? JObject.Parse(text) : new JObject();
            switch (path)
            {
                case "/deploy/release/checkUpdate.do":
                    {
                        // form: appKey=..&platform=3&code=<build>; an update only when the data file holds a newer release.
                        var release = store.Data["release"] as JObject;
                        int code;
                        int.TryParse(HttpUtility.ParseQueryString(text)["code"], out code);
                        return release != null && (int)release["versionCode"] > code ? Ok(release) : new JObject { ["success"] = false }.ToString(Formatting.None);
                    }
                case "/notify/bind4Win.do":
                case "/notify/unbind4Win.do":
                case "/feedback/setReadStatus.do":
                    foreach (var f in store.Feedbacks.Where(f => (string)f["feedbackId"] == (string)body["feedbackId"])) f["read"] = true;
                    return Ok(null);
                case "/notify/getLastestMessage.do":
                    {
                        int last = (int?)body["lastMessageId"] ?? 0;
                        var messages = (store.Data["messages"] ?? new JArray()).Where(m => (int)m["msgId"] > last).ToList();
                        if (messages.Count == 0) return Ok(null);
                        var message = (JObject)messages[0].DeepClone();
                        message["msgCount"] = messages.Count;
                        return Ok(message);
                    }
                case "/notify/getHistoryMessage.do":
                    return Ok(store.Data["messages"] ?? new JArray());
                case "/feedback/submit.do":
                    {
                        body["feedbackId"] = store.Feedbacks.Count + 1;
                        body["createTimeStr"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        body["status"] = 0;
                        body["replies"] = new JArray();
                        store.Feedbacks.Add(body);
                        return Ok(null);
                    }
                case "/feedback/queryList.do":
                    {
                        var mine = store.Feedbacks.Where(f => (string)f["username"] == (string)body["username"]).ToList();
                        return Ok(new JObject { ["totalNumber"] = mine.Count, ["totalPages"] = 1, ["list"] = new JArray(mine.Select(f => (JObject)f.DeepClone())) });
                    }
                case "/feedback/queryUnreadCount.do":
                    return Ok(store.Feedbacks.Count(f => (string)f["username"] == (string)body["username"] && ((JArray)f["replies"]).Count > 0 && f["read"] == null));
                case "/feedback/hotList.do":
                    {
                        // The data file's frequent questions of the category, a page of them.
                        int size = (int?)body["pageSize"] ?? 10, page = Math.Max((int?)body["pageNo"] ?? 1, 1);
                        var hot = (store.Data["feedbackHot"] ?? new JArray()).Where(h => (int)h["cateId"] == ((int?)body["cateId"] ?? 0)).ToList();
                        return Ok(new JObject { ["totalNumber"] = hot.Count, ["totalPages"] = (hot.Count + size - 1) / size, ["list"] = new JArray(hot.Skip((page - 1) * size).Take(size)) });
                    }
                case "/feedback/replay.do":
                    {
                        var feedback = store.Feedbacks.FirstOrDefault(f => (string)f["feedbackId"] == (string)body["feedbackId"]);
                        if (feedback == null) return new JObject { ["success"] = false, ["errorCode"] = 1, ["errorMsg"] = "feedback not found" }.ToString(Formatting.None);
                        body["replyId"] = ((JArray)feedback["replies"]).Count + 1;
                        body["createTimeStr"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        ((JArray)feedback["replies"]).Add(body);
                        return Ok(null);
                    }
                case "/feedback/replayList.do":
                    return Ok(store.Feedbacks.Where(f => (string)f["feedbackId"] == (string)body["feedbackId"]).Select(f => f["replies"]).FirstOrDefault() ?? new JArray());
                case "/application/dict/feedbackCate.do":
                case "/application/dict/feedbackScene.do":
                case "/application/dict/feedbackHotCate.do":
                    return Ok(store.Data["feedbackCates"] ?? new JArray());
                case "/monitor/report.do":
                    return new JObject { ["success"] = true, ["Success"] = true, ["Command"] = 0, ["data"] = new JObject { ["Command"] = 0 } }.ToString(Formatting.None);
                case "/monitor/uploadLogs.do":
                case "/monitor/uploadNoLog.do":
                    return new JObject { ["success"] = true, ["Success"] = true }.ToString(Formatting.None);
                default:
                    return new JObject { ["success"] = false, ["errorCode"] = 404, ["errorMsg"] = path }.ToString(Formatting.None);
            }
        }
    }
}
