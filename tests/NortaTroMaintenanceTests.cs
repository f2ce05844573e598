/*
 * Checks a device's maintenance plans as the web pages read them: a plan row of type 1 (mileage),
 * 2 (engine hours) or 3 (days), with numbered steps in the matching step table. The helpers below
 * write plans and steps, and fresh contexts read them back, so the tests see the stored open and
 * done state, passage dates, web labels, spans in display units and the counters on the device
 * link. One test also reads and saves a plan through CWebLantania, alongside the BridgeFixture
 * class fixture.
 */
using System;
using System.Linq;
using GrymPluginsLantania;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Maintenance plans of NortaTro: their steps, state, web labels and spans, as the site reads
    /// them for a user's devices.
    /// </summary>
    public class NortaTroMaintenanceTests : IClassFixture<BridgeFixture>
    {
        /// <summary>
        /// Creates a plan for the link's user and device with the given type; set fills the
        /// type-specific fields before Save2 writes the row.
        /// </summary>
        static Mainteance Plan(CDatabaseLantania w, UserDevice link, int typeId, Action<Mainteance> set)
        {
            return Rows.Add(w.Mainteance, m => { m.UserId = link.UserId; m.DeviceId = link.DeviceId; m.TypeId = typeId; m.Name = "ТО"; set(m); });
        }

        /// <summary>
        /// Adds a mileage step at position nom; passage is the date the step falls due, or null for
        /// none.
        /// </summary>
        static MainteanceMileage Step(CDatabaseLantania w, Mainteance plan, int nom, bool done, int span, DateTime? passage)
        {
            return Rows.Add(w.MainteanceMileage, s => { s.MainteanceId = plan.id; s.OrderNom = nom; s.IsDone = done; s.SpanMileage = span; s.PassageDate = passage; });
        }

        /// <summary>
        /// Creates a user, one device owned by that user and the link between them.
        /// </summary>
        static UserDevice Car(CDatabaseLantania w)
        {
            User u = Rows.User(w);
            return Rows.Link(w, u, Rows.Device(w, u));
        }

        [Fact]
        public void MileagePlanShowsItsOpenStepLabelsAndSpans()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            UserDevice link = Car(w);
            // SpanCommon shows SpanMileage 15000 as "15", so spans appear in thousands.
            Mainteance m = Plan(w, link, 1, x => x.SpanMileage = 15000);
            MainteanceMileage done = Step(w, m, 1, true, 15000, null);
            // The open step has the higher order number, so it is the last item and supplies the
            // plan's passage date; its span of 10500 shows as "10".
            MainteanceMileage open = Step(w, m, 2, false, 10500, new DateTime(2020, 5, 1));

            CDatabaseLantania db = new CDatabaseLantania();
            Mainteance plan = db.Mainteance.GetById(m.id);
            Assert.Equal(new DateTime(2020, 5, 1), plan.PassageDate);
            // One step is done but another is still open, and IsAnyDone is expected to be false
            // here.
            Assert.False(plan.IsAnyDone);
            Assert.False(plan.IsEmpty);
            Assert.Equal(2, plan.ItemsCount);
            Assert.Equal(open.id, plan.LastItemId);
            Assert.Equal(done.id, plan.GetMainteanceMileageByOrderNom(1).id);
            Assert.Equal("Mlg", plan.WebPrefix);
            Assert.Equal("км", plan.MeasureTitle);
            Assert.Equal("Ожидаемый пробег (км)", plan.WebColTitle1);
            Assert.Equal("Выполнено при пробеге (км)", plan.WebColTitle2);
            Assert.Equal("15", plan.SpanCommon);
            Assert.Equal("10", plan.SpanLastMainteance);
            Assert.Equal(" unchecked ", plan.IsDoneCheckboxState);
            Assert.Equal("", plan.TuneRowDoneClass);

            UserDevice ud = plan.UserDevice;
            Assert.True(ud.IsActivesMainteances);
            Assert.True(ud.IsPassagesMainteances);
            Assert.Equal(1, ud.PassagesMainteancesCount);
            Assert.Equal(1, ud.ActiveMainteancesCount);
            User user = db.User.GetById(link.UserId);
            Assert.Equal(new[] { m.id }, user.GetMainteanceList().Select(x => x.id));
            Assert.Equal(1, user.IsPassagesMainteances);

            // A plan moved to another pattern and saved through the bridge is found by its id.
            Mainteance remote = new CWebLantania().Mainteance.GetById(m.id);
            remote.PatternId = 3;
            remote.Save2();
            Assert.Equal(3, new CDatabaseLantania().Mainteance.GetById(m.id).PatternId);
        }

        [Fact]
        public void DoingTheLastStepEndsThePassageAndTheActiveState()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            UserDevice link = Car(w);
            Mainteance m = Plan(w, link, 1, x => { });
            Step(w, m, 1, false, 20000, new DateTime(2020, 6, 1));

            Mainteance plan = new CDatabaseLantania().Mainteance.GetById(m.id);
            MainteanceMileage step = plan.Mileages.Single();
            step.IsDone = true;
            // DoneMileageKm takes kilometres as text: 19870 km is stored as 19870000 in
            // DoneMileage.
            step.DoneMileageKm = "19870";
            step.Save2();

            CDatabaseLantania db = new CDatabaseLantania();
            Mainteance after = db.Mainteance.GetById(m.id);
            // With no open step left, there is no passage date and SpanLastMainteance is empty.
            Assert.Null(after.PassageDate);
            Assert.True(after.IsAnyDone);
            Assert.Equal("", after.SpanLastMainteance);
            Assert.Equal(19870000, after.Mileages.Single().DoneMileage);
            UserDevice ud = after.UserDevice;
            Assert.False(ud.IsActivesMainteances);
            Assert.False(ud.IsPassagesMainteances);
            Assert.Equal(0, ud.ActiveMainteancesCount);

            // Marking the plan itself done changes its web state: a row class carrying the device
            // id, and a checked checkbox.
            after.IsDone = true;
            after.Save2();
            Mainteance closed = new CDatabaseLantania().Mainteance.GetById(m.id);
            Assert.Equal(" TuneRowDone" + link.DeviceId, closed.TuneRowDoneClass);
            Assert.Equal(" checked ", closed.IsDoneCheckboxState);
        }

        [Fact]
        public void EngineHourAndDatePlansUseTheirOwnStepsAndUnits()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            UserDevice link = Car(w);
            // Engine-hour spans of 7200 and 36000 show as "2" and "10", which is the value divided
            // by 3600.
            Mainteance hours = Plan(w, link, 2, x => x.SpanMotoage = 7200);
            Rows.Add(w.MainteanceMotoage, s => { s.MainteanceId = hours.id; s.OrderNom = 1; s.SpanMotoage = 36000; s.PassageDate = new DateTime(2020, 7, 1); });
            Mainteance dates = Plan(w, link, 3, x => x.SpanDays = 30);
            // Day spans show unchanged: 30 and 90.
            Rows.Add(w.MainteanceSeason, s => { s.MainteanceId = dates.id; s.OrderNom = 1; s.SpanDays = 90; });
            // This third plan gets no steps at all.
            Mainteance empty = Plan(w, link, 1, x => { });

            CDatabaseLantania db = new CDatabaseLantania();
            Mainteance h = db.Mainteance.GetById(hours.id), d = db.Mainteance.GetById(dates.id), e = db.Mainteance.GetById(empty.id);
            Assert.Equal(new[] { "Mtg", "м.час", "2", "10" }, new[] { h.WebPrefix, h.MeasureTitle, h.SpanCommon, h.SpanLastMainteance });
            Assert.Equal(new DateTime(2020, 7, 1), h.PassageDate);
            Assert.Equal(new[] { "Ssn", "дней", "30", "90" }, new[] { d.WebPrefix, d.MeasureTitle, d.SpanCommon, d.SpanLastMainteance });
            Assert.Null(d.PassageDate);
            // A plan without steps counts as empty and done.
            Assert.True(e.IsEmpty);
            Assert.True(e.IsAnyDone);
            UserDevice ud = h.UserDevice;
            // The hours and dates plans count as active and the empty one does not; only the hours
            // plan has a passage date.
            Assert.Equal(2, ud.ActiveMainteancesCount);
            Assert.Equal(1, ud.PassagesMainteancesCount);
        }
    }
}
