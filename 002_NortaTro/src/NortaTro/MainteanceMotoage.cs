/*
 * Holds one MainteanceMotoage row in memory, mirroring MainteanceMileage with SpanMotoage,
 * ExpectedMotoage and DoneMotoage in place of the mileage values. Column values live in private
 * fields and change through the base SetProperty; id is a plain auto-property. Mainteance and
 * Message turn stored ids into objects through the tables of the CDatabaseLantania reached from
 * _table. The three HH properties show the Motoage columns as text divided by 3600, and store
 * typed numbers multiplied by 60 * 60.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class MainteanceMotoage : BObject, B1Object
    {
        /// <summary>
        /// New objects start with zero numbers, IsDone false, and null dates and Comment.
        /// </summary>
        private int _mainteanceId = 0;
        private int _orderNom = 0;
        private int _spanMotoage = 0;
        private int _expectedMotoage = 0;
        private bool _isDone = false;
        private int _doneMotoage = 0;
        private DateTime? _doneDate = null;
        private DateTime? _passageDate = null;
        private string _comment = null;
        private int _messageId = 0;
        private int _currentSpan = 0;

        public MainteanceMotoage() { ; }

        /// <summary>
        /// Links the object to its table; the Mainteance and Message getters reach the database
        /// through it.
        /// </summary>
        public MainteanceMotoage(CTableMainteanceMotoage t)
            : base(t)
        {
        }

        /// <summary>
        /// Not routed through SetProperty, unlike the other columns.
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
        /// XmlIgnore keeps the linked object out of XML, and MainteanceId carries the link instead.
        /// Reading calls GetById each time; assigning null stores 0.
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
        public int SpanMotoage
        {
            get
            {
                return _spanMotoage;
            }
            set
            {
                SetProperty(ref _spanMotoage, value);
            }
        }
        [XmlAttribute]
        public int ExpectedMotoage
        {
            get
            {
                return _expectedMotoage;
            }
            set
            {
                SetProperty(ref _expectedMotoage, value);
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
        public int DoneMotoage
        {
            get
            {
                return _doneMotoage;
            }
            set
            {
                SetProperty(ref _doneMotoage, value);
            }
        }
        /// <summary>
        /// XmlElement rather than XmlAttribute, because XmlSerializer rejects nullable value types
        /// as attributes; the same holds for PassageDate.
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
        /// Resolved from MessageId through the Message table on each read; assigning null clears
        /// the id to 0.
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
        /// The getter divides SpanMotoage by 3600 with integer division: 9000 gives "2", 3599 gives
        /// "0", and 0 or less gives an empty string.
        /// </summary>
        public string SpanMotoageHH
        {
            get
            {
                if (SpanMotoage > 0) return (SpanMotoage / 3600).ToString();
                else return("");
            }
            set
            {
                // Starts at 0, so text that makes int.Parse throw stores 0 instead of keeping the
                // old value. That includes null, letters and out-of-range numbers.
                int x = 0;
                try
                {
                    x = int.Parse(value);
                }
                catch
                {
                }
                // "3" becomes 10800. Writing back the text read from 9000 stores 7200, dropping
                // the remainder.
                x *= 60 * 60;
                // Sets the backing field with SetProperty, as the SpanMotoage setter does.
                SetProperty(ref _spanMotoage, x);
            }
        }
        /// <summary>
        /// Same conversion as SpanMotoageHH, for ExpectedMotoage.
        /// </summary>
        public string ExpectedMotoageHH
        {
            get
            {
                if (ExpectedMotoage > 0) return (ExpectedMotoage / 3600).ToString();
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
                x *= 60 * 60;
                SetProperty(ref _expectedMotoage, x);
            }
        }
        /// <summary>
        /// Same conversion, for DoneMotoage.
        /// </summary>
        public string DoneMotoageHH
        {
            get
            {
                if (DoneMotoage > 0) return (DoneMotoage / 3600).ToString();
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
                x *= 60 * 60;
                SetProperty(ref _doneMotoage, x);
            }
        }
    }
}
