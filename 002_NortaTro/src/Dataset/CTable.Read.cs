/*
 * Reads rows of a table through the database's ReadObjectList: by id, all at once, or by a lambda
 * condition turned into a WHERE fragment. Every read goes through Read, which merges the rows into
 * the table cache when one exists. GetById and GetAll consult the caches under lock(this) and
 * query the database outside the lock.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace Dataset
{
    public abstract partial class CTable<T, TDatabase>
    {
        /// <summary>
        /// An id of 0 or below means no row; an id already cached is not read again.
        /// </summary>
        public T GetById(int id)
        {
            if (id <= 0) return null;
            lock (this)
            {
                T t;
                // On a miss, or with no id cache, the row is fetched below, after the lock is
                // released.
                if (_idcash != null && _idcash.TryGetValue(id, out t)) return t;
            }
            // For id 7 the filter is "[id]=7".
            SortList<T> list = Read("[id]=" + id, null, null, 0);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// All rows. A cached table is read once and then served from its cache until ClearCash.
        /// </summary>
        public SortList<T> GetAll()
        {
            lock (this)
            {
                if (_cash != null && _cashDateTime != 0L)
                {
                    // The caller gets its own list, so adding to or removing from it leaves _cash
                    // unchanged; the rows themselves are shared.
                    SortList<T> copy = new SortList<T>(this);
                    copy.AddRange(_cash);
                    return copy;
                }
            }
            SortList<T> list = Read(null, null, null, 0);
            // The stamp is set only after a full read, so the next GetAll takes the cached branch
            // above.
            if (_cash != null) _cashDateTime = DateTime.Now.Ticks;
            return list;
        }

        public T GetObjectByExpr(Expression<Func<T, bool>> expr, string OrderBy, string With)
        {
            // A row count of 1 asks for one row; OrderBy decides which one it is.
            SortList<T> list = GetObjectListByExpr(expr, OrderBy, With, 1);
            return list.Count > 0 ? list[0] : null;
        }

        public SortList<T> GetObjectListByExpr(Expression<Func<T, bool>> expr, string OrderBy, string With, int RowCount)
        {
            // Only the lambda body is translated; Column recognises the row by its
            // ParameterExpression.
            return Read(Where(expr.Body), OrderBy, With, RowCount);
        }

        /// <summary>
        /// Never null: a failed read gives an empty list. Rows of a cached table are merged into
        /// its cache.
        /// </summary>
        private SortList<T> Read(string filter, string OrderBy, string With, int RowCount)
        {
            // ReadObjectList must return a SortList<T> or null, or this cast throws.
            SortList<T> list = (SortList<T>)parentDataBase.ReadObjectList(new CQueryDesc(this, filter, OrderBy, With, RowCount));
            if (list == null) return new SortList<T>(this);
            if (_cash != null) UpdateCash(list);
            return list;
        }

        /// <summary>
        /// Turns a condition on the row's columns into a WHERE fragment such as
        /// "([UserId]=5 and [Month]&lt;'2014-06-01T00:00:00.000')".
        /// </summary>
        private static string Where(Expression e)
        {
            BinaryExpression b = e as BinaryExpression;
            // Every node must be binary, so a bare boolean such as r => r.Season throws
            // NotSupportedException.
            if (b == null) throw new NotSupportedException(e.ToString());
            switch (e.NodeType)
            {
                case ExpressionType.AndAlso:
                    // Each pair is bracketed, so a && (b || c) becomes "(A and (B or C))".
                    return "(" + Where(b.Left) + " and " + Where(b.Right) + ")";
                case ExpressionType.OrElse:
                    return "(" + Where(b.Left) + " or " + Where(b.Right) + ")";
            }
            // The column must be on the left: r.UserId == 5 works, 5 == r.UserId throws in Column.
            string column = Column(b.Left);
            object value = Value(b.Right);
            switch (e.NodeType)
            {
                case ExpressionType.Equal:
                    // Comparing with null gives SQL null tests, e.g. "[Dat1] is null".
                    return column + (value == null ? " is null" : "=" + Literal(value));
                case ExpressionType.NotEqual:
                    return column + (value == null ? " is not null" : "<>" + Literal(value));
                case ExpressionType.LessThan:
                    return column + "<" + Literal(value);
                case ExpressionType.GreaterThan:
                    return column + ">" + Literal(value);
            }
            // <=, >= and any other operator end here.
            throw new NotSupportedException(e.ToString());
        }

        private static string Column(Expression e)
        {
            // The compiler wraps a column in Convert when it is lifted, for example to a nullable
            // type; the member inside is what is named.
            if (e.NodeType == ExpressionType.Convert) e = ((UnaryExpression)e).Operand;
            MemberExpression m = e as MemberExpression;
            // Only direct members of the row qualify; r.Owner.Name is rejected.
            if (m == null || !(m.Expression is ParameterExpression)) throw new NotSupportedException(e.ToString());
            return "[" + m.Member.Name + "]";
        }

        private static object Value(Expression e)
        {
            ConstantExpression c = e as ConstantExpression;
            if (c != null) return c.Value;
            MemberExpression m = e as MemberExpression;
            if (m != null)
            {
                // A captured local such as profit_id is a field of a closure object held in a
                // constant; static members have no owner.
                object owner = m.Expression == null ? null : Value(m.Expression);
                FieldInfo f = m.Member as FieldInfo;
                return f != null ? f.GetValue(owner) : ((PropertyInfo)m.Member).GetValue(owner, null);
            }
            // Anything else, such as a method call, is compiled and run once to get its value.
            return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();
        }

        private static string Literal(object value)
        {
            // "O'Neil" becomes N'O''Neil'.
            if (value is string) return "N'" + ((string)value).Replace("'", "''") + "'";
            // Invariant culture keeps the format fixed whatever the thread's culture.
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            if (value is bool) return (bool)value ? "1" : "0";
            // Invariant culture writes decimal 1.5 as "1.5", not "1,5".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
