/*
 * Describes database columns and holds raw query results for the data layer. Each FieldDescription
 * pairs a column name, a type name, a size and flag bits with the public property of the same name
 * on a business type. The constructor looks that property up at once, so a wrong name fails when
 * the owning table object is built. SqlResult collects SqlResultRow objects, each a fixed-width
 * array of string cells.
 */
using System;
using System.Reflection;

namespace Dataset
{
	public class FieldDescription 
	{
		
		/// <summary>
		/// These are bit flags, so they can be combined with |. Identity is 6, the union of
		/// IdentityOnly (2) and InPrimaryKey (4), so a bit test for either one also matches
		/// Identity. PrimaryKey, InIndex and Updatetable are aliases and set the same bits as
		/// InPrimaryKey, Index and Updatable.
		/// </summary>
		public enum fieldProp : uint
		{
			/// <summary>
			/// Empty is the bit 1, not zero, so a test such as (Properties &amp; Empty) != 0 is
			/// true only when Empty was given.
			/// </summary>
			Empty = 1,
			IdentityOnly = 2,
			InPrimaryKey = 4, 
			Identity = 6, // IdentityOnly | InPrimaryKey
			MultiLang = 8,
			TimeStamp = 16,
			ForeignKey = 32,
			Nullable = 64,
			SectionKey = 128,
			ChangesLog = 256,
			UniqValue = 0x200,
			Main = 0x400,
			NotUpdatable = 0x800,
			Updatable = 0x1000,
			Index = 0x2000,
			ParentIndex = 0x4000,
			MapID = 0x8000,
			SelfTable = 0x10000,
			IgnoreInJoinXref = 0x20000,
			Setup = 0x40000,
			Compound = 0x80000,
			NotNull = 0x100000,
			Free = 0x200000,
			Lookup = 0x400000,
			PrimaryKey = InPrimaryKey,
			InIndex = Index,
			Updatetable = Updatable,
			All = 0xFFFFFFFF
		}
		
		public string Name;
		public PropertyInfo PropInfo;
		public string sType;
		public int Size;
		public fieldProp Properties;
		public int Order;
		public int mlOrder;

		// Throw exception when property not found !!!
		public FieldDescription(Type t, string name, string stype, int size, fieldProp prop) {
			Name = name;
			sType = stype;
			Size = size;
			Properties = prop;

			// GetProperty(string) matches a public property by exact, case-sensitive name, so "ID"
			// would not find a property named id.
			PropInfo = t.GetProperty(Name);
			if(PropInfo == null)
				throw new Exception("В классе " + t.Name + " не определено поле " + Name);
		}
	
	} // FieldDescription

	// --------------------------------------
	public class SqlResult {
		public System.Collections.Generic.List<SqlResultRow> Rows;

		public SqlResult(int cols_count) {
			Rows = new System.Collections.Generic.List<SqlResultRow>();
		}

		// ----------------
		public SqlResultRow AddRow(int cols_count) {
			// Rows is set in the constructor, so this returns null only if a caller has set Rows
			// to null.
			if(Rows == null)
				return null;

			SqlResultRow item = new SqlResultRow(cols_count);
			Rows.Add(item);
			return item;
		}
	} // SqlResult


	// ------------------------------
	public class SqlResultRow {
		public int ColsCount;
		public string[] Cols;

		public SqlResultRow(int cols_count) {
			ColsCount = cols_count;
			// Every cell starts as null until the caller fills it.
			Cols = new string[cols_count];
		}
	} // SqlResultRow

} // Dataset
