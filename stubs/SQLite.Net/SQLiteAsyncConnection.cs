// Stand-in for the SQLite.Net ORM's async API (SQLite.Net.Async): each call runs on the thread pool under
// the connection's lock; Table<T>() reads the table's rows and applies its Where/OrderBy/Take in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SQLite.Net.Async
{
    public class SQLiteAsyncConnection
    {
        private readonly Func<SQLiteConnectionWithLock> connectionFunc;

        public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> connectionFunc)
        {
            this.connectionFunc = connectionFunc;
        }

        public Task<int> CreateTableAsync<T>()
        {
            return RunAsync(c => c.CreateTable(typeof(T)));
        }

        public Task<int> DropTableAsync<T>()
        {
            return RunAsync(c => c.DropTable(typeof(T)));
        }

        public Task<int> ExecuteAsync(string sql, params object[] args)
        {
            return RunAsync(c => c.Execute(sql, args));
        }

        public Task<T> ExecuteScalarAsync<T>(string sql, params object[] args)
        {
            return RunAsync(c => c.ExecuteScalar<T>(sql, args));
        }

        public Task<int> InsertOrReplaceAllAsync(IEnumerable objects)
        {
            return RunAsync(c => c.InsertOrReplaceAll(objects));
        }

        public Task<List<T>> QueryAsync<T>(string sql, params object[] args) where T : new()
        {
            return RunAsync(c => c.Query<T>(sql, args));
        }

        public AsyncTableQuery<T> Table<T>() where T : new()
        {
            return new AsyncTableQuery<T>(this, q => q);
        }

        public Task<int> UpdateAsync(object item)
        {
            return RunAsync(c => c.Update(item));
        }

        internal Task<TResult> RunAsync<TResult>(Func<SQLiteConnectionWithLock, TResult> action)
        {
            return Task.Run(() =>
            {
                SQLiteConnectionWithLock connection = connectionFunc();
                lock (connection)
                {
                    return action(connection);
                }
            });
        }
    }

    public class AsyncTableQuery<T> where T : new()
    {
        private readonly SQLiteAsyncConnection connection;
        private readonly Func<IQueryable<T>, IQueryable<T>> shape;

        internal AsyncTableQuery(SQLiteAsyncConnection connection, Func<IQueryable<T>, IQueryable<T>> shape)
        {
            this.connection = connection;
            this.shape = shape;
        }

        public Task<T> FirstOrDefaultAsync()
        {
            // Every call reads all rows of the table and applies the shaping steps before taking
            // the first one, whereas the library's FirstOrDefault adds Take(1) so its SQL asks for
            // a single row.
            return Run(rows => rows.FirstOrDefault());
        }

        public AsyncTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> key)
        {
            return Then(q => q.OrderBy(key));
        }

        public AsyncTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> key)
        {
            return Then(q => q.OrderByDescending(key));
        }

        public AsyncTableQuery<T> Take(int count)
        {
            return Then(q => q.Take(count));
        }

        public AsyncTableQuery<T> ThenBy<TKey>(Expression<Func<T, TKey>> key)
        {
            return Then(q => ((IOrderedQueryable<T>)q).ThenBy(key));
        }

        public Task<List<T>> ToListAsync()
        {
            return Run(rows => rows.ToList());
        }

        /// <summary>
        /// Here LINQ to Objects runs any predicate; the library instead turns the expression into
        /// SQL and throws NotSupportedException for expressions it cannot translate.
        /// </summary>
        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            return Then(q => q.Where(predicate));
        }

        private Task<TResult> Run<TResult>(Func<IQueryable<T>, TResult> finish)
        {
            return connection.RunAsync(c => finish(shape(c.Query<T>($"SELECT * FROM \"{c.TableName(typeof(T))}\"").AsQueryable())));
        }

        private AsyncTableQuery<T> Then(Func<IQueryable<T>, IQueryable<T>> step)
        {
            return new AsyncTableQuery<T>(connection, q => step(shape(q)));
        }
    }
}
