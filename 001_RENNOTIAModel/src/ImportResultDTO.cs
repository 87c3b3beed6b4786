/*
 * Holds one row of an import outcome as strings, each property mapped by XmlSerializer to a child
 * element of the same name; the class only carries data and has no logic.
 */
using System;
using System.Xml.Serialization;

namespace RENNOTIA.Model
{
    [Serializable()]
    public class ImportResultDTO
    {
        [XmlElement("Index")]
        public string Index { get; set; }

        [XmlElement("Account")]
        public string Account { get; set; }

        [XmlElement("AccountID")]
        public string AccountID { get; set; }

        [XmlElement("FileName")]
        public string FileName { get; set; }

        [XmlElement("OpType")]
        public string OpType { get; set; }

        [XmlElement("OpDateTime")]
        public string OpDateTime { get; set; }

        [XmlElement("OpResult")]
        public string OpResult { get; set; }

        [XmlElement("FailedReason")]
        public string FailedReason { get; set; }
    }
}
