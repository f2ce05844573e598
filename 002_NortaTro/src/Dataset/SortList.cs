using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Dataset
{
    /// <summary>
    /// Список строк одной таблицы; порядок задаётся строкой вида "Date, Sum desc"
    /// </summary>
    public class SortList<T> : iSortList, IEnumerable<T> where T : BObject
    {
        private List<T> _list = new List<T>();
        private iTable _table;
        /// <summary>
        /// Null while no sort keys are set; AddOrder then only appends.
        /// </summary>
        private IComparer<T> _comparer;

        public SortList(iTable t)
        {
            _table = t;
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public T this[int index]
        {
            get { return _list[index]; }
        }

        public void Add(T obj)
        {
            _list.Add(obj);
        }

        public void Add(BObject obj)
        {
            _list.Add((T)obj);
        }

        public void AddRange(IEnumerable<T> items)
        {
            _list.AddRange(items);
        }

        /// <summary>
        /// Removing an item that is not in the list does nothing.
        /// </summary>
        public void Remove(BObject obj)
        {
            _list.Remove(obj as T);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Inserts in sort order and returns a negative value; when an item with equal keys is
        /// already there, nothing is inserted and that item's index is returned.
        /// </summary>
        public int AddOrder(T obj)
        {
            if (_comparer == null)
            {
                _list.Add(obj);
                return -1;
            }
            int index = _list.BinarySearch(obj, _comparer);
            if (index < 0) _list.Insert(~index, obj);
            return index;
        }

        /// <summary>
        /// Sorts ascending by the given columns.
        /// </summary>
        public void Sort(FieldDescription[] keys)
        {
            _comparer = keys.Length == 0 ? null : new ObjectPropertyListComparer<T>(
                keys.Select(fd => new ListSortDesc(fd.PropInfo, ListSortDirection.Ascending)).ToArray());
            Resort();
        }

        public void Sort(string expression)
        {
            SetSortComparer(expression);
            Resort();
        }

        /// <summary>
        /// Sets the order used by AddOrder and Sort: properties of T separated by commas, each
        /// optionally followed by "desc".
        /// </summary>
        public void SetSortComparer(string expression)
        {
            List<ListSortDesc> sorts = new List<ListSortDesc>();
            foreach (string part in expression.Split(','))
            {
                string[] words = part.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                ListSortDirection lsd = words.Length > 1 && words[1].Equals("desc", StringComparison.OrdinalIgnoreCase)
                    ? ListSortDirection.Descending : ListSortDirection.Ascending;
                sorts.Add(new ListSortDesc(typeof(T).GetProperty(words[0]), lsd));
            }
            _comparer = sorts.Count == 0 ? null : new ObjectPropertyListComparer<T>(sorts.ToArray());
        }

        private void Resort()
        {
            if (_comparer != null) _list = _list.OrderBy(x => x, _comparer).ToList();
        }

        public SortList<T> Where(Func<T, bool> predicate)
        {
            SortList<T> result = new SortList<T>(_table);
            result._comparer = _comparer;
            result._list.AddRange(_list.Where(predicate));
            return result;
        }

        public T Find(Predicate<T> match)
        {
            return _list.Find(match);
        }

        BObject iSortList.Find(Predicate<BObject> pr)
        {
            return _list.Find(x => pr(x));
        }

        public iSortList FindAll(Predicate<BObject> pr)
        {
            return Where(x => pr(x));
        }

        /// <summary>
        /// Creates a row of the table that holds T, appends it and returns it unsaved.
        /// </summary>
        public T AddNew()
        {
            iTable table = _table;
            if (table != null && table.GetRowType() != typeof(T) && table.parentDataBase != null)
                table = table.parentDataBase.m_Tables.FirstOrDefault(t => t.GetRowType() == typeof(T)) ?? table;
            T obj = table != null ? (T)table.CreateInstance() : (T)Activator.CreateInstance(typeof(T));
            _list.Add(obj);
            return obj;
        }

        public void Save()
        {
            foreach (T obj in this)
                if (obj.ObjectState != BObject.ObjectStateType.None) obj.Save2();
        }

        public void Rollback()
        {
            foreach (T obj in this)
                obj.Rollback();
        }

        /// <summary>
        /// None when every row is unchanged, otherwise the state of the first changed row.
        /// </summary>
        public BObject.ObjectStateType ObjectListState()
        {
            foreach (T obj in _list)
                if (obj.ObjectState != BObject.ObjectStateType.None) return obj.ObjectState;
            return BObject.ObjectStateType.None;
        }

        /// <summary>
        /// The row count, then each row.
        /// </summary>
        public void WriteAll(BinaryWriter bw)
        {
            bw.Write(_list.Count);
            foreach (T obj in _list)
                obj._write(bw);
        }

        public int GetCount()
        {
            return _list.Count;
        }

        public string TableName()
        {
            return _table == null ? null : _table.TableName();
        }

        /// <summary>
        /// Enumerates a copy, so rows may be removed from the list inside a foreach.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new ListEnumerator<T>(_list.ToArray(), _list.Count);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
