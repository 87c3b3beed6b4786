using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// A list of records of type T kept in one XML file under the root element "Import"; each record is an element
    /// serialized with XmlSerializer under the name its caller gives.
    /// </summary>
    public class MyRecordXml<T>
    {
        private const string RootName = "Import";
        private readonly XmlDocument document = new XmlDocument();

        public MyRecordXml(string path)
        {
            if (File.Exists(path))
            {
                document.Load(path);
            }
            else
            {
                document.AppendChild(document.CreateElement(RootName));
            }
        }

        /// <summary>Every record under the given path, e.g. "Import/importResult", in file order.</summary>
        public List<T> GetValue(string xpath)
        {
            List<T> list = new List<T>();
            foreach (XmlNode node in document.SelectNodes(xpath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(node.Name));
                using (XmlNodeReader reader = new XmlNodeReader(node))
                {
                    list.Add((T)serializer.Deserialize(reader));
                }
            }
            return list;
        }

        public void AddXmlNode(string nodeName, T model, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(nodeName));
            XmlDocument item = new XmlDocument();
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, model);
                item.LoadXml(writer.ToString());
            }
            document.DocumentElement.AppendChild(document.ImportNode(item.DocumentElement, true));
            document.Save(path);
        }

        public void RemoveAllXmlNode(string path)
        {
            document.DocumentElement.RemoveAll();
            document.Save(path);
        }
    }
}
