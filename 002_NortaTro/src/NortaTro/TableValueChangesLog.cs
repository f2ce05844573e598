/*
 * Records column-level changes as rows of a change journal. The static SaveLog turns each
 * changed-value item into one saved TableValueChangesLog, and each instance holds one such row. A
 * row names the changed table, record, column and old and new values. It also records the author,
 * the host and the time, and whether the record was new or deleted.
 */
using System;
using System.Collections.Generic;
using System.Net;


namespace NortaTro
{
    /// <summary>
    /// Журнал изменений значений в таблицах, Business Object
    /// </summary>
    public class TableValueChangesLog : Dataset.BObject, Dataset.B1Object
    {
        /// <summary>
        /// Сохрание записи в журнал
        /// </summary>
        /// <param name="comment">Заметчание</param>
        public static void SaveLog(CDatabaseLantania dbGPS, List<Dataset.ChangedValuesItem> list , string comment, string avtor, int id, string name)
        {
            // Host name and time are read once before the loop, so every row from one call shares
            // the same Host and Date. An empty list still performs the host lookup and saves
            // nothing.
            string host = Dns.GetHostName();
            DateTime dt = DateTime.Now;

            // A null list throws a NullReferenceException when the foreach starts.
            foreach (var l in list)
            {
                TableValueChangesLog tr = dbGPS.TableValueChangesLog.NewInstance();

                tr.Date = dt;
                tr.Avtor = avtor;
                tr.Host = host;
                tr.RecordTableName = l.TableName;
                // id and name come from the parameters, so all rows of one call point at the same
                // record. The table name, column and values come from each item.
                tr.RecordId = id;
                tr.RecordName = name;
                tr.ColumnName = l.ColumnName;
                tr.ValueOld = l.ValueOld;
                tr.ValueNew = l.ValueNew;
                tr.Comment = comment;
                tr.RecordNew = l.RecordNew;
                tr.RecordDelete = l.RecordDelete;
                // Each row is saved separately, with no try/catch. An exception from Save2 leaves
                // the loop, and the remaining items are not written.
                tr.Save2();
            }
        }



        private string _avtor;
        private string _host;
        /// <summary>
        /// Defaults to construction time, but SaveLog always overwrites it with the shared
        /// timestamp.
        /// </summary>
        private DateTime _date  = DateTime.Now;
        private string _recordTableName;
        private int _recordId;
        private string _recordName;
        private string _columnName;
        private string _valueOld;
        private string _valueNew;
        private string _comment;
        private bool _recordNew;
        private bool _recordDelete;

        public TableValueChangesLog() { }
        public TableValueChangesLog(CTableTableValueChangesLog t) : base(t) { }

        /// <summary>
        /// A plain auto-property that does not pass through SetProperty; SaveLog never sets it.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }


        [System.Xml.Serialization.XmlAttribute]
        public DateTime Date
        {
            get { return _date; }
            set { base.SetProperty(ref _date, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Avtor
        {
            get { return _avtor; }
            set { base.SetProperty(ref _avtor, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Host
        {
            get { return _host; }
            set { base.SetProperty(ref _host, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string RecordTableName
        {
            get { return _recordTableName; }
            set { base.SetProperty(ref _recordTableName, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int RecordId
        {
            get { return _recordId; }
            set { base.SetProperty(ref _recordId, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string RecordName
        {
            get { return _recordName; }
            set { base.SetProperty(ref _recordName, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ColumnName
        {
            get { return _columnName; }
            set { base.SetProperty(ref _columnName, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ValueOld
        {
            get { return _valueOld; }
            set { base.SetProperty(ref _valueOld, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ValueNew
        {
            get { return _valueNew; }
            set { base.SetProperty(ref _valueNew, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Comment
        {
            get { return _comment; }
            set { base.SetProperty(ref _comment, value); }
        }

        /// <summary>
        /// RecordNew and RecordDelete are copied unchanged from each item, and both default to
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool RecordNew
        {
            get { return _recordNew; }
            set { base.SetProperty(ref _recordNew, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool RecordDelete
        {
            get { return _recordDelete; }
            set { base.SetProperty(ref _recordDelete, value); }
        }


    }
}
