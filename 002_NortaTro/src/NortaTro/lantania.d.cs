/*
 * Defines the table descriptions and record classes for CDatabaseLantania. Each CTable subclass
 * builds one FieldDescription per column as a public field, then gathers them once into a cached
 * array, and that array's order is the column order the base table receives. Each record class
 * keeps its column values in private fields and sends every property change through SetProperty
 * from BObject. Foreign-key properties find related records by casting the owning table's
 * parentDataBase to CDatabaseLantania and calling GetById on the matching table, storing only the
 * integer id.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using Dataset;

namespace NortaTro {
	/// <summary>
	/// Describes the thirteen columns of TableValueChangesLog records and asks for NowCash caching;
	/// the entity type itself is declared elsewhere in the namespace.
	/// </summary>
	public class CTableTableValueChangesLog : CTable<TableValueChangesLog, CDatabaseLantania> {

		/// <summary>
		/// Stays null until the first GetFieldsDescription call, then holds the same array for the
		/// life of the table object, so a caller that edits an element changes it for every later
		/// caller.
		/// </summary>
		FieldDescription[] _fd = null;

		/// <summary>
		/// The arguments are the record type, the column name, the type name as a string, a size
		/// that is 0 for non-string columns here and a length for strings, and the property flags;
		/// only id carries the Identity flag in this table.
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(TableValueChangesLog), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Empty is used for columns whose record property is a value type or a string default,
		/// while Nullable marks columns that may hold no value.
		/// </summary>
		public FieldDescription Date = new FieldDescription(typeof(TableValueChangesLog), "Date", "DateTime", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Avtor = new FieldDescription(typeof(TableValueChangesLog), "Avtor", "string", 128, FieldDescription.fieldProp.Nullable);
		public FieldDescription Host = new FieldDescription(typeof(TableValueChangesLog), "Host", "string", 50, FieldDescription.fieldProp.Nullable);
		public FieldDescription RecordTableName = new FieldDescription(typeof(TableValueChangesLog), "RecordTableName", "string", 50, FieldDescription.fieldProp.Nullable);
		public FieldDescription RecordId = new FieldDescription(typeof(TableValueChangesLog), "RecordId", "int", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription RecordName = new FieldDescription(typeof(TableValueChangesLog), "RecordName", "string", 128, FieldDescription.fieldProp.Nullable);
		public FieldDescription ColumnName = new FieldDescription(typeof(TableValueChangesLog), "ColumnName", "string", 50, FieldDescription.fieldProp.Nullable);
		public FieldDescription ValueOld = new FieldDescription(typeof(TableValueChangesLog), "ValueOld", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription ValueNew = new FieldDescription(typeof(TableValueChangesLog), "ValueNew", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription Comment = new FieldDescription(typeof(TableValueChangesLog), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription RecordNew = new FieldDescription(typeof(TableValueChangesLog), "RecordNew", "bool", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription RecordDelete = new FieldDescription(typeof(TableValueChangesLog), "RecordDelete", "bool", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Private parameterless constructor, so code outside the class must use the constructor
		/// that takes the database.
		/// </summary>
		CTableTableValueChangesLog() {
		}

		public CTableTableValueChangesLog(CDatabaseLantania db) : base(db) {
			// Every table constructor in this file sets this to false right after base(db) runs,
			// so whatever the base constructor chose is replaced.
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			// Built lazily on first call from the already initialised field descriptors; the order
			// here must match what the base class expects for column positions, so new columns
			// need adding both as a field and to this list.
			if (_fd == null) { _fd = new FieldDescription[] { id, Date, Avtor, Host, RecordTableName, RecordId, RecordName, ColumnName, ValueOld, ValueNew, Comment, RecordNew, RecordDelete }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			// NowCash is returned by five of the tables in this file, while FuelViewMode and
			// DeviceMini choose other modes and ServiceCategory keeps the base default.
			return CasheType.NowCash;
		}
	}

	/// <summary>
	/// Has no GetCashType override, unlike the other tables here, so it uses whatever the base
	/// CTable returns.
	/// </summary>
	public class CTableServiceCategory : CTable<ServiceCategory, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(ServiceCategory), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription Name = new FieldDescription(typeof(ServiceCategory), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		public FieldDescription Comment = new FieldDescription(typeof(ServiceCategory), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		CTableServiceCategory() {
		}

		public CTableServiceCategory(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, Name, Comment }; }
			return _fd;
		}

	}

	/// <summary>
	/// Record for one service category; Name and Comment go through SetProperty, while id is a
	/// plain auto-property and changes to it bypass SetProperty.
	/// </summary>
	public class ServiceCategory : BObject, B1Object {

		/// <summary>
		/// Name starts as an empty string to match its Empty column flag, while Comment starts null
		/// to match its Nullable flag.
		/// </summary>
		private string _name = "";
		private string _comment;
		public ServiceCategory() {
		}

		public ServiceCategory(CTableServiceCategory t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public string Name {
			get {
				return _name;
			}
			set {
				// Passing the backing field by ref lets the base class compare and replace the
				// value itself, so assigning the field directly would skip whatever SetProperty
				// does on change.
				SetProperty(ref _name, value);
			}
		}

		[XmlAttribute()]
		public string Comment {
			get {
				return _comment;
			}
			set {
				SetProperty(ref _comment, value);
			}
		}
	}

	/// <summary>
	/// Describes the six columns of Recipient records with NowCash caching; Address, Port and
	/// Protokol are flagged Empty rather than Nullable.
	/// </summary>
	public class CTableRecipient : CTable<Recipient, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(Recipient), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription Name = new FieldDescription(typeof(Recipient), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		public FieldDescription Comment = new FieldDescription(typeof(Recipient), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription Address = new FieldDescription(typeof(Recipient), "Address", "string", 256, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// An int column with size 0, like every non-string column in this file except NormaKm.
		/// </summary>
		public FieldDescription Port = new FieldDescription(typeof(Recipient), "Port", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Protokol = new FieldDescription(typeof(Recipient), "Protokol", "string", 50, FieldDescription.fieldProp.Empty);
		CTableRecipient() {
		}

		public CTableRecipient(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, Name, Comment, Address, Port, Protokol }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.NowCash;
		}
	}

	public class Recipient : BObject, B1Object {

		/// <summary>
		/// The three Empty-flagged strings start as empty strings and Port starts at 0, so a fresh
		/// Recipient never holds null in those columns; Comment stays null.
		/// </summary>
		private string _name = "", _address = "", _protokol = "";
		private int _port = 0;
		private string _comment;
		public Recipient() {
		}

		public Recipient(CTableRecipient t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public string Name {
			get {
				return _name;
			}
			set {
				SetProperty(ref _name, value);
			}
		}

		[XmlAttribute()]
		public string Comment {
			get {
				return _comment;
			}
			set {
				SetProperty(ref _comment, value);
			}
		}

		[XmlAttribute()]
		public string Address {
			get {
				return _address;
			}
			set {
				SetProperty(ref _address, value);
			}
		}

		[XmlAttribute()]
		public int Port {
			get {
				return _port;
			}
			set {
				SetProperty(ref _port, value);
			}
		}

		[XmlAttribute()]
		public string Protokol {
			get {
				return _protokol;
			}
			set {
				SetProperty(ref _protokol, value);
			}
		}
	}

	/// <summary>
	/// Describes the thirteen Message columns; UserId, AvtorId and TypeId are flagged ForeignKey
	/// and resolved in the Message record through lookups on other tables.
	/// </summary>
	public class CTableMessage : CTable<Message, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(Message), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription UserId = new FieldDescription(typeof(Message), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription AvtorId = new FieldDescription(typeof(Message), "AvtorId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription TypeId = new FieldDescription(typeof(Message), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription Repeat = new FieldDescription(typeof(Message), "Repeat", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription ShowCount = new FieldDescription(typeof(Message), "ShowCount", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Done = new FieldDescription(typeof(Message), "Done", "bool", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Cancel = new FieldDescription(typeof(Message), "Cancel", "bool", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// The field is named DateTime and its type string is also "DateTime"; the column is
		/// non-nullable, unlike Date1, Date2 and LastShow below, which use "DateTime?".
		/// </summary>
		public FieldDescription DateTime = new FieldDescription(typeof(Message), "DateTime", "DateTime", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Date1 = new FieldDescription(typeof(Message), "Date1", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription Date2 = new FieldDescription(typeof(Message), "Date2", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription LastShow = new FieldDescription(typeof(Message), "LastShow", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription Text = new FieldDescription(typeof(Message), "Text", "string", 500, FieldDescription.fieldProp.Nullable);
		CTableMessage() {
		}

		public CTableMessage(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, UserId, AvtorId, TypeId, Repeat, ShowCount, Done, Cancel, DateTime, Date1, Date2, LastShow, Text }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.NowCash;
		}
	}

	/// <summary>
	/// Message record with three foreign keys, counters, flags and dates; the User, Avtor and Type
	/// properties turn stored ids into records on demand.
	/// </summary>
	public class Message : BObject, B1Object {

		/// <summary>
		/// Repeat starts at 1 while the other ints start at 0, so a new Message has a repeat count
		/// of one and no linked user, author or type until ids are assigned.
		/// </summary>
		private int _userId, _avtorId, _typeId, _repeat = 1, _showCount;
		private bool _done, _cancel;
		/// <summary>
		/// Each new instance takes the local time at construction; that value remains unless the
		/// DateTime property is assigned afterwards.
		/// </summary>
		private DateTime _dateTime = DateTime.Now;
		private DateTime? _date1 = null, _date2 = null, _lastShow = null;
		private string _text;
		public Message() {
		}

		public Message(CTableMessage t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public int UserId {
			get {
				return _userId;
			}
			set {
				SetProperty(ref _userId, value);
			}
		}

		/// <summary>
		/// Excluded from XML so only UserId is serialised; reading it back relies on the id alone.
		/// </summary>
		[XmlIgnore()]
		public User User {
			get {
				// Performs a GetById lookup on every read and needs _table to be set, which the
				// parameterless constructor does not do itself.
				return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);
			}
			set {
				// A null user is stored as id 0; assigning through UserId rather than _userId
				// keeps the change going through SetProperty.
				UserId = value == null ? 0 : value.id;
			}
		}

		[XmlAttribute()]
		public int AvtorId {
			get {
				return _avtorId;
			}
			set {
				SetProperty(ref _avtorId, value);
			}
		}

		[XmlIgnore()]
		public User Avtor {
			get {
				// Same lookup pattern as User but keyed on _avtorId, so Avtor and User can resolve
				// to the same record when both ids are equal.
				return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_avtorId);
			}
			set {
				AvtorId = value == null ? 0 : value.id;
			}
		}

		[XmlAttribute()]
		public int TypeId {
			get {
				return _typeId;
			}
			set {
				SetProperty(ref _typeId, value);
			}
		}

		[XmlIgnore()]
		public MessageType Type {
			get {
				// Resolves TypeId against the MessageType table of the same database object.
				return ((CDatabaseLantania)_table.parentDataBase).MessageType.GetById(_typeId);
			}
			set {
				TypeId = value == null ? 0 : value.id;
			}
		}

		[XmlAttribute()]
		public int Repeat {
			get {
				return _repeat;
			}
			set {
				SetProperty(ref _repeat, value);
			}
		}

		[XmlAttribute()]
		public int ShowCount {
			get {
				return _showCount;
			}
			set {
				SetProperty(ref _showCount, value);
			}
		}

		[XmlAttribute()]
		public bool Done {
			get {
				return _done;
			}
			set {
				SetProperty(ref _done, value);
			}
		}

		[XmlAttribute()]
		public bool Cancel {
			get {
				return _cancel;
			}
			set {
				SetProperty(ref _cancel, value);
			}
		}

		[XmlAttribute()]
		public DateTime DateTime {
			get {
				return _dateTime;
			}
			set {
				SetProperty(ref _dateTime, value);
			}
		}

		/// <summary>
		/// Declared as an element because XmlSerializer cannot write a Nullable&lt;DateTime&gt; as
		/// an attribute; null values are written according to XmlSerializer's nullable handling.
		/// </summary>
		[XmlElement()]
		public DateTime? Date1 {
			get {
				return _date1;
			}
			set {
				SetProperty(ref _date1, value);
			}
		}

		[XmlElement()]
		public DateTime? Date2 {
			get {
				return _date2;
			}
			set {
				SetProperty(ref _date2, value);
			}
		}

		[XmlElement()]
		public DateTime? LastShow {
			get {
				return _lastShow;
			}
			set {
				SetProperty(ref _lastShow, value);
			}
		}

		[XmlAttribute()]
		public string Text {
			get {
				return _text;
			}
			set {
				SetProperty(ref _text, value);
			}
		}

		/// <summary>
		/// Getter-only, so XmlSerializer leaves it out without any attribute; returns an empty
		/// string rather than null when no user resolves.
		/// </summary>
		public string UserName {
			get {
				// Reads User twice, which runs two GetById lookups; caching it in a local would
				// halve that.
				if (User != null) {
					return User.username;
				}
				return "";
			}
		}

		public string AvtorName {
			get {
				if (Avtor != null) {
					// Returns the username of the resolved author, or falls through to an empty
					// string when the lookup yields null.
					return Avtor.username;
				}
				return "";
			}
		}
	}

	/// <summary>
	/// Describes eleven MainteanceSeason columns with NowCash caching, linking each season to a
	/// Mainteance record and optionally to a Message.
	/// </summary>
	public class CTableMainteanceSeason : CTable<MainteanceSeason, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(MainteanceSeason), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription MainteanceId = new FieldDescription(typeof(MainteanceSeason), "MainteanceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription OrderNom = new FieldDescription(typeof(MainteanceSeason), "OrderNom", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription SpanDays = new FieldDescription(typeof(MainteanceSeason), "SpanDays", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription ExpectedDate = new FieldDescription(typeof(MainteanceSeason), "ExpectedDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription IsDone = new FieldDescription(typeof(MainteanceSeason), "IsDone", "bool", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription DoneDate = new FieldDescription(typeof(MainteanceSeason), "DoneDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription PassageDate = new FieldDescription(typeof(MainteanceSeason), "PassageDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription Comment = new FieldDescription(typeof(MainteanceSeason), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Combines Empty, Nullable and ForeignKey with bitwise OR, the only descriptor in this
		/// file carrying more than one flag; the record stores it as a plain int, so no message
		/// reads as 0.
		/// </summary>
		public FieldDescription MessageId = new FieldDescription(typeof(MainteanceSeason), "MessageId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ForeignKey);
		public FieldDescription CurrentSpan = new FieldDescription(typeof(MainteanceSeason), "CurrentSpan", "int", 0, FieldDescription.fieldProp.Empty);
		CTableMainteanceSeason() {
		}

		public CTableMainteanceSeason(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, MainteanceId, OrderNom, SpanDays, ExpectedDate, IsDone, DoneDate, PassageDate, Comment, MessageId, CurrentSpan }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.NowCash;
		}
	}

	/// <summary>
	/// One season of a maintenance record, holding an order number, day spans, expected, done and
	/// passage dates, and optional links to Mainteance and Message.
	/// </summary>
	public class MainteanceSeason : BObject, B1Object {

		/// <summary>
		/// All five ints start at 0, so MainteanceId and MessageId point at no record until
		/// assigned.
		/// </summary>
		private int _mainteanceId, _orderNom, _spanDays, _messageId, _currentSpan;
		private bool _isDone;
		private DateTime? _expectedDate = null, _doneDate = null, _passageDate = null;
		private string _comment;
		public MainteanceSeason() {
		}

		public MainteanceSeason(CTableMainteanceSeason t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public int MainteanceId {
			get {
				return _mainteanceId;
			}
			set {
				SetProperty(ref _mainteanceId, value);
			}
		}

		[XmlIgnore()]
		public Mainteance Mainteance {
			get {
				// Looks up the parent Mainteance on every read through the shared database object.
				return ((CDatabaseLantania)_table.parentDataBase).Mainteance.GetById(_mainteanceId);
			}
			set {
				MainteanceId = value == null ? 0 : value.id;
			}
		}

		[XmlAttribute()]
		public int OrderNom {
			get {
				return _orderNom;
			}
			set {
				SetProperty(ref _orderNom, value);
			}
		}

		[XmlAttribute()]
		public int SpanDays {
			get {
				return _spanDays;
			}
			set {
				SetProperty(ref _spanDays, value);
			}
		}

		[XmlElement()]
		public DateTime? ExpectedDate {
			get {
				return _expectedDate;
			}
			set {
				SetProperty(ref _expectedDate, value);
			}
		}

		[XmlAttribute()]
		public bool IsDone {
			get {
				return _isDone;
			}
			set {
				SetProperty(ref _isDone, value);
			}
		}

		[XmlElement()]
		public DateTime? DoneDate {
			get {
				return _doneDate;
			}
			set {
				SetProperty(ref _doneDate, value);
			}
		}

		[XmlElement()]
		public DateTime? PassageDate {
			get {
				return _passageDate;
			}
			set {
				SetProperty(ref _passageDate, value);
			}
		}

		[XmlAttribute()]
		public string Comment {
			get {
				return _comment;
			}
			set {
				SetProperty(ref _comment, value);
			}
		}

		[XmlAttribute()]
		public int MessageId {
			get {
				return _messageId;
			}
			set {
				SetProperty(ref _messageId, value);
			}
		}

		[XmlIgnore()]
		public Message Message {
			get {
				return ((CDatabaseLantania)_table.parentDataBase).Message.GetById(_messageId);
			}
			set {
				// Clearing the message with null sets MessageId to 0, which is the value the
				// Nullable flag on that column has to represent.
				MessageId = value == null ? 0 : value.id;
			}
		}

		[XmlAttribute()]
		public int CurrentSpan {
			get {
				return _currentSpan;
			}
			set {
				SetProperty(ref _currentSpan, value);
			}
		}
	}

	/// <summary>
	/// Describes GrymPlugins records, which hold a name, a comment and an integer Vers, with
	/// NowCash caching.
	/// </summary>
	public class CTableGrymPlugins : CTable<GrymPlugins, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(GrymPlugins), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription Name = new FieldDescription(typeof(GrymPlugins), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		public FieldDescription Comment = new FieldDescription(typeof(GrymPlugins), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Vers is stored as an int column, with the record field starting at 0.
		/// </summary>
		public FieldDescription Vers = new FieldDescription(typeof(GrymPlugins), "Vers", "int", 0, FieldDescription.fieldProp.Empty);
		CTableGrymPlugins() {
		}

		public CTableGrymPlugins(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, Name, Comment, Vers }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.NowCash;
		}
	}

	public class GrymPlugins : BObject, B1Object {

		private string _name = "";
		private string _comment;
		private int _vers = 0;
		public GrymPlugins() {
		}

		public GrymPlugins(CTableGrymPlugins t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public string Name {
			get {
				return _name;
			}
			set {
				SetProperty(ref _name, value);
			}
		}

		[XmlAttribute()]
		public string Comment {
			get {
				return _comment;
			}
			set {
				SetProperty(ref _comment, value);
			}
		}

		[XmlAttribute()]
		public int Vers {
			get {
				return _vers;
			}
			set {
				SetProperty(ref _vers, value);
			}
		}
	}

	/// <summary>
	/// Unlike the other tables here, id is flagged InPrimaryKey instead of Identity, and the cache
	/// mode is FullMemCash.
	/// </summary>
	public class CTableFuelViewMode : CTable<FuelViewMode, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		/// <summary>
		/// Without the Identity flag the id value is supplied with the record rather than
		/// generated, as far as the base table treats that flag.
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(FuelViewMode), "id", "int", 0, FieldDescription.fieldProp.InPrimaryKey);
		public FieldDescription Name = new FieldDescription(typeof(FuelViewMode), "Name", "string", 50, FieldDescription.fieldProp.Empty);
		CTableFuelViewMode() {
		}

		public CTableFuelViewMode(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			if (_fd == null) { _fd = new FieldDescription[] { id, Name }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.FullMemCash;
		}
	}

	/// <summary>
	/// The only record class here that derives from BObject without also implementing B1Object.
	/// </summary>
	public class FuelViewMode : BObject {

		private string _name = "";
		public FuelViewMode() {
		}

		public FuelViewMode(CTableFuelViewMode t) : base(t) {
		}

		[XmlAttribute()]
		public int id {
			get;
			set;
		}

		[XmlAttribute()]
		public string Name {
			get {
				return _name;
			}
			set {
				SetProperty(ref _name, value);
			}
		}
	}

	/// <summary>
	/// Describes fourteen DeviceMini columns and is the only table here returning MemCash; DeviceId
	/// and TypeId are flagged ForeignKey, while IconId is only Nullable.
	/// </summary>
	public class CTableDeviceMini : CTable<DeviceMini, CDatabaseLantania> {

		FieldDescription[] _fd = null;

		public FieldDescription id = new FieldDescription(typeof(DeviceMini), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription DeviceId = new FieldDescription(typeof(DeviceMini), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription Name = new FieldDescription(typeof(DeviceMini), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		public FieldDescription Comment = new FieldDescription(typeof(DeviceMini), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription GosNum = new FieldDescription(typeof(DeviceMini), "GosNum", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription Marka = new FieldDescription(typeof(DeviceMini), "Marka", "string", 256, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Stored as a string of at most 15 characters, flagged Empty rather than Nullable.
		/// </summary>
		public FieldDescription TrackColor = new FieldDescription(typeof(DeviceMini), "TrackColor", "string", 15, FieldDescription.fieldProp.Empty);
		public FieldDescription TrackThickness = new FieldDescription(typeof(DeviceMini), "TrackThickness", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription IconId = new FieldDescription(typeof(DeviceMini), "IconId", "int", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription Icon = new FieldDescription(typeof(DeviceMini), "Icon", "string", 50, FieldDescription.fieldProp.Nullable);
		public FieldDescription PhoneUpr = new FieldDescription(typeof(DeviceMini), "PhoneUpr", "string", 16, FieldDescription.fieldProp.Nullable);
		public FieldDescription TypeId = new FieldDescription(typeof(DeviceMini), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription PhoneDevice = new FieldDescription(typeof(DeviceMini), "PhoneDevice", "string", 16, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// The only decimal column in this file and the only non-string column with a nonzero size
		/// argument.
		/// </summary>
		public FieldDescription NormaKm = new FieldDescription(typeof(DeviceMini), "NormaKm", "decimal", 18, FieldDescription.fieldProp.Empty);
		CTableDeviceMini() {
		}

		public CTableDeviceMini(CDatabaseLantania db) : base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription() {
			// Fourteen descriptors in declaration order; any new column must be added both as a
			// field above and to this array.
			if (_fd == null) { _fd = new FieldDescription[] { id, DeviceId, Name, Comment, GosNum, Marka, TrackColor, TrackThickness, IconId, Icon, PhoneUpr, TypeId, PhoneDevice, NormaKm }; }
			return _fd;
		}

		public override CasheType GetCashType() {
			return CasheType.MemCash;
		}
	}
}
