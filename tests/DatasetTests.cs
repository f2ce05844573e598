/*
 * Exercises the Dataset ORM through CDatabaseLantania against the shared database. It covers reads
 * built from lambda expressions with order and limit, Save2 inserting, updating and deleting rows
 * as ObjectState moves, per-table caches that GetById, GetAll and list reads share until
 * ClearCash, binary and XML round trips of rows, SimpleJSON number output, change tracking with
 * Rollback, and SortList ordering. Rows a test writes carry Guid names or negative versions and
 * are removed at its end. Cache checks read through their own CDatabaseLantania, since the tests
 * show that saves made through another instance don't reach an existing cache.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Dataset;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The ORM core (Dataset) as CDatabaseLantania uses it, against the MariaDB stand-in.
    /// </summary>
    public class DatasetTests
    {
        /// <summary>
        /// Writer for most tests; tests of cache behaviour read through a new CDatabaseLantania so
        /// that the rows under test land in a cache of their own.
        /// </summary>
        private readonly CDatabaseLantania db = new CDatabaseLantania();

        /// <summary>
        /// Inserts at once with Save2, so the returned row already has its id and is back in state
        /// None.
        /// </summary>
        private GrymPlugins NewPlugin(string name, int vers)
        {
            // Negative versions never trigger the plug-in's version check.
            GrymPlugins p = db.GrymPlugins.NewInstance();
            p.Name = name;
            p.Vers = vers;
            p.Save2();
            return p;
        }

        /// <summary>
        /// Deleting takes two steps: MarkForDeletion only flags the row, and the following Save2
        /// removes it from the database.
        /// </summary>
        private static void Delete(BObject row)
        {
            row.MarkForDeletion();
            row.Save2();
        }

        [Fact]
        public void ReadsFilteredOrderedLimitedListThroughExpression()
        {
            int device_id = 1;
            DateTime since = DateTime.UtcNow.AddHours(-2);
            // The captured locals device_id and since become values of the filter, "Dat1 desc"
            // orders and 3 limits the rows, so device 1 needs at least three points from the last
            // two hours.
            SortList<Trak> traks = db.Trak.GetObjectListByExpr(t => t.DeviceId == device_id && t.Dat1 > since, "Dat1 desc", 3);
            Assert.Equal(3, traks.Count);
            Assert.All(traks, t => Assert.Equal(1, t.DeviceId));
            // A strict decrease across the three rows shows that the order clause was applied, not
            // just the filter.
            Assert.True(traks[0].Dat1 > traks[1].Dat1 && traks[1].Dat1 > traks[2].Dat1);
        }

        [Fact]
        public void Save2InsertsUpdatesAndDeletesWithNewIdReadBack()
        {
            GrymPlugins p = NewPlugin("save-" + Guid.NewGuid(), -7);
            // Save2 reads the new id back into the row and resets its state to None.
            Assert.True(p.id > 0);
            Assert.Equal(BObject.ObjectStateType.None, p.ObjectState);
            // A new CDatabaseLantania has an empty cache, so this reads the value actually stored.
            Assert.Equal(-7, new CDatabaseLantania().GrymPlugins.GetById(p.id).Vers);

            p.Vers = -8;
            // Setting a property of a saved row moves it from None to Changed, and the next Save2
            // updates it.
            Assert.Equal(BObject.ObjectStateType.Changed, p.ObjectState);
            p.Save2();
            Assert.Equal(-8, new CDatabaseLantania().GrymPlugins.GetById(p.id).Vers);

            Delete(p);
            // GetById answers null for an id with no row.
            Assert.Null(new CDatabaseLantania().GrymPlugins.GetById(p.id));
        }

        [Fact]
        public void FailedSaveThrowsBOSaveExeptionAndKeepsState()
        {
            // A random user id from 900000 to 999998 keeps clear of seed receipts and earlier
            // runs; the test relies on the database refusing a second receipt for the same UserId.
            int user_id = 900000 + new Random().Next(99999);
            UserPaymentReceipt first = db.UserPaymentReceipt.NewInstance();
            first.UserId = user_id;
            first.Save2();
            UserPaymentReceipt second = db.UserPaymentReceipt.NewInstance();
            second.UserId = user_id;
            // The failure surfaces as BOSaveExeption, and the row stays Added instead of being
            // marked saved.
            Assert.Throws<BOSaveExeption>(() => second.Save2());
            Assert.Equal(BObject.ObjectStateType.Added, second.ObjectState);
            // Only first reached the database, so only it is removed.
            Delete(first);
        }

        [Fact]
        public void GetByIdServesCachedRowUntilClearCash()
        {
            DeviceIcon icon = db.DeviceIcon.NewInstance();
            icon.Name = "cache-" + Guid.NewGuid();
            icon.Pic1 = new Bitmap(2, 2);
            icon.Save2();

            CDatabaseLantania reader = new CDatabaseLantania();
            // The first GetById stores the row in this reader's cache.
            DeviceIcon cached = reader.DeviceIcon.GetById(icon.id);
            icon.Name = icon.Name + "-renamed";
            icon.Save2();
            // The rename was saved through another instance, yet GetById hands back the same
            // cached instance with the old name, so GetById doesn't refresh its cache.
            Assert.Same(cached, reader.DeviceIcon.GetById(icon.id));
            Assert.NotEqual(icon.Name, cached.Name);
            // Id 0 gives null rather than a cached or blank row.
            Assert.Null(reader.DeviceIcon.GetById(0));

            // ClearCash drops the table's cache, so the next GetById reads the database and sees
            // the new name.
            reader.DeviceIcon.ClearCash();
            Assert.Equal(icon.Name, reader.DeviceIcon.GetById(icon.id).Name);
        }

        [Fact]
        public void ReadsShareTheCachedInstanceAndRefreshUnchangedOnes()
        {
            DeviceIcon icon = db.DeviceIcon.NewInstance();
            icon.Name = "share-" + Guid.NewGuid();
            icon.Pic1 = new Bitmap(2, 2);
            icon.Save2();

            CDatabaseLantania reader = new CDatabaseLantania();
            DeviceIcon cached = reader.DeviceIcon.GetById(icon.id);
            icon.Comment = "changed elsewhere";
            icon.Save2();
            string name = icon.Name;
            // A read by expression goes to the database, but the row it finds is merged into the
            // instance already cached: the same object comes back, and since it had no local
            // change it takes the new Comment.
            DeviceIcon again = reader.DeviceIcon.GetObjectByExpr(di => di.Name == name);
            Assert.Same(cached, again);
            Assert.Equal("changed elsewhere", cached.Comment);
        }

        [Fact]
        public void GetAllIsReadOnceThenServedFromCache()
        {
            CDatabaseLantania reader = new CDatabaseLantania();
            // The first GetAll fills the cache; the icon saved after it stays invisible to this
            // reader until ClearCash, so the count grows by one only then.
            int count = reader.DeviceIcon.GetAll().Count;
            DeviceIcon icon = db.DeviceIcon.NewInstance();
            icon.Name = "all-" + Guid.NewGuid();
            icon.Pic1 = new Bitmap(2, 2);
            icon.Save2();
            Assert.Equal(count, reader.DeviceIcon.GetAll().Count);
            reader.DeviceIcon.ClearCash();
            Assert.Equal(count + 1, reader.DeviceIcon.GetAll().Count);
        }

        [Fact]
        public void KeyedCacheOfTableWithoutIdMergesRowsByPrimaryKey()
        {
            CDatabaseLantania reader = new CDatabaseLantania();
            int user_id = 1;
            // UserDevice has no id column, so its cache merges rows by primary key; the second
            // read yields the same three instances as the first.
            SortList<UserDevice> first = reader.UserDevice.GetObjectListByExpr(ud => ud.UserId == user_id);
            SortList<UserDevice> second = reader.UserDevice.GetObjectListByExpr(ud => ud.UserId == user_id);
            Assert.Equal(3, second.Count);
            foreach (UserDevice ud in second)
                Assert.Contains(first, f => ReferenceEquals(f, ud));

            // A table kept without a cache leaves merged rows as they are.
            SortList<DeviceMileageDay> days = new SortList<DeviceMileageDay>(reader.DeviceMileageDay);
            days.Add(reader.DeviceMileageDay.NewInstance());
            // DeviceMileageDay keeps no cache, so UpdateCash leaves the list's one unsaved row in
            // place.
            reader.DeviceMileageDay.UpdateCash(days);
            Assert.Single(days);
        }

        [Fact]
        public void ExpressionShapesBecomeFilters()
        {
            // The apostrophe checks that string values are quoted correctly in the filter built
            // from the expression.
            string name = "o'expr-" + Guid.NewGuid();
            GrymPlugins a = NewPlugin(name, -20);
            GrymPlugins b = NewPlugin(name, -30);
            b.Comment = "c";
            b.Save2();
            // An anonymous object's member and a local become values: v.low + 10 is -21, so Vers <
            // -21 matches only b (-30); Vers > -25 matches only a (-20); Vers > -15 matches
            // neither.
            var v = new { low = -31 };
            int nothing = -25;

            // Comparing with null tells a, saved without a Comment, from b, saved with "c".
            Assert.Equal(a.id, db.GrymPlugins.GetObjectByExpr(p => p.Name == name && p.Comment == null).id);
            Assert.Equal(b.id, db.GrymPlugins.GetObjectByExpr(p => p.Name == name && p.Comment != null).id);
            // The parenthesised OR stays grouped inside the AND, giving both rows.
            Assert.Equal(2, db.GrymPlugins.GetObjectListByExpr(p => p.Name == name && (p.Vers == -20 || p.Vers == -30)).Count);
            Assert.Equal(b.id, db.GrymPlugins.GetObjectByExpr(p => p.Name == name && p.Vers < v.low + 10).id);
            Assert.Equal(a.id, db.GrymPlugins.GetObjectByExpr(p => p.Name == name && p.Vers > nothing).id);
            Assert.Null(db.GrymPlugins.GetObjectByExpr(p => p.Name == name && p.Vers > nothing + 10));
            Delete(a);
            Delete(b);
        }

        [Fact]
        public void NullableComparisonsAndBoolsTranslate()
        {
            CDatabaseLantania reader = new CDatabaseLantania();
            DateTime? since = DateTime.UtcNow.AddDays(-1);
            int device_id = 3;
            // A nullable DateTime compared with Dat1, a nullable decimal compared with null and a
            // bool compared with true must all translate; device 3's seed points match, and none
            // has Motor other than true.
            Assert.NotEmpty(reader.Trak.GetObjectListByExpr(t => t.DeviceId == device_id && t.FuelV == null && t.Motor == true && t.Dat1 > since));
            Assert.Empty(reader.Trak.GetObjectListByExpr(t => t.DeviceId == device_id && t.Motor != true));
        }

        [Fact]
        public void RowWithNullValuesSurvivesWriteReadRoundTrip()
        {
            // Covers nulls in nullable columns (FuelV, Comment, Pic2), a Cyrillic string and a UTC
            // DateTime through _write and _read.
            Trak trak = db.Trak.NewInstance();
            trak.DeviceId = 4;
            trak.lat = 55.1234m;
            trak.Dat1 = new DateTime(2014, 6, 2, 10, 11, 12, DateTimeKind.Utc);
            trak.FuelV = null;
            DeviceIcon icon = db.DeviceIcon.NewInstance();
            icon.Name = "Значок";
            icon.Comment = null;
            icon.Pic1 = new Bitmap(3, 2);
            icon.Pic2 = null;

            foreach (BObject row in new BObject[] { trak, icon })
            {
                MemoryStream ms = new MemoryStream();
                // Each row is written to bytes and read into a blank instance of the same table;
                // both rows are new, so the copy must come back Added as well.
                row._write(new BinaryWriter(ms, Encoding.UTF8));
                BObject copy = row._table.CreateInstance();
                copy._read(new BinaryReader(new MemoryStream(ms.ToArray()), Encoding.UTF8));
                Assert.Equal(row.ObjectState, copy.ObjectState);
                foreach (FieldDescription fd in row._table.GetFieldsDescription())
                {
                    object expected = fd.PropInfo.GetValue(row, null), actual = fd.PropInfo.GetValue(copy, null);
                    // Images are compared by size only, since a Bitmap has no value equality.
                    if (expected is Image) Assert.Equal(((Image)expected).Size, ((Image)actual).Size);
                    else Assert.Equal(expected, actual);
                }
            }
        }

        [Fact]
        public void RowsRoundTripThroughTheXmlSerializer()
        {
            // Building an XmlSerializer for every public concrete BObject type fails at once on
            // any row type the serializer can't handle, before the round trips below.
            foreach (Type type in typeof(CDatabaseLantania).Assembly.GetTypes().Where(t => t.IsPublic && !t.IsAbstract && typeof(BObject).IsAssignableFrom(t)))
                new XmlSerializer(type);
            Trak trak = db.Trak.NewInstance();
            trak.DeviceId = 4;
            trak.Dat1 = new DateTime(2014, 6, 2, 10, 11, 12);
            trak.FuelV = 2.5m;
            BillProfitRate rate = db.BillProfitRate.NewInstance();
            rate.Rate = 350;
            rate.Dat1 = new DateTime(2020, 1, 1);
            // A null Dat2 must come back null after the XML round trip.
            rate.Dat2 = null;

            foreach (BObject row in new BObject[] { trak, rate })
            {
                XmlSerializer xs = new XmlSerializer(row.GetType());
                StringWriter sw = new StringWriter();
                xs.Serialize(sw, row);
                BObject copy = (BObject)xs.Deserialize(new StringReader(sw.ToString()));
                // Every described field is compared, not only the ones set above.
                foreach (FieldDescription fd in row._table.GetFieldsDescription())
                    Assert.Equal(fd.PropInfo.GetValue(row, null), fd.PropInfo.GetValue(copy, null));
            }
        }

        public class JsonPoint : JsonObj
        {
            /// <summary>
            /// JSonDecimal3 gives Sum three decimals in the output, as the expected 1234.500 shows.
            /// </summary>
            [JSonDecimal3] public decimal Sum = 1234.5m;
            public double Speed = 2.5;
        }

        [Fact]
        public void SimpleJsonWritesNumbersAsJsonNumbers()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // ru-RU writes a comma as decimal separator, so the expected dots prove numbers are
            // written independent of culture; finally restores the culture for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                Assert.Equal("{\"Sum\":1234.500,\"Speed\":2.5}", SimpleJSON.ToJson(new JsonPoint(), null, null));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SetPropertyRollbackAndChangeLogFollowTheLoadedValues()
        {
            Device device = new CDatabaseLantania().Device.GetById(1);
            string comment = device.Comment;
            // Assigning the value a property already holds leaves the loaded row None; only a real
            // change marks it Changed.
            device.Comment = comment;
            Assert.Equal(BObject.ObjectStateType.None, device.ObjectState);

            device.Comment = "другой";
            Assert.Equal(BObject.ObjectStateType.Changed, device.ObjectState);
            // One log entry per changed column, holding the loaded and the new value.
            var log = device.GetChangedValuesToLog().Single();
            Assert.Equal("Comment", log.ColumnName);
            Assert.Equal(comment, log.ValueOld);
            Assert.Equal("другой", log.ValueNew);

            // Rollback restores the loaded value and the None state.
            device.Rollback();
            Assert.Equal(comment, device.Comment);
            Assert.Equal(BObject.ObjectStateType.None, device.ObjectState);

            Device added = db.Device.NewInstance();
            added.Comment = "x";
            // A NewInstance row stays Added when a property is set; it never turns Changed.
            Assert.Equal(BObject.ObjectStateType.Added, added.ObjectState);
        }

        [Fact]
        public void SortListAddOrderAndSortRules()
        {
            Func<int, decimal?, Trak> point = (minute, fuel) =>
            {
                // Unsaved points that differ only in minute and FuelV.
                Trak t = db.Trak.NewInstance();
                t.Dat1 = new DateTime(2014, 6, 2, 10, minute, 0);
                t.FuelV = fuel;
                return t;
            };
            SortList<Trak> list = new SortList<Trak>(db.Trak);
            // AddOrder answers negative here and for minute 9 below, which ends at index 0.
            Assert.True(list.AddOrder(point(5, 1)) < 0);
            Assert.True(list.AddOrder(point(1, null)) < 0);
            // SetSortComparer sets the order AddOrder keeps; Sort reorders the rows already held,
            // minutes 5 then 1.
            list.SetSortComparer("Dat1 desc");
            list.Sort("Dat1 desc");
            Assert.True(list.AddOrder(point(9, 2)) < 0);
            Assert.Equal(9, list[0].Dat1.Minute);
            // Minute 5 is already held: AddOrder returns its index 1, the count stays 3 and the
            // existing row (FuelV 1) is kept, which the FuelV sort below confirms.
            Assert.Equal(1, list.AddOrder(point(5, 3)));
            Assert.Equal(3, list.Count);

            // The null FuelV sorts first, then 1 and 2, giving minutes 1, 5, 9; had the row with
            // FuelV 3 replaced it, the order would be 1, 9, 5.
            list.Sort("FuelV, Dat1 desc");
            Assert.Equal(new[] { 1, 5, 9 }, list.Select(t => t.Dat1.Minute));
            // Where yields a separate SortList of minutes 5 and 9; removing list[0] (minute 1, not
            // in it) does nothing, removing list[1] takes minute 5, and the source keeps all
            // three.
            SortList<Trak> late = list.Where(t => t.Dat1.Minute > 1);
            late.Remove(list[0]);
            late.Remove(list[1]);
            Assert.Single(late);
            Assert.Equal(3, list.Count);
        }
    }
}
