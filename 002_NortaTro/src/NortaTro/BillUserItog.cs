/*
 * Keeps one balance record per user per month, holding the opening balance, payments, one-off and
 * seasonal write-offs, the closing balance, and a planned sum with planned car and person counts.
 * The UpdateSum overloads apply a single movement to its month's record and then carry the new
 * closing balance forward through every later month of that user. The payment overloads also link
 * unmatched write-offs to a payment, or release linked ones. RecalcSum instead rebuilds a range of
 * months from all of the user's payments and write-offs, and RecalcPayment redoes the
 * write-off-to-payment links. Months are keyed by DateMonth, which gives the first day of the
 * month at midnight.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Serialization;
using Dataset;
namespace NortaTro
{
    ///<summary>Итоги по биллингу</summary>
    public class BillUserItog : BObject, B1Object
    {
		/// <summary>
		/// The default is the current moment, not the start of a month; every method here assigns a
		/// DateMonth value before saving.
		/// </summary>
		private DateTime _month = DateTime.Now;

		public BillUserItog() { }
		public BillUserItog(CTableBillUserItog t) : base(t) { }

		/// <summary>id</summary>
		[XmlAttribute]
		public int id { get; set; }
		
		/// <summary>Код пользователя</summary>
		private int _userId;
		[XmlAttribute]
		public int UserId 
		{
			get { return _userId; }
			set { SetProperty(ref _userId, value); }
		}		
		
		/// <summary>Месяц</summary>
		[XmlAttribute]
		public DateTime Month 
		{
			get { return _month; }
			set
			{
				SetProperty(ref _month, value);
			}
		}		
		
		/// <summary>Входящий остаток</summary>
		private decimal _sumBegin;
		[XmlAttribute]
		public decimal SumBegin 
		{
			get { return _sumBegin; }
			set
			{
				SetProperty(ref _sumBegin, value);
			}
		}		
		
		/// <summary>Платежи</summary>
		private decimal _sumPayment;
		[XmlAttribute]
		public decimal SumPayment 
		{
			get { return _sumPayment; }
			set
			{
				SetProperty(ref _sumPayment, value);
			}
		}		
		
		/// <summary>Списания разовых платежей</summary>
		private decimal _sumWritedOff;
		[XmlAttribute]
		public decimal SumWritedOff 
		{
			get { return _sumWritedOff; }
			set
			{
				SetProperty(ref _sumWritedOff, value);
			}
		}		
		
		/// <summary>Исходящий остаток</summary>
		private decimal _sumEnd;
		[XmlAttribute]
		public decimal SumEnd 
		{
			get { return _sumEnd; }
			set
			{
				SetProperty(ref _sumEnd, value);
			}
		}		
		
		/// <summary>Сумма по плану</summary>
		private decimal _sumPlan;
		[XmlAttribute]
		public decimal SumPlan 
		{
			get { return _sumPlan; }
			set
			{
				SetProperty(ref _sumPlan, value);
			}
		}		
		
		/// <summary>Списания разовых платежей по сезонному профилю</summary>
		private decimal _sumSeasonOff;
		[XmlAttribute]
		public decimal SumSeasonOff 
		{
			get { return _sumSeasonOff; }
			set
			{
				SetProperty(ref _sumSeasonOff, value);
			}
		}		

		/// <summary>Планируемое количество машин</summary>
		private int _planCarsCount;
		[XmlAttribute]
		public int PlanCarsCount
		{
			get { return _planCarsCount; }
			set { SetProperty(ref _planCarsCount, value); }
		}

		/// <summary>Планируемое количество персон</summary>
		private int _planMensCount;
		[XmlAttribute]
		public int PlanMensCount
		{
			get { return _planMensCount; }
			set { SetProperty(ref _planMensCount, value); }
		}		

		#region нередактируемые свойства
		/// <summary>Пользователь</summary>
        [XmlIgnore]
        public User User { get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); } set { UserId = (value == null) ? 0 : value.id; } }
		/// <summary>Имя пользователя</summary>
		[XmlIgnore]
		public string UserName
		{
			get
			{
				// Each read of User does a lookup by UserId through the owning database, so this
				// getter looks the user up twice.
				if (User != null) return User.username;
				else return string.Empty;
			}
		}

        /// <summary>Заморожен</summary>
        [XmlIgnore]
        public bool Freeze { get { return User != null && User.Freeze; } }

		/// <summary>Машин у пользователя</summary>
		[XmlIgnore]
		public int UserSIMs
		{
			get 
			{
				if (User != null) return User.UserSIMs;
				else return 0;
			}
		}
		#endregion
		#region обновление данных
		/// <summary>
		/// Finds or creates the user's record for the month of date and adds the movement: sum_dt
		/// raises the closing balance, and both credit sums lower it. For example, if the last
		/// earlier month closed at 100 and this is the first movement of the month, the new record
		/// opens at 100; with sum_dt 50 and sum_kt_oneoff 20 it then closes at 130.
		/// </summary>
		public static void UpdateSum(CDatabaseLantania dbGPS, int user_id, DateTime date, decimal sum_dt, decimal sum_kt_oneoff, decimal sum_kt_season)
		{
			
			DateTime month = DateMonth(date);
			BillUserItog item = dbGPS.BillUserItog.GetObjectByExpr(bui => bui.Month == month && bui.UserId == user_id);
			// If there is no record and no earlier month, both balances stay 0 and CalcSumPlan is
			// not run, so the plan fields stay 0 until UpdateSumPlan or RecalcSum runs.
			if (item == null)
			{
				item = dbGPS.BillUserItog.NewInstance();
				item.Month = month;
				item.UserId = user_id;
				SortList<BillUserItog> itog_list_before = dbGPS.BillUserItog.GetObjectListByExpr(bui => bui.Month < month && bui.UserId == user_id); //итоги за все предыдущие месяца
				if (itog_list_before != null && itog_list_before.Count > 0)
				{
					if (itog_list_before.Count > 1)
						itog_list_before.Sort("Month"); //упорядочиваем по месяцам

					// Once the list is sorted by Month, its last element is the latest earlier
					// month.
					item.SumBegin = itog_list_before[itog_list_before.Count - 1].SumEnd;  //за предыдущий месяц
					item.SumEnd = item.SumBegin;
					CalcSumPlan(dbGPS, user_id, month, item);
				}
			}
			item.SumPayment += sum_dt;
			item.SumWritedOff += sum_kt_oneoff;
			item.SumSeasonOff += sum_kt_season;
			// The movement is applied as a delta, so a negative sum_dt, as passed for a refund,
			// lowers the closing balance.
			item.SumEnd += sum_dt - sum_kt_oneoff - sum_kt_season;
			item.Save2();
			// Later months must be rebuilt because each of them opens with the previous month's
			// closing balance.
			SortList<BillUserItog> itog_list_after = dbGPS.BillUserItog.GetObjectListByExpr(bui => bui.Month > month && bui.UserId == user_id); //итоги за все следующие месяца
			if (itog_list_after != null && itog_list_after.Count > 0)
			{
				if (itog_list_after.Count > 1)
					itog_list_after.Sort("Month"); //упорядочиваем по месяцам
				for (int i = 0; i < itog_list_after.Count; i++)
				{
					// Each later month opens with the closing balance of the month before it. Its
					// closing balance is then rebuilt from its own totals.
					itog_list_after[i].SumBegin = i == 0 ? item.SumEnd : itog_list_after[i - 1].SumEnd;
					// For example, if this month now closes at 130 and the next month has payments
					// of 10 and write-offs of 5, the next month opens at 130 and closes at 135.
					itog_list_after[i].SumEnd = itog_list_after[i].SumBegin + itog_list_after[i].SumPayment - itog_list_after[i].SumWritedOff - itog_list_after[i].SumSeasonOff;
					itog_list_after[i].Save2();
				}
			}
		}

		/// <summary>
		/// ProfitSeason decides which credit column, seasonal or one-off, the write-off sum goes
		/// into.
		/// </summary>
		public static void UpdateSum(CDatabaseLantania dbGPS, BillUserWriteOff write_off)
		{
			if (write_off.ProfitSeason)
				UpdateSum(dbGPS, write_off.UserId, write_off.Date, 0, 0, write_off.Sum);
			else
				UpdateSum(dbGPS, write_off.UserId, write_off.Date, 0, write_off.Sum, 0);
		}

		/// <summary>
		/// The balance moves by sum, which may differ from payment.Sum. The sign of sum decides
		/// whether unmatched write-offs are linked to the payment or its linked write-offs are
		/// released.
		/// </summary>
		public static void UpdateSum(CDatabaseLantania dbGPS, BillUserPayments payment, decimal sum)
		{			
			if (payment != null)
			{
				UpdateSum(dbGPS, payment.UserId, payment.Date, sum, 0, 0);
				#region обновление информации о списаниях разовых платежей при изменении платежа
				if (sum > 0) //приход
				{
					decimal sum_kt = sum;
					// Only unmatched write-offs (PaymentId 0) are candidates, taken oldest date first.
					SortList<BillUserWriteOff> write_off_list = dbGPS.BillUserWriteOff.GetObjectListByExpr(wo => wo.PaymentId == 0, "Date"); //упорядоченный список по дате
					// The query only filters on PaymentId, so the user filter is applied here in
					// memory.
					write_off_list = write_off_list.Where(wo => wo.UserId == payment.UserId);
					if (write_off_list != null && write_off_list.Count > 0)
					{
						//отдельными платежами
						foreach (BillUserWriteOff wo in write_off_list)
						{
							// Matching is greedy. A write-off larger than what is left is skipped,
							// but smaller later ones can still match. With 100 left and write-offs
							// of 60, 50 and 30, the 60 and the 30 are linked, the 50 is skipped,
							// and 10 stays unused.
							if (sum_kt >= wo.Sum)
							{
								wo.PaymentId = payment.id;
								wo.Save2();
								sum_kt -= wo.Sum;
							}
							// The loop stops early only when exactly nothing is left; otherwise it
							// runs through the whole list.
							if (sum_kt == 0) break; //сумма списаний равна сумме платежа - завершаем
						}
					}
				}
				else if (sum < 0) //возврат
				{
					decimal sum_dt = -sum;
					int payment_id = payment.id;
					// Sorting by date descending releases the newest linked write-offs first.
					SortList<BillUserWriteOff> write_off_list = dbGPS.BillUserWriteOff.GetObjectListByExpr(wo => wo.PaymentId == payment_id, "Date desc"); //упорядоченный список по дате
					if (write_off_list != null && write_off_list.Count > 0)
					{
						//отдельными платежами
						foreach (BillUserWriteOff wo in write_off_list)
						{
							// As with matching, a write-off larger than the remaining refund is
							// skipped, and older smaller ones may still be released.
							if (sum_dt >= wo.Sum)
							{
								// Released write-offs get PaymentId 0, so a later payment can
								// match them again.
								wo.PaymentId = 0;
								wo.Save2();
								sum_dt -= wo.Sum;
							}
							if (sum_dt == 0) break; //сумма списаний равна сумме платежа - завершаем
						}
					}					
				}
				#endregion
			}
		}

		public static void UpdateSum(CDatabaseLantania dbGPS, BillUserPayments payment)
		{
			UpdateSum(dbGPS, payment, payment.Sum);
		}

		/// <summary>
		/// Recomputes the plan fields of every month record of the profile's owner. Each month is
		/// computed on its own, so the order of the list does not change the results.
		/// </summary>
		public static void UpdateSumPlan(CDatabaseLantania dbGPS, BillUserProfit user_profit)
		{
			if (user_profit == null) return;
			int user_id = user_profit.OwnerId;
			SortList<BillUserItog> list = dbGPS.BillUserItog.GetObjectListByExpr(bui => bui.UserId == user_id);
			list.Sort("Month");
			if (list.Count <= 0) return;
			foreach(BillUserItog bui in list)
			{
				CalcSumPlan(dbGPS, user_id, bui.Month, bui);
				bui.Save2();
			}
		}

		public static void UpdateSumPlan(CDatabaseLantania dbGPS, BillUserContract user_contract)
		{
			if (user_contract == null) return;
			int user_id = user_contract.UserId;
			SortList<BillUserItog> list = dbGPS.BillUserItog.GetObjectListByExpr(bui => bui.UserId == user_id);
			list.Sort("Month");
			if (list.Count <= 0) return;
			foreach (BillUserItog bui in list)
			{
				CalcSumPlan(dbGPS, user_id, bui.Month, bui);
				bui.Save2();
			}			
		}

		/// <summary>
		/// Sets SumPlan to the sum of the month's rates from the user's seasonal profiles and
		/// contracts that are not deleted and are in force at the first day of the month. A profile
		/// whose Dat1 is on the 15th is left out of that month and first counted the month after.
		/// One whose Dat2 falls on any day of a month is still counted in that month.
		/// </summary>
		public static void CalcSumPlan(CDatabaseLantania dbGPS, int user_id, DateTime month, BillUserItog itog)
		{
			if (itog == null) return;
			DateTime dm = DateMonth(month);
			//расчетная сумма
			decimal sum_plan = 0;
			int plan_cars_count = 0, plan_mens_count = 0;
			dbGPS.BillUserProfit.ClearCash();
			SortList<BillUserProfit> bup_list = dbGPS.BillUserProfit.GetAll();
			bup_list = bup_list.Where(bup => bup.OwnerId == user_id && bup.ProfitSeason);
			foreach (BillUserProfit p in bup_list) //все персональные тарифные профили
			{
				// Rows marked as deleted are still in the cached list, so they are skipped here.
				if (p.ObjectState == BObject.ObjectStateType.Deleted) continue;
				if (p.Dat1 != null && p.Dat1 > dm) continue; //если тарифный профиль не действует
				if (p.Dat2 != null && p.Dat2 < dm) continue; //если тарифный профиль не действует
				sum_plan += p.GetRateByDate(dm); //расчетная стоимость - сумма за выбранный месяц
				//суммируем машины и пассажиров
				if (p.ProfitId == 1)
					plan_cars_count++;
				if (p.ProfitId == 12)
					plan_mens_count++;
			}
			//персональные договора
			dbGPS.BillUserContract.ClearCash();
			SortList<BillUserContract> buc_list = dbGPS.BillUserContract.GetAll(); ;
			buc_list = buc_list.Where(buc => buc.UserId == user_id && buc.ProfitSeason);
			foreach (BillUserContract p in buc_list) //все персональные договора
			{
				if (p.ObjectState == BObject.ObjectStateType.Deleted) continue;
				if (p.Dat1 != null && p.Dat1 > dm) continue; //если договор не действует
				if (p.Dat2 != null && p.Dat2 < dm) continue; //если договор не действует
				sum_plan += p.GetRateByDate(dm); //расчетная стоимость - сумма за выбранный месяц
			}

			// All three plan fields are overwritten. The car and person counts come only from
			// profiles, not from contracts.
			itog.SumPlan = sum_plan;
			itog.PlanCarsCount = plan_cars_count;
			itog.PlanMensCount = plan_mens_count;
		}

		/// <summary>
		/// Runs the per-user rebuild for every user with the same date bounds.
		/// </summary>
		public static void RecalcSum(CDatabaseLantania dbGPS, DateTime? dat1, DateTime? dat2)
		{
			dbGPS.User.ClearCash();
			SortList<User> users = dbGPS.User.GetAll();
			foreach (User u in users)
			{
				RecalcSum(dbGPS, u.id, dat1, dat2);
			}
		}

		/// <summary>
		/// Rebuilds each month from month1 to month2 from scratch. The first month opens with the
		/// closing balance of the latest record before month1, or with 0 when dat1 is null or no
		/// earlier record exists.
		/// </summary>
		public static void RecalcSum(CDatabaseLantania dbGPS, int user_id, DateTime? dat1, DateTime? dat2)
		{
			if (user_id <= 0) return;
			DateTime? month1 = null, month2 = null;
			decimal sum_month1 = 0;	
			if (dat1 != null)
			{
				month1 = DateMonth((DateTime)dat1);
				var item = dbGPS.BillUserItog.GetObjectListByExpr(bui => bui.Month < month1 && bui.UserId == user_id); //итоги за все предыдущие месяца
				if (item != null && item.Count > 0)
				{
					if (item.Count > 1)
						item.Sort("Month"); //упорядочиваем по месяцам

					sum_month1 = item[item.Count - 1].SumEnd;  //за предыдущий месяц
				}
			}
			if (dat2 != null)
				month2 = DateMonth((DateTime)dat2);
			SortList<BillUserPayments> payments_list = null; //упорядоченный список по дате
			SortList<BillUserWriteOff> write_off_list = null; //упорядоченный список по дате
			dbGPS.BillUserPayments.ClearCash();
			payments_list = dbGPS.BillUserPayments.GetAll();
			payments_list = payments_list.Where(p => p.UserId == user_id);
			dbGPS.BillUserWriteOff.ClearCash();
			write_off_list = dbGPS.BillUserWriteOff.GetAll();
			write_off_list = write_off_list.Where(w => w.UserId == user_id);
			// A user with no payments and no write-offs has all records deleted. Months are
			// created again below only if the user is billing and dat1 was given, because
			// otherwise month1 stays null and the method returns.
			if (payments_list.Count == 0 && write_off_list.Count == 0) //удаляем итоги для данного пользователя		
			{
				var itog_list = dbGPS.BillUserItog.GetObjectListByExpr(p => p.UserId == user_id);
				foreach (BillUserItog bui in itog_list)
				{
					bui.MarkForDeletion();
					bui.Save2();
				}
				User user = dbGPS.User.GetById(user_id);
				//проверим, нужно ли обнулять баланс месяца
				if (user == null || !user.IsBilling)
					return;
			}
			if (month1 != null) //нижняя граница
			{
				// The lower bound compares the raw date with the first day of month1, which keeps
				// every movement of that month.
				payments_list = payments_list.Where(p => p.Date >= month1);
				write_off_list = write_off_list.Where(w => w.Date >= month1);
			}
			if (month2 != null) //верхняя граница
			{
				payments_list = payments_list.Where(p => DateMonth(p.Date) <= month2);
				write_off_list = write_off_list.Where(w => DateMonth(w.Date) <= month2);
			}
			if (payments_list.Count > 1) //упорядочиваем по дате
				payments_list.Sort("Date");
			if (write_off_list.Count > 1) //упорядочиваем по дате
				write_off_list.Sort("Date");
			// Without a lower bound, the rebuild starts at the month of the earliest remaining
			// payment or write-off.
			if (month1 == null) //пересчитаем заново месяца
			{
				if (payments_list.Count > 0 && write_off_list.Count > 0)
					month1 = payments_list[0].Date < write_off_list[0].Date ? payments_list[0].Date : write_off_list[0].Date;
				else if (payments_list.Count > 0 && write_off_list.Count == 0)
					month1 = payments_list[0].Date;
				else if (payments_list.Count == 0 && write_off_list.Count > 0)
					month1 = write_off_list[0].Date;
				if (month1 != null)
					month1 = DateMonth((DateTime)month1); //месяц для выбранной даты
			}
			if (month1 == null) return;

											
			// Without an upper bound, the rebuild runs to the current month.
			if (month2 == null)
				month2 = DateMonth(DateTime.Today); //месяц для сегодняшнего дня

			// Two cursors walk the date-sorted lists. In each month, a cursor takes every item of
			// that month and stops at the first later one. This works because month1 is never
			// after the month of the first item, so no item is left behind.
			int pay_i = 0, write_i = 0;					
			//обновляем итоги по месяцам
			for (DateTime m = (DateTime)month1; m <= (DateTime)month2; m = m.AddMonths(1))
			{
				var itog = dbGPS.BillUserItog.GetObjectByExpr(bui => bui.Month == m && bui.UserId == user_id);
				if (itog == null)
				{
					itog = dbGPS.BillUserItog.NewInstance();
					itog.Month = m;
					itog.UserId = user_id;
				}
				else
				{
					// Totals on existing records are reset, since they are summed again from the
					// lists; a new record starts at zero.
					itog.SumPayment = 0;
					itog.SumWritedOff = 0;
					itog.SumSeasonOff = 0;
				}
				CalcSumPlan(dbGPS, user_id, m, itog); //расчетная стоимость
				// sum_month1 carries the previous month's closing balance, which becomes this
				// month's opening balance.
				itog.SumBegin = sum_month1; //за предыдущий месяц
				if (pay_i < payments_list.Count) //сумма платежей
				{
					while(pay_i < payments_list.Count)
					{
						if(DateMonth(payments_list[pay_i].Date) == m)
						{
							itog.SumPayment += payments_list[pay_i++].Sum;
						}
						else break;
					}
				}
				if (write_i < write_off_list.Count) //сумма списаний разовых платежей
				{
					while (write_i < write_off_list.Count)
					{
						if (DateMonth(write_off_list[write_i].Date) == m)
						{
							if (write_off_list[write_i].ProfitSeason)
								itog.SumSeasonOff += write_off_list[write_i++].Sum;
							else
								itog.SumWritedOff += write_off_list[write_i++].Sum;
						}
						else break;
					}
				}
				// For example, opening 100, payments 50, one-off write-offs 20 and seasonal 10
				// give a closing balance of 120, which the next month opens with.
				itog.SumEnd = itog.SumBegin + itog.SumPayment - itog.SumWritedOff - itog.SumSeasonOff;
				itog.Save2();
				sum_month1 = itog.SumEnd;
			}
		}

		public static DateTime DateMonth(DateTime date)
		{
			// Moving back Day − 1 days reaches the first of the same month, and .Date drops the
			// time. So day 17 at 14:30 becomes day 1 at midnight.
			DateTime month = date.AddDays(1 - date.Day).Date;
			return month;
		}
		#endregion
		#region перерасчет платежей
		/// <summary>
		/// Clears every write-off's payment link and links them again. Payments are taken oldest
		/// first, and each one greedily takes unlinked write-offs ordered by date, then larger sum
		/// first, until its amount is used up. Only write-offs whose object state changed are saved
		/// at the end.
		/// </summary>
		public static void RecalcPayment(CDatabaseLantania dbGPS, int user_id)
		{
			if (user_id <= 0) return;
			//обнуляем 
			dbGPS.BillUserWriteOff.ClearCash();
			SortList<BillUserWriteOff> wo_list = dbGPS.BillUserWriteOff.GetAll();
			wo_list = wo_list.Where(w => w.UserId == user_id);
			wo_list.Sort("Date");
			SortList<BillUserPayments> payments_list = dbGPS.BillUserPayments.GetObjectListByExpr(p => p.UserId == user_id);
			payments_list.Sort("Date");
			foreach (BillUserWriteOff bw in wo_list)
			{
				// Links are cleared only in memory here; they are written in the final save loop.
				if (bw.PaymentId > 0)
					bw.PaymentId = 0;
			}
			//перераспределяем
			for (int i = 0; i < payments_list.Count; i++)
			{
				
				decimal pay_sum = payments_list[i].Sum;
				// The filter is rebuilt for each payment, so write-offs already linked to an
				// earlier payment are not offered again.
				SortList<BillUserWriteOff> last_wo_list = wo_list.Where(wp => wp.PaymentId == 0);
				last_wo_list.Sort("Date, Sum desc");
				if (last_wo_list != null)
				{
					for (int w = 0; w < last_wo_list.Count; w++)
					{
						if (pay_sum >= last_wo_list[w].Sum)
						{
							last_wo_list[w].PaymentId = payments_list[i].id;
							pay_sum -= last_wo_list[w].Sum;
						}

						// A write-off larger than the remaining amount is passed over without
						// stopping, so later smaller ones may still be linked.
						if (pay_sum <= 0) break;
					}
				}
			}
			foreach (BillUserWriteOff bw in wo_list)
			{
				// Unchanged write-offs are not written back.
				if (bw.ObjectState != BObject.ObjectStateType.Original)
					bw.Save2();
			}
		}
		
		/// <summary>
		/// Redoes the links for every user, one user at a time.
		/// </summary>
		public static void RecalcPayment(CDatabaseLantania dbGPS)
		{
			dbGPS.User.ClearCash();
			SortList<User> users = dbGPS.User.GetAll();
			foreach (User u in users)
				RecalcPayment(dbGPS, u.id);
		}
		#endregion
	}
}
