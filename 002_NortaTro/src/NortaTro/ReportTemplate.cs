/*
 * Holds report templates made of a subject and a body text, both nullable, with the table cached
 * as FullMemCash and changes logging off. The entity's Subject and Text setters pass through
 * SetProperty, but id does not.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class CTableReportTemplate : CTable<ReportTemplate, CDatabaseLantania>
    {
        private Dataset.FieldDescription[] _fd = null;
        /// <summary>
        /// Private, so the table is always created with its database.
        /// </summary>
        private CTableReportTemplate() { }
        public CTableReportTemplate(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(ReportTemplate), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Subject = new Dataset.FieldDescription(typeof(ReportTemplate), "Subject", "string", 128, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Text = new Dataset.FieldDescription(typeof(ReportTemplate), "Text", "string", 2048, Dataset.FieldDescription.fieldProp.Nullable);

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Created lazily on the first call and reused after that, with Subject placed
                // before Text.
                _fd = new Dataset.FieldDescription[] { 
					id,
					Subject,
					Text,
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
    /// A plain data row that adds no lookups into other tables.
    /// </summary>
    public class ReportTemplate : BObject, B1Object
    {
        public ReportTemplate()
        {
        }

        public ReportTemplate(CTableReportTemplate t)
            : base(t)
        {
        }

        /// <summary>
        /// Both start as null, so a new template has neither a subject nor a text until they are
        /// assigned.
        /// </summary>
        private string _subject;
        private string _text;

        [System.Xml.Serialization.XmlAttribute()]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Subject
        {
            get { return _subject; }
            set { SetProperty(ref _subject, value); }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
    }
}
