/*
 * Manages which categories the user has picked and in what order, reading from and writing to the
 * Category table. Picked categories have IsUserCategory set and a UserOrder position. They are
 * added at the end, and the update statements shift the other positions to close or open gaps.
 * After a change is saved, UserCategoriesChanged is raised and then the lazily created
 * OneCmsApiService updates the subscribed categories.
 */
using One.App.Common.Data;
using One.App.Common.Data.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace One.App.Common.Services
{
    public class CategoryService
    {
        private readonly Database database;
        /// <summary>
        /// Value is only read after a change has been saved, so this service is built on the first
        /// such change.
        /// </summary>
        private readonly Lazy<OneCmsApiService> oneCmsApiService;

        public CategoryService(Database database, Lazy<OneCmsApiService> oneCmsApiService)
        {
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }

            if (oneCmsApiService == null)
            {
                throw new ArgumentNullException("oneCmsApiService");
            }

            this.database = database;
            this.oneCmsApiService = oneCmsApiService;
        }

        public event EventHandler<ItemChangedEventArgs<Category>> UserCategoriesChanged;

        public async Task<List<Category>> GetAllCategoriesAsync()
        {
            return await this.database.Table<Category>().OrderBy(c => c.Name).ToListAsync().ConfigureAwait(false);
        }

        public async Task<Category> GetCategoryById(int categoryId)
        {
            return await this.database.Table<Category>().Where(t => t.CategoryId == categoryId).FirstOrDefaultAsync().ConfigureAwait(false);
        }

        public async Task<List<Category>> GetNonUserCategoriesAsync()
        {
            return await this.database.Table<Category>()
                .Where(c => c.IsUserCategory == false)
                .OrderBy(c => c.Name).ToListAsync().ConfigureAwait(false);
        }

        public async Task<List<Category>> GetUserCategoriesAsync()
        {
            // Categories with the same UserOrder are ordered by name.
            return await this.database.Table<Category>()
                .Where(c => c.IsUserCategory)
                .OrderBy(c => c.UserOrder).ThenBy(c => c.Name).ToListAsync().ConfigureAwait(false);
        }

        public async Task SetAsUserCategoryAsync(Category category)
        {
            // MAX over no rows is NULL, so COALESCE gives 0 for the first user category; with
            // positions 0, 1 and 2 taken, the new one gets 3.
            int order = await this.database.ExecuteScalarAsync<int>("SELECT COALESCE(MAX(UserOrder) + 1, 0) FROM Category WHERE IsUserCategory = 1").ConfigureAwait(false);

            category.IsUserCategory = true;
            category.UserOrder = order;
            // UpdateAsync returns the number of affected rows, and only a nonzero count leads to
            // the event and the sync.
            var result = await this.database.UpdateAsync(category).ConfigureAwait(false);

            if (result > 0)
            {
                this.OnUserCategoriesChanged(category);
                await this.oneCmsApiService.Value.UpdateSubscribedCategories().ConfigureAwait(false);
            }
        }

        public async Task SetCategoryUserOrderAsync(Category category, int preferredOrder)
        {

            // The gap at the old position is closed before a gap is opened at preferredOrder.
            // Moving B from A0 B1 C2 D3 to 3 gives C1 D2, then nothing is at or above 3, so the
            // result is A0 C1 D2 B3.
            await this.database.ExecuteAsync("UPDATE Category SET UserOrder = UserOrder - 1 WHERE UserOrder > ? AND IsUserCategory = 1", category.UserOrder).ConfigureAwait(false);
            await this.database.ExecuteAsync("UPDATE Category SET UserOrder = UserOrder + 1 WHERE UserOrder >= ? AND IsUserCategory = 1", preferredOrder).ConfigureAwait(false);

            category.UserOrder = preferredOrder;
            await this.database.UpdateAsync(category).ConfigureAwait(false);

            // This step runs whether or not the update affected a row.
            this.OnUserCategoriesChanged(category);
            await this.oneCmsApiService.Value.UpdateSubscribedCategories().ConfigureAwait(false);
        }

        public async Task UnsetAsUserCategoryAsync(Category category)
        {
            // The gap is closed while category.UserOrder still holds its old position. The shifted
            // rows are added to the category's own update count, so any change triggers the
            // notification.
            var refreshResult = await this.database.ExecuteAsync("UPDATE Category SET UserOrder = UserOrder - 1 WHERE UserOrder > ? AND IsUserCategory = 1", category.UserOrder).ConfigureAwait(false);

            category.IsUserCategory = false;
            category.UserOrder = int.MaxValue;

            refreshResult += await this.database.UpdateAsync(category).ConfigureAwait(false);

            if (refreshResult > 0)
            {
                this.OnUserCategoriesChanged(category);
                await this.oneCmsApiService.Value.UpdateSubscribedCategories().ConfigureAwait(false);
            }
        }

        protected virtual void OnUserCategoriesChanged(Category category)
        {
            // The handler is copied to a local, so an unsubscribe made after the null check cannot
            // leave a null to invoke.
            var handler = this.UserCategoriesChanged;

            if (handler != null)
            {
                handler(this, new ItemChangedEventArgs<Category>(category));
            }
        }
    }
}
