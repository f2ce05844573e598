/*
 * Represents an incident record with a type, a time, a host, an IP, an optional user and a
 * comment. Its browser details are kept in a separate IncidentBrowser record whose IncidentId
 * matches this incident's id. Browser queries for that record once and remembers the result, even
 * when nothing is found. GCIncidentBrowser creates and saves the record when none exists.
 * BrowserStr and SystemStr read and write only when TypeId is 1 or 2, while UserAgentStr works for
 * any type.
 */
namespace NortaTro {
	using System;
	using System.Xml.Serialization;
	using System.Linq.Expressions;
	using Dataset;

	public class IncidentLog : BObject, B1Object {
		#region Временные поля

		public string UserName {
			get {
				if(User != null) {
					return User.username;
				} else { return ""; }
			}
		}
		public string TypeName {
			get {
				if(Type != null) {
					return Type.Name;
				} else { return ""; }
			}
		}

		/// <summary>
		/// Creates, fills and saves an incident with user 0, an empty IP and the current time; does
		/// nothing if NewInstance returns null.
		/// </summary>
		public static void AddIncident(CDatabaseLantania dbGPS, int type, string host) {
			IncidentLog newLog = dbGPS.IncidentLog.NewInstance();
			if(newLog == null) return;

			newLog.UserId = 0;
			newLog.Ip = String.Empty;
			newLog.TypeId = type;
			newLog.DateTime = DateTime.Now;
			newLog.Host = host;
			newLog.Save2();
		}

		#endregion

		#region Свойства

		[XmlAttribute]
		public int id { get; set; }

		private string _host;
		[XmlAttribute]
		public string Host {
			get { return _host; }
			set { SetProperty(ref _host, value); }
		}

		private int _userId;
		[XmlAttribute]
		public int UserId {
			get { return _userId; }
			set { SetProperty(ref _userId, value); }
		}
		[XmlIgnore]
		public User User {
			get { return ((CDatabaseLantania)(object)_table.parentDataBase).User.GetById(_userId); }
			set { UserId = value == null ? 0 : value.id; }
		}

		private string _ip;
		[XmlAttribute]
		public string Ip {
			get { return _ip; }
			set { SetProperty(ref _ip, value); }
		}

		private int _typeId = 0;
		[XmlAttribute]
		public int TypeId {
			get { return _typeId; }
			set { SetProperty(ref _typeId, value); }
		}

		[XmlIgnore]
		public IncidentType Type {
			get { return ((CDatabaseLantania)(object)_table.parentDataBase).IncidentType.GetById(_typeId); }
			set { TypeId = value == null ? 0 : value.id; }
		}

		private DateTime _dateTime = DateTime.Now;
		[XmlAttribute]
		public DateTime DateTime {
			get { return _dateTime; }
			set { SetProperty(ref _dateTime, value); }
		}

		private string _comment;
		[XmlAttribute]
		public string Comment {
			get { return _comment; }
			set { SetProperty(ref _comment, value); }
		}
		#endregion
		private bool _browserChecked = false;
		private IncidentBrowser _browser;

		[XmlIgnore]
		public IncidentBrowser Browser {
			get {
				// _browserChecked makes a miss final: after a lookup finds nothing, later reads
				// return null without querying again, until GCIncidentBrowser assigns a new
				// record.
				if(_browser == null && !_browserChecked) {
					CDatabaseLantania db = (CDatabaseLantania)(object)_table.parentDataBase;
					// Copies id into a local, so the expression refers to a plain variable instead
					// of this object's property.
					int incident_id = id;
					_browser = db.IncidentBrowser.GetObjectByExpr(fr => fr.IncidentId == incident_id);
					_browserChecked = true;
				}
				return _browser;
			}
		}

		public bool GCIncidentBrowser() {
			// When no record is found, creates one with IncidentId set to the current id and saves
			// it straight away.
			if(Browser == null) {
				CDatabaseLantania db = (CDatabaseLantania)(object)_table.parentDataBase;
				_browser = db.IncidentBrowser.NewInstance();
				_browser.IncidentId = id;
				_browser.Save2();
			}
			return Browser != null;
		}


		[XmlIgnore]
		public string UserAgentStr {
			get {
				if(Browser != null) {
					return Browser.UserAgent;
				} else return "";
			}
			set {
				// Setting the value creates and saves a browser record first if none exists, so an
				// assignment can add a row.
				if(GCIncidentBrowser())
					Browser.UserAgent = value;
			}
		}

		[XmlIgnore]
		public string BrowserStr {
			get {
				// For any other TypeId the getter returns an empty string, and the setter ignores
				// the value without creating a record.
				if(TypeId == 1 || TypeId == 2) {
					if(Browser != null) {
						return Browser.Browser;
					} else return "";
				} else return "";
			}
			set {
				if(TypeId == 1 || TypeId == 2) {
					if(GCIncidentBrowser())
						Browser.Browser = value;
				}
			}
		}

		[XmlIgnore]
		public string SystemStr {
			get {
				if(TypeId == 1 || TypeId == 2) {
					if(Browser != null) {
						return Browser.System;
					} else return "";
				} else return "";
			}
			set {
				if(TypeId == 1 || TypeId == 2) {
					if(GCIncidentBrowser())
						Browser.System = value;
				}
			}
		}

		public IncidentLog() { }

		public IncidentLog(CTableIncidentLog t) : base(t) { }
	}
}
