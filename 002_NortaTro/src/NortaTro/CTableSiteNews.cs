/*
 * Describes the SiteNews table to the generic CTable base by listing four column descriptors, with
 * id as identity and RedactorId as foreign key.
 */
using System;
using System.Data.SqlClient;
using Dataset;

namespace NortaTro
{
	public class CTableSiteNews : CTable<SiteNews,CDatabaseLantania>
	{
		FieldDescription[] _fd = null;
		//Описание полей таблицы SiteNews
		public FieldDescription id = new FieldDescription(typeof(SiteNews), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription Dat1 = new FieldDescription(typeof(SiteNews), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription NewsText = new FieldDescription(typeof(SiteNews), "NewsText", "string", 1024, FieldDescription.fieldProp.Empty);
		public FieldDescription RedactorId = new FieldDescription(typeof(SiteNews), "RedactorId", "int", 0, FieldDescription.fieldProp.ForeignKey);

		#region конструкторы.
		/// <summary>
		/// Запрещаем создание таблицы без базы.
		/// </summary>
		private CTableSiteNews() {}
		/// <summary>
		/// Change logging is switched off for every instance of this table.
		/// </summary>
		public CTableSiteNews(CDatabaseLantania db) : base(db) { IsChangesLog = false; }
		public override FieldDescription[] GetFieldsDescription()
		{
			// The array is created on the first call and cached in _fd, so later calls return the
			// same instance in the same column order.
			return _fd == null ? _fd = new FieldDescription[]
		  {
			 id,
			Dat1,
			NewsText,
			RedactorId
		  } : _fd;
		}
		/// <summary>
		/// Asks for MemCash caching.
		/// </summary>
		public override CasheType GetCashType(){ return CasheType.MemCash;}
		#endregion
	}
}
