/*
 * Holds a row that points at a Mainteance by MainteanceId; the Mainteance property resolves that
 * id through the parent database's Mainteance table on each read, and setting it stores the
 * object's id, or 0 for null.
 */
using System.Linq.Expressions;

using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class MainteanceSpeed : BObject, B1Object
    {
        public MainteanceSpeed() { }
        public MainteanceSpeed(CTableMainteanceSpeed t) : base(t) { }

        [XmlAttribute]
        public int id { get; set; }

        int _mainteanceId;
        [XmlAttribute]
        public int MainteanceId
        {
            get { return _mainteanceId; }
            set { SetProperty<int>(ref _mainteanceId, value); }
        }
        [XmlIgnore]
        public Mainteance Mainteance
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).Mainteance.GetById(_mainteanceId); }
            set { MainteanceId = value == null ? 0 : value.id; }
        }
    }
}
