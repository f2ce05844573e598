/*
 * Exercises device-side behaviour of the NortaTro library against its database. Each test writes
 * rows through one CDatabaseLantania with the Rows helpers, then reads them back through a new
 * CDatabaseLantania, so derived properties are computed from stored rows and not from the objects
 * just saved. The expectations cover link descriptions, device labels, the last track point,
 * mileage totals, seasonal fuel rates, the Rnic status record, billing flags, waybills, geozone
 * bounds, group counts and rival rating icons. Rows carry unique names, so each test finds its own
 * rows by id or by the user and device it created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Device jobs of NortaTro, called as the web site calls them: on rows read through a new
    /// CDatabaseLantania.
    /// </summary>
    public class NortaTroDeviceTests
    {
        [Fact]
        public void LinkIsDescribedFromItsDeviceGroupAndIcon()
        {
            // w is used only for writing; the reads below go through db, a separate instance, so
            // nothing it computes is carried over from the writes.
            CDatabaseLantania w = new CDatabaseLantania();
            User owner = Rows.User(w), viewer = Rows.User(w);
            // TypeId 2 is the personal tracker type, so this link is expected to report IsCar
            // false and the personal tracker's type name.
            Device d = Rows.Add(w.Device, x => { x.Name = "P-1"; x.OwnerId = owner.id; x.TypeId = 2; x.DataReg = new DateTime(2011, 5, 1); });
            // No TypeId is set here, yet the assertions expect this device to count as a car; its
            // 2013 registration date is kept as it is.
            Device car = Rows.Add(w.Device, x => { x.Name = "C-1"; x.OwnerId = owner.id; x.DataReg = new DateTime(2013, 2, 1); });
            GroupDevice g = Rows.Add(w.GroupDevice, x => { x.Name = "Курьеры"; x.UserId = viewer.id; });
            // Pic1 is 2×2 and Pic2 is 3×3, so the width asserted later tells which picture the
            // link exposes as its icon.
            DeviceIcon icon = Rows.Add(w.DeviceIcon, x => { x.Name = Rows.Unique("I"); x.Pic1 = new Bitmap(2, 2); x.Pic2 = new Bitmap(3, 3); });
            // The viewer, not the owner, holds this link, so UserName and DeviceOwner on it must
            // resolve to two different users.
            Rows.Add(w.UserDevice, x => { x.UserId = viewer.id; x.DeviceId = d.id; x.GroupId = g.id; x.CarImageId = icon.id; });
            Rows.Link(w, viewer, car);
            // DeviceId -1 matches no device row; the last assertion checks that such a link can
            // still be described.
            UserDevice orphan = Rows.Add(w.UserDevice, x => { x.UserId = owner.id; x.DeviceId = -1; });

            CDatabaseLantania db = new CDatabaseLantania();
            UserDevice ud = db.UserDevice.GetObjectByExpr(x => x.DeviceId == d.id);
            Assert.Equal("Курьеры", ud.GroupName);
            Assert.Equal(viewer.username, ud.UserName);
            Assert.Equal(owner.username, ud.DeviceOwner);
            Assert.Equal("Персональный трекер", ud.DeviceTypeName);
            Assert.False(ud.IsCar);
            // A width of 3 shows that DeviceIcon returns Pic2, not Pic1.
            Assert.Equal(3, ud.DeviceIcon.Width);
            // Registered before 2012 counts as no registration date.
            Assert.Null(ud.DataRegNull);
            UserDevice carLink = db.UserDevice.GetObjectByExpr(x => x.DeviceId == car.id);
            Assert.True(carLink.IsCar);
            // The car's link was made with group id 0, and it reports an empty group name, not
            // null.
            Assert.Equal("", carLink.GroupName);
            Assert.Equal(new DateTime(2013, 2, 1), carLink.DataRegNull);
            // A link whose device is missing is described as no car.
            Assert.False(db.UserDevice.GetObjectByExpr(x => x.UserId == owner.id && x.DeviceId == -1).IsCar);
        }

        [Fact]
        public void DeviceIsDescribed()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User owner = Rows.User(w);
            // Marka is empty, so the full name joins Name, Comment and GosNum with single spaces
            // and leaves no gap for it; NormaKc 4 and NormaZc 11 are month numbers.
            Device d = Rows.Add(w.Device, x => { x.Name = "T-9"; x.Comment = "Газель"; x.Marka = ""; x.GosNum = "А123ВС"; x.OwnerId = owner.id; x.Taxi = true; x.NormaKc = 4; x.NormaZc = 11; x.DataReg = new DateTime(2013, 2, 1); });
            // TypeId 17 is expected to mark a battery device; its registration on the first day of
            // 2012 still reads as no date, since DataRegNull is null for it.
            Device b = Rows.Add(w.Device, x => { x.Name = "B-1"; x.OwnerId = owner.id; x.TypeId = 17; x.DataReg = new DateTime(2012, 1, 1); });

            CDatabaseLantania db = new CDatabaseLantania();
            Device device = db.Device.GetById(d.id);
            Assert.Equal("Да", device.IsTaxi());
            Assert.True(device.IsCar);
            Assert.False(device.IsBattery);
            Assert.Equal(owner.id, device.UserId);
            Assert.Equal(owner.username, device.UserName);
            Assert.Equal("Автомобильный трекер", device.DeviceTypeName);
            Assert.Equal("T-9 Газель А123ВС", device.FullDeviceName);
            // Month numbers 4 and 11 come back as the Russian names of April and November.
            Assert.Equal("Апрель", device.MonthNormaK);
            Assert.Equal("Ноябрь", device.MonthNormaZ);
            Assert.Equal(new DateTime(2013, 2, 1), device.DataRegNull);
            Device battery = db.Device.GetById(b.id);
            Assert.Equal("Нет", battery.IsTaxi());
            Assert.True(battery.IsBattery);
            // A device with no norm month shows a non-breaking space, so the web cell is never
            // empty.
            Assert.Equal("&nbsp;", battery.MonthNormaK);
            Assert.Null(battery.DataRegNull);
        }

        [Fact]
        public void LastPointIsTheNewestFixAfterJune2014()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            Device d = Rows.Device(w, u), old = Rows.Device(w, u);
            DateTime now = DateTime.UtcNow;
            // Every fix has the same coordinates and differs only in Dat1, so the choice of the
            // last point rests on time alone.
            Func<Device, DateTime, Trak> fix = (dev, at) => Rows.Add(w.Trak, t => { t.DeviceId = dev.id; t.lat = 55.75m; t.lng = 37.62m; t.Dat1 = at; });
            fix(d, now.AddMinutes(-15));
            Trak newest = fix(d, now.AddMinutes(-5));
            // This May 2014 fix is older than the cut-off in the test's name, so it never becomes
            // the last point, even for d.
            fix(d, new DateTime(2014, 5, 1));
            fix(old, new DateTime(2014, 5, 1));

            CDatabaseLantania db = new CDatabaseLantania();
            // Of the fixes from 15 and 5 minutes ago, the later one wins.
            Assert.Equal(newest.id, db.Device.GetById(d.id).GetLastPoint().id);
            // old has only a fix from before June 2014, so it has no last point at all.
            Assert.Null(db.Device.GetById(old.id).GetLastPoint());
        }

        [Fact]
        public void OdometerEngineHoursAndRegistrationComeFromDeviceMileage()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            Device d = Rows.Device(w, u), none = Rows.Device(w, u);
            // A DeviceMileage row supplies the odometer, the engine hours and the registration
            // date; the second device gets no such row, to show the defaults.
            Rows.Add(w.DeviceMileage, m => { m.DeviceId = d.id; m.Mileage = 123456; m.Motoage = 7200; m.RegDate = new DateTime(2013, 3, 4); });

            CDatabaseLantania db = new CDatabaseLantania();
            Device device = db.Device.GetById(d.id);
            Assert.Equal(123456, device.TotalMileage);
            Assert.Equal(7200, device.TotalMotoage);
            Assert.Equal(new DateTime(2013, 3, 4), device.DateReg);
            Device without = db.Device.GetById(none.id);
            Assert.Equal(0, without.TotalMileage);
            Assert.Equal(0, without.TotalMotoage);
            // Without a mileage row, both totals are zero and the registration date falls back to
            // 1 January 2012.
            Assert.Equal(new DateTime(2012, 1, 1), without.DateReg);
        }

        [Fact]
        public void FuelPerDayUsesTheSummerNormBetweenItsDatesAndTheWinterNormOtherwise()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            // UseNormaZ switches on the seasonal rule: NormaKm 12 applies from 1 April (NormaKc 4,
            // NormaKd 1) until 1 November (NormaZc 11, NormaZd 1), and NormaZm 14 applies outside
            // that span.
            Device seasonal = Rows.Add(w.Device, x => { x.Name = "S"; x.OwnerId = u.id; x.UseNormaZ = true; x.NormaKm = 12; x.NormaZm = 14; x.NormaKc = 4; x.NormaKd = 1; x.NormaZc = 11; x.NormaZd = 1; });
            // Without UseNormaZ only NormaKm counts, whatever the season.
            Device flat = Rows.Add(w.Device, x => { x.Name = "F"; x.OwnerId = u.id; x.NormaKm = 10; });
            Device none = Rows.Device(w, u);
            DateTime summer = new DateTime(2020, 6, 15), winter = new DateTime(2020, 1, 15);
            // Each device gets one day in June and one in January, all with mileage 150000, so
            // only the chosen norm changes the rate.
            foreach (Device dev in new[] { seasonal, flat, none })
                foreach (DateTime day in new[] { summer, winter })
                    Rows.Add(w.DeviceMileageDay, m => { m.DeviceId = dev.id; m.DateDay = day; m.Mileage = 150000; });

            CDatabaseLantania db = new CDatabaseLantania();
            Func<Device, DateTime, decimal> fuel = (dev, day) => db.DeviceMileageDay.GetObjectByExpr(m => m.DeviceId == dev.id && m.DateDay == day).FuelRate;
            // The expected values match mileage × norm / 100000: 150000 × 12 / 100000 = 18 in
            // June, 150000 × 14 / 100000 = 21 in January, and 150000 × 10 / 100000 = 15 for the
            // flat device in January.
            Assert.Equal(18m, fuel(seasonal, summer));
            Assert.Equal(21m, fuel(seasonal, winter));
            Assert.Equal(15m, fuel(flat, winter));
            // A device with no norm set yields zero fuel.
            Assert.Equal(0m, fuel(none, summer));

            // A day's row is updated for its own device only.
            DeviceMileageDay day1 = db.DeviceMileageDay.GetObjectByExpr(m => m.DeviceId == seasonal.id && m.DateDay == summer);
            day1.Mileage = 160000;
            // Save2 here must update the existing row for this device and day; the flat device's
            // row for the same date keeps 150000.
            day1.Save2();
            CDatabaseLantania check = new CDatabaseLantania();
            Assert.Equal(160000, check.DeviceMileageDay.GetObjectByExpr(m => m.DeviceId == seasonal.id && m.DateDay == summer).Mileage);
            Assert.Equal(150000, check.DeviceMileageDay.GetObjectByExpr(m => m.DeviceId == flat.id && m.DateDay == summer).Mileage);
        }

        [Fact]
        public void RnicStatusIsReadAndSaved()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            Device d = Rows.Device(w, Rows.User(w));

            // A new device has no RnicStatus row, so IsRnci reads false.
            Device device = new CDatabaseLantania().Device.GetById(d.id);
            Assert.False(device.IsRnci);
            // Saving with the flag off and no id reports success but writes no row, as the next
            // assertion checks.
            Assert.True(device.RnicStatusSave());
            Assert.Null(new CDatabaseLantania().RnicStatus.GetObjectByExpr(s => s.DeviceId == d.id));
            device.IsRnci = true;
            device.RnicId = "RN-77";
            // Setting both the flag and an id creates the status row.
            Assert.True(device.RnicStatusSave());
            // Changing only the id keeps the stored flag, changing only the flag keeps the stored id.
            Device idOnly = new CDatabaseLantania().Device.GetById(d.id);
            idOnly.RnicId = "RN-78";
            // The stored flag has to survive an update that changes only RnicId.
            idOnly.RnicStatusSave();

            Device read = new CDatabaseLantania().Device.GetById(d.id);
            Assert.True(read.IsRnci);
            Assert.Equal("RN-78", read.RnicId);
            Device flagOnly = new CDatabaseLantania().Device.GetById(d.id);
            flagOnly.IsRnci = false;
            flagOnly.RnicStatusSave();
            RnicStatus status = new CDatabaseLantania().RnicStatus.GetObjectByExpr(s => s.DeviceId == d.id);
            // Turning the flag off stores RtrStatus 0, while the id saved earlier stays.
            Assert.Equal(0, status.RtrStatus);
            Assert.Equal("RN-78", status.RnicId);
        }

        [Fact]
        public void DeviceIsOnPaidServiceWithACarOrPersonTariff()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            Device car = Rows.Device(w, u), other = Rows.Device(w, u);
            // Profit id 1 counts as a paid car or person tariff; profit id 5 does not, and id 12,
            // added later, does.
            Rows.Add(w.BillUserProfit, p => { p.DeviceId = car.id; p.ProfitId = 1; });
            Rows.Add(w.BillUserProfit, p => { p.DeviceId = other.id; p.ProfitId = 5; });

            CDatabaseLantania db = new CDatabaseLantania();
            Assert.True(db.Device.GetById(car.id).IsBilling);
            Device device = db.Device.GetById(other.id);
            Assert.False(device.IsBilling);
            Rows.Add(w.BillUserProfit, p => { p.DeviceId = other.id; p.ProfitId = 12; });
            // IsBilling is kept on the object after its first read, so the new profit row is not
            // seen yet.
            Assert.False(device.IsBilling);
            // ResetIsBilling drops the kept value, so the next read queries the profit rows again
            // and finds id 12.
            device.ResetIsBilling();
            Assert.True(device.IsBilling);
        }

        [Fact]
        public void WaybillsAreOnlyCreatedWhenSavedAndKeptPerDevice()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            // Type 2 is the personal tracker and type 1 the car tracker; hidden is a car whose
            // link has Hidden set.
            Device person = Rows.Device(w, u, 2), car = Rows.Device(w, u, 1), hidden = Rows.Device(w, u, 1);
            Rows.Link(w, u, person);
            Rows.Link(w, u, car);
            Rows.Link(w, u, hidden, 0, true);
            DateTime day = new DateTime(2020, 3, 2);
            // Each call builds a new context and asks for the list at 09:00 on the day, so every
            // list reflects only what was saved before it.
            Func<List<DeviceWay>> ways = () => new CDatabaseLantania().User.GetById(u.id).GetDeviceWayList(day.AddHours(9));

            List<DeviceWay> first = ways();
            // Cars first; a hidden device has no waybill; viewing creates none.
            Assert.Equal(new[] { car.id, person.id }, first.Select(x => x.DeviceId));
            // Listing creates no waybills: every entry starts with a null Waybill.
            Assert.All(first, x => Assert.Null(x.Waybill));
            first[0].GeoList = "1,3";
            // Saving an entry is what creates its waybill; Save returns true when it succeeds.
            Assert.True(first[0].Save());
            first[1].GeoList = "2";
            first[1].Save();
            List<DeviceWay> second = ways();
            Assert.Equal(new[] { "1,3", "2" }, second.Select(x => x.GeoList));
            // This second save of the car's entry must update its existing waybill, not add
            // another.
            second[0].GeoList = "1,3,4";
            second[0].Save();
            Assert.Equal(new[] { "1,3,4", "2" }, ways().Select(x => x.GeoList));
            // Two devices with saved entries give exactly two waybills, which shows that saving
            // again kept one per device.
            Assert.Equal(2, new CDatabaseLantania().User.GetById(u.id).Waybills.Count);
        }

        [Fact]
        public void GeozoneBoundsAreIndentMetresAroundItsPoint()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            // An empty Description comes back as a single space; Indent 1000 is the half-width of
            // the box in metres around 60° N, 30° E.
            GeoObject g = Rows.Add(w.GeoObject, o => { o.UserId = u.id; o.Name = "Склад"; o.Description = ""; o.Lat = 60; o.Lng = 30; o.Indent = 1000; });

            GeoObject zone = new CDatabaseLantania().GeoObject.GetById(g.id);
            Assert.Equal(" ", zone.Description);
            // 1000 m moves the latitude by about 0.008999 degrees each way.
            Assert.Equal(60.008999m, Math.Round(zone.North, 6));
            Assert.Equal(59.991001m, Math.Round(zone.South, 6));
            // A degree of longitude at 60° is half as long, so the box is twice as wide.
            Assert.Equal(30.017999m, Math.Round(zone.East, 6));
            Assert.Equal(29.982001m, Math.Round(zone.West, 6));
        }

        [Fact]
        public void GroupCountsItsDevicesAndTheVisibleOnes()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            GroupDevice g = Rows.Add(w.GroupDevice, x => { x.Name = "Грузовые"; x.UserId = u.id; });
            // Three devices join the group; the third link has Hidden set, so it counts in
            // DevicesCount but not in NotHiddenCount.
            Rows.Link(w, u, Rows.Device(w, u), g.id);
            Rows.Link(w, u, Rows.Device(w, u), g.id);
            Rows.Link(w, u, Rows.Device(w, u), g.id, true);

            GroupDevice group = new CDatabaseLantania().GroupDevice.GetById(g.id);
            Assert.Equal(3, group.DevicesCount);
            Assert.Equal(2, group.NotHiddenCount);
        }

        [Fact]
        public void CompetitorRatingIconIsNamedInHalfStars()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            // Ratings run from 0 to 10 in half-star steps, and the icon is named after the rating
            // divided by 2: 7 gives 3.5 stars, written "Rating35", 2 gives "Rating1" and 10 gives
            // "Rating5"; 11 is out of range and yields an empty name.
            Dictionary<int, string> icons = new Dictionary<int, string> { { 0, "Rating0" }, { 2, "Rating1" }, { 7, "Rating35" }, { 10, "Rating5" }, { 11, "" } };
            // One rival is written for each rating, and its id is kept by rating so that each
            // expectation finds its own row.
            Dictionary<int, int> ids = icons.Keys.ToDictionary(r => r, r => Rows.Add(w.Rival, x => { x.Name = Rows.Unique("R"); x.Rating = r; }).id);

            CDatabaseLantania db = new CDatabaseLantania();
            foreach (KeyValuePair<int, string> icon in icons)
                Assert.Equal(icon.Value, db.Rival.GetById(ids[icon.Key]).RatingIconName);
        }
    }
}
