// Part of the ad platform stand-in (not the real service): the SOAP 1.1 services under
// /sem/sms/v1/<Service>. Document/literal wrapped; the body's children become the same JSON object the
// JSON API takes, and the reply object's fields become the response element's children.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    public static class Soap
    {
        private static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Sms = "https://api.melrorix.com/sem/sms/v1";
        private static readonly XNamespace Common = "http://api.melrorix.com/sem/common/v1";

        /// <summary>SOAP service name to the JSON API's service segment.</summary>
        private static readonly Dictionary<string, string> Services = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "AccountService", "account" }, { "AdminService", "admin" }, { "CpcPlanService", "cpcplan" }, { "CpcGrpService", "cpcgrp" },
            { "CpcService", "cpc" }, { "CpcIdeaService", "cpcidea" }, { "CpcExtraIdeaService", "cpcextraidea" },
            { "CrownCommonKeyService", "crowncommonkey" }, { "CrownListService", "crownlist" }, { "SuperCrownService", "supercrown" },
            { "SuperCrownKeyService", "supercrownkey" }, { "KRService", "keywordrecommend" }, { "PagePreviewService", "pagepreview" },
            { "RedirectService", "redirect" }, { "ReportService", "report" }, { "AccountSplitDownloadService", "accountsplitdownload" },
            { "ColorTagService", "colortag" }, { "BatchService", "batch" }
        };

        /// <summary>Fields that are lists even when the XML carries one element of them.</summary>
        private static readonly HashSet<string> Lists = new HashSet<string>
        {
            "regions", "excludeIps", "negativeWords", "exactNegativeWords", "schedule", "schedulePriceFactors", "budgetOfflineTime", "storeList",
            "domains", "exIdeaSubChains", "optString", "optInt", "optLong", "optFloat", "optDouble", "flags", "inclusiveWords", "exclusiveWords",
            "scActivityType", "scSublistType", "performanceData", "statIds", "seedWords", "failures"
        };

        public static string Handle(Api api, string host, string service, string soapAction, string text)
        {
            var envelope = XDocument.Parse(text).Root;
            var header = envelope.Elements().FirstOrDefault(e => e.Name.LocalName == "Header")?.Elements().FirstOrDefault(e => e.Name.LocalName == "AuthHeader");
            var request = envelope.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            string action = (soapAction ?? "").Trim('"');
            string op = action.Contains("/") ? action.Substring(action.LastIndexOf('/') + 1) : request.Name.LocalName.Replace("Request", "");
            string segment;
            if (!Services.TryGetValue(service.Trim('/'), out segment)) segment = service.Trim('/').ToLowerInvariant();

            string responseName = request.Name.LocalName.EndsWith("Request")
                ? request.Name.LocalName.Substring(0, request.Name.LocalName.Length - 7) + "Response"
                : request.Name.LocalName + "Response";
            var response = new XElement(Sms + responseName);
            var resHeader = new JObject { ["desc"] = "success", ["oprs"] = 1, ["oprtime"] = 0, ["quota"] = 2, ["rquota"] = 100000, ["status"] = 0 };
            try
            {
                var data = api.Invoke(host, segment + "/" + op, header == null ? new JObject() : ToJson(header), ToJson(request));
                foreach (var p in data.Properties()) Write(response, p.Name, p.Value, p.Name == "opt" ? Common : XNamespace.None);
            }
            catch (Fault f)
            {
                resHeader["desc"] = f.Message;
                resHeader["status"] = 2;
                resHeader["failures"] = new JArray(Api.Failure(f));
            }
            var headerElement = new XElement(Common + "ResHeader");
            foreach (var p in resHeader.Properties()) Write(headerElement, p.Name, p.Value, Common);
            var reply = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName),
                new XElement(Env + "Header", headerElement), new XElement(Env + "Body", response));
            return new XDeclaration("1.0", "utf-8", null) + reply.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>An element's children as a JSON object; repeated names become arrays, text stays text.</summary>
        public static JObject ToJson(XElement element)
        {
            var result = new JObject();
            var nil = XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance");
            foreach (var named in element.Elements().Where(c => (string)c.Attribute(nil) != "true").GroupBy(c => c.Name.LocalName))
            {
                var values = named.Select(c => c.HasElements ? (JToken)ToJson(c) : c.Value).ToList();
                result[named.Key] = values.Count > 1 || Lists.Contains(named.Key) ? new JArray(values) : values[0];
            }
            return result;
        }

        /// <summary>Writes value as element(s) named name; opt and everything inside common-namespace elements stay in that namespace.</summary>
        private static void Write(XElement parent, string name, JToken value, XNamespace ns)
        {
            if (value == null || value.Type == JTokenType.Null) return;
            if (value is JArray)
            {
                foreach (var item in value) Write(parent, name, item, ns);
                return;
            }
            var element = new XElement(ns + name);
            if (value is JObject)
            {
                foreach (var p in ((JObject)value).Properties())
                {
                    Write(element, p.Name, p.Value, ns == Common || p.Name == "opt" ? Common : XNamespace.None);
                }
            }
            else if (value.Type == JTokenType.Boolean) element.Value = (bool)value ? "true" : "false";
            else if (value.Type == JTokenType.Date) element.Value = XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Local);
            else if (value.Type == JTokenType.Float) element.Value = XmlConvert.ToString((double)value);
            else element.Value = (string)value;
            parent.Add(element);
        }
    }
}
