// Stand-in for the SQLite.Net ORM (SQLite.Net): one locked connection that maps classes to tables of a
// Microsoft.Data.Sqlite database: table named after the type, a column for each stored property.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLite.Net.Attributes;
using SQLite.Net.Interop;

namespace SQLite.Net
{
    public class SQLiteConnectionString
    {
        public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks)
        {
            DatabasePath = databasePath;
            StoreDateTimeAsTicks = storeDateTimeAsTicks;
        }

        public string DatabasePath { get; private set; }

        public bool StoreDateTimeAsTicks { get; private set; }
    }

    /// <summary>One open connection; callers lock on it so calls run one at a time.</summary>
    public class SQLiteConnectionWithLock
    {
        private static readonly ConcurrentDictionary<Type, TableMapping> Mappings = new ConcurrentDictionary<Type, TableMapping>();
        private readonly SqliteConnection connection;
        private readonly bool storeDateTimeAsTicks;

        /// <summary>
        /// The platform argument is never used, and every call goes through Microsoft.Data.Sqlite,
        /// whereas SQLite.Net makes its native calls through the platform it is given.
        /// </summary>
        public SQLiteConnectionWithLock(ISQLitePlatform platform, SQLiteConnectionString connectionString)
        {
            storeDateTimeAsTicks = connectionString.StoreDateTimeAsTicks;
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = connectionString.DatabasePath, Pooling = false }.ToString());
            connection.Open();
            // The app's SQL writes string literals in double quotes, as the SQLite of phones accepts.
            SQLitePCL.raw.sqlite3_db_config(connection.Handle, 1013, 1, out int _);
        }

        /// <summary>
        /// SQLite.Net also adds the columns a class has gained since its table was made and creates
        /// the indexes its attributes ask for. This stub only creates a missing table, so an
        /// existing table keeps its old columns.
        /// </summary>
        internal int CreateTable(Type type)
        {
            TableMapping map = Map(type);
            string columns = string.Join(", ", map.Columns.Select(c => $"\"{c.Name}\" {ColumnType(c.PropertyType)}{(c == map.Key ? " primary key" : "")}"));
            return Execute($"CREATE TABLE IF NOT EXISTS \"{map.Name}\" ({columns})");
        }

        internal int DropTable(Type type)
        {
            return Execute($"DROP TABLE IF EXISTS \"{Map(type).Name}\"");
        }

        internal int Execute(string sql, params object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        internal T ExecuteScalar<T>(string sql, params object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
            {
                object value = command.ExecuteScalar();
                return value == null || value is DBNull ? default(T) : (T)FromDb(value, typeof(T));
            }
        }

        internal int InsertOrReplaceAll(IEnumerable objects)
        {
            int count = 0;
            Execute("BEGIN");
            try
            {
                foreach (object item in objects)
                {
                    TableMapping map = Map(item.GetType());
                    string names = string.Join(", ", map.Columns.Select(c => $"\"{c.Name}\""));
                    string marks = string.Join(", ", map.Columns.Select(c => "?"));
                    count += Execute($"INSERT OR REPLACE INTO \"{map.Name}\" ({names}) VALUES ({marks})", map.Columns.Select(c => c.GetValue(item)).ToArray());
                }

                Execute("COMMIT");
            }
            catch
            {
                Execute("ROLLBACK");
                throw;
            }

            return count;
        }

        internal List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            TableMapping map = Map(typeof(T));
            var rows = new List<T>();
            using (SqliteCommand command = Command(sql, args))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                PropertyInfo[] columns = Enumerable.Range(0, reader.FieldCount)
                    .Select(i => map.Columns.FirstOrDefault(c => string.Equals(c.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase))).ToArray();
                while (reader.Read())
                {
                    object row = new T();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        object value = reader.GetValue(i);
                        if (columns[i] != null && !(value is DBNull))
                        {
                            columns[i].SetValue(row, FromDb(value, columns[i].PropertyType));
                        }
                    }

                    rows.Add((T)row);
                }
            }

            return rows;
        }

        internal string TableName(Type type)
        {
            return Map(type).Name;
        }

        internal int Update(object item)
        {
            TableMapping map = Map(item.GetType());
            if (map.Key == null)
            {
                throw new NotSupportedException("Cannot update " + map.Name + ": it has no primary key");
            }

            PropertyInfo[] columns = map.Columns.Where(c => c != map.Key).ToArray();
            string sets = string.Join(", ", columns.Select(c => $"\"{c.Name}\" = ?"));
            object[] args = columns.Select(c => c.GetValue(item)).Concat(new[] { map.Key.GetValue(item) }).ToArray();
            return Execute($"UPDATE \"{map.Name}\" SET {sets} WHERE \"{map.Key.Name}\" = ?", args);
        }

        private static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return "text";
            if (type == typeof(DateTime)) return "text";
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal)) return "real";
            if (type == typeof(byte[])) return "blob";
            return "integer";
        }

        private static object FromDb(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(bool)) return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            if (type == typeof(DateTime))
            {
                return value is string text
                    ? DateTime.SpecifyKind(DateTime.Parse(text, CultureInfo.InvariantCulture), DateTimeKind.Local)
                    : new DateTime(Convert.ToInt64(value, CultureInfo.InvariantCulture), DateTimeKind.Local);
            }

            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static TableMapping Map(Type type)
        {
            return Mappings.GetOrAdd(type, t => new TableMapping(t));
        }

        /// <summary>Turns each ? outside quotes into a numbered parameter bound with its value.</summary>
        private SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand command = connection.CreateCommand();
            var text = new StringBuilder();
            char quote = '\0';
            int next = 0;
            foreach (char c in sql)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '?' && args != null && next < args.Length)
                {
                    text.Append("@p" + next);
                    command.Parameters.AddWithValue("@p" + next, ToDb(args[next]));
                    next++;
                    continue;
                }

                text.Append(c);
            }

            command.CommandText = text.ToString();
            return command;
        }

        /// <summary>The one way a value is written, as a column or as a parameter: DateTime as local ticks or sortable text.</summary>
        private object ToDb(object value)
        {
            switch (value)
            {
                case null:
                    return DBNull.Value;
                case DateTime date:
                    date = date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date;
                    return storeDateTimeAsTicks ? (object)date.Ticks : date.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                case bool flag:
                    return flag ? 1L : 0L;
                case Enum item:
                    return Convert.ToInt64(item, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }

        private class TableMapping
        {
            /// <summary>
            /// Only [Ignore] and [PrimaryKey] are honoured here. The table always takes the class
            /// name and each column its property name, whereas SQLite.Net uses names given by
            /// [Table] and [Column] attributes. Other column attributes, such as [AutoIncrement]
            /// and [Indexed], have no effect in this stub.
            /// </summary>
            public TableMapping(Type type)
            {
                Name = type.Name;
                Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<IgnoreAttribute>() == null)
                    .ToArray();
                Key = Columns.FirstOrDefault(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            }

            public PropertyInfo[] Columns { get; private set; }

            public PropertyInfo Key { get; private set; }

            public string Name { get; private set; }
        }
    }
}
