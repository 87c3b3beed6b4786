/*
 * Keeps import results in ImportRecord.xml in the application folder, returning them in reverse
 * file order, appending new records and clearing them, all through one MyRecordXml instance.
 */
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows.MyClass
{
    class MyImportService
    {
        private MyRecordXml<RENNOTIA.Model.ImportResultDTO> _myXml;

        public string path = System.AppDomain.CurrentDomain.BaseDirectory + "ImportRecord.xml";

        public MyImportService()
        {
            _myXml = new MyRecordXml<RENNOTIA.Model.ImportResultDTO>(path);
        }

        public List<RENNOTIA.Model.ImportResultDTO> GetImportRecords()
        {
            var result = _myXml.GetValue("Import/importResult");
            result.Reverse();
            return result;
        }

        public void AddImportRecord(RENNOTIA.Model.ImportResultDTO model)
        {
            // An Index of "0" is saved as "1"; any other value is written unchanged.
            if (model.Index == "0")
            {
                model.Index = "1";
            }
            _myXml.AddXmlNode("importResult", model, path);
        }

        public void ClearImportHistory()
        {
            _myXml.RemoveAllXmlNode(path);
        }
    }
}
