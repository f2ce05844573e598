/*
 * Tests NortaTro billing against a database. It covers the monthly ledger rows that BillUserItog
 * builds from payments and write-offs, how payments are matched to whole write-offs, how tariff
 * rates are looked up by date, and the labels derived on billing rows. Each test adds its setup
 * rows through one CDatabaseLantania instance, runs the code under test on another, and reads
 * results back through new instances. Ledger and Links reduce the stored rows to strings and
 * payment ids, so one Assert.Equal checks a whole ledger or a whole matching.
 */
using System;
using System.Linq;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Billing jobs of NortaTro: the monthly ledger, matching write-offs to payments, tariff rates
    /// and the labels of billing rows.
    /// </summary>
    public class NortaTroBillingTests
    {
        /// <summary>
        /// Adds a tariff. With season set, its write-offs land in the season column of the ledger
        /// rather than the one-off column, as the first test shows.
        /// </summary>
        static BillProfit Profit(CDatabaseLantania w, bool season, string name = "Тариф")
        {
            return Rows.Add(w.BillProfit, p => { p.Name = name; p.Season = season; });
        }

        /// <summary>
        /// A null from or to leaves that end of the period open. A profitId of 0 gives a rate tied
        /// to no tariff, which the rate test uses as an agreed rate.
        /// </summary>
        static BillProfitRate Rate(CDatabaseLantania w, int profitId, DateTime? from, DateTime? to, decimal rate)
        {
            return Rows.Add(w.BillProfitRate, r => { r.ProfitId = profitId; r.Dat1 = from; r.Dat2 = to; r.Rate = rate; });
        }

        /// <summary>
        /// The user goes into ProfitUserId. A write-off made this way has no profile or contract,
        /// so the last test shows its UserId resolving to that user.
        /// </summary>
        static BillUserWriteOff WriteOff(CDatabaseLantania w, User u, BillProfit profit, DateTime date, decimal sum)
        {
            return Rows.Add(w.BillUserWriteOff, o => { o.ProfitUserId = u.id; o.ProfitId = profit.id; o.Date = date; o.Sum = sum; });
        }

        static BillUserPayments Payment(CDatabaseLantania w, User u, DateTime date, decimal sum)
        {
            return Rows.Add(w.BillUserPayments, p => { p.UserId = u.id; p.Date = date; p.Sum = sum; });
        }

        /// <summary>
        /// The user's months as "month begin payments one-off season end plan".
        /// </summary>
        static string[] Ledger(User u)
        {
            // Rows come back ordered by Month, and every amount prints as a whole number, so a
            // fractional sum would appear rounded.
            return new CDatabaseLantania().BillUserItog.GetObjectListByExpr(i => i.UserId == u.id, "Month")
                .Select(i => string.Format("{0:yyyy-MM} {1:0} {2:0} {3:0} {4:0} {5:0} {6:0}", i.Month, i.SumBegin, i.SumPayment, i.SumWritedOff, i.SumSeasonOff, i.SumEnd, i.SumPlan))
                .ToArray();
        }

        static int[] Links(params BillUserWriteOff[] writeOffs)
        {
            CDatabaseLantania db = new CDatabaseLantania();
            // Each write-off is read again by id so that the PaymentId written by the matching is
            // seen. A value of 0 means unmatched.
            return writeOffs.Select(o => db.BillUserWriteOff.GetById(o.id).PaymentId).ToArray();
        }

        [Fact]
        public void UpdateSumOpensAMonthWithThePreviousClosingAndCarriesChangesForward()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            BillProfit season = Profit(w, true), oneoff = Profit(w, false);
            // The season rate is 300 through 31 March 2020 and 400 from 1 April onward. These
            // rates feed the plan column.
            Rate(w, season.id, null, new DateTime(2020, 3, 31), 300);
            Rate(w, season.id, new DateTime(2020, 4, 1), null, 400);
            Rows.Add(w.BillUserContract, c => { c.UserId = u.id; c.ProfitId = season.id; });

            CDatabaseLantania db = new CDatabaseLantania();
            // A 1000 payment in March, passed by user and date without a payment row. Each of the
            // three write-offs below goes to UpdateSum right after it is added.
            BillUserItog.UpdateSum(db, u.id, new DateTime(2020, 3, 10), 1000, 0, 0);
            BillUserItog.UpdateSum(db, WriteOff(w, u, oneoff, new DateTime(2020, 3, 12), 200));
            BillUserItog.UpdateSum(db, WriteOff(w, u, season, new DateTime(2020, 4, 1), 400));
            // Trace: March is 0+1000-200=800. April opens at 800, season 400 leaves 400, and the
            // plan is 400 from the April rate. May opens at 400, season 350 leaves 50, and the
            // plan is again 400.
            BillUserItog.UpdateSum(db, WriteOff(w, u, season, new DateTime(2020, 5, 1), 350));
            // A first month gets no plan; a later one opens with the previous closing balance.
            Assert.Equal(new[] { "2020-03 0 1000 200 0 800 0", "2020-04 800 0 0 400 400 400", "2020-05 400 0 0 350 50 400" }, Ledger(u));

            // Each later month opens with the closing balance of the month just before it.
            BillUserItog.UpdateSum(db, u.id, new DateTime(2020, 3, 20), 100, 0, 0);
            // The extra 100 in March lifts March's end to 900, and the change flows forward: April
            // ends 900-400=500 and May ends 500-350=150.
            Assert.Equal(new[] { "2020-03 0 1100 200 0 900 0", "2020-04 900 0 0 400 500 400", "2020-05 500 0 0 350 150 400" }, Ledger(u));

            // Recomputing the plan from the contract fills March with 300, the rate in force
            // through 31 March. April and May keep 400.
            BillUserItog.UpdateSumPlan(db, db.BillUserContract.GetObjectByExpr(c => c.UserId == u.id));
            Assert.Equal(new[] { "2020-03 0 1100 200 0 900 300", "2020-04 900 0 0 400 500 400", "2020-05 500 0 0 350 150 400" }, Ledger(u));
        }

        [Fact]
        public void RecalcSumRebuildsMonthsFromPaymentsAndWriteOffs()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            BillProfit season = Profit(w, true), oneoff = Profit(w, false);
            // m0, m1 and m2 are three consecutive months, ending with the one DateMonth gives for
            // today.
            DateTime m0 = BillUserItog.DateMonth(DateTime.Today).AddMonths(-2), m1 = m0.AddMonths(1), m2 = m1.AddMonths(1);
            Payment(w, u, m0.AddDays(14), 1000);
            Payment(w, u, m1.AddDays(19), 500);
            WriteOff(w, u, oneoff, m0.AddDays(19), 300);
            WriteOff(w, u, season, m1.AddHours(10), 200);
            WriteOff(w, u, oneoff, m1.AddDays(24), 100);
            // The stored months m1 and m2 start with wrong sums, so the asserts reveal which
            // months each recalculation rewrites.
            Rows.Add(w.BillUserItog, i => { i.UserId = u.id; i.Month = m1; i.SumBegin = 5; i.SumPayment = 7; i.SumEnd = 12; });
            Rows.Add(w.BillUserItog, i => { i.UserId = u.id; i.Month = m2; i.SumBegin = 5; i.SumEnd = 5; });
            string first = m0.ToString("yyyy-MM") + " 0 1000 300 0 700 0", second = m1.ToString("yyyy-MM") + " 700 500 100 200 900 0";

            // An end date in the second month rebuilds that month with all its movements.
            BillUserItog.RecalcSum(new CDatabaseLantania(), u.id, m0.AddDays(3), m1.AddDays(9));
            // The end date m1+9 falls before the m1 payment (day 19) and the one-off (day 24), yet
            // both count. m1 opens at 700, takes 500, loses 100 one-off and 200 season, and ends
            // at 900. m2 lies past the range and keeps 5.
            Assert.Equal(new[] { first, second, m2.ToString("yyyy-MM") + " 5 0 0 0 5 0" }, Ledger(u));

            BillUserItog.RecalcSum(new CDatabaseLantania(), u.id, null, null);
            // With no range every month is rebuilt, so m2 now opens with m1's closing 900.
            Assert.Equal(new[] { first, second, m2.ToString("yyyy-MM") + " 900 0 0 0 900 0" }, Ledger(u));

            // A user without payments or write-offs loses its months.
            User idle = Rows.User(w);
            Rows.Add(w.BillUserItog, i => { i.UserId = idle.id; i.Month = m0; i.SumEnd = 5; });
            BillUserItog.RecalcSum(new CDatabaseLantania(), idle.id, null, null);
            Assert.Empty(Ledger(idle));
        }

        [Fact]
        public void PaymentsMatchWholeWriteOffsAndRefundsReleaseThem()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            BillProfit oneoff = Profit(w, false);
            // The dates set the matching order: 30, then 80, then 50.
            BillUserWriteOff wo30 = WriteOff(w, u, oneoff, new DateTime(2020, 1, 10), 30);
            BillUserWriteOff wo80 = WriteOff(w, u, oneoff, new DateTime(2020, 1, 11), 80);
            BillUserWriteOff wo50 = WriteOff(w, u, oneoff, new DateTime(2020, 1, 12), 50);
            BillUserPayments p1 = Payment(w, u, new DateTime(2020, 1, 15), 100);

            CDatabaseLantania db = new CDatabaseLantania();
            // 100 covers 30 and 50 whole; 80 does not fit after 30.
            BillUserItog.UpdateSum(db, db.BillUserPayments.GetById(p1.id));
            // Trace: 30 leaves 70, 80 does not fit and is skipped, and 50 leaves 20.
            Assert.Equal(new[] { p1.id, 0, p1.id }, Links(wo30, wo80, wo50));
            // A refund releases the newest write-offs that fit in it.
            BillUserItog.UpdateSum(db, db.BillUserPayments.GetById(p1.id), -50);
            // The -50 refund frees wo50, whose 50 fits exactly. The older wo30 stays linked.
            Assert.Equal(new[] { p1.id, 0, 0 }, Links(wo30, wo80, wo50));
            // A released write-off is matched again by the next payment.
            BillUserPayments p2 = Payment(w, u, new DateTime(2020, 1, 20), 130);
            BillUserItog.UpdateSum(db, db.BillUserPayments.GetById(p2.id));
            // p2's 130 equals 80 plus 50, so both free write-offs match it.
            Assert.Equal(new[] { p1.id, p2.id, p2.id }, Links(wo30, wo80, wo50));
            // Only payments went through UpdateSum here, giving 100-50+130=180. Write-offs added
            // directly do not reach the ledger.
            Assert.Equal(new[] { "2020-01 0 180 0 0 180 0" }, Ledger(u));

            // Recalculation matches from scratch: payments by date, write-offs by date then sum.
            BillUserItog.RecalcPayment(new CDatabaseLantania(), u.id);
            // p1 again covers 30 and 50 (80 of its 100) while skipping 80, and p2 then takes the
            // 80.
            Assert.Equal(new[] { p1.id, p2.id, p1.id }, Links(wo30, wo80, wo50));
        }

        [Fact]
        public void RateIsTheOneWhosePeriodHoldsTheDate()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            BillProfit p = Profit(w, true);
            Rate(w, p.id, new DateTime(2020, 1, 1), new DateTime(2020, 6, 30), 100);
            Rate(w, p.id, new DateTime(2020, 7, 1), null, 150);
            Rate(w, p.id, new DateTime(2020, 9, 1), null, 200);
            // With ProfitId 0 this rate belongs to no tariff, so it does not enter the tariff's
            // lookups below.
            BillProfitRate agreed = Rate(w, 0, null, null, 999);
            BillUserContract c = Rows.Add(w.BillUserContract, x => { x.UserId = u.id; x.ProfitId = p.id; x.ProfitRateId = agreed.id; });
            Device d = Rows.Device(w, u);
            BillUserProfit plain = Rows.Add(w.BillUserProfit, x => { x.DeviceId = d.id; x.ProfitId = p.id; });
            BillUserProfit fixedRate = Rows.Add(w.BillUserProfit, x => { x.DeviceId = d.id; x.ProfitId = p.id; x.ProfitRateId = agreed.id; });

            CDatabaseLantania db = new CDatabaseLantania();
            BillProfit profit = db.BillProfit.GetById(p.id);
            // Before the first period no rate applies, and 0 comes back.
            Assert.Equal(0m, profit.GetRateByDate(new DateTime(2019, 12, 31)));
            // A period's last day counts whole.
            Assert.Equal(100m, profit.GetRateByDate(new DateTime(2020, 6, 30, 15, 0, 0)));
            Assert.Equal(150m, profit.GetRateByDate(new DateTime(2020, 8, 1)));
            // Where periods overlap, the one that started last applies.
            Assert.Equal(200m, profit.GetRateByDate(new DateTime(2020, 10, 1)));
            // CurrentRate is 200 here, the rate of the open-ended period that started last.
            Assert.Equal(200m, profit.CurrentRate);
            // A contract prices a date by its tariff, but its Rate prefers the agreed rate.
            BillUserContract contract = db.BillUserContract.GetById(c.id);
            // The agreed rate on the contract is ignored by the date lookup, which falls in the
            // 100 period.
            Assert.Equal(100m, contract.GetRateByDate(new DateTime(2020, 3, 1)));
            Assert.Equal(999m, contract.Rate);
            // A device profile prices a date at its agreed rate, else at its tariff's rate on that date.
            Assert.Equal(100m, db.BillUserProfit.GetById(plain.id).GetRateByDate(new DateTime(2020, 3, 1)));
            Assert.Equal(999m, db.BillUserProfit.GetById(fixedRate.id).GetRateByDate(new DateTime(2020, 3, 1)));
        }

        [Fact]
        public void BillingRowsAreLabelledWithCustomerDeviceAndTariff()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User owner = Rows.User(w), client = Rows.User(w), payer = Rows.User(w);
            Device d = Rows.Add(w.Device, x => { x.Name = "T-5"; x.GosNum = "О001ОО"; x.OwnerId = owner.id; });
            BillProfit car = Profit(w, true, "Автомобиль"), extra = Profit(w, false, "Разовая услуга");
            BillUserProfit bup = Rows.Add(w.BillUserProfit, x => { x.DeviceId = d.id; x.ProfitId = car.id; });
            BillUserContract c = Rows.Add(w.BillUserContract, x => { x.UserId = client.id; x.ProfitId = extra.id; });
            // This write-off names only a profile, so customer, device and tariff are reached
            // through the profile's device and tariff.
            BillUserWriteOff byProfile = Rows.Add(w.BillUserWriteOff, o => { o.UserProfitId = bup.id; o.ProfitUserId = payer.id; o.Sum = 1; });
            BillUserWriteOff byContract = Rows.Add(w.BillUserWriteOff, o => { o.UserContractId = c.id; o.ProfitUserId = payer.id; o.Sum = 1; });
            BillUserWriteOff direct = WriteOff(w, payer, extra, DateTime.Today, 1);
            UserInvoiceItem item = Rows.Add(w.UserInvoiceItem, i => i.ProfitId = car.id);

            CDatabaseLantania db = new CDatabaseLantania();
            BillUserWriteOff a = db.BillUserWriteOff.GetById(byProfile.id);
            // The device owner, not the ProfitUserId payer, is reported as the customer.
            Assert.Equal(owner.id, a.UserId);
            Assert.Equal(owner.username, a.UserName);
            // The device Name and GosNum joined with one space.
            Assert.Equal("T-5 О001ОО", a.DeviceFullName);
            Assert.Equal("Автомобиль", a.ProfitName);
            Assert.True(a.ProfitSeason);
            // BillProfitId comes from the profile's tariff, because the write-off row itself has
            // no ProfitId set.
            Assert.Equal(car.id, a.BillProfitId);
            BillUserWriteOff b = db.BillUserWriteOff.GetById(byContract.id);
            Assert.Equal(client.username, b.UserName);
            // A contract has no device, so DeviceName is an empty string rather than null.
            Assert.Equal("", b.DeviceName);
            Assert.Equal("Разовая услуга", b.ProfitName);
            BillUserWriteOff e = db.BillUserWriteOff.GetById(direct.id);
            // With neither profile nor contract, the customer falls back to ProfitUserId.
            Assert.Equal(payer.id, e.UserId);
            Assert.False(e.ProfitSeason);
            BillUserProfit profile = db.BillUserProfit.GetById(bup.id);
            // A profile's owner is the owner of its device.
            Assert.Equal(owner.id, profile.OwnerId);
            Assert.Equal(owner.username, profile.UserName);
            // An invoice item takes its label from the tariff it points to.
            Assert.Equal("Автомобиль", db.UserInvoiceItem.GetById(item.id).BillProfitName);
        }
    }
}
