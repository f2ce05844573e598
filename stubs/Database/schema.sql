-- Schema of the database stand-in: one table per table of CDatabaseLantania, named by its TableName()
-- and holding the columns of its GetFieldsDescription() (generated from the data layer; identity columns
-- auto-increment, except an identity marked Updatable, whose value the caller supplies).
CREATE TABLE [Users] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [username] NVARCHAR(128),
  [email] NVARCHAR(128),
  [phone] NVARCHAR(16),
  [password] NVARCHAR(128),
  [profile] NVARCHAR(128),
  [salt] NVARCHAR(128),
  [TrackLen] INT,
  [mapzoom] INT,
  [maptype] NVARCHAR(50),
  [ServiceCatId] INT,
  [trackshow] INT,
  [columns1] INT,
  [columns2] INT,
  [columns3] INT,
  [SpeedSheme] NVARCHAR(255),
  [StyleId] INT,
  [UserCategoryId] INT,
  [IsBilling] TINYINT(1),
  [IsBillingDisplay] TINYINT(1),
  [GeoObjectNextNom] INT,
  [IsMainteanceRemind] TINYINT(1),
  [IsDebtorRemind] TINYINT(1),
  [ReportEmails] NVARCHAR(512),
  [ReportFormat] INT,
  [DataReg] DATETIME(3),
  [FlyMap] TINYINT(1)
);
CREATE TABLE [Place] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [ipaddr] NVARCHAR(20),
  [lat] DECIMAL(18,4),
  [lng] DECIMAL(18,4),
  [zoom] INT
);
CREATE TABLE [Utext] (
  [Nom] INT,
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [TextRow] NVARCHAR(2000),
  [Dat1] DATETIME(3),
  [TraksId] INT,
  [DeviceId] INT
);
CREATE TABLE [Umessage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [DatIn] DATETIME(3),
  [UTime] DATETIME(3),
  [Nom] INT,
  [UNom] INT,
  [TraksId] INT,
  [Msg] NVARCHAR(2000)
);
CREATE TABLE [Trak] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [lat] DECIMAL(16,6),
  [lng] DECIMAL(16,6),
  [Dat1] DATETIME(3),
  [Speed] DECIMAL(12,2),
  [Voltage] DECIMAL(12,2),
  [Motor] TINYINT(1),
  [Flags] INT,
  [FuelT] INT,
  [FuelV] DECIMAL(12,2),
  [Vtoplivo] INT,
  [Freq] INT,
  [Temperature] INT,
  [Ftoplivo] INT,
  [vers] INT
);
CREATE TABLE [TaxiPoint] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [lat] DECIMAL(16,6),
  [lng] DECIMAL(16,6),
  [Dat1] DATETIME(3),
  [Speed] DECIMAL(12,2),
  [Voltage] DECIMAL(12,2),
  [Motor] TINYINT(1),
  [Flags] INT
);
CREATE TABLE [DemoTrak] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [lat] DECIMAL(16,6),
  [lng] DECIMAL(16,6),
  [Dat1] DATETIME(3),
  [Speed] DECIMAL(12,2),
  [Voltage] DECIMAL(12,2),
  [Motor] TINYINT(1)
);
CREATE TABLE [Device] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [GosNum] NVARCHAR(256),
  [Marka] NVARCHAR(256),
  [Taxi] TINYINT(1),
  [TrackColor] NVARCHAR(15),
  [TrackThickness] INT,
  [TrackTransparency] NVARCHAR(15),
  [OwnerId] INT,
  [IconId] INT,
  [PhoneUpr] NVARCHAR(16),
  [PhoneDevice] NVARCHAR(16),
  [NormaKm] DECIMAL(18,4),
  [PhoneTaxi] NVARCHAR(16),
  [TimeZone] INT,
  [DayOffset] INT,
  [TypeId] INT,
  [Icon] NVARCHAR(50),
  [MotorAsAcc] TINYINT(1),
  [LowAcc] DECIMAL(12,2),
  [HiAcc] DECIMAL(12,2),
  [Plomba] NVARCHAR(10),
  [Imei] NVARCHAR(15),
  [Number] INT,
  [fwVersion] NVARCHAR(50),
  [hwVersion] NVARCHAR(50),
  [NormaKc] INT,
  [NormaKd] INT,
  [NormaZm] DECIMAL(18,4),
  [NormaZc] INT,
  [NormaZd] INT,
  [UseNormaZ] TINYINT(1),
  [UserSIM] TINYINT(1),
  [Dut] INT,
  [FuelTank] INT,
  [DataReg] DATETIME(3)
);
CREATE TABLE [DeviceMini] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [GosNum] NVARCHAR(256),
  [Marka] NVARCHAR(256),
  [TrackColor] NVARCHAR(15),
  [TrackThickness] INT,
  [IconId] INT,
  [Icon] NVARCHAR(50),
  [PhoneUpr] NVARCHAR(16),
  [TypeId] INT,
  [PhoneDevice] NVARCHAR(16),
  [NormaKm] DECIMAL(18,4)
);
CREATE TABLE [GroupDevice] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [UserId] INT
);
CREATE TABLE [DeviceType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Allocation] NVARCHAR(10),
  [port] INT
);
CREATE TABLE [UserDevice] (
  [UserId] INT,
  [DeviceId] INT,
  [Active] TINYINT(1),
  [Visible] TINYINT(1),
  [Hidden] TINYINT(1),
  [GroupId] INT,
  [TrackColor] NVARCHAR(15),
  [TrackThickness] INT,
  [TrackTransparency] NVARCHAR(15),
  [Nick] NVARCHAR(50),
  [Dorder] INT,
  [CarImageId] INT,
  [CarImageText] NVARCHAR(16),
  [FuelViewModeId] INT
);
CREATE TABLE [Session] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [SessionId] NVARCHAR(200),
  [SessionStart] DATETIME(3),
  [IP] NVARCHAR(50),
  [Cookie] NVARCHAR(200),
  [PrimaryUserId] INT,
  [LastIn] DATETIME(3)
);
CREATE TABLE [DeviceIcon] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [Pic1] LONGBLOB,
  [Pic2] LONGBLOB
);
CREATE TABLE [CarImage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Image] LONGBLOB,
  [ImType] INT
);
CREATE TABLE [SiteNews] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Dat1] DATETIME(3),
  [NewsText] NVARCHAR(1024),
  [RedactorId] INT
);
CREATE TABLE [ServiceCategory] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256)
);
CREATE TABLE [Feedbacks] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Dat1] DATETIME(3),
  [NewsText] NVARCHAR(1024),
  [SenderId] INT,
  [email] NVARCHAR(100),
  [ip] NVARCHAR(20),
  [fpath] NVARCHAR(100)
);
CREATE TABLE [GeoObjectType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Kod] NVARCHAR(20)
);
CREATE TABLE [SygnalKodes] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Kod] INT,
  [Name] NVARCHAR(128)
);
CREATE TABLE [GeoObject] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Description] NVARCHAR(256),
  [TypeId] INT,
  [Lat] DECIMAL(16,6),
  [Lng] DECIMAL(16,6),
  [Indent] INT,
  [UserId] INT,
  [Nom] INT
);
CREATE TABLE [Usignal] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Dat1] DATETIME(3),
  [TraksId] INT,
  [DeviceId] INT,
  [Nom] INT,
  [UNom] INT,
  [Kod] INT,
  [Time1] DATETIME(3),
  [StatusArm] INT,
  [StatusFM] INT,
  [LevelGSM] INT,
  [FlagsOut] INT,
  [Flags] INT,
  [Uosn] INT,
  [Ures] INT,
  [Ua1] INT,
  [Ua2] INT,
  [Counter1] INT,
  [Counter2] INT,
  [StatusGps] INT,
  [TimeGps] DATETIME(3),
  [LatRad] DECIMAL(18,4),
  [LngRad] DECIMAL(18,4),
  [Speed] DECIMAL(18,4),
  [Angle] INT,
  [Probeg] DECIMAL(18,4),
  [Len] DECIMAL(18,4),
  [Sec] INT,
  [SecProbeg] INT,
  [fc1] INT,
  [ft1] INT,
  [fl1] INT,
  [fc2] INT,
  [ft2] INT,
  [fl2] INT,
  [fc3] INT,
  [ft3] INT,
  [fl3] INT,
  [t1] INT,
  [t2] INT,
  [t3] INT,
  [t4] INT
);
CREATE TABLE [ServiceLogs] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Dat1] DATETIME(3),
  [DeviceId] INT,
  [Comment] NVARCHAR(4000)
);
CREATE TABLE [Ugalileo] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Dat1] DATETIME(3),
  [TraksId] INT,
  [DeviceId] INT,
  [Nom] INT,
  [UNom] INT,
  [Time1] DATETIME(3),
  [Sputn] INT,
  [Lat] DECIMAL(18,4),
  [Lng] DECIMAL(18,4),
  [Speed] DECIMAL(18,4),
  [Angle] DECIMAL(12,2),
  [height] INT,
  [hdop] INT,
  [StatusU] INT,
  [Uosn] INT,
  [Ures] INT,
  [Temp] INT,
  [AccX] INT,
  [AccY] INT,
  [AccZ] INT,
  [StatusOut] INT,
  [StatusIn] INT,
  [Ua1] INT,
  [Ua2] INT,
  [Ua3] INT,
  [Ua4] INT,
  [RS232_0] INT,
  [RS232_1] INT
);
CREATE TABLE [Unsubscribe] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Email] NVARCHAR(128),
  [Dat1] DATETIME(3)
);
CREATE TABLE [RnicStatus] (
  [DeviceId] INT,
  [RnicId] NVARCHAR(32),
  [LastTrackId] INT,
  [RtrStatus] INT
);
CREATE TABLE [Commands] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [SendAfter] DATETIME(3),
  [CmdText] NVARCHAR(256),
  [CmdTime] DATETIME(3),
  [AnsText] NVARCHAR(256),
  [AnsTime] DATETIME(3)
);
CREATE TABLE [Message] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [AvtorId] INT,
  [TypeId] INT,
  [Repeat] INT,
  [ShowCount] INT,
  [Done] TINYINT(1),
  [Cancel] TINYINT(1),
  [DateTime] DATETIME(3),
  [Date1] DATETIME(3),
  [Date2] DATETIME(3),
  [LastShow] DATETIME(3),
  [Text] NVARCHAR(500)
);
CREATE TABLE [MessageType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(50)
);
CREATE TABLE [IncidentLog] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Host] NVARCHAR(50),
  [UserId] INT,
  [Ip] NVARCHAR(20),
  [TypeId] INT,
  [DateTime] DATETIME(3),
  [Comment] NVARCHAR(50)
);
CREATE TABLE [IncidentType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(50)
);
CREATE TABLE [FirmWare] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [DeviceTypeId] INT,
  [Version] INT,
  [Subversion] INT,
  [Data] LONGBLOB
);
CREATE TABLE [OnlineUser] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Host] NVARCHAR(50),
  [UserId] INT,
  [Ip] NVARCHAR(20),
  [LogOnDateTime] DATETIME(3),
  [LastTime] DATETIME(3),
  [Comment] NVARCHAR(50),
  [UserAgent] NVARCHAR(256),
  [Browser] NVARCHAR(64),
  [System] NVARCHAR(64)
);
CREATE TABLE [LastTraks] (
  [DeviceId] INT,
  [LastData] DATETIME(3),
  [TrakId] INT
);
CREATE TABLE [Style] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(20)
);
CREATE TABLE [TableValueChangesLog] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Date] DATETIME(3),
  [Avtor] NVARCHAR(128),
  [Host] NVARCHAR(50),
  [RecordTableName] NVARCHAR(50),
  [RecordId] INT,
  [RecordName] NVARCHAR(128),
  [ColumnName] NVARCHAR(50),
  [ValueOld] NVARCHAR(256),
  [ValueNew] NVARCHAR(256),
  [Comment] NVARCHAR(256),
  [RecordNew] TINYINT(1),
  [RecordDelete] TINYINT(1)
);
CREATE TABLE [UserCategory] (
  [id] INT,
  [Name] NVARCHAR(50)
);
CREATE TABLE [MileageState] (
  [Date] DATETIME(3),
  [LastId] INT
);
CREATE TABLE [DeviceMileage] (
  [DeviceId] INT,
  [LastTrakId] INT,
  [Mileage] INT,
  [Motoage] INT,
  [MaxSpeed] DECIMAL(12,2),
  [RegDate] DATETIME(3)
);
CREATE TABLE [DeviceMileageDay] (
  [DeviceId] INT,
  [DateDay] DATETIME(3),
  [LastTrakId] INT,
  [Mileage] INT,
  [Motoage] INT,
  [MaxSpeed] DECIMAL(12,2),
  [MinVoltage] DECIMAL(12,2),
  [MaxVoltage] DECIMAL(12,2)
);
CREATE TABLE [MainteanceType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128)
);
CREATE TABLE [Mainteance] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [TypeId] INT,
  [DeviceId] INT,
  [UserId] INT,
  [IsDone] TINYINT(1),
  [AlertCount] INT,
  [Relapse] INT,
  [RelapseCount] INT,
  [CreationDate] DATETIME(3),
  [CreationMileage] INT,
  [CreationMotoage] INT,
  [SpanDays] INT,
  [SpanMileage] INT,
  [SpanMotoage] INT,
  [Name] NVARCHAR(128),
  [Text] NVARCHAR(256),
  [AlertSpanDays] INT,
  [AlertSpanMileage] INT,
  [AlertSpanMotoage] INT,
  [PatternId] INT
);
CREATE TABLE [MainteanceMileage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [MainteanceId] INT,
  [OrderNom] INT,
  [SpanMileage] INT,
  [ExpectedMileage] INT,
  [IsDone] TINYINT(1),
  [DoneMileage] INT,
  [DoneDate] DATETIME(3),
  [PassageDate] DATETIME(3),
  [Comment] NVARCHAR(256),
  [MessageId] INT,
  [CurrentSpan] INT
);
CREATE TABLE [MainteanceMotoage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [MainteanceId] INT,
  [OrderNom] INT,
  [SpanMotoage] INT,
  [ExpectedMotoage] INT,
  [IsDone] TINYINT(1),
  [DoneMotoage] INT,
  [DoneDate] DATETIME(3),
  [PassageDate] DATETIME(3),
  [Comment] NVARCHAR(256),
  [MessageId] INT,
  [CurrentSpan] INT
);
CREATE TABLE [MainteanceSeason] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [MainteanceId] INT,
  [OrderNom] INT,
  [SpanDays] INT,
  [ExpectedDate] DATETIME(3),
  [IsDone] TINYINT(1),
  [DoneDate] DATETIME(3),
  [PassageDate] DATETIME(3),
  [Comment] NVARCHAR(256),
  [MessageId] INT,
  [CurrentSpan] INT
);
CREATE TABLE [MainteanceVoltage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [MainteanceId] INT
);
CREATE TABLE [MainteanceSpeed] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [MainteanceId] INT
);
CREATE TABLE [MainteancePattern] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [TypeId] INT,
  [AlertCount] INT,
  [MainteanceName] NVARCHAR(128),
  [MainteanceText] NVARCHAR(256),
  [AlertSpanDays] INT,
  [AlertSpanMileage] INT,
  [AlertSpanMotoage] INT
);
CREATE TABLE [GrymPlugins] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [Vers] INT
);
CREATE TABLE [SiteAdvert] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Page] NVARCHAR(50),
  [OrderNom] INT,
  [Title1] NVARCHAR(50),
  [Title2] NVARCHAR(100),
  [Text] NVARCHAR(500),
  [Reference] NVARCHAR(200),
  [Image] LONGBLOB,
  [BackColor] NVARCHAR(6)
);
CREATE TABLE [Anekdot] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Text] LONGTEXT,
  [Image] LONGBLOB,
  [DateTime] DATETIME(3)
);
CREATE TABLE [SignalCalibration] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [levl] INT,
  [fuel] DECIMAL(12,2)
);
CREATE TABLE [FuelViewMode] (
  [id] INT,
  [Name] NVARCHAR(50)
);
CREATE TABLE [UsersFreeze] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [Freeze] INT,
  [Reason] NVARCHAR(4000),
  [Dat1] DATETIME(3),
  [Dat2] DATETIME(3),
  [HostBlock] NVARCHAR(50),
  [HostUnblock] NVARCHAR(50)
);
CREATE TABLE [BillProfit] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Season] TINYINT(1),
  [UserId] INT,
  [MeasureId] INT,
  [Type] INT
);
CREATE TABLE [BillProfitRate] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [ProfitId] INT,
  [Rate] DECIMAL(18,4),
  [Dat1] DATETIME(3),
  [Dat2] DATETIME(3),
  [ByAgreement] TINYINT(1)
);
CREATE TABLE [BillUserPayments] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Comment] NVARCHAR(512),
  [UserId] INT,
  [Date] DATETIME(3),
  [Sum] DECIMAL(18,4),
  [InvoiceId] INT
);
CREATE TABLE [BillUserProfit] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [ProfitId] INT,
  [Dat1] DATETIME(3),
  [Dat2] DATETIME(3),
  [ProfitRateId] INT,
  [DeviceId] INT,
  [Comment] NVARCHAR(512)
);
CREATE TABLE [BillUserWriteOff] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Date] DATETIME(3),
  [Sum] DECIMAL(18,4),
  [UserProfitId] INT,
  [Comment] NVARCHAR(512),
  [ProfitId] INT,
  [DateWriteOff] DATETIME(3),
  [ProfitUserId] INT,
  [NoDelete] TINYINT(1),
  [NoEdit] TINYINT(1),
  [UserContractId] INT,
  [PaymentId] INT
);
CREATE TABLE [BillUserItog] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [Month] DATETIME(3),
  [SumBegin] DECIMAL(18,4),
  [SumPayment] DECIMAL(18,4),
  [SumWritedOff] DECIMAL(18,4),
  [SumEnd] DECIMAL(18,4),
  [SumPlan] DECIMAL(18,4),
  [SumSeasonOff] DECIMAL(18,4),
  [PlanCarsCount] INT,
  [PlanMensCount] INT
);
CREATE TABLE [BillUserContract] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [ProfitId] INT,
  [ProfitRateId] INT,
  [Dat1] DATETIME(3),
  [Dat2] DATETIME(3),
  [Comment] NVARCHAR(512)
);
CREATE TABLE [UserPaymentReceipt] (
  [UserId] INT NOT NULL PRIMARY KEY,
  [Subject] NVARCHAR(256),
  [Name] NVARCHAR(256),
  [Address] NVARCHAR(256),
  [DateTime] DATETIME(3),
  [Sum] NVARCHAR(256)
);
CREATE TABLE [Measure] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Mnem] NVARCHAR(16)
);
CREATE TABLE [UserInvoice] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [Nom] NVARCHAR(16),
  [Date] DATETIME(3),
  [Sum] DECIMAL(18,4),
  [Supplier] NVARCHAR(512),
  [Buyer] NVARCHAR(512),
  [BankName] NVARCHAR(128),
  [BankBIK] NVARCHAR(16),
  [BankCorrAccount] NVARCHAR(32),
  [BankUserAccount] NVARCHAR(32),
  [NameShort] NVARCHAR(64),
  [INN] NVARCHAR(16),
  [KPP] NVARCHAR(16),
  [Paid] TINYINT(1),
  [Comment] NVARCHAR(512),
  [UserHidden] TINYINT(1),
  [AdminHidden] TINYINT(1),
  [RBKMoneyStatus] INT,
  [Origin] INT
);
CREATE TABLE [UserInvoiceItem] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [InvoiceId] INT,
  [ProfitId] INT,
  [Amount] DECIMAL(18,4),
  [Price] DECIMAL(18,4),
  [Sum] DECIMAL(18,4),
  [ProfitName] NVARCHAR(128),
  [MeasureMnem] NVARCHAR(16)
);
CREATE TABLE [UserDetails] (
  [UserId] INT,
  [NameShort] NVARCHAR(64),
  [NameFull] NVARCHAR(128),
  [INN] NVARCHAR(16),
  [KPP] NVARCHAR(16),
  [Address] NVARCHAR(256),
  [Phone] NVARCHAR(64),
  [BankName] NVARCHAR(128),
  [BankBIK] NVARCHAR(16),
  [BankCorrAccount] NVARCHAR(32),
  [BankUserAccount] NVARCHAR(32)
);
CREATE TABLE [Waybill] (
  [Date] DATETIME(3),
  [DeviceId] INT,
  [UserId] INT,
  [GeoNomList] NVARCHAR(2048)
);
CREATE TABLE [Recipient] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [Address] NVARCHAR(256),
  [Port] INT,
  [Protokol] NVARCHAR(50)
);
CREATE TABLE [RelayState] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [RecipientId] INT,
  [FarId] NVARCHAR(32),
  [LastTrakId] INT,
  [RtrStatus] INT
);
CREATE TABLE [Relay] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [Address] NVARCHAR(256)
);
CREATE TABLE [TempMapLink] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Url] NVARCHAR(128),
  [Comment] NVARCHAR(256),
  [CreatorId] INT,
  [DeviceId] INT,
  [DateFrom] DATETIME(3),
  [DateTo] DATETIME(3)
);
CREATE TABLE [Rival] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(64),
  [Comment] NVARCHAR(256),
  [GisRef] NVARCHAR(256),
  [Rating] INT,
  [FlampRef] NVARCHAR(256),
  [PriceEquip] INT,
  [PriceMounting] INT,
  [PriceService] INT,
  [PriceServiceSIM] INT,
  [Platform] NVARCHAR(64),
  [Equipment] NVARCHAR(64),
  [IsPriceOpen] TINYINT(1),
  [IsHidden] TINYINT(1),
  [FlampCount] INT
);
CREATE TABLE [MtEvents] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [SMSHeader] NVARCHAR(20),
  [GPRSFlag] NVARCHAR(3),
  [SMSFlag] NVARCHAR(3),
  [PictureFlag] NVARCHAR(3)
);
CREATE TABLE [MtCommand] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Code] NVARCHAR(4),
  [Name] NVARCHAR(128)
);
CREATE TABLE [UKasbi] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Nom] INT,
  [ptype] INT,
  [Dat1] DATETIME(3),
  [TraksId] INT,
  [DeviceId] INT,
  [Time1] DATETIME(3),
  [TimeGps] DATETIME(3),
  [Lat] DECIMAL(18,4),
  [Lng] DECIMAL(18,4),
  [Speed] DECIMAL(18,4),
  [Angle] INT,
  [Probeg] DECIMAL(18,4),
  [Status] INT,
  [Ua1] INT,
  [Ua2] INT,
  [Ua3] INT,
  [Ua4] INT,
  [Work] INT,
  [Odometr] INT,
  [Event] INT
);
CREATE TABLE [DMessage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DateTime] DATETIME(3),
  [DeviceId] INT,
  [TypeId] INT,
  [Text] NVARCHAR(500),
  [Value] INT,
  [DValue] DECIMAL(18,4),
  [TrackId] INT
);
CREATE TABLE [DMessageType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(50)
);
CREATE TABLE [SitePage] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);
CREATE TABLE [UserBrowser] (
  [UserId] INT,
  [UserAgent] NVARCHAR(256),
  [Browser] NVARCHAR(64),
  [System] NVARCHAR(64),
  [Display] NVARCHAR(32)
);
CREATE TABLE [IncidentBrowser] (
  [IncidentId] INT,
  [UserAgent] NVARCHAR(256),
  [Browser] NVARCHAR(64),
  [System] NVARCHAR(64)
);
CREATE TABLE [ReportType] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Form] NVARCHAR(128),
  [Template] NVARCHAR(2048),
  [Attach] TINYINT(1)
);
CREATE TABLE [ReportPeriod] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(128),
  [Days] INT
);
CREATE TABLE [UserReport] (
  [UserId] INT,
  [ReportTypeId] INT,
  [ReportPeriodId] INT,
  [Active] TINYINT(1)
);
CREATE TABLE [ReportTemplate] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Subject] NVARCHAR(128),
  [Text] NVARCHAR(2048)
);
CREATE TABLE [UsersReportLetter] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [Subject] NVARCHAR(128),
  [Text] NVARCHAR(2048),
  [OrderDate] DATETIME(3),
  [SentDate] DATETIME(3),
  [BuiltDate] DATETIME(3),
  [ReportMonth] DATETIME(3)
);
CREATE TABLE [UsersReportFile] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [UserId] INT,
  [LetterId] INT,
  [BuiltDate] DATETIME(3),
  [Value] LONGBLOB,
  [FileName] NVARCHAR(128),
  [TypeId] INT
);
CREATE TABLE [UserReportServiceLog] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [StartDateTime] DATETIME(3),
  [EndDateTime] DATETIME(3),
  [LetterCount] INT,
  [FileCount] INT,
  [SendCount] INT
);
CREATE TABLE [SystemBoutStat] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Day] DATETIME(3),
  [LantaNiaSize] DECIMAL(18,4),
  [GpsRaw01Size] DECIMAL(18,4),
  [LantaNiaAvSpace] DECIMAL(18,4),
  [GpsRaw01AvSpace] DECIMAL(18,4)
);
CREATE TABLE [Settings] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [Name] NVARCHAR(50),
  [Value] NVARCHAR(512)
);
CREATE TABLE [Trak2013] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [lat] DECIMAL(16,6),
  [lng] DECIMAL(16,6),
  [Dat1] DATETIME(3),
  [Speed] DECIMAL(12,2),
  [Voltage] DECIMAL(12,2),
  [Motor] TINYINT(1),
  [Flags] INT,
  [Vtoplivo] INT,
  [Freq] INT,
  [Temperature] INT,
  [Ftoplivo] INT,
  [vers] INT,
  [FuelT] INT,
  [FuelV] DECIMAL(12,2)
);
CREATE TABLE [Trak2014] (
  [id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  [DeviceId] INT,
  [lat] DECIMAL(16,6),
  [lng] DECIMAL(16,6),
  [Dat1] DATETIME(3),
  [Speed] DECIMAL(12,2),
  [Voltage] DECIMAL(12,2),
  [Motor] TINYINT(1),
  [Flags] INT,
  [Vtoplivo] INT,
  [Freq] INT,
  [Temperature] INT,
  [Ftoplivo] INT,
  [vers] INT,
  [FuelT] INT,
  [FuelV] DECIMAL(12,2)
);
