/*
 * Describes five kinds of records stored through CDatabaseLantania: TempMapLink, OnlineUser,
 * DeviceType, MainteanceType and Usignal. Each is a BObject whose stored properties write through
 * the base's SetProperty. Four CTable subclasses list the columns of their record type as
 * FieldDescription objects, giving type, name, type string, size and flags. They hand these out
 * through GetFieldsDescription, which builds the array on the first call and returns the same one
 * afterwards. Several id properties (CreatorId, both DeviceId and UserId except Usignal's, and
 * TraksId) have a companion XmlIgnore property that looks the target up in the owning table's
 * parent database and, when assigned, stores only the target's id. OnlineUser also has a static
 * ClearAll that deletes rows by host, plus the derived UserName and TimeOn.
 */
using System;
using System.Collections.Generic;
using Dataset;
using System.Xml.Serialization;
namespace NortaTro
{    
/// <summary>
    /// TempMapLink
    /// </summary>
    public class CTableTempMapLink: CTable<TempMapLink,CDatabaseLantania>
    {
          
         /// <summary>
         /// Cache for GetFieldsDescription. It stays null until the first call builds it, and that
         /// same array instance is returned on every later call.
         /// </summary>
         private FieldDescription[] _fd;       
         /// <summary>
         /// Arguments run: owning record type, property name, type as a string, a size and flags.
         /// The size is 128 for Url's string and 0 for the int and DateTime columns. id is the only
         /// field in this table flagged Identity.
         /// </summary>
         public FieldDescription id = new FieldDescription(typeof(TempMapLink), "id", "int", 0, FieldDescription.fieldProp.Identity);    			                 
         public FieldDescription Url = new FieldDescription(typeof(TempMapLink), "Url", "string", 128, FieldDescription.fieldProp.Empty);    			                 
         /// <summary>
         /// Comment is the one column in this table flagged Nullable. Url, DateFrom and DateTo
         /// carry Empty.
         /// </summary>
         public FieldDescription Comment = new FieldDescription(typeof(TempMapLink), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);    			                 
         /// <summary>
         /// CreatorId and DeviceId are both flagged ForeignKey. On the record, each has a matching
         /// Creator or Device property that resolves the id through the database.
         /// </summary>
         public FieldDescription CreatorId = new FieldDescription(typeof(TempMapLink), "CreatorId", "int", 0, FieldDescription.fieldProp.ForeignKey);    			                 
         public FieldDescription DeviceId = new FieldDescription(typeof(TempMapLink), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);    			                 
         public FieldDescription DateFrom = new FieldDescription(typeof(TempMapLink), "DateFrom", "DateTime", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription DateTo = new FieldDescription(typeof(TempMapLink), "DateTo", "DateTime", 0, FieldDescription.fieldProp.Empty);    			                 

        /// <summary>
        /// конструктор
        /// </summary>
        private CTableTempMapLink()
        {
        }

        /// <summary>        
        /// конструктор
        /// </summary>
        public CTableTempMapLink(CDatabaseLantania db)
            : base(db)
        {        	
            // Runs after the base constructor, so it overrides whatever IsChangesLog value the
            // base set. Each of the four table constructors in this file turns it off the same
            // way.
            IsChangesLog=false; 
        }
        
        /// <summary>
        /// описание полей 
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
        	// The array is built once. Its order (id, Url, Comment, CreatorId, DeviceId, DateFrom,
        	// DateTo) follows the field declarations above. A FieldDescription field that is
        	// declared but not listed here is not reported by this method.
        	if (_fd == null)
        	{
        		_fd = new FieldDescription[] {
                		id,
            		Url,
            		Comment,
            		CreatorId,
            		DeviceId,
            		DateFrom,
            		DateTo
            }; 
        	}
            // Callers get the cached array itself, not a copy, so writing into its slots changes
            // what every later call returns.
            return _fd;           
        }

    }

    /// <summary>
    /// TempMapLink
    /// </summary>
    public class TempMapLink :BObject,B1Object
    {
    
    	/// <summary>
    	/// Url starts as an empty string, so a new record reads "" rather than null. Comment has no
    	/// initializer and starts null.
    	/// </summary>
    	private string _url = "";
    	private string _comment;
    	private int _creatorId;
    	private int _deviceId;
    	/// <summary>
    	/// Each of the two initializers calls DateTime.Now separately, so a fresh record's DateFrom
    	/// and DateTo are local times that can differ by a few ticks rather than being exactly
    	/// equal.
    	/// </summary>
    	private DateTime _dateFrom = DateTime.Now;
    	private DateTime _dateTo = DateTime.Now;

        /// <summary>
        /// конструктор
        /// </summary>
        public TempMapLink()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public TempMapLink(CTableTempMapLink t)
            : base(t)
        {
        }
    	    	
       	/// <summary>
        /// id
        /// </summary>
        [XmlAttribute]
        public int id 
        { get; set; }

    	  /// <summary>
        /// Url
        /// </summary>
        [XmlAttribute]
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                // The backing field is passed by ref so the base's SetProperty can assign it.
                // Every stored property in this file except id writes this way; id is a plain
                // auto-property and bypasses SetProperty.
                SetProperty(ref _url, value);                
            }
        }

    	  /// <summary>
        /// Comment
        /// </summary>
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

    	  /// <summary>
        /// CreatorId
        /// </summary>
        [XmlAttribute]
        public int CreatorId
        {
            get
            {
                return _creatorId;
            }
            set
            {
                SetProperty(ref _creatorId,  value);                
            }
        }

    	  /// <summary>
    	  /// Creator
    	  /// </summary>
        [XmlIgnore]
        public User Creator
        {
          get
          {
         	 // Resolves the creator on every read and caches nothing on the record. It casts the
         	 // owning table's parentDataBase to CDatabaseLantania, which throws
         	 // InvalidCastException for any other type, then looks _creatorId up in the User
         	 // table.
         	 return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_creatorId);
          }
          set
          {
          	// Assigning null stores 0; otherwise only the user's id is kept. The write goes
          	// through CreatorId, so it takes the same SetProperty path as a direct id write.
          	// Example: assigning a user whose id is 42 leaves CreatorId at 42.
          	CreatorId = value == null ? 0 : value.id;
          }
          }

    	  /// <summary>
        /// DeviceId
        /// </summary>
        [XmlAttribute]
        public int DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                SetProperty(ref _deviceId,  value);                
            }
        }

    	  /// <summary>
    	  /// Device
    	  /// </summary>
        [XmlIgnore]
        public Device Device
        {
          get
          {
         	 // Same lookup pattern as Creator, against the Device table. The XmlIgnore above keeps
         	 // the serializer from following the link, so XML carries only DeviceId.
         	 return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId);
          }
          set
          {
          	// Null clears the link to 0; any other device contributes just its id, through the
          	// DeviceId setter.
          	DeviceId = value == null ? 0 : value.id;
          }
          }

    	  /// <summary>
        /// DateFrom
        /// </summary>
        [XmlAttribute]
        public DateTime DateFrom
        {
            get
            {
                return _dateFrom;
            }
            set
            {
                // Each date is set on its own; this setter does not compare the value with DateTo.
                SetProperty( ref _dateFrom,  value);
            }
        }

    	  /// <summary>
        /// DateTo
        /// </summary>
        [XmlAttribute]
        public DateTime DateTo
        {
            get
            {
                return _dateTo;
            }
            set
            {
                SetProperty( ref _dateTo,  value);
            }
        }
    }
    /// <summary>
    /// OnlineUser
    /// </summary>
    public class CTableOnlineUser: CTable<OnlineUser,CDatabaseLantania>
    {
          
         /// <summary>
         /// Cached column list for OnlineUser, built on the first GetFieldsDescription call and
         /// reused afterwards.
         /// </summary>
         private FieldDescription[] _fd;       
         public FieldDescription id = new FieldDescription(typeof(OnlineUser), "id", "int", 0, FieldDescription.fieldProp.Identity);    			                 
         public FieldDescription Host = new FieldDescription(typeof(OnlineUser), "Host", "string", 50, FieldDescription.fieldProp.Nullable);    			                 
         /// <summary>
         /// UserId combines ForeignKey and Updatetable with bitwise OR, so its description carries
         /// both flags. The same pairing marks TraksId in the Usignal table.
         /// </summary>
         public FieldDescription UserId = new FieldDescription(typeof(OnlineUser), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey|FieldDescription.fieldProp.Updatetable);    			                 
         public FieldDescription Ip = new FieldDescription(typeof(OnlineUser), "Ip", "string", 20, FieldDescription.fieldProp.Nullable);    			                 
         /// <summary>
         /// LogOnDateTime and LastTime use the type string "DateTime?", matching the nullable
         /// properties on OnlineUser. The TempMapLink dates use plain "DateTime".
         /// </summary>
         public FieldDescription LogOnDateTime = new FieldDescription(typeof(OnlineUser), "LogOnDateTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription LastTime = new FieldDescription(typeof(OnlineUser), "LastTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription Comment = new FieldDescription(typeof(OnlineUser), "Comment", "string", 50, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription UserAgent = new FieldDescription(typeof(OnlineUser), "UserAgent", "string", 256, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription Browser = new FieldDescription(typeof(OnlineUser), "Browser", "string", 64, FieldDescription.fieldProp.Nullable);    			                 
         /// <summary>
         /// Because this field is named System, it shadows the System namespace inside
         /// CTableOnlineUser. Code added to this class must write global::System to reach that
         /// namespace. OnlineUser's System property has the same effect inside OnlineUser.
         /// </summary>
         public FieldDescription System = new FieldDescription(typeof(OnlineUser), "System", "string", 64, FieldDescription.fieldProp.Nullable);    			                 

        /// <summary>
        /// конструктор
        /// </summary>
        private CTableOnlineUser()
        {
        }

        /// <summary>        
        /// конструктор
        /// </summary>
        public CTableOnlineUser(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog=false; 
        }
        
        /// <summary>
        /// описание полей 
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
        	// Built on the first call with ten entries, in declaration order from id to System. A
        	// field left out of this list is not described.
        	if (_fd == null)
        	{
        		_fd = new FieldDescription[] {
                		id,
            		Host,
            		UserId,
            		Ip,
            		LogOnDateTime,
            		LastTime,
            		Comment,
            		UserAgent,
            		Browser,
            		System
            }; 
        	}
            return _fd;           
        }

    	/// <summary>
    	/// This is the only table in this file that overrides the cache type. It answers NowCash,
    	/// while the other three tables keep whatever the base CTable returns.
    	/// </summary>
    	public override CasheType GetCashType()
    	{
    		return CasheType.NowCash;
    	}
    }

    /// <summary>
    /// OnlineUser
    /// </summary>
    public class OnlineUser :BObject,B1Object
    {
    
    	/// <summary>
    	/// All OnlineUser strings start null; none is initialized to an empty string, unlike
    	/// TempMapLink.Url or DeviceType.Name.
    	/// </summary>
    	private string _host;
    	private int _userId;
    	private string _ip;
    	/// <summary>
    	/// Both timestamps start null. TimeOn answers with an empty string until both have been
    	/// set.
    	/// </summary>
    	private DateTime? _logOnDateTime = null;
    	private DateTime? _lastTime = null;
    	private string _comment;
    	private string _userAgent;
    	private string _browser;
    	private string _system;

        /// <summary>
        /// конструктор
        /// </summary>
        public OnlineUser()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public OnlineUser(CTableOnlineUser t)
            : base(t)
        {
        }
    	    	
       	/// <summary>
        /// id
        /// </summary>
        [XmlAttribute]
        public int id 
        { get; set; }

    	  /// <summary>
        /// Host
        /// </summary>
        [XmlAttribute]
        public string Host
        {
            get
            {
                return _host;
            }
            set
            {
                // Host is the value ClearAll compares against when it clears only one host's rows.
                SetProperty(ref _host, value);                
            }
        }

    	  /// <summary>
        /// UserId
        /// </summary>
        [XmlAttribute]
        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                // Writing UserId directly and assigning User end in the same place, because the
                // User setter calls this setter.
                SetProperty(ref _userId,  value);                
            }
        }

    	  /// <summary>
    	  /// User
    	  /// </summary>
        [XmlIgnore]
        public User User
        {
          get
          {
         	 // Each read looks the user up afresh by _userId in the parent database's User table,
         	 // after casting parentDataBase to CDatabaseLantania.
         	 return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);
          }
          set
          {
          	// Null stores 0; otherwise only the user's id is kept.
          	UserId = value == null ? 0 : value.id;
          }
          }

    	  /// <summary>
        /// Ip
        /// </summary>
        [XmlAttribute]
        public string Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                SetProperty(ref _ip, value);                
            }
        }

    	  /// <summary>
        /// LogOnDateTime
        /// </summary>
        [XmlElement]
        public DateTime? LogOnDateTime
        {
            // These two timestamps are elements, not attributes. XmlSerializer cannot map a
            // Nullable<DateTime> to an attribute, so marking them XmlAttribute would make building
            // a serializer for OnlineUser fail.
            get
            {
                return _logOnDateTime;
            }
            set
            {
                SetProperty( ref _logOnDateTime,  value);
            }
        }

    	  /// <summary>
        /// LastTime
        /// </summary>
        [XmlElement]
        public DateTime? LastTime
        {
            get
            {
                return _lastTime;
            }
            set
            {
                SetProperty( ref _lastTime,  value);
            }
        }

    	  /// <summary>
        /// Comment
        /// </summary>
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

    	  /// <summary>
        /// UserAgent
        /// </summary>
        [XmlAttribute]
        public string UserAgent
        {
            get
            {
                return _userAgent;
            }
            set
            {
                SetProperty(ref _userAgent, value);                
            }
        }

    	  /// <summary>
        /// Browser
        /// </summary>
        [XmlAttribute]
        public string Browser
        {
            get
            {
                return _browser;
            }
            set
            {
                SetProperty(ref _browser, value);                
            }
        }

    	  /// <summary>
        /// System
        /// </summary>
        [XmlAttribute]
        public string System
        {
            get
            {
                return _system;
            }
            set
            {
                SetProperty(ref _system, value);                
            }
        }

    	  /// <summary>
    	  /// UserName
    	  /// </summary>
        public string UserName
        {
          // Getter-only, so XmlSerializer leaves it out. It reads the User property twice, which
          // means two database lookups per call when a user is found.
          get
          {
              // When the lookup gives null the result is an empty string, so callers never receive
              // null from UserName.
              if (User != null)
			    return User.username;
              return "";
          }
          }

    /// <summary>
    /// Статические методы
    /// </summary>
        
        /// <summary>
        /// Очистить все записи
        /// </summary>
        public static void ClearAll( CDatabaseLantania dbGPS, string host )
        {
            // Loads every OnlineUser row; the host filter is applied in memory below, not in the
            // query.
            SortList<OnlineUser> list = dbGPS.OnlineUser.GetAll();
            // The (iTable)null cast selects the SortList constructor that takes an iTable, passing
            // it no table. The list only gathers the rows to be saved.
            SortList<OnlineUser> rem = new SortList<OnlineUser>((iTable)null);
            // Example: with rows on hosts "a", "b" and "a", host "a" marks two rows. Host null or
            // "" marks all three. Host "c" marks none, and the second loop then does nothing.
            foreach (OnlineUser l in list)
            {
                // A null or empty host selects every row, whatever its Host. Otherwise matching is
                // ordinal, case-sensitive string equality, so "A" does not clear rows whose Host
                // is "a".
                if (String.IsNullOrEmpty(host))
                {
                    // Marked rows are not saved here; Save2 runs on them only in the loop below.
                    l.MarkForDeletion();
                    rem.Add(l);
                }
                else if (l.Host == host)
                {
                    l.MarkForDeletion();
                    rem.Add(l);
                }
            }
            // Saving starts after the foreach over list has finished, so nothing Save2 does
            // happens while list is being enumerated.
            while (rem.Count > 0)
            {
                // Each entry is removed before it is saved, so rem shrinks by one per pass. The
                // loop runs once per marked row.
                OnlineUser r = rem[0];
                rem.Remove(r);
                // Nothing catches an exception from Save2. A failure ends ClearAll with the
                // earlier rows already saved and the rest marked but unsaved.
                r.Save2();
            }
        }

        /// <summary>
        /// Сколько времени был on-line
        /// </summary>
        [XmlIgnore()]
        public string TimeOn
        {
            get
            {
                // Both times must be present; if either is null the result is an empty string.
                if (LastTime != null && LogOnDateTime != null)
                {
                    // The casts unwrap the nullables. Example: logged on at 10:00:00 and last seen
                    // at 12:30:15 gives 02:30:15. A LastTime earlier than LogOnDateTime gives a
                    // negative span such as -00:05:00.
                    TimeSpan tm = ((DateTime)LastTime) - ((DateTime)LogOnDateTime);
                    // TimeSpan.ToString uses the constant format and adds a day part past 24
                    // hours, so 26 hours 5 minutes reads 1.02:05:00. Fractions of a second show as
                    // seven digits, as in 00:00:01.5000000.
                    string s = tm.ToString();
                    return s;
                }                
                return String.Empty;
            }
        }


    }

    /// <summary>
    /// DeviceType
    /// </summary>
    public class CTableDeviceType: CTable<DeviceType,CDatabaseLantania>
    {
          
         /// <summary>
         /// Cached column list for DeviceType, filled on the first GetFieldsDescription call.
         /// </summary>
         private FieldDescription[] _fd;       
         public FieldDescription id = new FieldDescription(typeof(DeviceType), "id", "int", 0, FieldDescription.fieldProp.Identity);    			                 
         /// <summary>
         /// Name is described with size 128, Allocation with 10; port, an int, passes 0 like the
         /// other int columns in this file.
         /// </summary>
         public FieldDescription Name = new FieldDescription(typeof(DeviceType), "Name", "string", 128, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Allocation = new FieldDescription(typeof(DeviceType), "Allocation", "string", 10, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription port = new FieldDescription(typeof(DeviceType), "port", "int", 0, FieldDescription.fieldProp.Empty);    			                 

        /// <summary>
        /// конструктор
        /// </summary>
        private CTableDeviceType()
        {
        }

        /// <summary>        
        /// конструктор
        /// </summary>
        public CTableDeviceType(CDatabaseLantania db)
            : base(db)
        {        	
            IsChangesLog=false; 
        }
        
        /// <summary>
        /// описание полей 
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
        	// Same once-only build: four entries, in the order the fields are declared.
        	if (_fd == null)
        	{
        		_fd = new FieldDescription[] {
                		id,
            		Name,
            		Allocation,
            		port
            }; 
        	}
            return _fd;           
        }

    }

    /// <summary>
    /// DeviceType
    /// </summary>
    public class DeviceType :BObject,B1Object
    {
    
    	/// <summary>
    	/// A new DeviceType starts with an empty Name, Allocation "car" and port 8086. A record
    	/// created in code carries these until its properties are assigned.
    	/// </summary>
    	private string _name = "";
    	private string _allocation = "car";
    	private int _port = 8086;

        /// <summary>
        /// конструктор
        /// </summary>
        public DeviceType()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public DeviceType(CTableDeviceType t)
            : base(t)
        {
        }
    	    	
       	/// <summary>
        /// id
        /// </summary>
        [XmlAttribute]
        public int id 
        { get; set; }

    	  /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);                
            }
        }

    	  /// <summary>
        /// Allocation
        /// </summary>
        [XmlAttribute]
        public string Allocation
        {
            get
            {
                return _allocation;
            }
            set
            {
                SetProperty(ref _allocation, value);                
            }
        }

    	  /// <summary>
        /// port
        /// </summary>
        [XmlAttribute]
        public int port
        {
            get
            {
                return _port;
            }
            set
            {
                SetProperty( ref _port,  value);                
            }
        }
    }

    /// <summary>
    /// MainteanceType
    /// </summary>
    public class MainteanceType :BObject,B1Object
    {
    
    	/// <summary>
    	/// MainteanceType holds only a Name, empty by default, besides its id.
    	/// </summary>
    	private string _name = "";

        /// <summary>
        /// конструктор
        /// </summary>
        public MainteanceType()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public MainteanceType(CTableMainteanceType t)
            : base(t)
        {
        }
    	    	
       	/// <summary>
        /// id
        /// </summary>
        [XmlAttribute]
        public int id 
        { get; set; }

    	  /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);                
            }
        }
    }

    /// <summary>
    /// Пакет проверки устройства
    /// </summary>
    public class CTableUsignal: CTable<Usignal,CDatabaseLantania>
    {
          
         /// <summary>
         /// Cache for the 42 column descriptions of Usignal, built on the first
         /// GetFieldsDescription call.
         /// </summary>
         private FieldDescription[] _fd;       
         public FieldDescription id = new FieldDescription(typeof(Usignal), "id", "int", 0, FieldDescription.fieldProp.Identity);    			                 
         public FieldDescription Dat1 = new FieldDescription(typeof(Usignal), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);    			                 
         /// <summary>
         /// TraksId is the only column in this table flagged ForeignKey; it pairs with the Trak
         /// property on the record.
         /// </summary>
         public FieldDescription TraksId = new FieldDescription(typeof(Usignal), "TraksId", "int", 0, FieldDescription.fieldProp.ForeignKey|FieldDescription.fieldProp.Updatetable);    			                 
         /// <summary>
         /// Here DeviceId carries only Empty, not ForeignKey, and Usignal has no navigation
         /// property for it, unlike TempMapLink.DeviceId.
         /// </summary>
         public FieldDescription DeviceId = new FieldDescription(typeof(Usignal), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Nom = new FieldDescription(typeof(Usignal), "Nom", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription UNom = new FieldDescription(typeof(Usignal), "UNom", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Kod = new FieldDescription(typeof(Usignal), "Kod", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Time1 = new FieldDescription(typeof(Usignal), "Time1", "DateTime", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription StatusArm = new FieldDescription(typeof(Usignal), "StatusArm", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription StatusFM = new FieldDescription(typeof(Usignal), "StatusFM", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription LevelGSM = new FieldDescription(typeof(Usignal), "LevelGSM", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription FlagsOut = new FieldDescription(typeof(Usignal), "FlagsOut", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Flags = new FieldDescription(typeof(Usignal), "Flags", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Uosn = new FieldDescription(typeof(Usignal), "Uosn", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Ures = new FieldDescription(typeof(Usignal), "Ures", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Ua1 = new FieldDescription(typeof(Usignal), "Ua1", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Ua2 = new FieldDescription(typeof(Usignal), "Ua2", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Counter1 = new FieldDescription(typeof(Usignal), "Counter1", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Counter2 = new FieldDescription(typeof(Usignal), "Counter2", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription StatusGps = new FieldDescription(typeof(Usignal), "StatusGps", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription TimeGps = new FieldDescription(typeof(Usignal), "TimeGps", "DateTime", 0, FieldDescription.fieldProp.Empty);    			                 
         /// <summary>
         /// The decimal columns (LatRad, LngRad, Speed, Probeg, Len) pass 18 as their size, where
         /// the int and DateTime columns pass 0.
         /// </summary>
         public FieldDescription LatRad = new FieldDescription(typeof(Usignal), "LatRad", "decimal", 18, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription LngRad = new FieldDescription(typeof(Usignal), "LngRad", "decimal", 18, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Speed = new FieldDescription(typeof(Usignal), "Speed", "decimal", 18, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Angle = new FieldDescription(typeof(Usignal), "Angle", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Probeg = new FieldDescription(typeof(Usignal), "Probeg", "decimal", 18, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Len = new FieldDescription(typeof(Usignal), "Len", "decimal", 18, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription Sec = new FieldDescription(typeof(Usignal), "Sec", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription SecProbeg = new FieldDescription(typeof(Usignal), "SecProbeg", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         /// <summary>
         /// The nine columns fc1 through fl3 are the only ones in this table flagged Nullable.
         /// </summary>
         public FieldDescription fc1 = new FieldDescription(typeof(Usignal), "fc1", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription ft1 = new FieldDescription(typeof(Usignal), "ft1", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription fl1 = new FieldDescription(typeof(Usignal), "fl1", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription fc2 = new FieldDescription(typeof(Usignal), "fc2", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription ft2 = new FieldDescription(typeof(Usignal), "ft2", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription fl2 = new FieldDescription(typeof(Usignal), "fl2", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription fc3 = new FieldDescription(typeof(Usignal), "fc3", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription ft3 = new FieldDescription(typeof(Usignal), "ft3", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         public FieldDescription fl3 = new FieldDescription(typeof(Usignal), "fl3", "int", 0, FieldDescription.fieldProp.Nullable);    			                 
         /// <summary>
         /// t1 to t4 are plain int columns with Empty; on the record they start at -128, not 0.
         /// </summary>
         public FieldDescription t1 = new FieldDescription(typeof(Usignal), "t1", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription t2 = new FieldDescription(typeof(Usignal), "t2", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription t3 = new FieldDescription(typeof(Usignal), "t3", "int", 0, FieldDescription.fieldProp.Empty);    			                 
         public FieldDescription t4 = new FieldDescription(typeof(Usignal), "t4", "int", 0, FieldDescription.fieldProp.Empty);    			                 

        /// <summary>
        /// конструктор
        /// </summary>
        private CTableUsignal()
        {
        }

        /// <summary>        
        /// конструктор
        /// </summary>
        public CTableUsignal(CDatabaseLantania db)
            : base(db)
        {        	
            IsChangesLog=false; 
        }
        
        /// <summary>
        /// описание полей 
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
        	// Forty-two entries, one per FieldDescription field above and in the same order. When
        	// adding a column, add both the field and its entry here.
        	if (_fd == null)
        	{
        		_fd = new FieldDescription[] {
                		id,
            		Dat1,
            		TraksId,
            		DeviceId,
            		Nom,
            		UNom,
            		Kod,
            		Time1,
            		StatusArm,
            		StatusFM,
            		LevelGSM,
            		FlagsOut,
            		Flags,
            		Uosn,
            		Ures,
            		Ua1,
            		Ua2,
            		Counter1,
            		Counter2,
            		StatusGps,
            		TimeGps,
            		LatRad,
            		LngRad,
            		Speed,
            		Angle,
            		Probeg,
            		Len,
            		Sec,
            		SecProbeg,
            		fc1,
            		ft1,
            		fl1,
            		fc2,
            		ft2,
            		fl2,
            		fc3,
            		ft3,
            		fl3,
            		t1,
            		t2,
            		t3,
            		t4
            }; 
        	}
            return _fd;           
        }

    }

    /// <summary>
    /// Пакет проверки устройства
    /// </summary>
    public class Usignal :BObject,B1Object
    {
    
    	/// <summary>
    	/// Each of the three DateTime fields calls DateTime.Now in its own initializer. A new
    	/// Usignal therefore has Dat1, Time1 and TimeGps set to local creation time, possibly a few
    	/// ticks apart.
    	/// </summary>
    	private DateTime _dat1 = DateTime.Now;
    	private int _traksId;
    	private int _deviceId;
    	private int _nom;
    	private int _uNom;
    	private int _kod;
    	private DateTime _time1 = DateTime.Now;
    	private int _statusArm;
    	private int _statusFM;
    	private int _levelGSM;
    	private int _flagsOut;
    	private int _flags;
    	private int _uosn;
    	private int _ures;
    	private int _ua1;
    	private int _ua2;
    	private int _counter1;
    	private int _counter2;
    	private int _statusGps;
    	private DateTime _timeGps = DateTime.Now;
    	/// <summary>
    	/// LatRad, LngRad, Speed, Probeg and Len are held as decimal, matching the "decimal" type
    	/// strings in CTableUsignal, and start at 0.
    	/// </summary>
    	private decimal _latRad;
    	private decimal _lngRad;
    	private decimal _speed;
    	private int _angle;
    	private decimal _probeg;
    	private decimal _len;
    	private int _sec;
    	private int _secProbeg;
    	private int _fc1;
    	private int _ft1;
    	private int _fl1;
    	private int _fc2;
    	private int _ft2;
    	private int _fl2;
    	private int _fc3;
    	private int _ft3;
    	private int _fl3;
    	/// <summary>
    	/// t1 to t4 start at -128, so a record created in code and never assigned these values
    	/// carries -128 rather than 0.
    	/// </summary>
    	private int _t1 = -128;
    	private int _t2 = -128;
    	private int _t3 = -128;
    	private int _t4 = -128;

        /// <summary>
        /// конструктор
        /// </summary>
        public Usignal()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public Usignal(CTableUsignal t)
            : base(t)
        {
        }
    	    	
       	/// <summary>
        /// id
        /// </summary>
        [XmlAttribute]
        public int id 
        { get; set; }

    	  /// <summary>
        /// Dat1
        /// </summary>
        [XmlAttribute]
        public DateTime Dat1
        {
            get
            {
                return _dat1;
            }
            set
            {
                SetProperty( ref _dat1,  value);
            }
        }

    	  /// <summary>
        /// TraksId
        /// </summary>
        [XmlAttribute]
        public int TraksId
        {
            get
            {
                return _traksId;
            }
            set
            {
                SetProperty(ref _traksId,  value);                
            }
        }

    	  /// <summary>
    	  /// Trak
    	  /// </summary>
        [XmlIgnore]
        public Trak Trak
        {
          get
          {
         	 // Looks _traksId up in the parent database's Trak table on every read, after casting
         	 // parentDataBase to CDatabaseLantania.
         	 return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_traksId);
          }
          set
          {
          	// Null stores 0; otherwise the Trak's id goes through TraksId and so through
          	// SetProperty.
          	TraksId = value == null ? 0 : value.id;
          }
          }

    	  /// <summary>
        /// DeviceId
        /// </summary>
        [XmlAttribute]
        public int DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                SetProperty(ref _deviceId,  value);                
            }
        }

    	  /// <summary>
        /// Nom
        /// </summary>
        [XmlAttribute]
        public int Nom
        {
            get
            {
                return _nom;
            }
            set
            {
                SetProperty(ref _nom,  value);                
            }
        }

    	  /// <summary>
        /// UNom
        /// </summary>
        [XmlAttribute]
        public int UNom
        {
            get
            {
                return _uNom;
            }
            set
            {
                SetProperty(ref _uNom,  value);                
            }
        }

    	  /// <summary>
        /// Kod
        /// </summary>
        [XmlAttribute]
        public int Kod
        {
            get
            {
                return _kod;
            }
            set
            {
                SetProperty(ref _kod,  value);                
            }
        }

    	  /// <summary>
        /// Time1
        /// </summary>
        [XmlAttribute]
        public DateTime Time1
        {
            get
            {
                return _time1;
            }
            set
            {
                SetProperty( ref _time1,  value);
            }
        }

    	  /// <summary>
        /// StatusArm
        /// </summary>
        [XmlAttribute]
        public int StatusArm
        {
            get
            {
                return _statusArm;
            }
            set
            {
                SetProperty(ref _statusArm,  value);                
            }
        }

    	  /// <summary>
        /// StatusFM
        /// </summary>
        [XmlAttribute]
        public int StatusFM
        {
            get
            {
                return _statusFM;
            }
            set
            {
                SetProperty(ref _statusFM,  value);                
            }
        }

    	  /// <summary>
        /// LevelGSM
        /// </summary>
        [XmlAttribute]
        public int LevelGSM
        {
            get
            {
                return _levelGSM;
            }
            set
            {
                SetProperty(ref _levelGSM,  value);                
            }
        }

    	  /// <summary>
        /// FlagsOut
        /// </summary>
        [XmlAttribute]
        public int FlagsOut
        {
            get
            {
                return _flagsOut;
            }
            set
            {
                SetProperty(ref _flagsOut,  value);                
            }
        }

    	  /// <summary>
        /// Flags
        /// </summary>
        [XmlAttribute]
        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                SetProperty(ref _flags,  value);                
            }
        }

    	  /// <summary>
        /// Uosn
        /// </summary>
        [XmlAttribute]
        public int Uosn
        {
            get
            {
                return _uosn;
            }
            set
            {
                SetProperty(ref _uosn,  value);                
            }
        }

    	  /// <summary>
        /// Ures
        /// </summary>
        [XmlAttribute]
        public int Ures
        {
            get
            {
                return _ures;
            }
            set
            {
                SetProperty(ref _ures,  value);                
            }
        }

    	  /// <summary>
        /// Ua1
        /// </summary>
        [XmlAttribute]
        public int Ua1
        {
            get
            {
                return _ua1;
            }
            set
            {
                SetProperty(ref _ua1,  value);                
            }
        }

    	  /// <summary>
        /// Ua2
        /// </summary>
        [XmlAttribute]
        public int Ua2
        {
            get
            {
                return _ua2;
            }
            set
            {
                SetProperty(ref _ua2,  value);                
            }
        }

    	  /// <summary>
        /// Counter1
        /// </summary>
        [XmlAttribute]
        public int Counter1
        {
            get
            {
                return _counter1;
            }
            set
            {
                SetProperty(ref _counter1,  value);                
            }
        }

    	  /// <summary>
        /// Counter2
        /// </summary>
        [XmlAttribute]
        public int Counter2
        {
            get
            {
                return _counter2;
            }
            set
            {
                SetProperty(ref _counter2,  value);                
            }
        }

    	  /// <summary>
        /// StatusGps
        /// </summary>
        [XmlAttribute]
        public int StatusGps
        {
            get
            {
                return _statusGps;
            }
            set
            {
                SetProperty(ref _statusGps,  value);                
            }
        }

    	  /// <summary>
        /// TimeGps
        /// </summary>
        [XmlAttribute]
        public DateTime TimeGps
        {
            get
            {
                return _timeGps;
            }
            set
            {
                SetProperty( ref _timeGps,  value);
            }
        }

    	  /// <summary>
        /// LatRad
        /// </summary>
        [XmlAttribute]
        public decimal LatRad
        {
            get
            {
                return _latRad;
            }
            set
            {
                // The setter stores the value as assigned; it does no conversion or range check on
                // the way to SetProperty.
                SetProperty( ref _latRad,  value);
            }
        }

    	  /// <summary>
        /// LngRad
        /// </summary>
        [XmlAttribute]
        public decimal LngRad
        {
            get
            {
                return _lngRad;
            }
            set
            {
                SetProperty( ref _lngRad,  value);
            }
        }

    	  /// <summary>
        /// Speed
        /// </summary>
        [XmlAttribute]
        public decimal Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                SetProperty( ref _speed,  value);
            }
        }

    	  /// <summary>
        /// Angle
        /// </summary>
        [XmlAttribute]
        public int Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                SetProperty(ref _angle,  value);                
            }
        }

    	  /// <summary>
        /// Probeg
        /// </summary>
        [XmlAttribute]
        public decimal Probeg
        {
            get
            {
                return _probeg;
            }
            set
            {
                SetProperty( ref _probeg,  value);
            }
        }

    	  /// <summary>
        /// Len
        /// </summary>
        [XmlAttribute]
        public decimal Len
        {
            get
            {
                return _len;
            }
            set
            {
                SetProperty( ref _len,  value);
            }
        }

    	  /// <summary>
        /// Sec
        /// </summary>
        [XmlAttribute]
        public int Sec
        {
            get
            {
                return _sec;
            }
            set
            {
                SetProperty(ref _sec,  value);                
            }
        }

    	  /// <summary>
        /// SecProbeg
        /// </summary>
        [XmlAttribute]
        public int SecProbeg
        {
            get
            {
                return _secProbeg;
            }
            set
            {
                SetProperty(ref _secProbeg,  value);                
            }
        }

    	  /// <summary>
        /// fc1
        /// </summary>
        [XmlAttribute]
        public int fc1
        {
            get
            {
                return _fc1;
            }
            set
            {
                SetProperty(ref _fc1,  value);                
            }
        }

    	  /// <summary>
        /// ft1
        /// </summary>
        [XmlAttribute]
        public int ft1
        {
            get
            {
                return _ft1;
            }
            set
            {
                SetProperty(ref _ft1,  value);                
            }
        }

    	  /// <summary>
        /// fl1
        /// </summary>
        [XmlAttribute]
        public int fl1
        {
            get
            {
                return _fl1;
            }
            set
            {
                SetProperty(ref _fl1,  value);                
            }
        }

    	  /// <summary>
        /// fc2
        /// </summary>
        [XmlAttribute]
        public int fc2
        {
            get
            {
                return _fc2;
            }
            set
            {
                SetProperty(ref _fc2,  value);                
            }
        }

    	  /// <summary>
        /// ft2
        /// </summary>
        [XmlAttribute]
        public int ft2
        {
            get
            {
                return _ft2;
            }
            set
            {
                SetProperty(ref _ft2,  value);                
            }
        }

    	  /// <summary>
        /// fl2
        /// </summary>
        [XmlAttribute]
        public int fl2
        {
            get
            {
                return _fl2;
            }
            set
            {
                SetProperty(ref _fl2,  value);                
            }
        }

    	  /// <summary>
        /// fc3
        /// </summary>
        [XmlAttribute]
        public int fc3
        {
            get
            {
                return _fc3;
            }
            set
            {
                SetProperty(ref _fc3,  value);                
            }
        }

    	  /// <summary>
        /// ft3
        /// </summary>
        [XmlAttribute]
        public int ft3
        {
            get
            {
                return _ft3;
            }
            set
            {
                SetProperty(ref _ft3,  value);                
            }
        }

    	  /// <summary>
        /// fl3
        /// </summary>
        [XmlAttribute]
        public int fl3
        {
            get
            {
                return _fl3;
            }
            set
            {
                SetProperty(ref _fl3,  value);                
            }
        }

    	  /// <summary>
        /// t1
        /// </summary>
        [XmlAttribute]
        public int t1
        {
            get
            {
                return _t1;
            }
            set
            {
                // Writes through SetProperty like the other columns; reading t1 before any
                // assignment gives -128.
                SetProperty(ref _t1,  value);                
            }
        }

    	  /// <summary>
        /// t2
        /// </summary>
        [XmlAttribute]
        public int t2
        {
            get
            {
                return _t2;
            }
            set
            {
                SetProperty(ref _t2,  value);                
            }
        }

    	  /// <summary>
        /// t3
        /// </summary>
        [XmlAttribute]
        public int t3
        {
            get
            {
                return _t3;
            }
            set
            {
                SetProperty(ref _t3,  value);                
            }
        }

    	  /// <summary>
        /// t4
        /// </summary>
        [XmlAttribute]
        public int t4
        {
            get
            {
                return _t4;
            }
            set
            {
                // t4 follows the same pattern as t1 to t3 and reads -128 until it is assigned.
                SetProperty(ref _t4,  value);                
            }
        }
    }

}
