/*
 * Defines two table and record pairs for the CDatabaseLantania database: timestamped device track
 * points (Trak) and a reference list of report types (ReportType). Each table class declares its
 * column metadata as FieldDescription fields, returns them in a fixed order from
 * GetFieldsDescription, turns off change logging in its constructor and picks a cache mode. The
 * record classes keep their values in private fields, write most of them through the inherited
 * SetProperty, and mark them for XML serialization. Trak resolves its Device through the database
 * that owns its table.
 */
using System;
using Dataset;

namespace NortaTro
{
    //------------------------------------------------------------------------------------------------
    //таблица по событиям Trak
    //-----------------------------------------------------------------------------------------------
    public class CTableTrak : CTable<Trak, CDatabaseLantania>
    {

        /// <summary>
        /// Column list built on the first GetFieldsDescription call and reused, so every later call
        /// returns the same array instance.
        /// </summary>
        private FieldDescription[] _fd;

        /// <summary>
        /// Only id is flagged Identity; each of the other columns carries Empty or Nullable.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(Trak), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Flags are combined with bitwise OR, so fieldProp works as a flag set; this column is the
        /// key that Trak.Device uses to look up its device.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(Trak), "DeviceId", "int", 0, FieldDescription.fieldProp.Index | FieldDescription.fieldProp.ParentIndex | FieldDescription.fieldProp.Empty);
        /// <summary>
        /// The fourth argument is 12 for these decimals and 0 for every int, bool and DateTime
        /// column.
        /// </summary>
        public FieldDescription lat = new FieldDescription(typeof(Trak), "lat", "decimal", 12, FieldDescription.fieldProp.Empty);
        public FieldDescription lng = new FieldDescription(typeof(Trak), "lng", "decimal", 12, FieldDescription.fieldProp.Empty);
         //время фиксации
        public FieldDescription Dat1 = new FieldDescription(typeof(Trak), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
        
        public FieldDescription Speed = new FieldDescription(typeof(Trak), "Speed", "decimal", 6, FieldDescription.fieldProp.Empty);
        public FieldDescription Voltage = new FieldDescription(typeof(Trak), "Voltage", "decimal", 4, FieldDescription.fieldProp.Empty);
        public FieldDescription Motor = new FieldDescription(typeof(Trak), "Motor", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Flags = new FieldDescription(typeof(Trak), "Flags", "int", 0, FieldDescription.fieldProp.Empty);

        public FieldDescription FuelT = new FieldDescription(typeof(Trak), "FuelT", "int", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Only FuelV has a nullable type name, matching its decimal? property on Trak; the other
        /// Nullable-flagged columns here map to plain int properties.
        /// </summary>
        public FieldDescription FuelV = new FieldDescription(typeof(Trak), "FuelV", "decimal?", 5, FieldDescription.fieldProp.Nullable);
        public FieldDescription Vtoplivo = new FieldDescription(typeof(Trak), "Vtoplivo", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Freq = new FieldDescription(typeof(Trak), "Freq", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Temperature = new FieldDescription(typeof(Trak), "Temperature", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Ftoplivo = new FieldDescription(typeof(Trak), "Ftoplivo", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription vers = new FieldDescription(typeof(Trak), "vers", "int", 0, FieldDescription.fieldProp.Nullable);
        
        private CTableTrak() { }


        public CTableTrak(CDatabaseLantania db)
            : base(db)
        {
            // Track rows are written without entries in the changes log.
            IsChangesLog = false;
        }


        public override FieldDescription[] GetFieldsDescription()
        {
            // A column declared as a field but left out of this array is not returned, so new
            // columns must be added in both places.
            if (_fd == null)
            {
                _fd = new FieldDescription[] { id, DeviceId, 
lat,
lng,
Dat1,
Speed,
Voltage,
Motor,
Flags,
FuelT,
FuelV,
Vtoplivo,
Freq,
Temperature,
Ftoplivo,
vers, };
            }

            return _fd;
        }

        public override CasheType GetCashType()
        {
            // Track points use NowCash, while report types below use FullMemCash.
            return CasheType.NowCash;
        }

    }//class

    public class Trak : BObject,B1Object
    {
        private int _deviceId;
        private decimal _lat;
        private decimal _lng;
        /// <summary>
        /// New points default to the local time at construction.
        /// </summary>
        private DateTime _dat1 = DateTime.Now;
        private decimal _speed;
        private decimal _voltage;
        private bool _motor;
        private int _flags;
        private int _fuelT;
        private decimal? _fuelV=null;
        private int _vtoplivo;
        private int _freq;
        private int _temperature;
        private int _ftoplivo;
        private int _vers;

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int DeviceId { get { return _deviceId; } set { SetProperty(ref _deviceId, value); } }
        [System.Xml.Serialization.XmlIgnore]
        public Device Device
        {
            // Looks the device up on every read by casting the owning table's parent database; it
            // relies on the inherited _table being set, as by the Trak(CTableTrak) constructor.
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            // Assigning null stores DeviceId 0; the assignment goes through DeviceId so
            // SetProperty still runs.
            set { DeviceId = ((value == null) ? 0 : value.id); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal lat { get { return _lat; } set { SetProperty(ref _lat, value); } }

        [System.Xml.Serialization.XmlAttribute]
        public decimal lng { get { return _lng; } set { SetProperty(ref _lng, value); } }


        [System.Xml.Serialization.XmlAttribute]
        public DateTime Dat1 { get { return _dat1; } set { SetProperty(ref _dat1, value); } }

        [System.Xml.Serialization.XmlAttribute]
        public decimal Speed { get { return _speed; } set { SetProperty(ref _speed, value); } }

        [System.Xml.Serialization.XmlAttribute]
        public decimal Voltage { get { return _voltage; } set { SetProperty(ref _voltage, value); } }
        
        [System.Xml.Serialization.XmlAttribute]
        public bool Motor { get { return _motor; } set { SetProperty(ref _motor , value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int Flags { get { return _flags; } set { SetProperty(ref _flags , value); } }

        [System.Xml.Serialization.XmlAttribute]
        public int FuelT { get { return _fuelT; } set { SetProperty(ref _fuelT, value); } }
        /// <summary>
        /// FuelV is an element rather than an attribute because XmlSerializer cannot write a
        /// nullable value type as an XML attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public decimal? FuelV { get { return _fuelV; } set { SetProperty(ref _fuelV, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int Vtoplivo { get { return _vtoplivo; } set { SetProperty(ref _vtoplivo, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int Freq { get { return _freq; } set { SetProperty(ref _freq, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int Temperature { get { return _temperature; } set { SetProperty(ref _temperature, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int Ftoplivo { get { return _ftoplivo; } set { SetProperty(ref _ftoplivo, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public int vers { get { return _vers; } set { SetProperty(ref _vers, value); } }
     

        /// <summary>
        /// Public parameterless constructor, which XmlSerializer needs to create instances.
        /// </summary>
        public Trak()
        {
        }

        /// <summary>
        /// Binds the record to its table, which the Device lookup depends on.
        /// </summary>
        public Trak(CTableTrak t)
            : base(t)
        {

        }

    }

    //-----------------------------------------------------------------------------------------------
    //таблица по типам отчетов
    public class CTableReportType : CTable<ReportType, CDatabaseLantania>
    {

        /// <summary>
        /// Lazily built column list, same pattern as in CTableTrak.
        /// </summary>
        private FieldDescription[] _fd;

        /// <summary>
        /// Identity key; Name and Attach use Empty, while Form and Template use Nullable.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(ReportType), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public  FieldDescription Name = new FieldDescription(typeof(ReportType), "Name", "string", 128, FieldDescription.fieldProp.Empty);
        
        //имя шаблона формы события
        public FieldDescription Form = new FieldDescription(typeof(ReportType), "Form", "string", 128, FieldDescription.fieldProp.Nullable);
       
        //тест формы события
        public FieldDescription Template = new FieldDescription(typeof(ReportType), "Template", "string", 2048, FieldDescription.fieldProp.Nullable);
        
        public FieldDescription Attach = new FieldDescription(typeof(ReportType), "Attach", "bool", 0, FieldDescription.fieldProp.Empty);
        
        private CTableReportType() { }

        public CTableReportType(CDatabaseLantania db)
            : base(db)
        {
            // Report type edits are not recorded in the changes log.
            IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Array order follows the field declarations.
                _fd = new FieldDescription[] { id, Name, Form, Template ,Attach };
            }

            return _fd;
        }

        public override CasheType GetCashType()
        {
            // Report types are held fully in memory, unlike the NowCash track table.
            return CasheType.FullMemCash;
        }
    }//class

    
    /// <summary>
    /// Описывает типы отчетов. 
    /// Сделано как справочник
    /// </summary>
    public class ReportType : BObject, B1Object
    {
        /// <summary>
        /// Name starts as an empty string while Form and Template start as null, in line with only
        /// the latter two being flagged Nullable.
        /// </summary>
        private string _name = "";
        private string _form;
        private string _template;
      
        /// <summary>
        /// Backs the Attach flag; defaults to false.
        /// </summary>
        private bool _attach;

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Name { get { return _name; } set { SetProperty(ref _name, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public string Form { get { return _form; } set { SetProperty(ref _form, value); } }
        [System.Xml.Serialization.XmlAttribute]
        public string Template { get { return _template; } set { SetProperty(ref _template, value); } }

        [System.Xml.Serialization.XmlAttribute]
        public bool Attach { get { return _attach; } set { SetProperty(ref _attach, value); } }
       

        /// <summary>
        /// Needed by XmlSerializer to create instances.
        /// </summary>
        public ReportType()
        {
        }

        /// <summary>
        /// Ties the report type to its table through the BObject base.
        /// </summary>
        public ReportType(CTableReportType t)
            : base(t)
        {

        }

    }
}
