/*
 * Holds one UserReportServiceLog row in memory: nullable start and end times and three integer
 * counts, LetterCount, FileCount and SendCount. All of them change through the base SetProperty;
 * the id auto-property does not. The counts start at 0 and both times at null.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class UserReportServiceLog : BObject, B1Object
    {
        private int _letterCount = 0;
        private int _fileCount = 0;
        private int _sendCount = 0;
        private DateTime? _startDateTime = null;
        private DateTime? _endDateTime = null;


        public UserReportServiceLog() { ; }
        /// <summary>
        /// Ties the object to its table through BObject.
        /// </summary>
        public UserReportServiceLog(CTableUserReportServiceLog t) : base(t) { ; }
        

        [XmlAttribute]
        public int id { get; set; }

        /// <summary>
        /// Serialized as an element because XmlSerializer can't write nullable value types as
        /// attributes; EndDateTime follows the same rule.
        /// </summary>
        [XmlElement]
        public DateTime? StartDateTime
        {
            get
            {
                return _startDateTime;
            }
            set
            {
                SetProperty(ref _startDateTime, value);
            }
        }
        [XmlElement]
        public DateTime? EndDateTime
        {
            get
            {
                return _endDateTime;
            }
            set
            {
                SetProperty(ref _endDateTime, value);
            }
        }
        [XmlAttribute]
        public int LetterCount
        {
            get
            {
                return _letterCount;
            }
            set
            {
                SetProperty(ref _letterCount, value);
            }
        }
        [XmlAttribute]
        public int FileCount
        {
            get
            {
                return _fileCount;
            }
            set
            {
                SetProperty(ref _fileCount, value);
            }
        }
        [XmlAttribute]
        public int SendCount
        {
            get
            {
                return _sendCount;
            }
            set
            {
                SetProperty(ref _sendCount, value);
            }
        }

    }
}
