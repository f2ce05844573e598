/*
 * Row class linking a user to a report type and a report period, with an Active flag. Each linked
 * id is resolved through the parent database's User, ReportType and ReportPeriod tables. The
 * read-only name properties turn those lookups into display text.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class UserReport :BObject
    {
        private Int32 _userId;
        private Int32 _reportTypeId;
        private Int32 _reportPeriodId;
        private Boolean _active;

        /// <summary>
        /// Each display property returns an empty string when its lookup finds nothing. Otherwise
        /// it repeats the lookup to get the value, so one call reads the linked table twice.
        /// </summary>
        public String UserName { get { if (User != null) { return User.username; } else return ""; } }
        public String TypeName { get { if (ReportType != null) { return ReportType.Name; } else return ""; } }
        /// <summary>
        /// Same as TypeName with spaces turned into underscores; for example, "Monthly sales"
        /// becomes "Monthly_sales".
        /// </summary>
        public String TypeNameE { get { if (ReportType != null) { return ReportType.Name.Replace(' ', '_'); } else return ""; } }
        public String TypeForm { get { if (ReportType != null) { return ReportType.Form; } else return ""; } }
        public String PeriodName { get { if (ReportPeriod != null) { return ReportPeriod.Name; } else return ""; } }

        public UserReport() : base() { }
        /// <summary>
        /// The navigation properties reach the database through _table, so a row needs a table such
        /// as a CTableUserReport.
        /// </summary>
        public UserReport(CTableUserReport t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public User User
        {
            get{ 
                return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);
            }
            // Assigning null stores 0, as in the other id setters of this class.
            set { UserId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 ReportTypeId
        {
            get { return _reportTypeId; }
            set { SetProperty(ref _reportTypeId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ReportType ReportType
        {
            get{ 
                return ((CDatabaseLantania)_table.parentDataBase).ReportType.GetById(_reportTypeId);
            }
            set { ReportTypeId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 ReportPeriodId
        {
            get { return _reportPeriodId; }
            set { SetProperty(ref _reportPeriodId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ReportPeriod ReportPeriod
        {
            get{ 
                return ((CDatabaseLantania)_table.parentDataBase).ReportPeriod.GetById(_reportPeriodId);
            }
            set { ReportPeriodId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean Active
        {
            get { return _active; }
            set { SetProperty(ref _active, value); }
        }
    }
} 
