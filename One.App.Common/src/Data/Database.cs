using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using One.App.Common.Data.Models;

using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Interop;

namespace One.App.Common.Data
{
    public class Database : SQLiteAsyncConnection
    {
        /// <summary>
        /// Any mismatch with the stored version wipes and rebuilds the tables rather than migrating
        /// them. For example, a stored 5 against 6 resets everything.
        /// </summary>
        private const long CurrentVersion = 6;

        public static Database NewInstance(ISQLitePlatform platform, SQLiteConnectionString connectionString)
        {
            SQLiteConnectionWithLock connection = new SQLiteConnectionWithLock(platform, connectionString);
            // The lambda captures the single connection made above, so every call to the factory
            // yields that same locked connection.
            return new Database(() => connection);
        }

        private Database(Func<SQLiteConnectionWithLock> sqliteConnectionFunc) : base(sqliteConnectionFunc)
        {
            // Blocks the constructor until the schema setup finishes.
            InitializeAsync().Wait();
        }

        private async Task CreateTableIfNotExistsAsync<T>(IEnumerable<sqlite_master> tables) where T : new()
        {
            string name = typeof(T).Name;
            // A table counts as present only if its name exactly equals the model's class name.
            if (!tables.Any(t => t.name.Equals(name)))
            {
                await CreateTableAsync<T>().ConfigureAwait(false);
            }
        }

        private async Task InitializeAsync()
        {
            // Create tables if they don't exist
            long version = await ExecuteScalarAsync<long>("PRAGMA user_version").ConfigureAwait(false);
            if (version != CurrentVersion)
            {
                await ResetDatabaseAsync().ConfigureAwait(false);
                // The reset first writes 0, so if a reset is interrupted, the next open sees a
                // mismatch and resets again.
                await ExecuteAsync("PRAGMA user_version = " + CurrentVersion).ConfigureAwait(false);
            }

            // The table list is read after any reset, so dropped tables show as missing and get
            // recreated.
            var tables = await Table<sqlite_master>().Where(t => t.type == "table").ToListAsync().ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<Tweet>(tables).ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<Hashtag>(tables).ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<Category>(tables).ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<TweetCategory>(tables).ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<Contributor>(tables).ConfigureAwait(false);
            await CreateTableIfNotExistsAsync<User>(tables).ConfigureAwait(false);

            CleanupDatabase();
        }

        private void CleanupDatabase()
        {
        }

        private async Task ResetDatabaseAsync()
        {
            int count = await ExecuteScalarAsync<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = \"table\"").ConfigureAwait(false);
            // A new database with no tables skips the drops.
            if (count > 0)
            {
                await DropTableAsync<Tweet>().ConfigureAwait(false);
                await DropTableAsync<Hashtag>().ConfigureAwait(false);
                await DropTableAsync<Category>().ConfigureAwait(false);
                await DropTableAsync<TweetCategory>().ConfigureAwait(false);
                await DropTableAsync<Contributor>().ConfigureAwait(false);
                await DropTableAsync<User>().ConfigureAwait(false);
            }

            await ExecuteAsync("PRAGMA user_version = 0").ConfigureAwait(false);
        }
    }
}
