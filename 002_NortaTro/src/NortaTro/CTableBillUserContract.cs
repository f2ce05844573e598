using System;
using Dataset;

namespace NortaTro
{
    /// <summary>Таблица Долгие договора</summary>
    public class CTableBillUserContract : CTable<BillUserContract, CDatabaseLantania>
    {
		#region Описание полей
		////id - int - Кодовый №
        public FieldDescription id =
            new FieldDescription(typeof(BillUserContract), "id", "int", 0, FieldDescription.fieldProp.Identity);

		////UserId - int - Код пользователя
        public FieldDescription UserId =
            new FieldDescription(typeof(BillUserContract), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);

		////ProfitId - int - Профиль
        public FieldDescription ProfitId =
            new FieldDescription(typeof(BillUserContract), "ProfitId", "int", 0, FieldDescription.fieldProp.ForeignKey);

		////ProfitRateId - int - Код тарифа
        public FieldDescription ProfitRateId =
            new FieldDescription(typeof(BillUserContract), "ProfitRateId", "int", 0, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ForeignKey);

		////Dat1 - DateTime - Дата начала действия
        public FieldDescription Dat1 =
            new FieldDescription(typeof(BillUserContract), "Dat1", "DateTime?", 0, FieldDescription.fieldProp.Nullable);

		////Dat2 - DateTime - Дата окончания действия
        public FieldDescription Dat2 =
            new FieldDescription(typeof(BillUserContract), "Dat2", "DateTime?", 0, FieldDescription.fieldProp.Nullable);

		////Comment - string - Комментарий
        public FieldDescription Comment =
            new FieldDescription(typeof(BillUserContract), "Comment", "string", 512, FieldDescription.fieldProp.Nullable);

        /// <summary>
        /// Built once by GetFieldsDescription and reused on later calls.
        /// </summary>
        private FieldDescription[] _fd;

        #endregion
        #region Конструкторы
        private CTableBillUserContract() : base() { }
        public CTableBillUserContract(CDatabaseLantania db)
            : base(db)
        {
            // Changes to contracts are not written to the change log.
            IsChangesLog = false;
        }
        #endregion
        #region Описание
        /// <summary>
        /// Lists the columns in a fixed order: identity, owner, profile, then the rate and validity
        /// period. Dat1 and Dat2 are nullable, and CalcSumPlan treats a null as an open bound.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
                _fd = new FieldDescription[]
                {
					 id,	        ////id - int - Кодовый №
					 UserId,	        ////UserId - int - Код пользователя
					 ProfitId,	        ////ProfitId - int - Профиль
					 ProfitRateId,	        ////ProfitRateId - int - Код тарифа
					 Dat1,	        ////Dat1 - DateTime - Дата начала действия
					 Dat2,	        ////Dat2 - DateTime - Дата окончания действия
					 Comment	////Comment - string - Комментарий
				};
            return _fd;
        }
        #endregion
    }
}
