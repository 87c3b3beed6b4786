/*
 * Collects IDs without repeats in two lists, one of longs and one of strings. A long passed to Add
 * also goes into the string list as its decimal text, so 42 gives "42". A string passed to Add
 * goes only to the string list, so that list can hold more entries than the long list.
 */
using System;
using System.Collections.Generic;


namespace RENNOTIA.Model
{
    public class MusterID
    {
        private List<long> _longs = new List<long>();

        public List<long> GetLongList
        {
            get { return _longs; }
        }

        private List<string> _strings = new List<string>();

        public List<string> GetStringList
        {
            get { return _strings; }
        }

        /// <summary>
        /// Returns a fresh array copy, unlike GetStringList, which hands out the live list.
        /// </summary>
        public string[] GetStrings
        {
            get { return this._strings.ToArray(); }
        }

        public void Add(List<long> IDs)
        {
            foreach (var id in IDs)
                Add(id);
        }

        public void Add(long? ID)
        {
            if (ID == null)
                return;
            if (_longs.Contains((long)ID))
                return;
            _longs.Add((long)ID);
            _strings.Add(ID.ToString());
        }

        public void Add(string uuid)
        {
            if (uuid == null)
                return;
            if (_strings.Contains(uuid))
                return;
            _strings.Add(uuid);
        }

        public bool IsEmpty
        {
            get { return _longs.Count > 0; }
        }

        public bool IsUuidEmpty
        {
            get { return _strings.Count > 0; }
        }
    }
}
