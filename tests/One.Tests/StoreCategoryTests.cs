// The store's schema version and CategoryService's subscription order, on a real SQLite file.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using One.App.Common.Data;
using One.App.Common.Data.Models;
using Xunit;

namespace One.Tests
{
    public class StoreCategoryTests
    {
        /// <summary>
        /// Version 6 keeps the row. Both an older and a newer version make the store drop its
        /// tables when it opens.
        /// </summary>
        [Theory]
        [InlineData(6, true)]
        [InlineData(5, false)]
        [InlineData(7, false)]
        public async Task Store_keeps_its_tables_only_when_user_version_matches(int storedVersion, bool kept)
        {
            using (var services = new SharedServices())
            {
                await services.Database.InsertOrReplaceAllAsync(new[] { new Category { CategoryId = 1, Name = "News" } });
                // user_version is set after the row is written, so the reopened store sees a file
                // of that version with data in it.
                await services.Database.ExecuteAsync("PRAGMA user_version = " + storedVersion);

                Database reopened = SharedServices.OpenDatabase(services.DatabasePath);

                List<Category> rows = await reopened.Table<Category>().ToListAsync();
                Assert.Equal(kept ? 1 : 0, rows.Count);
                // In every case the reopened store ends at version 6.
                Assert.Equal(6L, await reopened.ExecuteScalarAsync<long>("PRAGMA user_version"));
            }
        }

        [Fact]
        public async Task Stored_user_reads_back_its_account_type()
        {
            using (var services = new SharedServices())
            {
                // The account type must be read back as the same enum value it was stored with.
                await services.Database.InsertOrReplaceAllAsync(new[] { new User { UserId = 1, AccountType = User.AppAccountType.Brasafen } });

                User user = (await services.Database.Table<User>().ToListAsync()).Single();

                Assert.Equal(User.AppAccountType.Brasafen, user.AccountType);
            }
        }

        [Fact]
        public async Task Subscribe_gives_the_next_order_and_raises_the_change()
        {
            using (var services = new SharedServices())
            {
                // Seeding leaves every category unsubscribed, with UserOrder int.MaxValue.
                await SeedAsync(services.Database, "Alpha", "Beta", "Gamma");
                var changed = new List<string>();
                services.Categories.UserCategoriesChanged += (s, e) => changed.Add(e.Item.Name);

                foreach (string name in new[] { "Gamma", "Alpha" })
                {
                    Category category = (await services.Categories.GetNonUserCategoriesAsync()).Single(c => c.Name == name);
                    await services.Categories.SetAsUserCategoryAsync(category);
                }

                // Each subscribed category gets the next free order: Gamma, subscribed first, gets
                // 0 and Alpha gets 1.
                Assert.Equal(new[] { "Gamma:0", "Alpha:1" }, await OrdersAsync(services));
                // The change event fires once for each subscription, carrying that category.
                Assert.Equal(new[] { "Gamma", "Alpha" }, changed);
                Assert.Equal(new[] { "Beta" }, (await services.Categories.GetNonUserCategoriesAsync()).Select(c => c.Name));
            }
        }

        [Theory]
        [InlineData("B", 3, "A:0 C:1 D:2 B:3")]
        [InlineData("D", 0, "D:0 A:1 B:2 C:3")]
        [InlineData("C", 1, "A:0 C:1 B:2 D:3")]
        public async Task Reorder_keeps_orders_contiguous(string moved, int to, string expected)
        {
            using (var services = new SharedServices())
            {
                await SubscribeAllAsync(services, "A", "B", "C", "D");

                Category category = (await services.Categories.GetUserCategoriesAsync()).Single(c => c.Name == moved);
                await services.Categories.SetCategoryUserOrderAsync(category, to);

                Assert.Equal(expected, string.Join(" ", await OrdersAsync(services)));
            }
        }

        [Fact]
        public async Task Unsubscribe_closes_the_gap_and_moves_the_category_to_the_others()
        {
            using (var services = new SharedServices())
            {
                await SubscribeAllAsync(services, "A", "B", "C", "D");

                Category category = (await services.Categories.GetUserCategoriesAsync()).Single(c => c.Name == "B");
                // When B is unsubscribed, C and D move down from 2 and 3 to 1 and 2, so no gap is
                // left.
                await services.Categories.UnsetAsUserCategoryAsync(category);

                Assert.Equal(new[] { "A:0", "C:1", "D:2" }, await OrdersAsync(services));
                Assert.Equal(new[] { "B" }, (await services.Categories.GetNonUserCategoriesAsync()).Select(c => c.Name));
            }
        }

        [Fact]
        public async Task User_categories_are_listed_by_order_then_name()
        {
            using (var services = new SharedServices())
            {
                await services.Database.InsertOrReplaceAllAsync(new[]
                {
                    new Category { CategoryId = 1, Name = "Zeta", IsUserCategory = true, UserOrder = 1 },
                    new Category { CategoryId = 2, Name = "Beta", IsUserCategory = true, UserOrder = 1 },
                    new Category { CategoryId = 3, Name = "Omega", IsUserCategory = true, UserOrder = 0 },
                    new Category { CategoryId = 4, Name = "Alpha", IsUserCategory = false, UserOrder = 0 },
                });

                List<Category> categories = await services.Categories.GetUserCategoriesAsync();

                // Beta and Zeta share order 1, so their names decide. Alpha is left out because it
                // is not subscribed, even though its order is 0.
                Assert.Equal(new[] { "Omega", "Beta", "Zeta" }, categories.Select(c => c.Name));
            }
        }

        private static async Task<string[]> OrdersAsync(SharedServices services)
        {
            return (await services.Categories.GetUserCategoriesAsync()).Select(c => c.Name + ":" + c.UserOrder).ToArray();
        }

        private static Task SeedAsync(Database database, params string[] names)
        {
            // Ids are numbered from 1 in the order the names are given. UserOrder int.MaxValue
            // marks the categories as unsubscribed.
            return database.InsertOrReplaceAllAsync(names.Select((name, i) => new Category { CategoryId = i + 1, Name = name, UserOrder = int.MaxValue }));
        }

        private static async Task SubscribeAllAsync(SharedServices services, params string[] names)
        {
            await SeedAsync(services.Database, names);
            // Categories are subscribed in the order GetAllCategoriesAsync returns them. The
            // expected A0 B1 C2 D3 relies on that order following the names.
            foreach (Category category in await services.Categories.GetAllCategoriesAsync())
            {
                await services.Categories.SetAsUserCategoryAsync(category);
            }
        }
    }
}
