/*
 * Generic base for a table whose rows are of type T and which belongs to a database of type
 * TDatabase. Subclasses supply the field descriptions and the cache mode. This class builds rows,
 * field-name lists and an optional in-memory cache. The constructor that takes a database creates
 * the cache for the modes it lists. UpdateCash merges rows into that cache so callers share one
 * instance per row. Save2 forwards the save to the database and then adds or removes the row in
 * the cache. All cache changes take lock(this).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Dataset
{
    public abstract partial class CTable<T, TDatabase> : iTable where T : BObject, new()
        where TDatabase : CDatabase
    {
        private TDatabase _parentDataBase = default(TDatabase);
        /// <summary>
        /// NewInstance creates rows of this type. It starts as T and can only be changed, through
        /// RowType, to a type derived from T.
        /// </summary>
        private System.Type _rowType = typeof (T);
        /// <summary>
        /// This sorted row cache stays null when the cache mode creates no cache, and then cache
        /// merges return at once.
        /// </summary>
        private SortList<T> _cash;
        /// <summary>
        /// This id-keyed cache exists only when T implements B1Object. When it is present,
        /// _updateCash detects known rows by id instead of through the sorted list.
        /// </summary>
        private Dictionary<int, T> _idcash = null;
        private bool _isChangesLog;
        public abstract FieldDescription[] GetFieldsDescription();
        private long _cashDateTime = 0L;
        protected FieldDescription[] _fieldDescription;

        private CasheType ct;

        /// <summary>
        /// The parameterless constructor records the cache mode but creates no cache, so _cash and
        /// _idcash stay null.
        /// </summary>
        public CTable()
        {
            ct = GetCashType();
        }

        public SortList<T> _CashList
        {
            get { return _cash; }
        }

        public Dictionary<int, T> _iDcash
        {
            get { return _idcash; }
        }

        /// <summary>
        /// Empties both caches and resets the cache timestamp under the same lock that cache merges
        /// use. The cache objects themselves are kept.
        /// </summary>
        public void ClearCash()
        {
            lock (this)
            {
                if (_cash != null) _cash.Clear();
                if (_idcash != null) _idcash.Clear();
                _cashDateTime = 0L;
            }
        }

        public bool IsChangesLog
        {
            get { return _isChangesLog; }
            set { _isChangesLog = value; }
        }

        public CTable(TDatabase db)
        {
            _parentDataBase = db;

            // GetCashType is virtual and is called during base construction, so the subclass
            // override decides the mode before the subclass constructor body runs.
            ct = GetCashType();
            // Each case listed here creates the cache. Any other mode, such as the NowCash
            // returned by CTableIncidentBrowser, leaves the table without one.
            switch (ct)
            {
                case CasheType.MemCash:
                    CashInit();
                    break;
                case CasheType.FullMemCash:
                    CashInit();
                    break;
                case CasheType.SectionMemCash:
                    CashInit();
                    break;
                case CasheType.DiskCash:
                    CashInit();
                    break;
                case CasheType.SectionDiskCash:
                    CashInit();
                    break;
            }
        }

        private void CashInit()
        {
            _cash = new SortList<T>(this);

            // The interface is looked up by its simple name on T, not on RowType. Rows with an id
            // get the dictionary. The others get their sorted list ordered by the primary-key
            // fields, never both.
            if (typeof (T).GetInterface(typeof (B1Object).Name) != null)

            {
                _idcash = new Dictionary<int, T>();
            }
            else
            {
                // This runs inside the base constructor, so it calls the subclass
                // GetFieldsDescription early. Derived field initializers have already run by then,
                // so the arrays that subclasses build lazily are complete.
                _cash.Sort(GetPrimaryKeysList().ToArray<FieldDescription>());
            }
        }


        #region iTable Members

        CDatabase iTable.parentDataBase
        {
            get { return _parentDataBase; }
            set { _parentDataBase = (TDatabase) value; }
        }

        public TDatabase parentDataBase
        {
            get { return _parentDataBase; }
            set { _parentDataBase = value; }
        }

        public IEnumerable<FieldDescription> GetLangPropertyList()
        {
            return GetFieldsDescription().Where(_fd => ((_fd.Properties & FieldDescription.fieldProp.MultiLang) != 0));
        }

        public IEnumerable<FieldDescription> GetPrimaryKeysList()
        {
            // Returns the fields flagged InPrimaryKey, in description order. CashInit uses this
            // order as the sort order of the cache.
            return GetFieldsDescription().Where(_fd => ((_fd.Properties & FieldDescription.fieldProp.InPrimaryKey) != 0));
        }

        #endregion

        public int GetTotal(Type t)
        {
            TDatabase _pdb = parentDataBase;

            return _pdb.GetTotal(this);
        }

        public virtual CasheType GetCashType()
        {
            return CasheType.MemCash;
        }

        public virtual string TablePrefix()
        {
            return "";
        }

        public virtual string TableName()
        {
            return TablePrefix() + typeof (T).Name;
        }

        public virtual string TableName_select()
        {
            return TableName();
        }

        public virtual string OwnerName()
        {
            return "dbo";
        }

        public SortList<T> EmptySortList()
        {
            return new SortList<T>(this);
        }

        B1Object iTable.GetById(int id)
        {
            return (B1Object) GetById(id);
        }

        public Type RowType
        {
            get { return _rowType; }
            // Any type that T is not assignable from is rejected, so NewInstance always yields
            // something castable to T.
            set
            {
                if (typeof (T).IsAssignableFrom(value))
                {
                    _rowType = value;
                }
                else throw new Exception("Ошибка, можно использовать только производный тип!");
            }
        }

        public T NewInstance()
        {
            // Activator needs a public parameterless constructor on _rowType. Setting _table links
            // the row to this table, and the row classes' navigation properties reach the parent
            // database through it.
            T _t_temp = (T) Activator.CreateInstance(_rowType);
            _t_temp._table = this;
            return _t_temp;
        }

        BObject iTable.CreateInstance()
        {
            return NewInstance();
        }

        public Type GetRowType()
        {
            return (typeof (T));
        }

        public iSortList CreateSortList()
        {
            Type sortListType = typeof (SortList<>);
            Type sortListbType = sortListType.MakeGenericType(typeof (T));
            return (iSortList) Activator.CreateInstance(sortListbType, this);
        }

        public ulong lastTS;

        public ulong LastTS
        {
            get { return lastTS; }
            set { lastTS = value; }
        }

        public string GetFieldStringList(FieldDescription.fieldProp fProp)
        {
            // Joins the names of fields that carry any of the given flag bits, each followed by a
            // comma. The result has a trailing comma, or is empty when nothing matches. For
            // example, fields id (Identity) and Name with fProp = Identity give "id,".
            StringBuilder resName = new StringBuilder();
            foreach (FieldDescription _fd in GetFieldsDescription())

                if ((_fd.Properties & fProp) > 0)
                {
                    resName.Append(_fd.Name);
                    resName.Append(",");
                }

            return resName.ToString();
        }

        public string GetFieldStringListU(FieldDescription.fieldProp fieldProp)
        {
            // Selects fields the same way but writes an "lc.X=i.X," pair for each match, again
            // with a trailing comma.
            StringBuilder resName = new StringBuilder();
            foreach (FieldDescription _fd in GetFieldsDescription())

                if ((_fd.Properties & fieldProp) > 0)
                {
                    resName.Append("lc.");
                    resName.Append(_fd.Name);
                    resName.Append("=i.");
                    resName.Append(_fd.Name);
                    resName.Append(",");
                }

            return resName.ToString();
        }

        public T GetObjectByExpr(Expression<Func<T, bool>> expr)
        {
            return GetObjectByExpr(expr, null);
        }

        public T GetObjectByExpr(Expression<Func<T, bool>> expr, string OrderBy)
        {
            return GetObjectByExpr(expr, OrderBy, null);
        }

        public SortList<T> GetObjectListByExpr(Expression<Func<T, bool>> expr)
        {
            return GetObjectListByExpr(expr, null, null, 0);
        }

        public SortList<T> GetObjectListByExpr(Expression<Func<T, bool>> expr, string OrderBy)
        {
            return GetObjectListByExpr(expr, OrderBy, null, 0);
        }

        public SortList<T> GetObjectListByExpr(Expression<Func<T, bool>> expr, string OrderBy, int RowCount)
        {
            return GetObjectListByExpr(expr, OrderBy, null, RowCount);
        }

        /// <summary>
        /// Public entry that takes the lock before the merge. ret2 may be rewritten in place.
        /// </summary>
        public void UpdateCash(SortList<T> ret2)
        {
            lock (this)
            {
                _updateCash(ret2);
            }
        }

        /// <summary>
        /// Merges freshly read rows into the cache so every caller shares one instance per row.
        /// Callers hold the lock already; the nested lock is re-entrant. A table without caches
        /// leaves the rows as they are.
        /// </summary>
        private void _updateCash(SortList<T> ret2)
        {
            lock (this)
            {
                if (_cash == null) return;
                List<T> rett = new List<T>();
                bool _isAddOrUpdate = false;

                if (_idcash != null)
                {
                    // An id already in the dictionary makes Add throw ArgumentException, which is
                    // how an existing row is detected here.
                    foreach (T det in ret2)
                        try
                        {
                            _idcash.Add(((B1Object) det).id, det);
                            _cash.Add(det);
                            rett.Add(det);
                        }
                        catch (ArgumentException)
                        {
                            // For a duplicate id, the cached instance stands in for the fresh one.
                            // It is refreshed from the fresh data only while its state is None, so
                            // a cached row in any other state keeps its local values.
                            T t = _idcash[((B1Object) det).id];
                            rett.Add(t);

                            if (t._ObjectState == BObject.ObjectStateType.None)
                            {
                                t.RestoreFrom(det);
                            }

                            _isAddOrUpdate = true;
                        }
                }
                else
                {
                    foreach (T det in ret2)
                    {
                        // A non-negative index is treated as an existing cached row at that
                        // position, and that row stands in for det. A negative result keeps det
                        // itself.
                        int _index = _cash.AddOrder(det);
                        if (_index >= 0)
                        {
                            T t = _cash[_index];
                            rett.Add(t);

                            if (t._ObjectState == BObject.ObjectStateType.None)
                            {
                                t.RestoreFrom(det);
                            }

                            _isAddOrUpdate = true;
                        }
                        else rett.Add(det);
                    }
                }

                // The list is rebuilt only when some row was swapped. For example, ret2 holding
                // ids 5 and 7, with 5 already cached, becomes [cached 5, new 7].
                if (_isAddOrUpdate == true)
                {
                    ret2.Clear();
                    ret2.AddRange(rett);
                }
            }
        }

        public string GetFieldStringList(FieldDescription[] listInsertedFields)
        {
            StringBuilder resName = new StringBuilder();
            foreach (FieldDescription _fd in listInsertedFields)
            {
                resName.Append(_fd.Name);
                resName.Append(",");
            }
            return resName.ToString();
        }

        public void Save2(BObject bObject)
        {
            // The state is captured before the database save, and the cache step below is chosen
            // from that earlier state.
            BObject.ObjectStateType _oldstate = bObject.ObjectState;

            TDatabase _pdb = parentDataBase;

            _pdb.Save2(bObject);

            switch (_oldstate)
            {
                case BObject.ObjectStateType.Added:

                    // Only MemCash and FullMemCash tables add saved rows to the cache. Other modes
                    // skip this step.
                    switch (ct)
                    {
                        case CasheType.MemCash:

                            lock (this)
                            {
                                // The saved row is wrapped in a one-item list so it goes through
                                // the same merge as rows read in bulk.
                                SortList<T> _sl = new SortList<T>(this);
                                _sl.Add(bObject);
                                _updateCash(_sl);
                            }

                            break;
                        case CasheType.FullMemCash:

                            lock (this)
                            {
                                SortList<T> _sl = new SortList<T>(this);
                                _sl.Add(bObject);
                                _updateCash(_sl);
                            }

                            break;
                    }
                    break;

                case BObject.ObjectStateType.Deleted:

                    // The lock covers the whole switch, so both caches lose the row together. The
                    // cast to B1Object only runs when _idcash exists, which CashInit creates only
                    // for B1Object rows.
                    lock (this)
                    switch (ct)
                    {
                        case CasheType.MemCash:
                            if (_cash != null) _cash.Remove(bObject);
                            if (_idcash != null) _idcash.Remove(((B1Object) bObject).id);
                            break;
                        case CasheType.FullMemCash:

                            if (_cash != null) _cash.Remove(bObject);
                            if (_idcash != null) _idcash.Remove(((B1Object) bObject).id);
                            break;
                    }
                    break;
            }
        }

        public iSortList ReadSortList(BinaryReader br)
        {
            // Reads an Int32 count and then that many rows, each created through NewInstance and
            // filled by its own _read. The stream must follow that layout. These rows are not
            // merged into the cache.
            int count = br.ReadInt32();
            SortList<T> readList = new SortList<T>(this);
            for (int i = 0; i < count; i++)
            {
                T item = NewInstance();
                item._read(br);
                readList.Add(item);
            }
            return readList;
        }

        public Type GetTableType()
        {
            return typeof (T);
        }
    }
}
