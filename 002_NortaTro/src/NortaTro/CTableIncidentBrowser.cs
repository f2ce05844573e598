/*
 * Defines the table and row class for per-incident browser details: user agent, browser and system
 * text, keyed by IncidentId. The table returns NowCash, which is not among the modes the base
 * constructor initialises, so no cache is created. UpdateCash therefore returns at once, and Save2
 * changes no cache. IncidentBrowser does not implement B1Object and has no id of its own.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class CTableIncidentBrowser : CTable<IncidentBrowser, CDatabaseLantania>
    {
        /// <summary>
        /// IncidentId is both a foreign key and the only primary-key field.
        /// </summary>
        public FieldDescription IncidentId = new FieldDescription(typeof(IncidentBrowser), "IncidentId", "int", 0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.InPrimaryKey);
        public FieldDescription UserAgent = new FieldDescription(typeof(IncidentBrowser), "UserAgent", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription Browser = new FieldDescription(typeof(IncidentBrowser), "Browser", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription System = new FieldDescription(typeof(IncidentBrowser), "System", "string", 64, FieldDescription.fieldProp.Nullable);
 
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[]{ IncidentId,UserAgent,Browser,System};
            }
            return _fd;
            
        }

        private FieldDescription[] _fd;

        private CTableIncidentBrowser()
            : base()
        {
        }

        public CTableIncidentBrowser(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }

        public override CasheType GetCashType()
        {
            // NowCash leaves _cash and _idcash null for this table.
            return CasheType.NowCash;
            }
    }

    public class IncidentBrowser : BObject 
    {
        public IncidentBrowser() : base() { }
        public IncidentBrowser(CTableIncidentBrowser t) :base(t) { }

        private Int32 _incidentId;
        private String _userAgent;
        private String _browser;
        private String _system;
        [System.Xml.Serialization.XmlAttribute]
        public Int32 IncidentId
        {
            get { return _incidentId; }
            set { SetProperty(ref _incidentId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IncidentLog Incident
        {
            get{ 
                // The incident is looked up through the parent database's IncidentLog table on
                // each read. Assigning null stores 0.
                return ((CDatabaseLantania)_table.parentDataBase).IncidentLog.GetById(_incidentId);
            }
            set { IncidentId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String UserAgent
        {
            get { return _userAgent; }
            set { SetProperty(ref _userAgent, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String Browser
        {
            get { return _browser; }
            set { SetProperty(ref _browser, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String System
        {
            get { return _system; }
            set { SetProperty(ref _system, value); }
        }
    }
}
