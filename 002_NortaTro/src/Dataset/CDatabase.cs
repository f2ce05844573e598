/*
 * Maps BObject rows to database tables by building SQL text from each table's field descriptions:
 * ReadObjectList and GetCount read, Save2 writes one row according to its state. The provider
 * factory and connection string are resolved on first use and cached, and each call opens and
 * disposes its own connection. The column order from GetFieldsDescription ties reader ordinals,
 * parameters and the row's remembered original values together, so all three rely on the same
 * array. Values go out through AddParameter and come back through FromDb, with images held as PNG
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Dataset
{
    /// <summary>
    /// База данных: набор таблиц и их чтение и запись через ADO.NET. Поставщик и строка
    /// подключения берутся из строки подключения приложения с именем класса базы данных.
    /// </summary>
    public class CDatabase
    {
        protected internal iTable[] m_Tables;

        /// <summary>
        /// Set together on the first OpenConnection and reused afterwards; they stay null until
        /// then, which is why ReadObjectList checks the provider only after opening.
        /// </summary>
        private DbProviderFactory _factory;
        private string _connectionString;

        /// <summary>
        /// Returns an already opened connection; each caller disposes it in a using block.
        /// </summary>
        private DbConnection OpenConnection()
        {
            if (_factory == null)
            {
                // The lookup uses the runtime type name, so a subclass needs its own connection
                // string entry under its own class name.
                ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[GetType().Name];
                if (cs == null) throw new Exception("Не задана строка подключения " + GetType().Name);
                // An unknown provider name makes GetFactory throw before _factory is assigned, so
                // the next call tries the lookup again.
                _factory = DbProviderFactories.GetFactory(cs.ProviderName);
                _connectionString = cs.ConnectionString;
            }
            DbConnection connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            connection.Open();
            return connection;
        }

        private static string FullName(iTable t)
        {
            // Wraps both parts in brackets, e.g. owner dbo and name Orders give [dbo].[Orders];
            // inserts, updates and deletes use the same select name.
            return "[" + t.OwnerName() + "].[" + t.TableName_select() + "]";
        }

        /// <summary>
        /// Reads the rows of qdesc.t that match the filter, in the given order; a row count above
        /// zero stops the reading after that many rows. Table hints are passed to SQL Server only.
        /// </summary>
        public virtual iSortList ReadObjectList(CQueryDesc qdesc)
        {
            // fds fixes the column order: the select list is built from it, so reader ordinal i
            // matches fds[i].
            FieldDescription[] fds = qdesc.t.GetFieldsDescription();
            iSortList list = qdesc.t.CreateSortList();
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                // Each clause is added only when its text is non-empty, and filter and order text
                // are inserted as given; e.g. filtr "Id>5" and order "Name" give "... from [o].[t]
                // where Id>5 order by Name".
                command.CommandText = "select " + string.Join(",", fds.Select(fd => "[" + fd.Name + "]")) + " from " + FullName(qdesc.t)
                    + (!string.IsNullOrEmpty(qdesc.with) && _factory.GetType().Name == "SqlClientFactory" ? " with (" + qdesc.with + ")" : "")
                    + (string.IsNullOrEmpty(qdesc.filtr) ? "" : " where " + qdesc.filtr)
                    + (string.IsNullOrEmpty(qdesc.order) ? "" : " order by " + qdesc.order);
                using (DbDataReader reader = command.ExecuteReader())
                {
                    // The count test runs before Read, so with rowcount 3 the loop ends after the
                    // third row without reading a fourth; rowcount 0 or below reads all rows.
                    while ((qdesc.rowcount <= 0 || list.GetCount() < qdesc.rowcount) && reader.Read())
                    {
                        BObject obj = qdesc.t.CreateInstance();
                        for (int i = 0; i < fds.Length; i++)
                            fds[i].PropInfo.SetValue(obj, FromDb(reader.IsDBNull(i) ? null : reader.GetValue(i), fds[i].PropInfo.PropertyType), null);
                        // Loaded stores the values just set as originals and marks the row
                        // unchanged, so a freshly read row is not written back until a property
                        // changes.
                        obj.Loaded();
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        public virtual int GetCount(iTable t, string sFiltr)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                // Uses the same filter text as ReadObjectList but no hints or ordering; the scalar
                // result is converted to int.
                command.CommandText = "select count(*) from " + FullName(t) + (string.IsNullOrEmpty(sFiltr) ? "" : " where " + sFiltr);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// A count with no filter, that is every row of the table.
        /// </summary>
        public virtual int GetTotal(iTable t)
        {
            return GetCount(t, null);
        }

        /// <summary>
        /// Inserts, updates or deletes the row as its state says. An insert reads the new
        /// identity value back into the row.
        /// </summary>
        public virtual void Save2(BObject obj)
        {
            FieldDescription[] fds = obj._table.GetFieldsDescription();
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                List<string> names = new List<string>();
                FieldDescription identity = null;
                // Only Added, Changed and Deleted reach the database; any other state returns
                // before a command runs.
                switch (obj._ObjectState)
                {
                    case BObject.ObjectStateType.Added:
                        foreach (FieldDescription fd in fds)
                        {
                            // A column marked IdentityOnly but not Updatable is left out of the
                            // insert and remembered so its generated value can be read back; if
                            // several match, the last one wins.
                            if (IsSet(fd, FieldDescription.fieldProp.IdentityOnly) && !IsSet(fd, FieldDescription.fieldProp.Updatable))
                            {
                                identity = fd;
                                continue;
                            }
                            names.Add("[" + fd.Name + "]");
                            // Parameters are numbered in the order added, so the nth name listed
                            // matches the nth parameter.
                            AddParameter(command, fd.PropInfo.GetValue(obj, null));
                        }
                        // The values list reuses the parameter names in order; e.g. columns A and
                        // B give "(A,B) values (@p0,@p1)".
                        command.CommandText = "insert into " + FullName(obj._table) + " (" + string.Join(",", names)
                            + ") values (" + string.Join(",", command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName)) + ")";
                        break;
                    case BObject.ObjectStateType.Changed:
                        foreach (FieldDescription fd in fds)
                        {
                            // Identity and NotUpdatable columns are never set; the set list's
                            // parameters come first and KeyFilter's continue the numbering after
                            // them.
                            if (IsSet(fd, FieldDescription.fieldProp.IdentityOnly) || IsSet(fd, FieldDescription.fieldProp.NotUpdatable)) continue;
                            names.Add("[" + fd.Name + "]=" + AddParameter(command, fd.PropInfo.GetValue(obj, null)));
                        }
                        command.CommandText = "update " + FullName(obj._table) + " set " + string.Join(",", names) + KeyFilter(command, obj, fds);
                        break;
                    case BObject.ObjectStateType.Deleted:
                        // A delete needs only the key filter, built from the row's original
                        // values.
                        command.CommandText = "delete from " + FullName(obj._table) + KeyFilter(command, obj, fds);
                        break;
                    default:
                        return;
                }
                command.ExecuteNonQuery();
                // Only after an insert with an identity column; the query runs on the same still
                // open connection, which @@IDENTITY needs because it reports the session's last
                // identity value.
                if (identity != null)
                {
                    // The follow-up query takes no parameters, so the insert's are cleared first.
                    command.Parameters.Clear();
                    command.CommandText = "select @@IDENTITY";
                    // The identity is converted to int, so the property must accept an int.
                    identity.PropInfo.SetValue(obj, Convert.ToInt32(command.ExecuteScalar()), null);
                }
            }
        }

        /// <summary>
        /// A row is found by its key columns as last read; a table without keys matches on every
        /// column but images and binary data.
        /// </summary>
        private static string KeyFilter(DbCommand command, BObject obj, FieldDescription[] fds)
        {
            // keyed is true when any column is in the primary key; then only key columns form the
            // filter.
            bool keyed = fds.Any(fd => IsSet(fd, FieldDescription.fieldProp.InPrimaryKey));
            List<string> terms = new List<string>();
            for (int i = 0; i < fds.Length; i++)
            {
                Type type = fds[i].PropInfo.PropertyType;
                // With keys, non-key columns are skipped; without keys, only Image and byte[]
                // columns are skipped.
                if (keyed ? !IsSet(fds[i], FieldDescription.fieldProp.InPrimaryKey) : type == typeof(Image) || type == typeof(byte[])) continue;
                // OriginalValue gives the value as last read, so an update that changes a key
                // still finds the old row; a row never loaded uses its current values.
                object value = obj.OriginalValue(i);
                // Null needs "is null" because "= NULL" matches no row in SQL; e.g. Id 7 and Name
                // null give "[Id]=@p2 and [Name] is null".
                terms.Add("[" + fds[i].Name + "]" + (value == null ? " is null" : "=" + AddParameter(command, value)));
            }
            return " where " + string.Join(" and ", terms);
        }

        private static bool IsSet(FieldDescription fd, FieldDescription.fieldProp prop)
        {
            // True only when every bit of prop is set, so a combined flag needs all of its parts.
            return (fd.Properties & prop) == prop;
        }

        private static string AddParameter(DbCommand command, object value)
        {
            DbParameter parameter = command.CreateParameter();
            // Names follow the current count, so @p0, @p1 and on stay unique within one command as
            // long as parameters are only appended.
            parameter.ParameterName = "@p" + command.Parameters.Count;
            // Images are sent as PNG bytes, matching what FromDb decodes on reading.
            if (value is Image) value = BObject.ImageBytes((Image)value);
            // null becomes DBNull.Value, which providers need in order to send SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        private static object FromDb(object value, Type type)
        {
            // A database NULL becomes the default for a non-nullable value type (0, false,
            // DateTime.MinValue) and null for anything else.
            if (value == null) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            // An image column must hold bytes that Image can decode.
            if (type == typeof(Image)) return Image.FromStream(new MemoryStream((byte[])value));
            // A string goes through Convert.ToString; a byte[] is returned as read.
            if (type == typeof(byte[]) || type == typeof(string)) return type == typeof(string) ? Convert.ToString(value) : value;
            // Anything else is converted to the underlying type, e.g. a long read for an int?
            // property becomes int; a value out of range, such as 5000000000 for int, makes
            // Convert.ChangeType throw.
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }
    }
}
