/*
 * A serializable record holding a set of session values behind Get/Set method pairs. The public
 * constructor fills the path from a resource string, sets priority and count, and sets region,
 * owner, comment and code to empty strings. Title, author, label and note stay null until they are
 * set. The two timestamps are linked: SetCreated moves both of them, while SetModified only moves
 * the modified time forward. Call order therefore matters: calling SetCreated after SetModified
 * can move the modified time backward.
 */
using System;

namespace Records
{
    /// <summary>
    /// Serializable makes every field, private ones included, part of the serialized form.
    /// </summary>
    [Serializable]
    internal class SessionRecord
    {
        #region Data Variables or Member Fields

        int _priority;
        int _level;
        string _title;
        string _author;
        DateTime _created;
        DateTime _modified;
        string _label;
        string _path;
        string _note;
        int _count;
        int _limit;
        /// <summary>
        /// It defaults to false, and neither constructor changes it.
        /// </summary>
        private bool _enabled;
        string _comment;
        string _owner;
        string _region;
        string _code;
        int _rank;
        int _index;
        #endregion
        #region Constructors
        /// <summary>
        /// This constructor sets only the path, from a different resource string than the public
        /// one, and leaves every other field at its default.
        /// </summary>
        private SessionRecord()
        {
            _path = ResourceLookup.StringTable.GetString(136420);
        }

        public SessionRecord(int priority, int count)
        {
            _path = ResourceLookup.StringTable.GetString(136772);
            SetPriority(priority);
            SetCount(count);
            // These four start as empty strings rather than null, so callers can use them without
            // a null check.
            SetRegion("");
            SetOwner("");
            SetComment("");
            SetCode("");
        }
        #endregion
        #region Property 
        public int GetPriority()
        {
            return _priority;
        }
        public void SetPriority(int value)
        {
            _priority = value;
        }
        public int GetLevel()
        {
            return _level;
        }
        public void SetLevel(int value)
        {
            _level = value;
        }
        public string GetTitle()
        {
            return _title;
        }
        public void SetTitle(string value)
        {
            _title = value;
        }
        public string GetAuthor()
        {
            return _author;
        }
        public void SetAuthor(string value)
        {
            _author = value;
        }
        public DateTime GetCreated()
        {
            return _created;
        }
        /// <summary>
        /// The modified time is overwritten as well, even when it is later. For example, with
        /// modified at T2, a call to SetCreated(T1) with T1 earlier than T2 leaves both fields at
        /// T1.
        /// </summary>
        public void SetCreated(DateTime value)
        {
            _modified = value;
            _created = value;
        }
        public DateTime GetModified()
        {
            return _modified;
        }
        /// <summary>
        /// The comparison is strict, so an equal or earlier value is ignored. A fresh record holds
        /// DateTime.MinValue here, so its first call takes any value above that.
        /// </summary>
        public void SetModified(DateTime value)
        {
            if (value > _modified)
            {
                _modified = value;
            }
        }
        public string GetLabel()
        {
            return _label;
        }
        public void SetLabel(string value)
        {
            _label = value;
        }
        public string GetPath()
        {
            return _path;
        }
        public void SetPath(string value)
        {
            _path = value;
        }
        public string GetNote()
        {
            return _note;
        }
        public void SetNote(string value)
        {
            _note = value;
        }
        public int GetCount()
        {
            return _count;
        }
        /// <summary>
        /// There is no check against _limit here, so the count can exceed the limit.
        /// </summary>
        public void SetCount(int value)
        {
            _count = value;
        }
        public int GetLimit()
        {
            return _limit;
        }
        public void SetLimit(int value)
        {
            _limit = value;
        }
        public bool GetEnabled()
        {
            return _enabled;
        }
        public void SetEnabled(bool value)
        {
            _enabled = value;
        }
        public string GetComment()
        {
            return _comment;
        }
        public void SetComment(string value)
        {
            _comment = value;
        }
        public string GetOwner()
        {
            return _owner;
        }
        public void SetOwner(string value)
        {
            _owner = value;
        }
        public string GetRegion()
        {
            return _region;
        }
        public void SetRegion(string value)
        {
            _region = value;
        }
        public string GetCode()
        {
            return _code;
        }
        public void SetCode(string value)
        {
            _code = value;
        }
        public int GetRank()
        {
            return _rank;
        }
        public void SetRank(int value)
        {
            _rank = value;
        }
        public int GetIndex()
        {
            return _index;
        }
        public void SetIndex(int value)
        {
            _index = value;
        }

        #endregion
    }
}
