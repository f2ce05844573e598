using System.Data.SqlClient;
using Dataset;

namespace NortaTro {
    /// <summary>
    /// Описание структуры базы данных 
    /// </summary>
	public class CDatabaseLantania : CDatabase
	{
		public CTableUser						User;
        public CTablePlace						Place;
        public CTableUtext						Utext;										
        public CTableUmessage					Umessage;
		public CTableTrak						Trak;
        public CTableTaxiPoint					TaxiPoint;
		public CTableDemoTrak					DemoTrak;
		public CTableDevice						Device;
		public CTableDeviceMini					DeviceMini;
		public CTableGroupDevice				GroupDevice;
		public CTableDeviceType					DeviceType;		
		public CTableUserDevice					UserDevice;
		public CTableSession					Session;
		public CTableDeviceIcon					DeviceIcon;
		public CTableCarImage					CarImage;
		public CTableSiteNews					SiteNews;
		public CTableServiceCategory			ServiceCategory;
		public CTableFeedbacks	                Feedbacks;		
		public CTableGeoObjectType				GeoObjectType;
        public CTableSygnalKodes                SygnalKodes;
        public CTableGeoObject					GeoObject;
		public CTableUsignal					Usignal;
		public CTableServiceLogs				ServiceLogs;
        public CTableUgalileo					Ugalileo;
        public CTableUnsubscribe				Unsubscribe;
		public CTableRnicStatus						RnicStatus;
		public CTableCommands						Commands;
		public CTableMessage						Message;
		public CTableMessageType					MessageType;
        public CTableIncidentLog					IncidentLog;
        public CTableIncidentType					IncidentType;
		public CTableFirmWare                       FirmWare;
        public CTableOnlineUser                     OnlineUser;
		public CTableLastTraks						LastTraks;
		public CTableStyle							Style;
		public CTableTableValueChangesLog			TableValueChangesLog;
		public CTableUserCategory					UserCategory;
		public CTableMileageState					MileageState;
		public CTableDeviceMileage					DeviceMileage;
		public CTableDeviceMileageDay				DeviceMileageDay;
		public CTableMainteanceType					MainteanceType;
		public CTableMainteance						Mainteance;
		public CTableMainteanceMileage				MainteanceMileage;
		public CTableMainteanceMotoage				MainteanceMotoage;
		public CTableMainteanceSeason				MainteanceSeason;
		public CTableMainteanceVoltage				MainteanceVoltage;
		public CTableMainteanceSpeed				MainteanceSpeed;
		public CTableMainteancePattern				MainteancePattern;
		public CTableGrymPlugins					GrymPlugins;
		public CTableSiteAdvert						SiteAdvert;
		public CTableAnekdot						Anekdot;
		public CTableSignalCalibration				SignalCalibration;
		public CTableFuelViewMode					FuelViewMode;
		public CTableUsersFreeze					UsersFreeze;
        public CTableBillProfit						BillProfit;
        public CTableBillProfitRate                 BillProfitRate;
		public CTableBillUserPayments				BillUserPayments;
        public CTableBillUserProfit					BillUserProfit;		
        public CTableBillUserWriteOff               BillUserWriteOff;
		public CTableBillUserItog					BillUserItog;
        public CTableBillUserContract               BillUserContract;
		public CTableUserPaymentReceipt				UserPaymentReceipt;
		public CTableMeasure						Measure;
		public CTableUserInvoice					UserInvoice;
        public CTableUserInvoiceItem                UserInvoiceItem;
		public CTableUserDetails					UserDetails;
        public CTableWaybill                        Waybill;
        public CTableRecipient                      Recipient;
        public CTableRelayState                     RelayState;
        public CTableRelay                          Relay;
        public CTableTempMapLink                    TempMapLink;
        public CTableRival							Rival;
		public CTableMtEvents						MtEvents;
		public CTableMtCommand							MtCommand;
		public CTableUKasbi						UKasbi;
		public CTableDMessage						DMessage;
		public CTableDMessageType					DMessageType;
		public CTableSitePage						SitePage;
        public CTableUserBrowser					UserBrowser;
        public CTableIncidentBrowser				IncidentBrowser;
		public CTableReportType						ReportType;
		public CTableReportPeriod					ReportPeriod;
		public CTableUserReport						UserReport;
		public CTableReportTemplate					ReportTemplate;
		public CTableUsersReportLetter				UsersReportLetter;
		public CTableUsersReportFile				UsersReportFile;
		public CTableUserReportServiceLog			UserReportServiceLog;
		public CTableSystemBoutStat					SystemBoutStat;
        public CTableSettings						Settings;
		public CTableTrak2013                       Trak2013;

		public CTableTrak2014							Trak2014;

		public CDatabaseLantania()
		{
			
			this.User = new CTableUser(this);
			this.Place = new CTablePlace(this);
			this.Utext = new CTableUtext(this);
			this.Umessage = new CTableUmessage(this);
			this.Trak = new CTableTrak(this);
			this.TaxiPoint = new CTableTaxiPoint(this);
			this.DemoTrak = new CTableDemoTrak(this);
			this.Device = new CTableDevice(this);
			this.DeviceMini = new CTableDeviceMini(this);
			this.GroupDevice = new CTableGroupDevice(this);
			this.DeviceType = new CTableDeviceType(this);
			this.UserDevice = new CTableUserDevice(this);
			this.Session = new CTableSession(this);
			this.DeviceIcon = new CTableDeviceIcon(this);
			this.CarImage = new CTableCarImage(this);
			this.SiteNews = new CTableSiteNews(this);
			this.ServiceCategory = new CTableServiceCategory(this);
			this.Feedbacks = new CTableFeedbacks(this);
			this.GeoObjectType = new CTableGeoObjectType(this);
            this.SygnalKodes = new CTableSygnalKodes(this);
            this.GeoObject = new CTableGeoObject(this);
			this.Usignal = new CTableUsignal(this);
			this.ServiceLogs = new CTableServiceLogs(this);
			this.Ugalileo = new CTableUgalileo(this);
			this.Unsubscribe = new CTableUnsubscribe(this);
			this.RnicStatus = new CTableRnicStatus(this);
			this.Commands = new CTableCommands(this);
			this.Message = new CTableMessage(this);
			this.MessageType = new CTableMessageType(this);
			this.IncidentLog = new CTableIncidentLog(this);
			this.IncidentType = new CTableIncidentType(this);
			this.FirmWare = new CTableFirmWare(this);
			this.OnlineUser = new CTableOnlineUser(this);
			this.LastTraks = new CTableLastTraks(this);
			this.Style = new CTableStyle(this);
			this.TableValueChangesLog = new CTableTableValueChangesLog(this);
			this.UserCategory = new CTableUserCategory(this);
			this.MileageState = new CTableMileageState(this);
			this.DeviceMileage = new CTableDeviceMileage(this);
			this.DeviceMileageDay = new CTableDeviceMileageDay(this);
			this.MainteanceType = new CTableMainteanceType(this);
			this.Mainteance = new CTableMainteance(this);
			this.MainteanceMileage = new CTableMainteanceMileage(this);
			this.MainteanceMotoage = new CTableMainteanceMotoage(this);
			this.MainteanceSeason = new CTableMainteanceSeason(this);
			this.MainteanceVoltage = new CTableMainteanceVoltage(this);
			this.MainteanceSpeed = new CTableMainteanceSpeed(this);
			this.MainteancePattern = new CTableMainteancePattern(this);
			this.GrymPlugins = new CTableGrymPlugins(this);
			this.SiteAdvert = new CTableSiteAdvert(this);
			this.Anekdot = new CTableAnekdot(this);
			this.SignalCalibration = new CTableSignalCalibration(this);
			this.FuelViewMode = new CTableFuelViewMode(this);
			this.UsersFreeze = new CTableUsersFreeze(this);
			this.BillProfit = new CTableBillProfit(this);
            this.BillProfitRate = new CTableBillProfitRate(this);
			this.BillUserPayments = new CTableBillUserPayments(this);
			this.BillUserProfit = new CTableBillUserProfit(this);            
            this.BillUserWriteOff = new CTableBillUserWriteOff(this);

			this.BillUserItog = new CTableBillUserItog(this);
			this.BillUserContract = new CTableBillUserContract(this);
			this.UserPaymentReceipt = new CTableUserPaymentReceipt(this);
			this.Measure = new CTableMeasure(this);
			this.UserInvoice = new CTableUserInvoice(this);
			this.UserInvoiceItem = new CTableUserInvoiceItem(this);
			this.UserDetails = new CTableUserDetails(this);
			this.Waybill = new CTableWaybill(this);
			this.Recipient = new CTableRecipient(this);
			this.RelayState = new CTableRelayState(this);
			this.Relay = new CTableRelay(this);
			this.TempMapLink = new CTableTempMapLink(this);
			this.Rival = new CTableRival(this);
			this.MtEvents = new CTableMtEvents(this);			
			this.MtCommand = new CTableMtCommand(this);
			this.UKasbi = new CTableUKasbi(this);
			this.DMessage = new CTableDMessage(this);
			this.DMessageType = new CTableDMessageType(this);
			this.SitePage = new CTableSitePage(this);
            this.UserBrowser = new CTableUserBrowser(this);
            this.IncidentBrowser = new CTableIncidentBrowser(this);
			this.ReportType = new CTableReportType(this);
			this.ReportPeriod = new CTableReportPeriod(this);
			this.UserReport = new CTableUserReport(this);
			this.ReportTemplate = new CTableReportTemplate(this);
			this.UsersReportLetter = new CTableUsersReportLetter(this);
			this.UsersReportFile = new CTableUsersReportFile(this);
			this.UserReportServiceLog = new CTableUserReportServiceLog(this);
			this.SystemBoutStat = new CTableSystemBoutStat(this);
            this.Settings = new CTableSettings(this);
			this.Trak2013 = new CTableTrak2013(this);

			this.Trak2014 = new CTableTrak2014(this);
		

			m_Tables = new iTable[] {	
				this.User,
				this.Place,
				this.Utext,								
				this.Umessage,
				this.Trak,
				this.TaxiPoint,
				this.DemoTrak,
				this.Device,
				this.DeviceMini,
				this.GroupDevice,
				this.DeviceType,				
				this.UserDevice,
				this.Session,
				this.DeviceIcon,
				this.CarImage,
				this.SiteNews,
				this.ServiceCategory,
				this.Feedbacks,
				this.GeoObjectType,
                this.SygnalKodes,
				this.GeoObject,
				this.Usignal,
				this.ServiceLogs,
				this.Ugalileo,
				this.Unsubscribe,
				this.RnicStatus,
				this.Commands,
				this.Message,
				this.MessageType,
				this.IncidentLog,
				this.IncidentType,
                this.FirmWare,
				this.OnlineUser,
				this.LastTraks,
				this.Style,
				this.TableValueChangesLog,
				this.UserCategory,
				this.MileageState,
				this.DeviceMileage,
				this.DeviceMileageDay,
				this.MainteanceType,
				this.Mainteance,
				this.MainteanceMileage,
				this.MainteanceMotoage,
				this.MainteanceSeason,
				this.MainteanceVoltage,
				this.MainteanceSpeed,
				this.MainteancePattern,
				this.GrymPlugins,
				this.SiteAdvert,
				this.Anekdot,
				this.SignalCalibration,
				this.FuelViewMode,
				this.UsersFreeze,
				this.BillProfit,
                this.BillProfitRate,
				this.BillUserPayments,
				this.BillUserProfit,				
                this.BillUserWriteOff,
				this.BillUserItog,
				this.BillUserContract,
				this.UserPaymentReceipt,
				this.Measure,
				this.UserInvoice,
				this.UserInvoiceItem,
				this.UserDetails,
				this.Waybill,
				this.Recipient,
				this.RelayState,
				this.Relay,
				this.TempMapLink,
				this.Rival,
				this.MtEvents,
				this.MtCommand,
				this.UKasbi,
				this.DMessage,
				this.DMessageType,
				this.SitePage,
                this.UserBrowser,
                this.IncidentBrowser,
				this.ReportType,
				this.ReportPeriod,
				this.UserReport,
				this.ReportTemplate,
				this.UsersReportLetter,
				this.UsersReportFile,
				this.UserReportServiceLog,
				this.SystemBoutStat,
				this.Settings,
				this.Trak2013,
				this.Trak2014,

			};
		}

		public string CDatabaseName = "Lantania";
		
	}
}
