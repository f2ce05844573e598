/*
 * Checks user-level behaviour of NortaTro: the lists kept on a user, balance texts and login icon
 * colours from the monthly ledger, freezing, invoices, the logon journal, messages, change logging
 * and lookups by name. As in the device tests, rows are written through one CDatabaseLantania and
 * read back through new instances, so each expectation reflects stored data. Some reads also
 * write, as the report list does when it creates missing subscriptions, and further fresh
 * instances verify those writes.
 */
using System;
using System.Drawing;
using System.Linq;
using NortaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// User jobs of NortaTro, called as the web site calls them: on rows read through a new
    /// CDatabaseLantania.
    /// </summary>
    public class NortaTroUserTests
    {
        [Fact]
        public void UserListsHoldTheUsersOwnRows()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            // Both devices are owned by u and linked to u: d1 in group g and d2 in no group.
            Device d1 = Rows.Device(w, u), d2 = Rows.Device(w, u);
            GroupDevice g = Rows.Add(w.GroupDevice, x => { x.Name = "Легковые"; x.UserId = u.id; });
            Rows.Link(w, u, d1, g.id);
            Rows.Link(w, u, d2);
            Rows.Add(w.Session, s => { s.UserId = u.id; s.SessionId = Rows.Unique("s"); });
            Rows.Add(w.GeoObject, o => { o.UserId = u.id; o.Name = "Склад"; });
            Rows.Add(w.GeoObject, o => { o.UserId = u.id; o.Name = "Офис"; });
            // There is a waybill for d1 only, so the user's waybill list has a single entry.
            Rows.Add(w.Waybill, b => { b.UserId = u.id; b.DeviceId = d1.id; b.Date = new DateTime(2020, 3, 3); });
            Rows.Add(w.UserDetails, x => { x.UserId = u.id; x.NameFull = "ООО Тест"; });
            // A new report type to which u has no subscription, so the report list has one to add.
            ReportType type = Rows.Add(w.ReportType, t => t.Name = Rows.Unique("R"));

            CDatabaseLantania db = new CDatabaseLantania();
            User user = db.User.GetById(u.id);
            // The assertion does not rely on the order of the devices, so their ids are sorted
            // first.
            Assert.Equal(new[] { d1.id, d2.id }, user.Devices.Select(d => d.id).OrderBy(id => id));
            Assert.Equal(2, user.UserDevices.Count);
            Assert.Equal(g.id, user.GroupDevices.Single().id);
            Assert.Single(user.Sessions);
            // Geozones come back sorted by name, and "Офис" sorts before "Склад".
            Assert.Equal(new[] { "Офис", "Склад" }, user.GeoObjects.Select(o => o.Name));
            Assert.Equal(d1.id, user.Waybills.Single().DeviceId);
            Assert.Equal("ООО Тест", user.UserDetails.NameFull);
            // Each report type the user lacks gets an inactive subscription, saved with period 1.
            Assert.Equal(db.ReportType.GetAll().Count, user.Reports.Count);
            // The subscription is read through yet another context, which proves that reading
            // Reports stored it.
            UserReport report = new CDatabaseLantania().UserReport.GetObjectByExpr(r => r.UserId == u.id && r.ReportTypeId == type.id);
            Assert.False(report.Active);
            Assert.Equal(1, report.ReportPeriodId);
        }

        [Fact]
        public void BalanceTextAndAccountColourFollowThisMonthsLedger()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            // debtor and payer take part in billing; admin has category 1; plain is an ordinary
            // user outside billing.
            User debtor = Rows.Add(w.User, x => { x.username = Rows.Unique("t"); x.UserCategoryId = 2; x.IsBilling = true; });
            User payer = Rows.Add(w.User, x => { x.username = Rows.Unique("t"); x.UserCategoryId = 2; x.IsBilling = true; });
            User admin = Rows.Add(w.User, x => { x.username = Rows.Unique("t"); x.UserCategoryId = 1; });
            User plain = Rows.User(w);
            // DateMonth gives today's month key, which is used to find this month's ledger row.
            DateTime month = BillUserItog.DateMonth(DateTime.Today);
            // 100 at the start plus 50 paid gives BalanceBegin 150; SumEnd is -350, and
            // SumSeasonOff 500 is the month's charge for 2 cars; SumPlan 1200 is the planned
            // charge.
            Rows.Add(w.BillUserItog, i => { i.UserId = debtor.id; i.Month = month; i.SumBegin = 100; i.SumPayment = 50; i.SumSeasonOff = 500; i.SumEnd = -350; i.SumPlan = 1200; i.PlanCarsCount = 2; });
            // The payment row supplies the sum and date of the last payment shown in the texts.
            Rows.Add(w.BillUserPayments, p => { p.UserId = debtor.id; p.Date = new DateTime(2020, 5, 6); p.Sum = 50; });
            // Last month's ledger stands in when this month has none.
            Rows.Add(w.BillUserItog, i => { i.UserId = payer.id; i.Month = month.AddMonths(-1); i.SumEnd = 0; });

            CDatabaseLantania db = new CDatabaseLantania();
            User user = db.User.GetById(debtor.id);
            Assert.Equal(150, user.BalanceBegin);
            Assert.Equal(-350, user.BalanceEnd);
            // With true, the text gives the month, the car count, the charge of 500 and the debt
            // of 350 in red.
            Assert.Equal("За " + month.ToString("MMMM yyyy") + " года Вам начислено за обслуживание 2 трекеров 500 руб.</br></br>"
                + "<b>Ваша задолженость, на конец текущего месяца, составляет <font color='red'>350 руб.</font></b>", user.InfoBalance(true));
            Assert.Equal("- 350 руб.", user.InfoBalanceSum);
            Assert.Equal("<b><font color='red'>- 350 руб.</font></b>", user.InfoBalanceSumRtf);
            // The recommended payment covers the debt and the plan: 350 + 1200 = 1550.
            Assert.Equal("1550 руб.", user.InfoBalancePaymentSumRecommended);
            Assert.Equal("50 руб.", user.InfoBalancePaymentSum);
            Assert.Equal("06.05.2020", user.InfoBalancePaymentData);
            Assert.Equal("2", user.InfoBalanceCarsCount);
            // The colours are Yellow for a billing user in debt, Green for one without debt, Blue
            // for category 1 and Grey for a user outside billing; Red, for a frozen account,
            // follows in the next test.
            Assert.Equal("Yellow", user.LoginIconColor);
            Assert.Equal("Green", db.User.GetById(payer.id).LoginIconColor);
            // With false and a zero balance, the text ends with the remaining funds, not with a
            // debt.
            Assert.EndsWith("руб. Остаток средств на счете составляет 0 руб.", db.User.GetById(payer.id).InfoBalance(false));
            Assert.Equal("Blue", db.User.GetById(admin.id).LoginIconColor);
            Assert.Equal("Grey", db.User.GetById(plain.id).LoginIconColor);
            // A user with no ledger rows has no end balance.
            Assert.Null(db.User.GetById(plain.id).BalanceEnd);
        }

        [Fact]
        public void AccountIsFrozenAndUnfrozen()
        {
            User u = Rows.User(new CDatabaseLantania());
            // Unfreezing a user that has no freeze record reports success and writes nothing.
            Assert.True(new CDatabaseLantania().User.GetById(u.id).SaveFreezeRecord(false, "нет записи"));
            Assert.Null(new CDatabaseLantania().UsersFreeze.GetObjectByExpr(f => f.UserId == u.id));

            // Freezing writes a UsersFreeze row with the reason and this machine's host name.
            new CDatabaseLantania().User.GetById(u.id).SaveFreezeRecord(true, "долг");
            CDatabaseLantania b = new CDatabaseLantania();
            UsersFreeze block = b.UsersFreeze.GetObjectByExpr(f => f.UserId == u.id);
            Assert.Equal(System.Net.Dns.GetHostName(), block.HostBlock);
            // The blocking host is overwritten here so the later check can tell it apart from the
            // unblocking host.
            block.HostBlock = "blocking-host";
            block.Save2();
            User frozen = new CDatabaseLantania().User.GetById(u.id);
            Assert.True(frozen.Freeze);
            Assert.Equal("долг", frozen.FreezeReason);
            Assert.Equal("Red", frozen.LoginIconColor);

            // Unfreezing updates the same record: the flag goes off, the reason is replaced and
            // the end date Dat2 is set.
            frozen.SaveFreezeRecord(false, "оплачено");
            CDatabaseLantania db = new CDatabaseLantania();
            Assert.False(db.User.GetById(u.id).Freeze);
            UsersFreeze record = db.UsersFreeze.GetObjectByExpr(f => f.UserId == u.id);
            Assert.False(record.IsFreeze);
            Assert.Equal("оплачено", record.Reason);
            Assert.NotNull(record.Dat2);
            // Unfreezing writes its own host and keeps the one that froze the account.
            Assert.Equal("blocking-host", record.HostBlock);
            Assert.Equal(System.Net.Dns.GetHostName(), record.HostUnblock);
        }

        [Fact]
        public void InvoiceTextsAndNumber()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            // The buyer text joins the full name, INN, address and phone with fixed labels.
            Rows.Add(w.UserDetails, x => { x.UserId = u.id; x.NameFull = "ООО Ромашка"; x.INN = "7701"; x.Address = "Москва"; x.Phone = "555"; });
            // The first invoice has two items and no payment status.
            UserInvoice inv = Rows.Add(w.UserInvoice, i => { i.UserId = u.id; i.Date = DateTime.Today; });
            Rows.Add(w.UserInvoiceItem, i => { i.InvoiceId = inv.id; i.Amount = 1; i.Price = 300; });
            Rows.Add(w.UserInvoiceItem, i => { i.InvoiceId = inv.id; i.Amount = 2; i.Price = 300; });
            // A payment status of 1 marks the second invoice as paid.
            UserInvoice paid = Rows.Add(w.UserInvoice, i => { i.UserId = u.id; i.Date = DateTime.Today; i.RBKMoneyStatus = 1; });

            CDatabaseLantania db = new CDatabaseLantania();
            Assert.Equal("ООО Ромашка, ИНН 7701, Москва, тел. 555", db.User.GetById(u.id).GetInvoiceBuyer());
            UserInvoice invoice = db.UserInvoice.GetById(inv.id);
            // The number is the user id padded to three digits and the invoice id padded to five,
            // joined by a hyphen; user 7 and invoice 42 give "007-00042".
            Assert.Equal(string.Format("{0:000}-{1:00000}", u.id, inv.id), invoice.AutoNom());
            Assert.Equal(2, invoice.ItemsCount);
            // An unpaid invoice gets the new-cell class and a disabled status picture; the paid
            // one gets the paid-cell class and green.
            Assert.Equal(" td_new", invoice.CssCellClass);
            Assert.Equal("Disable", invoice.RBKMoneyStatusPicColor);
            Assert.Equal(" td_paid", db.UserInvoice.GetById(paid.id).CssCellClass);
            Assert.Equal("Green", db.UserInvoice.GetById(paid.id).RBKMoneyStatusPicColor);
        }

        [Fact]
        public void LogonAndLogoffAreJournalledWithBrowserAndOnlineState()
        {
            User u = Rows.User(new CDatabaseLantania());
            string host = Rows.Unique("h");
            // Type 1 is a logon: it journals the incident, records the system and browser on the
            // user and adds an online-user row for the host.
            new CDatabaseLantania().User.GetById(u.id).AddIncident(1, "10.0.0.1", host, "", "Mozilla/5.0 (Windows NT 6.1; WOW64)", "Firefox");

            CDatabaseLantania db = new CDatabaseLantania();
            User user = db.User.GetById(u.id);
            Assert.Equal(1, user.LogOnCount(0));
            // The system part of the user agent is mapped to a readable name.
            Assert.Equal("Windows 7", user.SystemStr);
            Assert.Equal("Firefox", user.BrowserStr);
            IncidentLog logon = db.IncidentLog.GetObjectByExpr(i => i.UserId == u.id);
            Assert.Equal("Windows 7", logon.SystemStr);
            Assert.Equal(u.username, logon.UserName);
            OnlineUser online = db.OnlineUser.GetObjectByExpr(o => o.Host == host);
            Assert.Equal(u.username, online.UserName);
            Assert.Equal("Firefox", online.Browser);

            // Type 3 is a logoff and removes the host's online-user row.
            user.AddIncident(3, "10.0.0.1", host);
            Assert.Null(new CDatabaseLantania().OnlineUser.GetObjectByExpr(o => o.Host == host));
            user.AddIncident(2, "10.0.0.2", host);
            // LogOnCountAll counts the type 1 and type 2 incidents together.
            Assert.Equal(2, user.LogOnCountAll());
            // ClearAll removes the online-user rows for the host.
            OnlineUser.ClearAll(new CDatabaseLantania(), host);
            Assert.Null(new CDatabaseLantania().OnlineUser.GetObjectByExpr(o => o.Host == host));
            // The static overload journals an incident that has no user, stored with UserId 0.
            IncidentLog.AddIncident(db, 5, host);
            Assert.Equal(0, new CDatabaseLantania().IncidentLog.GetObjectByExpr(i => i.Host == host && i.TypeId == 5).UserId);

            // A system version with no mapped name is returned as written, and an agent with no
            // system part in parentheses gives an empty string.
            Assert.Equal("Windows NT 10.0", User.ParseUserAgent("Mozilla/5.0 (Windows NT 10.0; Win64; x64)"));
            Assert.Equal("", User.ParseUserAgent("curl/7.64"));
        }

        [Fact]
        public void MessagesShownToAUserAreCurrentAndOpen()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w), author = Rows.User(w);
            DateTime now = DateTime.Now;
            // Each message is addressed to u and written by author; set varies the show time, the
            // start and end dates and the done flag.
            Func<string, Action<Message>, Message> add = (text, set) => Rows.Add(w.Message, m => { m.UserId = u.id; m.AvtorId = author.id; m.Text = text; set(m); });
            add("old", m => m.LastShow = now.AddDays(-2));
            add("new", m => m.LastShow = now.AddDays(-1));
            // Date1 lies in the future, which keeps this message out of both lists even though its
            // LastShow is the newest.
            add("later", m => { m.LastShow = now; m.Date1 = now.AddDays(1); });
            add("done", m => { m.LastShow = now.AddDays(-3); m.Done = true; });
            // Date2 lies in the past, so this message has ended.
            add("expired", m => { m.LastShow = now.AddDays(-4); m.Date2 = now.AddDays(-1); });

            User user = new CDatabaseLantania().User.GetById(u.id);
            // Messages lists by LastShow, newest first, and includes the done and expired ones.
            Assert.Equal(new[] { "new", "old", "done", "expired" }, user.Messages.Select(m => m.Text));
            Assert.Equal(author.username, user.Messages[0].AvtorName);
            // GetMessages keeps only the current ones that are not done; their order is not
            // asserted, so they are sorted.
            Assert.Equal(new[] { "new", "old" }, user.GetMessages().Select(m => m.Text).OrderBy(t => t));
            // A user with no messages gets null, not an empty list.
            Assert.Null(new CDatabaseLantania().User.GetById(author.id).GetMessages());
        }

        [Fact]
        public void SavingAUserOrDeviceWritesItsChangeLog()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            Device d = Rows.Device(w, u);

            CDatabaseLantania db = new CDatabaseLantania();
            User user = db.User.GetById(u.id);
            string name = Rows.Unique("n");
            user.username = name;
            // A link added through the user's list is saved together with the user by Save2WLog.
            user.UserDevices.AddNew().DeviceId = d.id;
            // Save2WLog saves the row and logs each changed column with its old and new value, the
            // comment and the author.
            user.Save2WLog("переименован", "тест");
            Device device = db.Device.GetById(d.id);
            device.Marka = "Volvo";
            device.Save2WLog("марка", "тест");

            CDatabaseLantania r = new CDatabaseLantania();
            Assert.Equal(u.id, r.UserDevice.GetObjectByExpr(x => x.DeviceId == d.id).UserId);
            // Saving the user also writes a log row flagged RecordNew for it.
            Assert.NotNull(r.TableValueChangesLog.GetObjectByExpr(l => l.RecordTableName == "Users" && l.RecordId == u.id && l.RecordNew == true));
            TableValueChangesLog renamed = r.TableValueChangesLog.GetObjectByExpr(l => l.RecordTableName == "Users" && l.RecordId == u.id && l.ColumnName == "username");
            Assert.Equal(u.username, renamed.ValueOld);
            Assert.Equal(name, renamed.ValueNew);
            Assert.Equal("переименован", renamed.Comment);
            Assert.Equal("тест", renamed.Avtor);
            TableValueChangesLog marka = r.TableValueChangesLog.GetObjectByExpr(l => l.RecordTableName == "Device" && l.RecordId == d.id && l.ColumnName == "Marka");
            Assert.Equal("Volvo", marka.ValueNew);
            // In the log, the device's record name is its Name and Marka.
            Assert.Equal(d.Name + " Volvo", marka.RecordName);

            user.username = "x";
            // Rollback restores the values saved last, undoing the unsaved rename.
            user.Rollback();
            Assert.Equal(name, user.username);
        }

        [Fact]
        public void LookupsByNameAndRowLabels()
        {
            CDatabaseLantania w = new CDatabaseLantania();
            User u = Rows.User(w);
            string iconName = Rows.Unique("I");
            DeviceIcon icon = Rows.Add(w.DeviceIcon, x => { x.Name = iconName; x.Pic1 = new Bitmap(2, 2); });
            string suffix = Rows.Unique("");
            ReportType type = Rows.Add(w.ReportType, t => t.Name = "Суточный пробег " + suffix);
            Rows.Add(w.UserReport, r => { r.UserId = u.id; r.ReportTypeId = type.id; r.ReportPeriodId = 1; });
            DMessageType alarm = Rows.Add(w.DMessageType, t => t.Name = "Тревога");
            DMessage message = Rows.Add(w.DMessage, m => m.TypeId = alarm.id);
            Session session = Rows.Add(w.Session, s => { s.UserId = u.id; s.SessionId = Rows.Unique("s"); });

            CDatabaseLantania db = new CDatabaseLantania();
            Assert.Equal(icon.id, DeviceIcon.GetByName(iconName, db).id);
            // An empty name finds no icon and returns null.
            Assert.Null(DeviceIcon.GetByName("", db));
            UserReport report = db.UserReport.GetObjectByExpr(r => r.UserId == u.id);
            // TypeNameE replaces the spaces in the report type's name with underscores.
            Assert.Equal("Суточный_пробег_" + suffix, report.TypeNameE);
            Assert.Equal(u.username, report.UserName);
            // The message's Type resolves to its DMessageType row.
            Assert.Equal("Тревога", db.DMessage.GetById(message.id).Type.Name);
            Assert.Equal(u.username, db.Session.GetById(session.id).UserName);
        }
    }
}
