using System;
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Data.SqlClient;
using Dataset;

namespace NortaTro
{
#region CTable
	/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableSiteAdvert:CTable<SiteAdvert,CDatabaseLantania>
	{
		/// <summary>
		/// This is a lazily built cache of the field list, filled on the first GetFieldsDescription
		/// call. The same array instance is returned on every later call, so a caller that changes
		/// an element changes it for all callers.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(SiteAdvert), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Page = new FieldDescription(typeof(SiteAdvert), "Page", "string", 50, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription OrderNom = new FieldDescription(typeof(SiteAdvert), "OrderNom", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Title1 = new FieldDescription(typeof(SiteAdvert), "Title1", "string", 50, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "100"
		/// </summary>
		public FieldDescription Title2 = new FieldDescription(typeof(SiteAdvert), "Title2", "string", 100, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "500"
		/// </summary>
		public FieldDescription Text = new FieldDescription(typeof(SiteAdvert), "Text", "string", 500, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "200"
		/// </summary>
		public FieldDescription Reference = new FieldDescription(typeof(SiteAdvert), "Reference", "string", 200, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "Image"
		/// Свойства = "Nullable"
		/// </summary>
		public FieldDescription Image = new FieldDescription(typeof(SiteAdvert), "Image", "Image", 0, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "6"
		/// </summary>
		public FieldDescription BackColor = new FieldDescription(typeof(SiteAdvert), "BackColor", "string", 6, FieldDescription.fieldProp.Nullable);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableSiteAdvert()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableSiteAdvert(CDatabaseLantania db)
			:base(db)
		{
			// This runs after the base constructor, so it overrides whatever the base set. Moving
			// it before the base call is not possible, and removing it leaves the base setting in
			// effect for this table.
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Имя таблицы в БД
		/// </summary>
		/// <returns>Возвращает "SiteAdvert" с префиксом</returns>
		public override string TableName()
		{
			// The table name depends on TablePrefix(), so the same class maps to differently named
			// tables when the prefix differs. With an empty prefix, the name is just "SiteAdvert".
			return TablePrefix() + "SiteAdvert";
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// The array is created only once per table instance. The order of its elements is the
			// column order the base table works with, so it must follow the FieldDescription
			// members one to one.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Page, OrderNom, Title1, Title2, Text, Reference, Image, BackColor};
			return _fd;
		}
		/// <summary>
		/// This table returns NowCash, while the user device, feedback and car image tables return
		/// MemCash. Changing it changes how the base table caches SiteAdvert rows.
		/// </summary>
		public override Dataset.CasheType GetCashType()
		{
			return Dataset.CasheType.NowCash;
		}
	}
	
	public class SiteAdvert:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public SiteAdvert()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public SiteAdvert(CTableSiteAdvert t)
			:base(t)
		{
		}
		
		/// <summary>
		/// The identity is a plain auto-property that bypasses SetProperty, so setting id is never
		/// reported as a change. This matches the Identity flag on the column, whose value comes
		/// from the database.
		/// </summary>
		[XmlAttribute] 
		public int id {get; set;}

		/// <summary>
		/// The string fields on Nullable columns start as null. Fields on Empty columns, such as
		/// the Name fields elsewhere, start as "". Keep that pairing when adding columns.
		/// </summary>
		private string _page;
		[XmlAttribute] 
		public string Page { get { return _page; } set { SetProperty(ref _page,value); } }
		
		private int _orderNom;
		[XmlAttribute] 
		public int OrderNom { get { return _orderNom; } set { SetProperty(ref _orderNom,value); } }
		
		private string _title1;
		[XmlAttribute] 
		public string Title1 { get { return _title1; } set { SetProperty(ref _title1,value); } }
		
		private string _title2;
		[XmlAttribute] 
		public string Title2 { get { return _title2; } set { SetProperty(ref _title2,value); } }
		
		private string _text;
		[XmlAttribute] 
		public string Text { get { return _text; } set { SetProperty(ref _text,value); } }
		
		private string _reference;
		[XmlAttribute] 
		public string Reference { get { return _reference; } set { SetProperty(ref _reference,value); } }
		
		private Image _image;
		[XmlIgnore] 
		public Image Image { get { return _image; } set { SetProperty(ref _image,value); } }
		
		/// <summary>
		/// The column is six characters wide, so longer values will not fit the column as
		/// described.
		/// </summary>
		private string _backColor;
		[XmlAttribute] 
		public string BackColor { get { return _backColor; } set { SetProperty(ref _backColor,value); } }
	}
	
		/// <summary>
		/// No TableName or GetCashType override appears here, so this table uses whatever the base
		/// class provides for both.
		/// </summary>
		public class CTableSettings:CTable<Settings,CDatabaseLantania>
	{
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(Settings), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(Settings), "Name", "string", 50, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Размерность = "512"
		/// </summary>
		public FieldDescription Value = new FieldDescription(typeof(Settings), "Value", "string", 512, FieldDescription.fieldProp.Nullable);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableSettings()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableSettings(CDatabaseLantania db)
			:base(db)
		{
			// As in the other tables, change logging is switched off after the base constructor
			// has run.
			IsChangesLog = false;
		}

		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// The column list holds only id, Name and Value, in this order.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name, Value};
			return _fd;
		}
	}
	
	public class Settings:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public Settings()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public Settings(CTableSettings t)
			:base(t)
		{
		}
		
		[XmlAttribute] 
		public int id {get; set;}

		/// <summary>
		/// The column is marked Empty rather than Nullable, so the field starts as "" and a new
		/// record never holds null unless someone assigns it.
		/// </summary>
		private string _name = "";
		[XmlAttribute] 
		public string Name { get { return _name; } set { SetProperty(ref _name,value); } }
		
		private string _value;
		[XmlAttribute] 
		public string Value { get { return _value; } set { SetProperty(ref _value,value); } }
	}
	
	/// <summary>
	/// This is the lookup table that IncidentLog.TypeId refers to through its ForeignKey column.
	/// </summary>
	public class CTableIncidentType:CTable<IncidentType,CDatabaseLantania>
	{
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(IncidentType), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(IncidentType), "Name", "string", 50, FieldDescription.fieldProp.Empty);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableIncidentType()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableIncidentType(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}

		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name};
			return _fd;
		}
	}
	
	/// <summary>
	/// Описывает тип происшествия
	/// </summary>
	public class IncidentType:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public IncidentType()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public IncidentType(CTableIncidentType t)
			:base(t)
		{
		}
		
		[XmlAttribute] 
		public int id {get; set;}

		/// <summary>
		/// The initial "" matches the Empty property of the Name column.
		/// </summary>
		private string _name = "";
		[XmlAttribute] 
		public string Name { get { return _name; } set { SetProperty(ref _name,value); } }
	}
	/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableIncidentLog:CTable<IncidentLog,CDatabaseLantania>
	{
		/// <summary>
		/// This is the field list cache for the incident log, built on the first request.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(IncidentLog), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Host = new FieldDescription(typeof(IncidentLog), "Host", "string", 50, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "user"
		/// Свойства = "Nullable"
		/// Судьба = "Free"
		/// </summary>
		public FieldDescription UserId = new FieldDescription(typeof(IncidentLog), "UserId", "int", 0, FieldDescription.fieldProp.Nullable|FieldDescription.fieldProp.Free);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "20"
		/// </summary>
		public FieldDescription Ip = new FieldDescription(typeof(IncidentLog), "Ip", "string", 20, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "int"
		/// </summary>
		public FieldDescription TypeId = new FieldDescription(typeof(IncidentLog), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		/// <summary>
		/// Тип = "DateTime"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription DateTime = new FieldDescription(typeof(IncidentLog), "DateTime", "DateTime", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Comment = new FieldDescription(typeof(IncidentLog), "Comment", "string", 50, FieldDescription.fieldProp.Nullable);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableIncidentLog()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableIncidentLog(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// Here UserId is Nullable and Free, while TypeId is a ForeignKey. The array order
			// fixes the column order id, Host, UserId, Ip, TypeId, DateTime, Comment.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Host, UserId, Ip, TypeId, DateTime, Comment};
			return _fd;
		}
		/// <summary>
		/// Incident log rows use NowCash, the same as site adverts and geo objects.
		/// </summary>
		public override Dataset.CasheType GetCashType()
		{
			return Dataset.CasheType.NowCash;
		}
	}
	/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableUserDevice:CTable<UserDevice,CDatabaseLantania>
	{
		/// <summary>
		/// This table has no Identity column. UserId and DeviceId are both flagged PrimaryKey, so a
		/// row is identified by the pair, and the same pair must not appear twice.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "user"
		/// Судьба = "Free"
		/// Свойства = "PrimaryKey"
		/// </summary>
		public FieldDescription UserId = new FieldDescription(typeof(UserDevice), "UserId", "int", 0, FieldDescription.fieldProp.PrimaryKey|FieldDescription.fieldProp.Free);
		/// <summary>
		/// Тип = "int"
		/// Судьба = "Free"
		/// Свойства = "PrimaryKey"
		/// </summary>
		public FieldDescription DeviceId = new FieldDescription(typeof(UserDevice), "DeviceId", "int", 0, FieldDescription.fieldProp.PrimaryKey|FieldDescription.fieldProp.Free);
		/// <summary>
		/// Тип = "bool"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Active = new FieldDescription(typeof(UserDevice), "Active", "bool", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "bool"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Visible = new FieldDescription(typeof(UserDevice), "Visible", "bool", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "bool"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Hidden = new FieldDescription(typeof(UserDevice), "Hidden", "bool", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "user_device_group"
		/// Свойства = "Nullable"
		/// Судьба = "Free"
		/// </summary>
		public FieldDescription GroupId = new FieldDescription(typeof(UserDevice), "GroupId", "int", 0, FieldDescription.fieldProp.Nullable|FieldDescription.fieldProp.Free);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "15"
		/// </summary>
		public FieldDescription TrackColor = new FieldDescription(typeof(UserDevice), "TrackColor", "string", 15, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription TrackThickness = new FieldDescription(typeof(UserDevice), "TrackThickness", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "15"
		/// </summary>
		public FieldDescription TrackTransparency = new FieldDescription(typeof(UserDevice), "TrackTransparency", "string", 15, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "50"
		/// </summary>
		public FieldDescription Nick = new FieldDescription(typeof(UserDevice), "Nick", "string", 50, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Dorder = new FieldDescription(typeof(UserDevice), "Dorder", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "CarImage"
		/// Свойства = "ForeignKey"
		/// </summary>
		public FieldDescription CarImageId = new FieldDescription(typeof(UserDevice), "CarImageId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "16"
		/// </summary>
		public FieldDescription CarImageText = new FieldDescription(typeof(UserDevice), "CarImageText", "string", 16, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "ForeignKey"
		/// </summary>
		public FieldDescription FuelViewModeId = new FieldDescription(typeof(UserDevice), "FuelViewModeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableUserDevice()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableUserDevice(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// The two key columns come first in the list, followed by the display settings, the
			// car image reference and the fuel view mode.
			if (_fd == null)
				_fd = new FieldDescription[]{UserId, DeviceId, Active, Visible, Hidden, GroupId, TrackColor, TrackThickness, TrackTransparency, Nick, Dorder, CarImageId, CarImageText, FuelViewModeId};
			return _fd;
		}
		public override Dataset.CasheType GetCashType()
		{
			// User device rows use MemCash.
			return Dataset.CasheType.MemCash;
		}
	}
	/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableServiceLogs:CTable<ServiceLogs,CDatabaseLantania>
	{
		/// <summary>
		/// This is the field list cache for service logs.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(ServiceLogs), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "128"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(ServiceLogs), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "DateTime"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Dat1 = new FieldDescription(typeof(ServiceLogs), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "device"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription DeviceId = new FieldDescription(typeof(ServiceLogs), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "4000"
		/// </summary>
		public FieldDescription Comment = new FieldDescription(typeof(ServiceLogs), "Comment", "string", 4000, FieldDescription.fieldProp.Nullable);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableServiceLogs()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableServiceLogs(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// DeviceId is flagged only Empty here, not ForeignKey, unlike the ForeignKey columns
			// in other tables.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name, Dat1, DeviceId, Comment};
			return _fd;
		}
	}
	
	public class ServiceLogs:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public ServiceLogs()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public ServiceLogs(CTableServiceLogs t)
			:base(t)
		{
		}
		
		/// <summary>
		/// The identity bypasses SetProperty, so assigning it is never logged as a change.
		/// </summary>
		[XmlAttribute] 
		public int id {get; set;}

		private string _name = "";
		[XmlAttribute] 
		public string Name { get { return _name; } set { SetProperty(ref _name,value); } }
		
		/// <summary>
		/// Every new instance, including one the serializer creates before it assigns attributes,
		/// starts with its construction time. A record saved without setting Dat1 keeps that
		/// moment.
		/// </summary>
		private DateTime _dat1 = DateTime.Now;
		[XmlAttribute] 
		public DateTime Dat1 { get { return _dat1; } set { SetProperty(ref _dat1,value); } }
		
		private int _deviceId;
		[XmlAttribute] 
		public int DeviceId { get { return _deviceId; } set { SetProperty(ref _deviceId,value); } }
		
		/// <summary>
		/// The column allows up to 4000 characters and may be null.
		/// </summary>
		private string _comment;
		[XmlAttribute] 
		public string Comment { get { return _comment; } set { SetProperty(ref _comment,value); } }
	}
/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableGeoObject:CTable<GeoObject,CDatabaseLantania>
	{
		/// <summary>
		/// This is the field list cache for geographic objects.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(GeoObject), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "128"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(GeoObject), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "256"
		/// </summary>
		public FieldDescription Description = new FieldDescription(typeof(GeoObject), "Description", "string", 256, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "GeoObject_type"
		/// Свойства = "ForeignKey"
		/// </summary>
		public FieldDescription TypeId = new FieldDescription(typeof(GeoObject), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		/// <summary>
		/// Тип = "decimal"
		/// Свойства = "Empty"
		/// Размерность = "12"
		/// </summary>
		public FieldDescription Lat = new FieldDescription(typeof(GeoObject), "Lat", "decimal", 12, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "decimal"
		/// Свойства = "Empty"
		/// Размерность = "12"
		/// </summary>
		public FieldDescription Lng = new FieldDescription(typeof(GeoObject), "Lng", "decimal", 12, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Indent = new FieldDescription(typeof(GeoObject), "Indent", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "user"
		/// Свойства = "Nullable"
		/// Судьба = "Free"
		/// </summary>
		public FieldDescription UserId = new FieldDescription(typeof(GeoObject), "UserId", "int", 0, FieldDescription.fieldProp.Nullable|FieldDescription.fieldProp.Free);
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Nom = new FieldDescription(typeof(GeoObject), "Nom", "int", 0, FieldDescription.fieldProp.Empty);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableGeoObject()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableGeoObject(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// Lat and Lng are decimal columns of size 12, described with the same size field the
			// string columns use for their length.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name, Description, TypeId, Lat, Lng, Indent, UserId, Nom};
			return _fd;
		}
		/// <summary>
		/// Geo objects use NowCash.
		/// </summary>
		public override Dataset.CasheType GetCashType()
		{
			return Dataset.CasheType.NowCash;
		}
	}
	/// <summary>
	/// Взято из описания БД
	/// </summary>
	public class CTableFeedbacks:CTable<Feedbacks,CDatabaseLantania>
	{
		/// <summary>
		/// This is the field list cache for feedback rows.
		/// </summary>
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(Feedbacks), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "128"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(Feedbacks), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "DateTime"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Dat1 = new FieldDescription(typeof(Feedbacks), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "1024"
		/// </summary>
		public FieldDescription NewsText = new FieldDescription(typeof(Feedbacks), "NewsText", "string", 1024, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "indo"
		/// Свойства = "ForeignKey"
		/// </summary>
		public FieldDescription SenderId = new FieldDescription(typeof(Feedbacks), "SenderId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "100"
		/// </summary>
		public FieldDescription email = new FieldDescription(typeof(Feedbacks), "email", "string", 100, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "20"
		/// </summary>
		public FieldDescription ip = new FieldDescription(typeof(Feedbacks), "ip", "string", 20, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Nullable"
		/// Размерность = "100"
		/// </summary>
		public FieldDescription fpath = new FieldDescription(typeof(Feedbacks), "fpath", "string", 100, FieldDescription.fieldProp.Nullable);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableFeedbacks()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableFeedbacks(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// The order of the columns here must stay in step with the members declared above.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name, Dat1, NewsText, SenderId, email, ip, fpath};
			return _fd;
		}
		/// <summary>
		/// Feedback rows use MemCash.
		/// </summary>
		public override Dataset.CasheType GetCashType()
		{
			return Dataset.CasheType.MemCash;
		}
	}
	
	public class Feedbacks:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public Feedbacks()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public Feedbacks(CTableFeedbacks t)
			:base(t)
		{
		}
		
		[XmlAttribute] 
		public int id {get; set;}

		private string _name = "";
		[XmlAttribute] 
		public string Name { get { return _name; } set { SetProperty(ref _name,value); } }
		
		/// <summary>
		/// This defaults to the time the object was created, as in ServiceLogs.
		/// </summary>
		private DateTime _dat1 = DateTime.Now;
		[XmlAttribute] 
		public DateTime Dat1 { get { return _dat1; } set { SetProperty(ref _dat1,value); } }
		
		/// <summary>
		/// The Empty columns start as "" here, and fpath, which is Nullable, starts as null.
		/// </summary>
		private string _newsText = "";
		[XmlAttribute] 
		public string NewsText { get { return _newsText; } set { SetProperty(ref _newsText,value); } }
		
		/// <summary>
		/// 0 is the value the Sender setter stores when it is given null.
		/// </summary>
		private int _senderId;
		[XmlAttribute] 
		public int SenderId { get { return _senderId; } set { SetProperty(ref _senderId,value); } }
		/// <summary>
		/// This navigation property is kept out of XML. Only SenderId is serialized, so a round
		/// trip restores the link by its id alone.
		/// </summary>
		[XmlIgnore] 
		public User Sender 
		{ 
			get 
			{ 
				// The double cast through object is needed because the generic parent database is
				// not statically typed as CDatabaseLantania. If the record is attached to a table of
				// another database type, the cast throws InvalidCastException. The getter
				// therefore needs a record created with its table, so that _table is set.
				CDatabaseLantania db = (CDatabaseLantania)(object)(_table.parentDataBase); 
				// The record is looked up on every read, and nothing is cached here. A SenderId of
				// 0 is still passed to GetById, so what comes back for 0 depends on the User
				// table.
				return db.User.GetById(_senderId); 
			} 
			set 
			{ 
				// A null sender is stored as 0. The value goes through the SenderId property, not
				// the field, so SetProperty still reports the change. Example: assigning a User
				// whose id is 42 sets SenderId to 42, and assigning null sets it to 0.
				SenderId = value == null ? 0 : ((int)value.id); 
			} 
		}
		
		private string _email = "";
		[XmlAttribute] 
		public string email { get { return _email; } set { SetProperty(ref _email,value); } }
		
		private string _ip = "";
		[XmlAttribute] 
		public string ip { get { return _ip; } set { SetProperty(ref _ip,value); } }
		
		private string _fpath;
		[XmlAttribute] 
		public string fpath { get { return _fpath; } set { SetProperty(ref _fpath,value); } }
	}
	
	/// <summary>
	/// The car image table is the one UserDevice.CarImageId refers to.
	/// </summary>
	public class CTableCarImage:CTable<CarImage,CDatabaseLantania>
	{
		private FieldDescription[] _fd;
		/// <summary>
		/// Тип = "int"
		/// Свойства = "Identity"
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(CarImage), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// Тип = "string"
		/// Свойства = "Empty"
		/// Размерность = "128"
		/// </summary>
		public FieldDescription Name = new FieldDescription(typeof(CarImage), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "byte[]"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription Image = new FieldDescription(typeof(CarImage), "Image", "byte[]", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Тип = "imtype"
		/// Свойства = "Empty"
		/// </summary>
		public FieldDescription ImType = new FieldDescription(typeof(CarImage), "ImType", "int", 0, FieldDescription.fieldProp.Empty);
		
		/// <summary>
		/// Закрытый конструктор, не нужен
		/// </summary>
		private CTableCarImage()
		{ }
		
		/// <summary>
		///  Конструктор
		/// </summary>
		/// <param name="db">База данных, частью которé является таблица</param>
		public CTableCarImage(CDatabaseLantania db)
			:base(db)
		{
			IsChangesLog = false;
		}
		
		/// <summary>
		///  Возвращает описание полей
		/// </summary>
		/// <returns>Возвращает massiv FeldsDescription</returns>
		public override FieldDescription[] GetFieldsDescription()
		{
			// The Image column is byte[] here, not System.Drawing.Image as in SiteAdvert.
			if (_fd == null)
				_fd = new FieldDescription[]{id, Name, Image, ImType};
			return _fd;
		}
		/// <summary>
		/// Car image rows use MemCash.
		/// </summary>
		public override Dataset.CasheType GetCashType()
		{
			return Dataset.CasheType.MemCash;
		}
	}
	
	public class CarImage:BObject, B1Object 
	{
		/// <summary>
		/// Конструктор, внутри себя ничего не делает
		/// </summary>
		public CarImage()
		{
		} 
		
		/// <summary>
		/// Конструктор с параметрами
		/// </summary>
		/// <param name="t">Ссылка на таблицу, к которой привязана запись</param>
		public CarImage(CTableCarImage t)
			:base(t)
		{
		}
		
		[XmlAttribute] 
		public int id {get; set;}

		private string _name = "";
		[XmlAttribute] 
		public string Name { get { return _name; } set { SetProperty(ref _name,value); } }
		
		/// <summary>
		/// The array reference is handed to SetProperty as it is. A caller that mutates the array
		/// after assigning it changes the stored image without going through the setter.
		/// </summary>
		private byte[] _image;
		[XmlAttribute] 
		public byte[] Image { get { return _image; } set { SetProperty(ref _image,value); } }
		
		private int _imType;
		[XmlAttribute] 
		public int ImType { get { return _imType; } set { SetProperty(ref _imType,value); } }
	}
#endregion
}
