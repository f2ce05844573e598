/*
 * Holds one MainteanceMileage row in memory. Each column value sits in a private field and is
 * changed through the base SetProperty, while id is a plain auto-property. Mainteance and Message
 * resolve their stored ids through the tables of the CDatabaseLantania reached from
 * _table.parentDataBase, so they depend on the object having a table. SpanMileageKm,
 * ExpectedMileageKm and DoneMileageKm show three integer columns as text scaled down by 1000, and
 * write back values scaled up by 1000.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class MainteanceMileage : BObject, B1Object
    {
        /// <summary>
        /// Defaults for a new object: numeric columns 0, IsDone false, dates and Comment null.
        /// </summary>
        private int _mainteanceId = 0;
        private int _orderNom = 0;
        private int _spanMileage = 0;
        private int _expectedMileage = 0;
        private bool _isDone = false;
        private int _doneMileage = 0;
        private DateTime? _doneDate = null;
        private DateTime? _passageDate = null;
        private string _comment = null;
        private int _messageId = 0;
        private int _currentSpan = 0;

        public MainteanceMileage() { ; }

        /// <summary>
        /// Passes the owning table to BObject; the lookups in Mainteance and Message go through
        /// that table's parentDataBase.
        /// </summary>
        public MainteanceMileage(CTableMainteanceMileage t)
            : base(t)
        {
        }

        /// <summary>
        /// Auto-property, so changes to id bypass SetProperty, unlike every other column in this
        /// class.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public int MainteanceId
        {
            get
            {
                return _mainteanceId;
            }
            set
            {
                SetProperty(ref _mainteanceId, value);
            }
        }
        /// <summary>
        /// Marked XmlIgnore, so only MainteanceId is serialized. The getter calls GetById on every
        /// read; the setter stores the object's id, or 0 when given null.
        /// </summary>
        [XmlIgnore]
        public Mainteance Mainteance
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).Mainteance.GetById(_mainteanceId);
            }
            set
            {
                MainteanceId = (value == null) ? 0 : value.id;
            }
        }
        [XmlAttribute]
        public int OrderNom
        {
            get
            {
                return _orderNom;
            }
            set
            {
                SetProperty(ref _orderNom, value);
            }
        }
        [XmlAttribute]
        public int SpanMileage
        {
            get
            {
                return _spanMileage;
            }
            set
            {
                SetProperty(ref _spanMileage, value);
            }
        }
        [XmlAttribute]
        public int ExpectedMileage
        {
            get
            {
                return _expectedMileage;
            }
            set
            {
                SetProperty(ref _expectedMileage, value);
            }
        }
        [XmlAttribute]
        public bool IsDone
        {
            get
            {
                return _isDone;
            }
            set
            {
                SetProperty(ref _isDone, value);
            }
        }
        [XmlAttribute]
        public int DoneMileage
        {
            get
            {
                return _doneMileage;
            }
            set
            {
                SetProperty(ref _doneMileage, value);
            }
        }
        /// <summary>
        /// Nullable dates are serialized as elements because XmlSerializer does not accept
        /// Nullable&lt;T&gt; properties as attributes.
        /// </summary>
        [XmlElement]
        public DateTime? DoneDate
        {
            get
            {
                return _doneDate;
            }
            set
            {
                SetProperty(ref _doneDate, value);
            }
        }
        [XmlElement]
        public DateTime? PassageDate
        {
            get
            {
                return _passageDate;
            }
            set
            {
                SetProperty(ref _passageDate, value);
            }
        }
        [XmlAttribute]
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                SetProperty(ref _comment, value);
            }
        }

        [XmlAttribute]
        public int MessageId
        {
            get
            {
                return _messageId;
            }
            set
            {
                SetProperty(ref _messageId, value);
            }
        }
        /// <summary>
        /// Same pattern as Mainteance: the getter looks up MessageId in the Message table on each
        /// read, and the setter stores null as id 0.
        /// </summary>
        [XmlIgnore]
        public Message Message
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).Message.GetById(_messageId);
            }
            set
            {
                MessageId = (value == null) ? 0 : value.id;
            }
        }

        [XmlAttribute]
        public int CurrentSpan
        {
            get
            {
                return _currentSpan;
            }
            set
            {
                SetProperty(ref _currentSpan, value);
            }
        }

        /// <summary>
        /// Text view of SpanMileage in thousands. The getter uses integer division, so 15500 reads
        /// as "15", and 0 or a negative value reads as an empty string.
        /// </summary>
        public string SpanMileageKm
        {
            get
            {
                if (SpanMileage > 0) return (SpanMileage / 1000).ToString();
                else return("");
            }
            set
            {
                // Any text int.Parse rejects leaves x at 0, so the column is reset rather than
                // left unchanged. That covers null, non-digits and numbers outside the int range.
                int x = 0;
                try
                {
                    x = int.Parse(value);
                }
                catch
                {
                }
                // Scales back up: "15" stores 15000, so writing back the text read from 15500
                // drops the remainder of 500.
                x *= 1000;
                // Writes the backing field through SetProperty directly, the same path the
                // SpanMileage setter takes.
                SetProperty(ref _spanMileage, x);
            }
        }
        /// <summary>
        /// Same scaling as SpanMileageKm, applied to ExpectedMileage.
        /// </summary>
        public string ExpectedMileageKm
        {
            get
            {
                if (ExpectedMileage > 0) return (ExpectedMileage / 1000).ToString();
                else return ("");
            }
            set
            {
                int x = 0;
                try
                {
                    x = int.Parse(value);
                }
                catch
                {
                }
                x *= 1000;
                SetProperty(ref _expectedMileage, x);
            }
        }
        /// <summary>
        /// Same scaling again, for DoneMileage. A value such as 999 reads as "0" because it is
        /// positive but below 1000.
        /// </summary>
        public string DoneMileageKm
        {
            get
            {
                if (DoneMileage > 0) return (DoneMileage / 1000).ToString();
                else return ("");
            }
            set
            {
                int x = 0;
                try
                {
                    x = int.Parse(value);
                }
                catch
                {
                }
                x *= 1000;
                SetProperty(ref _doneMileage, x);
            }
        }
    }
}
