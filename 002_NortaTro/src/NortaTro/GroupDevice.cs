/*
 * Represents a named device group with a comment and an owning user id that resolves to a User
 * through the parent database. Two read-only counts query the UserDevice table on every read: one
 * counts each device whose GroupId matches this group, the other counts only those whose Hidden
 * flag is false.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Dataset;

namespace NortaTro
{
    [Serializable()]
    public class GroupDevice : BObject, B1Object
    {
        public GroupDevice()
            : base()
        {
        }

        public GroupDevice(CTableGroupDevice t)
            : base(t)
        {
        }

        [XmlAttribute()]
        public int id { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, unlike Comment.
        /// </summary>
        string _name = "";
        [XmlAttribute()]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        string _comment;
        [XmlAttribute()]
        public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }

        int _userId;
        [XmlAttribute()]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }

        [XmlIgnore()]
        public User Owner
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            // Assigning null stores 0 as the owner id.
            set { UserId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Copies id into a local, so the filter expression captures a plain int instead of this
        /// object; each read runs a new query and nothing is cached.
        /// </summary>
        public int DevicesCount
        {
            get
            {
                CDatabaseLantania lantaniaDB = (CDatabaseLantania)_table.parentDataBase;
                int groupid = id;
                return lantaniaDB.UserDevice.GetObjectListByExpr(ud => ud.GroupId == groupid).Count();
            }
        }

        /// <summary>
        /// Never exceeds DevicesCount, since it adds Hidden == false to the same GroupId filter.
        /// </summary>
        public int NotHiddenCount
        {
            get
            {
                CDatabaseLantania lantaniaDB = (CDatabaseLantania)_table.parentDataBase;
                int groupid = id;
                return lantaniaDB.UserDevice.GetObjectListByExpr(ud => ud.Hidden == false &&
                    ud.GroupId == groupid).Count();
            }
        }
    }
}
