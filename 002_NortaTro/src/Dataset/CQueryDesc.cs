/*
 * Carries one read request to the data layer: CTable.Read builds it and hands it to
 * parentDataBase.ReadObjectList. The shorter constructors chain to the five-argument one, leaving
 * order and hints null and the count 0.
 */
namespace Dataset
{
    /// <summary>
    /// Запрос списка строк таблицы: условие, порядок, подсказки таблицы и число строк (0 - все)
    /// </summary>
    public class CQueryDesc
    {
        public iTable t;
        /// <summary>
        /// A WHERE fragment such as "[id]=7"; null asks for every row, as GetAll does.
        /// </summary>
        public string filtr;
        public string order;
        public string with;
        public int rowcount;

        public CQueryDesc(iTable t, string filtr) : this(t, filtr, null, null, 0)
        {
        }

        public CQueryDesc(iTable t, string filtr, string order, int rowcount) : this(t, filtr, order, null, rowcount)
        {
        }

        public CQueryDesc(iTable t, string filtr, string order, string with, int rowcount)
        {
            this.t = t;
            this.filtr = filtr;
            this.order = order;
            this.with = with;
            this.rowcount = rowcount;
        }
    }
}
