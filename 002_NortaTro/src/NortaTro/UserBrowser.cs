/*
 * Stores per-user browser details keyed by user id: CTableUserBrowser declares UserId as the
 * primary key with four nullable string columns and asks for FullMemCash caching. UserBrowser
 * holds the values through SetProperty and exposes the owning User by looking up UserId in the
 * database's User table. Unlike the neighbouring row types it has no id property and does not
 * implement B1Object, so its identity is UserId alone.
 */
using System;
using System.Data.SqlClient;
using System.Linq.Expressions;

using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class CTableUserBrowser : CTable<UserBrowser, CDatabaseLantania>
    {
        #region Fields definition
        FieldDescription[] _fd;
        /// <summary>
        /// UserId is the only primary-key field and is not an Identity column, so its value has to
        /// be assigned when a row is created, giving one row per user.
        /// </summary>
        public FieldDescription UserId = new FieldDescription(typeof(UserBrowser), "UserId", "int", 0, FieldDescription.fieldProp.InPrimaryKey | FieldDescription.fieldProp.Empty);
        /// <summary>
        /// The four text columns are Nullable and their object fields start as null, not empty
        /// strings.
        /// </summary>
        public FieldDescription UserAgent = new FieldDescription(typeof(UserBrowser), "UserAgent", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription Browser = new FieldDescription(typeof(UserBrowser), "Browser", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription System = new FieldDescription(typeof(UserBrowser), "System", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription Display = new FieldDescription(typeof(UserBrowser), "Display", "string", 32, FieldDescription.fieldProp.Nullable);

        #endregion

        // ***********************************************
        // *                CONSTRUCTORS                 *
        // ***********************************************
        #region Constructors

        private CTableUserBrowser() { ; }
        /// <summary>
        /// Change logging is turned off for this table.
        /// </summary>
        public CTableUserBrowser(CDatabaseLantania db) : base(db) { IsChangesLog = false; }
        #endregion

        // ***********************************************
        // *                METHODS                      *
        // ***********************************************
        #region Methods
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
                _fd = new FieldDescription[] {UserId, UserAgent, Browser, System, Display
            };
            return _fd;
        }
        /// <summary>
        /// Returns FullMemCash for this table, where UserCategory uses MemCash and Umessage
        /// NowCash.
        /// </summary>
        public override CasheType GetCashType()
        {
            return CasheType.FullMemCash;
        }

        #endregion
    }

    public class UserBrowser : BObject
    {
        public UserBrowser() { ; }
        public UserBrowser(CTableUserBrowser t) : base(t) { ; }

        int _userId;
        [XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty<int>(ref _userId, value); }
        }
        [XmlIgnore]
        public User User {
            // Looks the User up by UserId on every read.
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            // Null stores 0; otherwise the user's id is written through UserId.
            set { UserId = value == null ? 0 : value.id; }
        }
        string _userAgent;
        [XmlAttribute]
        public string UserAgent
        {
            get { return _userAgent; }
            set { SetProperty<string>(ref _userAgent, value); }
        }
        
        string _browser;
        [XmlAttribute]
        public string Browser
        {
            get { return _browser; }
            set { SetProperty<string>(ref _browser, value); }
        }

        string _system;
        [XmlAttribute]
        public string System
        {
            get { return _system; }
            set { SetProperty<string>(ref _system, value); }
        }

        string _display;
        [XmlAttribute]
        public string Display
        {
            get { return _display; }
            set { SetProperty<string>(ref _display, value); }
        }


    }
}
