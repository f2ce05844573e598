/*
 * Models one account row and lazily loads the records tied to it: trackers, geozones, waybills,
 * messages, reports, group and session lists, the browser record and the freeze record. Related
 * lists are cached in private fields on first read, so later reads reuse the same objects until
 * the instance is replaced. Login and logout events go through AddIncident, which writes an
 * IncidentLog row and then keeps the OnlineUser row for the same user, IP and host in step.
 * Billing text comes from the BillUserItog row for the current month, or the previous month when
 * the current one is missing. Save2WLog saves the user and then its child lists, and writes a
 * change log only when every save has gone through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class User: BObject, B1Object
    {
        /// <summary>
        /// Cache for UserSIMs; below zero means not computed yet. The getter sets 0 when the user
        /// has no trackers, 1 when only some trackers have UserSIM set, 2 when none of them do, and
        /// 3 when all of them do.
        /// </summary>
        private int _userSIMs = -1; //-1-?, 0-Нет, 1-частично есть, 2-нет , 3-все трекеры

        /// <summary>
        /// Loaded on the first read of Devices and kept for the lifetime of this instance.
        /// </summary>
        private SortList<Device> _devices;
        /// <summary>
        /// Трекеры пользователя
        /// </summary>
        [XmlIgnore()]
        public SortList<Device> Devices
        {
            get
            {
                // The tracker ids come from a subquery on dbo.UserDevice, built by pasting this.id
                // into the filter text.
                if (_devices == null)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    _devices = (SortList<Device>)db.ReadObjectList(
                        new CQueryDesc(db.Device, "id in (select DeviceId from dbo.UserDevice where UserId=" + id.ToString() + ")")
                            );
                    // Loaded devices are pushed into the Device table's cache, so other lookups on
                    // that table can use them without another query.
                    db.Device.UpdateCash(_devices);
                }
                // Empty-result fallback: Devices never returns null, so callers can take Count or
                // enumerate it without a null check.
                if (_devices == null)
                {
                    _devices = new SortList<Device>(((CDatabaseLantania)_table.parentDataBase).Device);
                }
                return _devices;
            }
        }

        private SortList<GeoObject> _geoObjects;
        /// <summary>
        /// Геозоны
        /// </summary>
        [XmlIgnore()]
        public SortList<GeoObject> GeoObjects
        {
            get
            {
                // The id is copied into a local so the lambda captures a plain int rather than
                // this.
                if (_geoObjects == null)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    int userid = this.id;
                    _geoObjects = db.GeoObject.GetObjectListByExpr(g => g.UserId == userid);
                }
                if (_geoObjects == null)
                {
                    _geoObjects = new SortList<GeoObject>(((CDatabaseLantania)_table.parentDataBase).GeoObject);
                }
                // The list is re-sorted by Name on every read, including reads that come from the
                // cache; sorting is skipped for zero or one item.
                if(_geoObjects.Count>1)
                    _geoObjects.Sort ("Name");
                return _geoObjects;
            }
        }

        private SortList<Waybill> _waybills;
        /// <summary>
        /// Путевые листы
        /// </summary>
        [XmlIgnore()]
        public SortList<Waybill> Waybills
        {
            get
            {
                if (_waybills == null)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    // The filter is built by string concatenation, e.g. id 42 gives "UserId=42".
                    _waybills = (SortList<Waybill>)db.ReadObjectList(
                        new CQueryDesc(db.Waybill, "UserId=" + id.ToString())
                            );
                }

                // As with Devices, an empty list replaces a null result, so Waybills is never
                // null.
                if (_waybills == null)
                {
                    _waybills = new SortList<Waybill>(((CDatabaseLantania)_table.parentDataBase).Waybill);
                }

                return _waybills;
            }
        }

        /// <summary>
        /// Counts incidents of type 1 or 2 for this user inside a time window; both ends are
        /// exclusive. Day below zero gives all of yesterday: with today's midnight as T, the window
        /// runs from T minus one day to T. Day above zero gives the last that many days up to now,
        /// e.g. 7 means from this moment a week ago until now. Day zero gives the window from
        /// today's midnight until now.
        /// </summary>
        public int LogOnCount(int day)
        {
            int user_id = this.id;
            DateTime dat1 = System.DateTime.Now;
            DateTime dat2 = System.DateTime.Now;

            if (day < 0)
            {
                dat2 = System.DateTime.Today;
                dat1 = dat2.AddDays(-1);
            }
            else if (day > 0)
            {
                dat1 = dat1.AddDays(-day);
            }
            else if (day == 0)
            {
                dat1 = System.DateTime.Today;
            }

            CDatabaseLantania db_lantania = (CDatabaseLantania)_table.parentDataBase;
            SortList<NortaTro.IncidentLog> incidents = db_lantania.IncidentLog.GetObjectListByExpr(il => il.UserId == user_id && il.DateTime > dat1 && il.DateTime < dat2 && (il.TypeId == 1 || il.TypeId == 2));
            // A null list from the query is counted as zero.
            if (incidents != null)
            {
                return incidents.Count();
            }
            return 0;
        }

        /// <summary>
        /// Same count as LogOnCount but with no time limit, so it covers every stored incident of
        /// type 1 or 2 for this user.
        /// </summary>
        public int LogOnCountAll()
        {
            int user_id = this.id;
            
            CDatabaseLantania db_lantania = (CDatabaseLantania)_table.parentDataBase;
            SortList<NortaTro.IncidentLog> incidents = db_lantania.IncidentLog.GetObjectListByExpr(il => il.UserId == user_id && (il.TypeId == 1 || il.TypeId == 2));
            if (incidents != null)
            {
                return incidents.Count();
            }
            return 0;
        }

        /// <summary>
        /// Not cached: each read queries again, drops messages whose Date1 lies in the future and
        /// sorts the rest by LastShow, newest first. When nothing is left, an empty list is
        /// returned instead of null.
        /// </summary>
        [XmlIgnore()]
        public SortList<NortaTro.Message> Messages
        {
            get
            {
                int l_id = this.id;

                SortList<NortaTro.Message> messages = ((CDatabaseLantania)_table.parentDataBase).Message.GetObjectListByExpr(ms => ms.UserId == l_id);
                if (messages != null && messages.Count > 0)
                {
                    DateTime date_now = DateTime.Now;
                    foreach (NortaTro.Message mess in messages)
                    {
                        if (mess.Date1.HasValue)
                        {
                            // A message with no Date1 is kept; only a set Date1 later than now
                            // hides it.
                            if (date_now < mess.Date1)
                                messages.Remove(mess);
                        }
                    }
                    if (messages.Count > 0)
                    {
                        messages.Sort("LastShow desc");
                        return messages;
                    }
                }
                return new SortList<NortaTro.Message>(_table);
            }
        }

        /// <summary>
        /// Returns this user's messages that are not marked Done or Cancel and whose show window
        /// [Date1, Date2] contains now; a missing bound does not limit that side. Unlike Messages,
        /// it returns null when nothing qualifies, and the result is not sorted.
        /// </summary>
        public SortList<NortaTro.Message> GetMessages()
        {
            int l_id = this.id;

            SortList<NortaTro.Message> messages = ((CDatabaseLantania)_table.parentDataBase).Message.GetObjectListByExpr(ms => ms.UserId == l_id && ms.Done != true && ms.Cancel != true);
            if (messages != null && messages.Count > 0)
            {
                DateTime date_now = DateTime.Now;
                foreach (NortaTro.Message mess in messages)
                {
                    if (mess.Date1.HasValue)
                    {
                        if (date_now < mess.Date1)
                            messages.Remove(mess);
                    }
                    if(mess.Date2.HasValue)
                    {
                        if (date_now > mess.Date2)
                            messages.Remove(mess);
                    }
                }
                if (messages.Count > 0)
                {
                    return messages;
                } 
            }
            return null;
        }

        /// <summary>
        /// Shorter overloads pass empty strings for the values they leave out, so a logon recorded
        /// through them stores an empty user agent and browser.
        /// </summary>
        public void AddIncident(int type, string ip_adress, string host)
        {
            this.AddIncident(type, ip_adress, host, string.Empty, string.Empty, string.Empty);
        }

        public void AddIncident(int type, string ip_adress, string host, string comment)
        {
            this.AddIncident(type, ip_adress, host, comment, string.Empty, string.Empty);
        }

        /// <summary>
        /// Records one event for this user. For types 1 and 2 it first stores the client's user
        /// agent, browser and parsed OS on the user's browser record, then writes the IncidentLog
        /// row, then refreshes the online-user row. For types 3 and 4 it deletes the matching
        /// online-user row. Any other type only writes the log row.
        /// </summary>
        public void AddIncident(int type, string ip_adress, string host, string comment, string user_agent, string browser)
        {
            string system = string.Empty;
            if (type == 1 || type == 2) //logon, Logon2
            {
                // Each setter creates the UserBrowser row through GCUserBrowser when it is
                // missing; the values are then written by the Save2 call below.
                this.UserAgentStr = user_agent;
                this.BrowserStr = browser;
                // The OS name is parsed once here and reused for the incident and the online row,
                // so all three records carry the same string.
                system = ParseUserAgent(user_agent);
                this.SystemStr = system;
                
                this.Browser.Save2();
            }

            // When NewInstance yields null, no log row is written, but the online-user handling
            // below still runs.
            IncidentLog inc = ((CDatabaseLantania)_table.parentDataBase).IncidentLog.NewInstance();
            if (inc != null)
            {
                inc.UserId = id;
                inc.Ip = ip_adress;
                inc.Host = host;
                inc.TypeId = type;
                inc.DateTime = DateTime.Now;
                inc.Comment = comment;
                // The incident is saved before its browser fields are set, and those fields are
                // then persisted through the incident's own Browser record.
                inc.Save2();

                if (type == 1 || type == 2) //logon, Logon2
                {
                    inc.UserAgentStr = user_agent;
                    inc.BrowserStr = browser;
                    inc.SystemStr = system;

                    inc.Browser.Save2();
                }
            }

            if (type == 1 || type == 2 || type == 3 || type == 4) //logon, Logon2, logoff, logoff2
            {
                if (type == 1 || type == 2)
                {
                    // A logon passes logon true, so an existing online row gets a fresh
                    // LogOnDateTime as well as LastTime.
                    this.UpdateOnlineTime(ip_adress, host, true, 0, user_agent, browser, system);
                }
                else if (type == 3 || type == 4)
                {
                    int user_id = this.id;
                    // A logout matches on user, IP and host together, so sessions of the same user
                    // from other addresses stay listed.
                    OnlineUser ou = ((CDatabaseLantania)_table.parentDataBase).OnlineUser.GetObjectByExpr(our => our.UserId == user_id && our.Ip == ip_adress && our.Host == host);
                    if (ou != null)
                    {
                        ou.MarkForDeletion();
                        ou.Save2();
                    }
                }
            }
        }

        /// <summary>
        /// Pulls the first item inside the first pair of parentheses of a user-agent string and
        /// maps it to a Windows name. Example: "Mozilla/5.0 (Windows NT 6.1; Win64; x64) ..." is
        /// cut after "(" to "Windows NT 6.1; Win64; x64) ...", then before ")" to "Windows NT 6.1;
        /// Win64; x64"; the first ';' part is "Windows NT 6.1", which gives "Windows 7". Null,
        /// empty, no "(" or no ")" after it all return an empty string.
        /// </summary>
        static public string ParseUserAgent(string user_agent)
        {
            string res = "";
            if (string.IsNullOrEmpty(user_agent))
                return res;

            string ua = user_agent;

            int index = user_agent.IndexOf("(");
            if (index >= 0)
            {
                ua = ua.Substring(index + 1);
            }
            else
                return res;

            if (string.IsNullOrEmpty(ua))
                return res;

            index = ua.IndexOf(")");
            // The check is index > 0, so "()" with nothing inside also returns an empty string.
            if (index > 0)
            {
                ua = ua.Substring(0, index);
            }
            else
                return res;

            if (string.IsNullOrEmpty(ua))
                return res;

            string[] arr = ua.Split(';');
            if (arr != null && arr.Length > 0 && !string.IsNullOrEmpty(arr[0]))
            {
                // Trimming matters because a part after a ';' often starts with a space; here the
                // first part is trimmed before the exact switch match.
                arr[0] = arr[0].Trim();
                res = GetWindowsVerName(arr[0]);
            }

            return res;
        }

        /// <summary>
        /// Maps "Windows NT x.y" strings to marketing names. Any input that does not start with
        /// "Windows NT" followed by at least one more character is returned unchanged, including
        /// "Windows NT" by itself, an empty string, or null. An unknown NT version such as "Windows
        /// NT 10.0" also falls through to the default and comes back as it was given.
        /// </summary>
        static public string GetWindowsVerName(string version)
        {
            string windows = "Windows NT";
            string res = "";
            if (!string.IsNullOrEmpty(version))
            {
                // The check that the input is longer than "Windows NT" guarantees that Substring
                // below cannot run past the end of the string.
                if (version.Length > windows.Length)
                {
                    if (version.Substring(0, windows.Length) == windows)
                    {
                        switch (version)
                        {
                            case "Windows NT 3.1":
                            case "Windows NT 3.5":
                            case "Windows NT 3.51":
                            case "Windows NT 4.0":
                                res = version;
                                break;
                            case "Windows NT 5.0":
                                res = "Windows 2000";
                                break;
                            case "Windows NT 5.1":
                                res = "Windows XP";
                                break;
                            case "Windows NT 5.2":
                                res = "Windows XP 64";
                                break;
                            case "Windows NT 6.0":
                                res = "Windows Vista";
                                break;
                            case "Windows NT 6.1":
                                res = "Windows 7";
                                break;
                            case "Windows NT 6.2":
                                res = "Windows 8";
                                break;
                            case "Windows NT 6.3":
                                res = "Windows 8.1";
                                break;

                            default:
                                res = version;
                                break;
                        }    
                    }
                    else
                        res = version;
                }
                else
                    res = version;
            }
            else
                res = version;
            return res;
        }

        /// <summary>
        /// These overloads pass logon false and empty client strings, so they only bump LastTime
        /// and keep the stored LogOnDateTime and client info.
        /// </summary>
        public void UpdateOnlineTime(string ip_adress, string host, int primary_user)
        {
            this.UpdateOnlineTime(ip_adress, host, false, primary_user);
        }

        public void UpdateOnlineTime(string ip_adress, string host)
        {
            this.UpdateOnlineTime(ip_adress, host, false, 0);
        }

        public void UpdateOnlineTime(string ip_adress, string host, bool logon, int primary_user)
        {
            this.UpdateOnlineTime(ip_adress, host, logon, primary_user, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Upserts the OnlineUser row keyed by user, IP and host. A primary_user above zero
        /// replaces this.id as the key, so the activity is recorded under that other account. A new
        /// row gets LogOnDateTime set to now. An existing row resets LogOnDateTime only when logon
        /// is true. LastTime is set to now in every case.
        /// </summary>
        public void UpdateOnlineTime(string ip_adress, string host, bool logon, int primary_user, string user_agent, string browser, string system)
        {
            int user_id = 0;
            if (primary_user > 0)
                user_id = primary_user;
            else
                user_id = this.id;

            OnlineUser ou = ((CDatabaseLantania)_table.parentDataBase).OnlineUser.GetObjectByExpr(our => our.UserId == user_id && our.Ip == ip_adress && our.Host == host);
            if (ou == null)
            {
                ou = ((CDatabaseLantania)_table.parentDataBase).OnlineUser.NewInstance();
                // When no row can be created, the method returns without saving anything.
                if (ou == null)
                    return;
                ou.UserId = user_id;
                ou.Ip = ip_adress;
                ou.Host = host;
                ou.LogOnDateTime = System.DateTime.Now;
            }
            else if (logon == true)
            {
                ou.LogOnDateTime = System.DateTime.Now;
            }
            
            ou.LastTime = System.DateTime.Now;
            // Client fields are overwritten only when at least one of the three strings is
            // non-empty, so keep-alive calls with empty strings do not erase what a logon stored.
            // When any one is given, all three are written, including the empty ones.
            if (!string.IsNullOrEmpty(user_agent) || !string.IsNullOrEmpty(browser) || !string.IsNullOrEmpty(system))
            {
                ou.UserAgent = user_agent;
                ou.Browser = browser;
                ou.System = system;
            }
            ou.Save2();
        }

        [XmlIgnore()]
        public string StyleName
        {
            get
            {
                // Style is looked up by id on every access. StyleName returns an empty string when
                // no style matches.
                if (this.Style != null)
                {
                    return this.Style.Name;
                }

                return "";
            }
        }

        [XmlIgnore()]
        public string ServiceCategoryName
        {
            get
            {
                if (this.ServiceCategory != null)
                {
                    return this.ServiceCategory.Name;
                }

                return "";
            }
        }

        /// <summary>
        /// Supplies the record name used by Save2WLog when it writes the change log.
        /// </summary>
        public override string LogRecordName()
        {
            return this.username;
        }

        [XmlIgnore()]
        public string UserCategotyName
        {
            get
            {
                if (this.UserCategory != null)
                {
                    return this.UserCategory.Name;
                }

                return "";
            }
        }

        [XmlIgnore()]
        public bool IsAdmin
        {
            // Category id 1 counts as both IsAdmin and IsUser; IsUser also accepts id 2.
            get
            {
                return (this.UserCategoryId == 1);
            }
        }

        [XmlIgnore()]
        public bool IsUser
        {
            get
            {
                return (this.UserCategoryId == 1 || this.UserCategoryId == 2);
            }
        }

        [XmlIgnore()]
        public bool Freeze
        {
            // FreezeRecord only ever loads rows with Freeze above zero. After an unfreeze, the
            // cached record holds Freeze 0, so this property reads false without querying again.
            get
            {
                return (FreezeRecord != null && FreezeRecord.Freeze > 0);
            }

        }

        [XmlIgnore()]
        public string FreezeReason
        {
            get
            {
                if (FreezeRecord != null)
                {
                    return FreezeRecord.Reason;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Cache for the active freeze row. When none exists, every read of FreezeRecord queries
        /// again, because _freezeChecked stays false.
        /// </summary>
        private UsersFreeze _freezeRecord = null;
        private bool _freezeChecked = false;
        [XmlIgnore()]
        public UsersFreeze FreezeRecord
        {
            get
            {
                if (_freezeRecord != null)
                {
                    return _freezeRecord;
                }

                if (!_freezeChecked)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    int user_id = this.id;
                    _freezeRecord = db.UsersFreeze.GetObjectByExpr(fr => fr.UserId == user_id && fr.Freeze > 0);
                }

                return _freezeRecord;
            }
        }

        /// <summary>
        /// Creates, updates or closes the user's freeze row. Asking to unfreeze a user with no
        /// active record does nothing and returns true. Otherwise a missing record is created with
        /// the start time and the local host name. The Freeze flag and Reason are written, and the
        /// record is saved. The return value is true on every path shown.
        /// </summary>
        public bool SaveFreezeRecord(bool freeze, string reason)
        {
            if (!freeze && this.FreezeRecord == null)
                return true;

            if (this.FreezeRecord == null)
            {
                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                _freezeRecord = db.UsersFreeze.NewInstance();
                _freezeRecord.UserId = this.id;
                _freezeRecord.Dat1 = DateTime.Now;
                _freezeRecord.HostBlock = System.Net.Dns.GetHostName();
            }
            // Unfreezing stamps the end time and unblocking host on the existing record. Reason is
            // overwritten in both directions.
            if (!freeze)
            {
                _freezeRecord.Dat2 = DateTime.Now;
                _freezeRecord.HostUnblock = System.Net.Dns.GetHostName();
            }

            _freezeRecord.Freeze = (freeze ? 1 : 0);
            _freezeRecord.Reason = reason;
            _freezeRecord.Save2();

            return true;
        }

        [XmlIgnore()]
        public int? BalanceBegin
        {
            get
            {
                int user_id = this.id;
                // Tries the billing summary for the current month first and falls back to the
                // month before, since the current month's row may not exist yet. BalanceEnd,
                // InfoBalance and GetInfoBalance repeat the same two-step lookup.
                System.DateTime written_month = BillUserItog.DateMonth(System.DateTime.Today);
                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                NortaTro.BillUserItog itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
                if (itog == null)
                {
                    written_month = written_month.AddMonths(-1);
                    itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
                }

                if (itog != null)
                {
                    // The cast to int drops the fraction, e.g. SumBegin 100.7 plus SumPayment 50.5
                    // gives 151. Null means neither month has a summary row.
                    return (int)(itog.SumBegin + itog.SumPayment);
                }

                return null;
            }
        }

        [XmlIgnore()]
        public int? BalanceEnd
        {
            get
            {
                int user_id = this.id;
                System.DateTime written_month = BillUserItog.DateMonth(System.DateTime.Today);
                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                NortaTro.BillUserItog itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
                if (itog == null)
                {
                    written_month = written_month.AddMonths(-1);
                    itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
                }

                if (itog != null)
                {
                    return (int)(itog.SumEnd);
                }

                return null;
            }
        }

        /// <summary>
        /// Builds one message sentence from the month summary. When rtf is true, HTML tags are
        /// inserted for line breaks, bold and red. Example: PlanCarsCount 2 and PlanMensCount 1
        /// give "3 трекеров". With no summary row for either month, the result is an empty string.
        /// </summary>
        public string InfoBalance(bool rtf)
        {
            string res = "";

            int user_id = this.id;
            System.DateTime written_month = BillUserItog.DateMonth(System.DateTime.Today);
            CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
            NortaTro.BillUserItog itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
            if (itog == null)
            {
                written_month = written_month.AddMonths(-1);
                itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
            }

            if (itog != null)
            {
                // written_month holds whichever month was actually found, so the text names the
                // previous month when the fallback was used.
                res += "За " + written_month.ToString("MMMM yyyy");
                res += " года Вам начислено за обслуживание "+(itog.PlanCarsCount + itog.PlanMensCount).ToString();
                // The "#" format prints nothing for zero, so non-positive sums are shown as a
                // literal "0" instead.
                res += " трекеров "+ (itog.SumSeasonOff > 0 ? itog.SumSeasonOff.ToString("#") : "0");
                res += " руб.";
                if (rtf)
                {
                    res += "</br></br>";
                }
                else
                {
                    res += " ";
                }

                if (itog.SumEnd >= 0)
                {
                    string sum = (itog.SumEnd).ToString("#");
                    // Fallback for a zero SumEnd, because the "#" format gives an empty string for
                    // zero.
                    if (string.IsNullOrEmpty(sum)) sum = "0";
                    res += "Остаток средств на счете составляет " + sum + " руб.";
                }
                else
                {
                    // A negative balance is negated so the debt is shown as a positive amount,
                    // e.g. SumEnd -1500 is shown as "1500 руб.".
                    string sum = (0 - itog.SumEnd).ToString("#");
                    if (string.IsNullOrEmpty(sum)) sum = "0";

                    if (rtf)
                    {
                        res += "<b>";
                    }
                    res += "Ваша задолженость, на конец текущего месяца, составляет ";
                    if (rtf)
                    {
                        res += "<font color='red'>";
                    }
                    res += sum + " руб.";
                    if (rtf)
                    {
                        res += "</font></b>";
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// "?" marks a field that has not been computed yet. The first read of any InfoBalance*
        /// property calls GetInfoBalance, which fills all eleven fields in one pass. A field it
        /// cannot fill stays as an empty string rather than "?", so a user with no summary row does
        /// not trigger a new query on each later read.
        /// </summary>
        private string _infoBalanceSum = "?";
        private string _infoBalanceSumRtf = "?";
        private string _infoBalancePaymentSum = "?";
        private string _infoBalancePaymentData = "?";
        private string _infoBalancePaymentSumRecommended = "?";
        private string _infoBalanceDebtSumMonthBegin = "?";
        private string _infoBalanceDebtSumMonthBeginRtf = "?";
        private string _infoBalanceWrittenSum = "?";
        private string _infoBalanceWrittenPeriod = "?";
        private string _infoBalanceCarsCount = "?";
        private string _infoBalanceMensCount = "?";

        [XmlIgnore()]
        public string InfoBalanceSum
        {
            get
            {
                if (_infoBalanceSum == "?")
                {
                    GetInfoBalance();                
                }
                return _infoBalanceSum;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceSumRtf
        {
            get
            {
                if (_infoBalanceSumRtf == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceSumRtf;
            }
        }

        [XmlIgnore()]
        public string InfoBalancePaymentSum
        {
            get
            {
                if (_infoBalancePaymentSum == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalancePaymentSum;
            }
        }

        [XmlIgnore()]
        public string InfoBalancePaymentData
        {
            get
            {
                if (_infoBalancePaymentData == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalancePaymentData;
            }
        }

        [XmlIgnore()]
        public string InfoBalancePaymentSumRecommended
        {
            get
            {
                if (_infoBalancePaymentSumRecommended == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalancePaymentSumRecommended;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceDebtSumMonthBegin
        {
            get
            {
                if (_infoBalanceDebtSumMonthBegin == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceDebtSumMonthBegin;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceDebtSumMonthBeginRtf
        {
            get
            {
                if (_infoBalanceDebtSumMonthBeginRtf == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceDebtSumMonthBeginRtf;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceWrittenSum
        {
            get
            {
                if (_infoBalanceWrittenSum == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceWrittenSum;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceWrittenPeriod
        {
            get
            {
                if (_infoBalanceWrittenPeriod == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceWrittenPeriod;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceCarsCount
        {
            get
            {
                if (_infoBalanceCarsCount == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceCarsCount;
            }
        }

        [XmlIgnore()]
        public string InfoBalanceMensCount
        {
            get
            {
                if (_infoBalanceMensCount == "?")
                {
                    GetInfoBalance();
                }
                return _infoBalanceMensCount;
            }
        }

        [XmlIgnore()]
        public string LoginIconColor
        {
            get
            {
                // Precedence is admin, then frozen, then billing balance: admins show Blue even
                // when frozen. Billing users show Green for a balance of zero or more and Yellow
                // below zero. Non-billing users, and billing users with no summary row, show Grey.
                if (this.IsAdmin)
                {
                    return "Blue";
                }
                else if (this.Freeze)
                {
                    return "Red";
                }
                else if (this.IsBilling)
                {
                    int? balance_end = this.BalanceEnd;
                    if (balance_end.HasValue)
                    {
                        if (balance_end >= 0)
                        {
                            return "Green";
                        }
                        return "Yellow";
                    }
                }

                return "Grey";
            }
        }

        [XmlIgnore()]
        public int UserSIMs
        {
            get
            {
                if (_userSIMs < 0) // не рассчитано
                {
                    // Devices is read here, so the first access also loads and caches the tracker
                    // list.
                    if (this.Devices.Count > 0)
                    {
                        int count = 0;
                        foreach (NortaTro.Device dev in this.Devices)
                        {
                            if (dev.UserSIM)
                                count++;
                        }
                        if (count == Devices.Count)
                            _userSIMs = 3;
                        else if (count == 0)
                            _userSIMs = 2;
                        else
                            _userSIMs = 1;
                    }
                    else
                        _userSIMs = 0;
                }
                return _userSIMs;
            }
        }

        /// <summary>
        /// Fills every cached InfoBalance* field from one summary row. All fields are cleared to
        /// empty first, so a missing summary leaves them empty instead of "?", and any partial
        /// field stays empty. Example: SumEnd -1500 formats to "-1500", is spaced to "- 1500" and
        /// becomes "- 1500 руб." in red. With SumPlan 2000, the recommended payment is 1500 + 2000
        /// = "3500 руб.".
        /// </summary>
        private void GetInfoBalance()
        {
            _infoBalanceSum = string.Empty;
            _infoBalanceSumRtf = string.Empty;
            _infoBalancePaymentSum = string.Empty;
            _infoBalancePaymentData = string.Empty;
            _infoBalancePaymentSumRecommended = string.Empty;
            _infoBalanceDebtSumMonthBegin = string.Empty;
            _infoBalanceDebtSumMonthBeginRtf = string.Empty;
            _infoBalanceWrittenSum = string.Empty;
            _infoBalanceWrittenPeriod = string.Empty;
            _infoBalanceCarsCount = string.Empty;
            _infoBalanceMensCount = string.Empty;

            int user_id = this.id;
            System.DateTime written_month = BillUserItog.DateMonth(System.DateTime.Today);
            CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
            NortaTro.BillUserItog itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
            if (itog == null)
            {
                written_month = written_month.AddMonths(-1);
                itog = db.BillUserItog.GetObjectByExpr(i => i.UserId == user_id && i.Month == written_month);
            }

            if (itog != null)
            {
                _infoBalanceWrittenPeriod = written_month.ToString("MMMM yyyy");
                _infoBalanceWrittenSum = (itog.SumSeasonOff > 0 ? itog.SumSeasonOff.ToString("#") : "0") + " руб.";
                // Zero counts become empty strings rather than "0", unlike the written sum above.
                _infoBalanceCarsCount = (itog.PlanCarsCount > 0 ? itog.PlanCarsCount.ToString() : string.Empty);
                _infoBalanceMensCount = (itog.PlanMensCount > 0 ? itog.PlanMensCount.ToString() : string.Empty);

                string sum = itog.SumEnd.ToString("#");
                if (string.IsNullOrEmpty(sum)) sum = "0";
                // A space is inserted after the minus sign, e.g. "-250" becomes "- 250", for
                // display.
                sum = sum.Replace("-", "- ");
                _infoBalanceSum = sum + " руб.";
                if (itog.SumEnd > 0)
                {
                    _infoBalanceSumRtf = "<b><font color='green'>" + sum + " руб.</font></b>";
                }
                else if (itog.SumEnd < 0)
                {
                    _infoBalanceSumRtf = "<b><font color='red'>" + sum + " руб.</font></b>";
                }
                else
                {
                    _infoBalanceSumRtf = "<b>" + sum + " руб.</b>";
                }

                // A recommended payment is set only when the balance is negative; for zero or
                // positive balances it stays empty.
                if (itog.SumEnd < 0)
                {
                    _infoBalancePaymentSumRecommended = (0 - itog.SumEnd + itog.SumPlan).ToString("#") + " руб.";
                }

                sum = itog.SumBegin.ToString("#");
                if (string.IsNullOrEmpty(sum)) sum = "0";
                sum = sum.Replace("-", "- ");
                _infoBalanceDebtSumMonthBegin = sum + " руб.";
                if (itog.SumBegin > 0)
                {
                    _infoBalanceDebtSumMonthBeginRtf = "<font color='green'>" + sum + " руб.</font>";
                }
                else if (itog.SumBegin < 0)
                {
                    _infoBalanceDebtSumMonthBeginRtf = "<font color='red'>" + sum + " руб.</font>";
                }
                else
                {
                    _infoBalanceDebtSumMonthBeginRtf = sum + " руб.";
                }

                // The latest payment is found by sorting all of the user's payments by Date
                // descending; with no payments, both payment fields stay empty. The payment list
                // is read without a null check.
                SortList<BillUserPayments> payments = db.BillUserPayments.GetObjectListByExpr(p => p.UserId == user_id);
                if (payments.Count > 1)
                    payments.Sort("Date desc");
                if (payments.Count > 0)
                {
                    _infoBalancePaymentSum = payments[0].Sum.ToString("#") + " руб.";
                    _infoBalancePaymentData = payments[0].Date.ToString("dd.MM.yyyy");
                }
            }
        }

        private UserDetails _userDetails;
        [XmlIgnore()]
        public UserDetails UserDetails
        {
            get
            {
                // Caches only a found row; when no details exist, each read queries again. The
                // setter lets callers replace the cached object directly.
                if (_userDetails == null)
                {
                    int id = this.id;
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    _userDetails = db.UserDetails.GetObjectByExpr(d => d.UserId == id);
                }
                return _userDetails;
            }
            set { _userDetails = value; }
        }

        /// <summary>
        /// Static, so one cached value is shared by every User instance and is loaded from
        /// whichever instance reads it first. It stays cached until the process ends.
        /// </summary>
        private static UserDetails _supplierDetails = null;
        [XmlIgnore()]
        public UserDetails SupplierDetails
        {
            get
            {
                if (_supplierDetails == null)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                    // The supplier's details are stored as the UserDetails row of a fixed user id.
                    _supplierDetails = db.UserDetails.GetObjectByExpr(d => d.UserId == 4);
                }
                return _supplierDetails;
            }
        }

        /// <summary>
        /// Also static. The text is built once and reused by all users; while it is empty, each
        /// call tries to build it again.
        /// </summary>
        private static string _invoiceSupplier = string.Empty;
        public string GetInvoiceSupplier()
        {
            if (string.IsNullOrEmpty(_invoiceSupplier) && SupplierDetails != null)
            {
                _invoiceSupplier = SupplierDetails.NameFull;
                AddDescriptionPart(ref _invoiceSupplier, "ИНН", SupplierDetails.INN);
                AddDescriptionPart(ref _invoiceSupplier, "КПП", SupplierDetails.KPP);
                AddDescriptionPart(ref _invoiceSupplier, string.Empty, SupplierDetails.Address);
                AddDescriptionPart(ref _invoiceSupplier, "тел.", SupplierDetails.Phone);
            }
            return _invoiceSupplier;
        }

        /// <summary>
        /// Builds the buyer line from this user's details in the same format as the supplier line.
        /// It returns an empty string when the user has no details row.
        /// </summary>
        public string GetInvoiceBuyer()
        {
            string res = "";
            if (this.UserDetails != null)
            {
                res = this.UserDetails.NameFull;
                AddDescriptionPart(ref res, "ИНН", this.UserDetails.INN);
                AddDescriptionPart(ref res, "КПП", this.UserDetails.KPP);
                AddDescriptionPart(ref res, string.Empty, this.UserDetails.Address);
                AddDescriptionPart(ref res, "тел.", this.UserDetails.Phone);
            }
            return res;
        }

        /// <summary>
        /// Appends one labelled value, with a comma separator only when something is already
        /// present. Example: result "Name", title "ИНН", value "7700" gives "Name, ИНН 7700". An
        /// empty title appends the bare value, and a null or empty value leaves result unchanged.
        /// </summary>
        private static void AddDescriptionPart(ref string result, string title, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += ", ";
                }
                if (!string.IsNullOrEmpty(title))
                {
                    result += title + " ";
                }
                result += value;
            }
        }

        /// <summary>
        /// Builds one DeviceWay per visible device for the given date. Cars come first, then
        /// devices are grouped by GroupId.
        /// </summary>
        public List<DeviceWay> GetDeviceWayList(DateTime date)
        {
            List<DeviceWay> list = new List<DeviceWay>();
            SortList<UserDevice> devices = this.UserDevices.Where(new Func<UserDevice, bool>(ud => !ud.Hidden));
            devices.Sort("IsCar desc, GroupId");
            foreach (UserDevice ud in devices)
            {
                DeviceWay way = new DeviceWay(ud, date);
                list.Add(way);
            }
            return list;
        }

        public List<Mainteance> GetMainteanceList()
        {
            List<Mainteance> list = new List<Mainteance>();
            // Only visible car devices are used. Their maintenance records are listed device by
            // device in GroupId order, and each device's records are ordered by CreationDate.
            SortList<UserDevice> devices = this.UserDevices.Where(new Func<UserDevice, bool>(ud => !ud.Hidden && ud.IsCar));
            devices.Sort("GroupId");
            int user_id = this.id;
            int device_id = 0;
            foreach (UserDevice ud in devices)
            {
                // Copied into a variable the lambda captures; the query runs within the same
                // iteration, so each query sees the current device id.
                device_id = ud.DeviceId;
                SortList<Mainteance> mainteances = ((CDatabaseLantania)_table.parentDataBase).Mainteance.GetObjectListByExpr(dev => dev.UserId == user_id && dev.DeviceId == device_id);
                mainteances.Sort("CreationDate");
                foreach (Mainteance mnt in mainteances)
                {
                    list.Add(mnt);
                }
            }
            return list;
        }

        /// <summary>
        /// Despite the bool-like name, this returns a count: the number of the user's devices,
        /// hidden ones included, that have at least one maintenance record not done and with a
        /// PassageDate set.
        /// </summary>
        public int IsPassagesMainteances
        {
            get
            {
                int count = 0;
                foreach (UserDevice ud in this.UserDevices)
                {
                    Mainteance mnt = ud.Mainteances.Find(m => !m.IsDone && m.PassageDate.HasValue);
                    if (mnt != null)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// _browserChecked records that a lookup has run, so a user with no browser row is not
        /// queried again on every read. GCUserBrowser replaces the null once it creates the row.
        /// </summary>
        private UserBrowser _browser;
        private bool _browserChecked;
        [XmlIgnore()]
        public UserBrowser Browser
        {
            get
            {
                if (_browser != null || _browserChecked)
                {
                    return _browser;
                }

                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                int user_id = this.id;
                _browser = db.UserBrowser.GetObjectByExpr(fr => fr.UserId == user_id);
                _browserChecked = true;
                return _browser;
            }
        }

        /// <summary>
        /// Ensures that a UserBrowser row exists by creating and saving an empty one bound to this
        /// user when none is found. It returns whether a browser record is available afterwards.
        /// The property setters below call it before writing.
        /// </summary>
        public bool GCUserBrowser()
        {
            if (this.Browser == null)
            {
                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                _browser = db.UserBrowser.NewInstance();
                _browser.UserId = this.id;
                _browser.Save2();
            }
            return (this.Browser != null);
        }

        [XmlIgnore()]
        public string UserAgentStr
        {
            get
            {
                if (this.Browser != null)
                {
                    return this.Browser.UserAgent;
                }
                // A missing browser record reads as an empty string; the setter creates the
                // record, so reading never adds rows but writing can.
                return "";
            }
            set
            {
                if (GCUserBrowser())
                {
                    this.Browser.UserAgent = value;
                }
            }
        }

        [XmlIgnore()]
        public string BrowserStr
        {
            get
            {
                if (this.Browser != null)
                {
                    return this.Browser.Browser;
                }
                return "";
            }
            set
            {
                if (GCUserBrowser())
                {
                    this.Browser.Browser = value;
                }
            }
        }

        [XmlIgnore()]
        public string SystemStr
        {
            get
            {
                if (this.Browser != null)
                {
                    return this.Browser.System;
                }
                return "";
            }
            set
            {
                if (GCUserBrowser())
                {
                    this.Browser.System = value;
                }
            }
        }

        [XmlIgnore()]
        public string DisplayStr
        {
            get
            {
                if (this.Browser != null)
                {
                    return this.Browser.Display;
                }
                return "";
            }
            set
            {
                if (GCUserBrowser())
                {
                    this.Browser.Display = value;
                }
            }
        }

        private SortList<UserReport> _reports;
        [XmlIgnore()]
        public SortList<UserReport> Reports
        {
            get
            {
                // On first read, loads the user's report settings and adds a row for every report
                // type the user does not yet have yet. Each new row is saved straight away,
                // inactive and with ReportPeriodId 1.
                if (_reports == null)
                {
                    int user_id = this.id;
                    _reports = ((CDatabaseLantania)_table.parentDataBase).UserReport.GetObjectListByExpr(ur => ur.UserId == user_id);
                    if (_reports == null)
                        _reports = new SortList<UserReport>(_table);

                    SortList<ReportType> types = ((CDatabaseLantania)_table.parentDataBase).ReportType.GetAll();
                    // Missing types are only searched for when there are more types than existing
                    // rows; if the counts are equal, no gaps are filled. The list is sorted by
                    // ReportTypeId only after rows have been added.
                    if (types != null && types.Count > _reports.Count)
                    {
                        foreach (ReportType reportType in types)
                        {
                            int type_id = reportType.id;
                            UserReport report = _reports.Find(r => r.ReportTypeId == type_id);
                            if (report == null)
                            {
                                report = _reports.AddNew();
                                report.UserId = user_id;
                                report.ReportTypeId = type_id;
                                report.ReportPeriodId = 1;
                                report.Active = false;
                                report.Save2();
                            }
                        }
                        if (_reports.Count > 1)
                            _reports.Sort("ReportTypeId");
                    }
                }
                return _reports;
            }
        }


        /// <summary>
        /// Parameterless constructor, which XmlSerializer needs in order to create instances;
        /// table-bound code uses the constructor that takes a table.
        /// </summary>
        public User()
        {
        }

        public User(NortaTro.CTableUser t)
            : base(t)
        {
        }

        [XmlAttribute()]
        public int id
        {
            get;
            set;
        }

        private string _username = "";
        [XmlAttribute()]
        public string username
        {
            get { return _username; }
            set { SetProperty(ref _username, value); }
        }

        private string _email = "";
        [XmlAttribute()]
        public string email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        private string _phone;
        [XmlAttribute()]
        public string phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }

        private string _password = "";
        [XmlAttribute()]
        public string password
        {
            get { return _password; }
            set { SetProperty(ref _password, value); }
        }


        private string _profile = "";
        [XmlAttribute()]
        public string profile
        {
            get { return _profile; }
            set { SetProperty(ref _profile, value); }
        }

        private string _salt = "";
        [XmlAttribute()]
        public string salt
        {
            get { return _salt; }
            set { SetProperty(ref _salt, value); }
        }

        private int _trackLen = 12;
        [XmlAttribute()]
        public int TrackLen
        {
            get { return _trackLen; }
            set { SetProperty(ref _trackLen, value); }
        }

        private int _mapzoom = 14;
        [XmlAttribute()]
        public int mapzoom
        {
            get { return _mapzoom; }
            set { SetProperty(ref _mapzoom, value); }
        }

        private string _maptype;
        [XmlAttribute()]
        public string maptype
        {
            get { return _maptype; }
            set { SetProperty(ref _maptype, value); }
        }

        private int _serviceCatId = 0;
        [XmlAttribute()]
        public int ServiceCatId
        {
            get { return _serviceCatId; }
            set { SetProperty(ref _serviceCatId, value); }
        }

        /// <summary>
        /// Looked up by id on every get rather than cached. Setting null stores id 0.
        /// </summary>
        [XmlIgnore()]
        public NortaTro.ServiceCategory ServiceCategory
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).ServiceCategory.GetById(this._serviceCatId);
            }
            set
            {
                this.ServiceCatId = (value == null ? 0 : value.id);
            }
        }

        private int _trackshow = 720;
        [XmlAttribute()]
        public int trackshow
        {
            get { return _trackshow; }
            set { SetProperty(ref _trackshow, value); }
        }

        private int _columns1 = -1;
        [XmlAttribute()]
        public int columns1
        {
            get { return _columns1; }
            set { SetProperty(ref _columns1, value); }
        }

        private int _columns2 = -1;
        [XmlAttribute()]
        public int columns2
        {
            get { return _columns2; }
            set { SetProperty(ref _columns2, value); }
        }

        private int _columns3 = -1;
        [XmlAttribute()]
        public int columns3
        {
            get { return _columns3; }
            set { SetProperty(ref _columns3, value); }
        }

        private string _speedSheme = "";
        [XmlAttribute()]
        public string SpeedSheme
        {
            get { return _speedSheme; }
            set { SetProperty(ref _speedSheme, value); }
        }

        private int _styleId = 0;
        [XmlAttribute()]
        public int StyleId
        {
            get { return _styleId; }
            set { SetProperty(ref _styleId, value); }
        }

        [XmlIgnore()]
        public NortaTro.Style Style
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).Style.GetById(this._styleId);
            }
            set
            {
                this.StyleId = (value == null ? 0 : value.id);
            }
        }

        private int _userCategoryId = 0;
        [XmlAttribute()]
        public int UserCategoryId
        {
            get { return _userCategoryId; }
            set { SetProperty(ref _userCategoryId, value); }
        }

        [XmlIgnore()]
        public NortaTro.UserCategory UserCategory
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).UserCategory.GetById(this._userCategoryId);
            }
            set
            {
                this.UserCategoryId = (value == null ? 0 : value.id);
            }
        }

        private bool _isBilling = false;
        [XmlAttribute()]
        public bool IsBilling
        {
            get { return _isBilling; }
            set { SetProperty(ref _isBilling, value); }
        }

        private bool _isBillingDisplay = true;
        [XmlAttribute()]
        public bool IsBillingDisplay
        {
            get { return _isBillingDisplay; }
            set { SetProperty(ref _isBillingDisplay, value); }
        }

        private int _geoObjectNextNom = 1;
        [XmlAttribute()]
        public int GeoObjectNextNom
        {
            get { return _geoObjectNextNom; }
            set { SetProperty(ref _geoObjectNextNom, value); }
        }

        private bool _isMainteanceRemind = true;
        [XmlAttribute()]
        public bool IsMainteanceRemind
        {
            get { return _isMainteanceRemind; }
            set { SetProperty(ref _isMainteanceRemind, value); }
        }

        private bool _isDebtorRemind = false;
        [XmlAttribute()]
        public bool IsDebtorRemind
        {
            get { return _isDebtorRemind; }
            set { SetProperty(ref _isDebtorRemind, value); }
        }

        private string _reportEmails;
        [XmlAttribute()]
        public string ReportEmails
        {
            get { return _reportEmails; }
            set { SetProperty(ref _reportEmails, value); }
        }

        private int _reportFormat = 0;
        [XmlAttribute()]
        public int ReportFormat
        {
            get { return _reportFormat; }
            set { SetProperty(ref _reportFormat, value); }
        }

        private DateTime? _dataReg = null;
        [XmlElement()]
        public DateTime? DataReg
        {
            get { return _dataReg; }
            set { SetProperty(ref _dataReg, value); }
        }

        private bool _flyMap = false;
        [XmlAttribute()]
        public bool FlyMap
        {
            get { return _flyMap; }
            set { SetProperty(ref _flyMap, value); }
        }

        /// <summary>
        /// Child list loaded on first use. It takes part in ObjectState, Save2WLog and Rollback, so
        /// reading those also triggers the load.
        /// </summary>
        private SortList<UserDevice> _userdevices;
        [XmlIgnore()]
        public SortList<UserDevice> UserDevices
        {
            get
            {
                if (_userdevices == null)
                {
                    int id = this.id; 
                    _userdevices = ((CDatabaseLantania)_table.parentDataBase).UserDevice.GetObjectListByExpr(obj => obj.UserId == id);
                }
                if (_userdevices == null)
                    _userdevices = new SortList<UserDevice>(_table);
                return _userdevices;
            }
        }

        private SortList<GroupDevice> _groupdevices;
        [XmlIgnore()]
        public SortList<GroupDevice> GroupDevices
        {
            get
            {
                if (_groupdevices == null)
                {
                    int id = this.id;
                    _groupdevices = ((CDatabaseLantania)_table.parentDataBase).GroupDevice.GetObjectListByExpr(obj => obj.UserId == id);
                }
                if (_groupdevices == null)
                    _groupdevices = new SortList<GroupDevice>(_table);
                return _groupdevices;
            }
        }

        private SortList<Session> _sessions;
        [XmlIgnore()]
        public SortList<Session> Sessions
        {
            get
            {
                if (_sessions == null)
                {
                    int id = this.id;
                    _sessions = ((CDatabaseLantania)_table.parentDataBase).Session.GetObjectListByExpr(obj => obj.UserId == id);
                }
                if (_sessions == null)
                    _sessions = new SortList<Session>(_table);
                return _sessions;
            }
        }

        [XmlIgnore()]
        //состояние объекта
        public override Dataset.BObject.ObjectStateType ObjectState
        {
            get
            {
                // The user's own change state takes priority; only when it is None is the first
                // child list with pending changes reported, checked in the order user devices,
                // groups, sessions.
                if (_ObjectState != ObjectStateType.None)
                    return _ObjectState;

                if (UserDevices.ObjectListState() != ObjectStateType.None)
                    return UserDevices.ObjectListState();
                if (GroupDevices.ObjectListState() != ObjectStateType.None)
                    return GroupDevices.ObjectListState();
                if (Sessions.ObjectListState() != ObjectStateType.None)
                    return Sessions.ObjectListState();

                return Dataset.BObject.ObjectStateType.None;
            }
        }

        //сохранить
        public override void Save2()
        {
            this.Save2WLog(string.Empty, string.Empty);
        }

        /// <summary>
        /// Saves the user and its three child lists, then writes an audit entry. The state is
        /// captured before saving because the saves reset it and the log needs to know what
        /// happened. An unchanged object returns at once. A deleted one is saved without touching
        /// children or writing a log. Added objects are logged as a new record, and changed ones as
        /// their changed values.
        /// </summary>
        public void Save2WLog(string comment, string avtor)
        {
            //запись об объекте
            Dataset.BObject.ObjectStateType currState = this.ObjectState;
            
            if (currState == Dataset.BObject.ObjectStateType.None) //объект не менялся
                return;

            List<Dataset.ChangedValuesItem> listV = null;
            if (currState == Dataset.BObject.ObjectStateType.Changed)
            {
                // Changed values must be read before base.Save2, which would otherwise leave
                // nothing to compare against.
                listV = this.GetChangedValuesToLog();
            }

            if (currState == Dataset.BObject.ObjectStateType.Deleted)
            {
                base.Save2();
                return;
            }

            base.Save2();

            // UserId is reassigned after base.Save2, so each child carries this.id as it stands
            // once the user row has been saved.
            foreach (Dataset.BObject obj in this.UserDevices)
                ((NortaTro.UserDevice)obj).UserId = this.id;
            this.UserDevices.Save();

            foreach (Dataset.BObject obj in this.GroupDevices)
                ((NortaTro.GroupDevice)obj).UserId = this.id;
            this.GroupDevices.Save();

            foreach (Dataset.BObject obj in this.Sessions)
                ((NortaTro.Session)obj).UserId = this.id;
            this.Sessions.Save();

            //запись в протокол
            if (this.ObjectState == Dataset.BObject.ObjectStateType.None) //объект не менялся
            {
                CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;
                if (currState == Dataset.BObject.ObjectStateType.Changed && listV != null && listV.Count > 0)
                {
                    TableValueChangesLog.SaveLog(db, listV, comment, avtor, (int)this.id, this.LogRecordName());
                }
                else if (currState == Dataset.BObject.ObjectStateType.Added || currState == Dataset.BObject.ObjectStateType.Deleted)
                {
                    listV = new List<Dataset.ChangedValuesItem>();
                    Dataset.ChangedValuesItem item = new Dataset.ChangedValuesItem();
                    item.TableName = this._table.TableName();
                    if (currState == Dataset.BObject.ObjectStateType.Added)
                    {
                        item.RecordNew = true;
                    }
                    else if (currState == Dataset.BObject.ObjectStateType.Deleted)
                    {
                        item.RecordDelete = true;
                    }
                    listV.Add(item);
                    TableValueChangesLog.SaveLog(db, listV, comment, avtor, (int)this.id, this.LogRecordName());
                }
            }
        }

        //откат всех изменений полей
        public override void Rollback()
        {
            // Rolls back the user first and then each child list; reading the lists loads them if
            // they are not cached yet.
            base.Rollback();
            this.UserDevices.Rollback();
            this.GroupDevices.Rollback();
            this.Sessions.Rollback();
        }
    }
}
