using System;
using Dataset;
using NortaTro;

namespace Tests
{
    /// <summary>
    /// Rows the NortaTro tests write through the library. Names are unique, so each test finds its
    /// own rows among those of other runs.
    /// </summary>
    internal static class Rows
    {
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        public static T Add<T>(CTable<T, CDatabaseLantania> table, Action<T> set) where T : BObject, new()
        {
            T row = table.NewInstance();
            set(row);
            row.Save2();
            return row;
        }

        public static User User(CDatabaseLantania db)
        {
            return Add(db.User, u => { u.username = Unique("t"); u.UserCategoryId = 2; });
        }

        /// <summary>
        /// Type 1 is the seed's car tracker, type 2 its personal tracker.
        /// </summary>
        public static Device Device(CDatabaseLantania db, User owner, int typeId = 1)
        {
            return Add(db.Device, d => { d.Name = Unique("D"); d.OwnerId = owner.id; d.TypeId = typeId; });
        }

        public static UserDevice Link(CDatabaseLantania db, User user, Device device, int groupId = 0, bool hidden = false)
        {
            return Add(db.UserDevice, ud => { ud.UserId = user.id; ud.DeviceId = device.id; ud.GroupId = groupId; ud.Hidden = hidden; });
        }
    }
}
