/*
 * Holds one news record: a date defaulting to creation time, text and the redactor's id, each set
 * through SetProperty, plus a Redactor property that looks up the user by id.
 */
using System;
using System.Xml.Serialization;
using Dataset;
namespace NortaTro
{
    public class SiteNews : BObject, B1Object
    {
        [XmlAttribute]
        public int id { get; set; }

        DateTime _dat1 = DateTime.Now;
        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }

        string _newsText = "";
        [XmlAttribute]
        public string NewsText
        {
            get { return _newsText; }
            set { SetProperty(ref _newsText, value); }
        }

        int _redactorId = 0;
        [XmlAttribute]
        public int RedactorId
        {
            get { return _redactorId; }
            set { SetProperty(ref _redactorId, value); }
        }
        [XmlIgnore]
        public User Redactor
        {
            // Looks the user up on every read through the owning table's database, so the object
            // must be bound to a table.
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_redactorId); }
            // Assigning null stores 0 as the redactor id.
            set { RedactorId = value == null ? 0 : value.id; }
 
        }

        public SiteNews() { }
        public SiteNews(CTableSiteNews t)
            : base(t)
        {
        }

    }
}
