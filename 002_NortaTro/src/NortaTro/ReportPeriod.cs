/*
 * Describes report periods as a name plus a day count. It pairs a FullMemCash table mapping with a
 * BObject entity whose setters go through SetProperty.
 */
using Dataset;

namespace NortaTro
{
    public class CTableReportPeriod : CTable<ReportPeriod, CDatabaseLantania>
    {
        private Dataset.FieldDescription[] _fd = null;
        private CTableReportPeriod() { }
        public CTableReportPeriod(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(ReportPeriod), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(ReportPeriod), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Days = new Dataset.FieldDescription(typeof(ReportPeriod), "Days", "int", 0, Dataset.FieldDescription.fieldProp.Empty);

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Cached after the first call, and the same array instance is returned on later
                // calls, in the order id, Name, Days.
                _fd = new Dataset.FieldDescription[] { 
					id,
					Name,
                    Days,
                    };
            }

            return _fd;
        }

        
        
        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.FullMemCash;
        }
    }

    /// <summary>
    /// One row of the table; id is a plain property, while the others go through SetProperty.
    /// </summary>
    public class ReportPeriod : BObject, B1Object
    {
        public ReportPeriod()
        {
        }

        public ReportPeriod(CTableReportPeriod t)
            : base(t)
        {
        }

        /// <summary>
        /// An empty string rather than null, which matches the Empty property on the Name
        /// descriptor.
        /// </summary>
        private string _name = "";
        /// <summary>
        /// New periods start at 30 days unless loaded or set otherwise. For example, new
        /// ReportPeriod().Days reads 30 before any assignment.
        /// </summary>
        private int _days = 30;

        [System.Xml.Serialization.XmlAttribute()]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Days
        {
            get { return _days; }
            set { SetProperty(ref _days, value); }
        }
    }
}
