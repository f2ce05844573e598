/*
 * Describes the UsersFreeze table to the generic CTable base: eight column descriptors linking a
 * freeze entry to a user by UserId, with a reason text, two optional dates and two host strings,
 * cached in one array, with change logging off and NowCash caching.
 */
using System;
using Dataset;


namespace NortaTro
{
	public class CTableUsersFreeze : CTable<UsersFreeze,CDatabaseLantania>
	{
		FieldDescription[] _fd = null;
		//Описание полей таблицы UsersFreeze
        public FieldDescription id = new FieldDescription(typeof(UsersFreeze), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription UserId = new FieldDescription(typeof(UsersFreeze), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription Freeze = new FieldDescription(typeof(UsersFreeze), "Freeze", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Reason is the widest column here, with a size of 4000, and is nullable.
		/// </summary>
		public FieldDescription Reason = new FieldDescription(typeof(UsersFreeze), "Reason", "string", 4000, FieldDescription.fieldProp.Nullable);
		/// <summary>
		/// Both dates use DateTime? and the Nullable flag.
		/// </summary>
		public FieldDescription Dat1 = new FieldDescription(typeof(UsersFreeze), "Dat1", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription Dat2 = new FieldDescription(typeof(UsersFreeze), "Dat2", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
		public FieldDescription HostBlock = new FieldDescription(typeof(UsersFreeze), "HostBlock", "string", 50, FieldDescription.fieldProp.Nullable);
		public FieldDescription HostUnblock = new FieldDescription(typeof(UsersFreeze), "HostUnblock", "string", 50, FieldDescription.fieldProp.Nullable);

		#region конструкторы.
		/// <summary>
		/// Запрещаем создание таблицы без базы.
		/// </summary>
		private CTableUsersFreeze() {}
		public CTableUsersFreeze(CDatabaseLantania db) : base(db) { IsChangesLog = false; }
		public override FieldDescription[] GetFieldsDescription()
		{
			// Lazily built on the first call and reused through _fd afterwards.
			return _fd == null ? _fd = new FieldDescription[]
		  {
			 id,
			UserId,
			Freeze,
			Reason,
			Dat1,
			Dat2,
			HostBlock,
			HostUnblock
		  } : _fd;
		}
		/// <summary>
		/// Returns NowCash, the enum member with value 0.
		/// </summary>
		public override CasheType GetCashType(){ return CasheType.NowCash;}
		#endregion
	}
}
