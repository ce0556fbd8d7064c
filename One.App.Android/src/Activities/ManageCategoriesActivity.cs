/*
 * An Android screen for managing which content categories a user follows, split into a "user" list
 * and an "available" list. OnResume subscribes to the CMS service's refresh events and fills both
 * lists through SetCategoriesAsync, and OnPause unsubscribes, so each resume adds exactly one
 * handler. Each row is built by InflateCategoryView, which stores a ViewHolder in the row's Tag
 * and wires add, remove and drag controls. The add and remove buttons and drops onto the other
 * list move rows between the two lists, and drops within a list reorder it, each change also
 * persisted through CategoryService. A finished CMS refresh rebuilds both lists on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using One.App.Android.UI;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Data.Models;
using One.App.Common.Services;
using Color = Android.Graphics.Color;
using Point = Android.Graphics.Point;
using View = Android.Views.View;

namespace One.App.Android.Activities {
	[Activity(Label = "@string/title_activity_manage_categories", ParentActivity = typeof(MainActivity))]
	internal class ManageCategoriesActivity : BaseActivity, View.IOnDragListener {

		/// <summary>
		/// The Lazy wrappers come from the service locator, so each service is created only when
		/// first read through Value.
		/// </summary>
		private readonly Lazy<CategoryService> categoryService;
		private readonly Lazy<OneCmsApiService> oneCmsApiService;

		public ManageCategoriesActivity() {
			categoryService = ServiceLocator.Instance.CategoryService;
			oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;
		}

		private LinearLayout
			availableCategoriesView;
		private ViewGroup container;
		private LinearLayout
			userCategoriesView;

		private List<Category>
			availableCategories;
		private List<Category>
			userCategories;

		/// <summary>
		/// Used by BaseActivity to identify this screen.
		/// </summary>
		protected override string ScreenName {
			get {
				return ScreenNames.ManageCategoriesScreen;
			}
		}
		
		public override bool OnCreateOptionsMenu(IMenu menu) {
			MenuInflater.Inflate( Resource.Menu.menu_refresh, menu );
			return true;
		}

		/// <summary>
		/// Listens on both lists and the outer container; it acts only on Drop and returns true for
		/// every other action so later drag events keep arriving.
		/// </summary>
		public bool OnDrag(View targetParent, DragEvent e) {
			if (e.Action != DragAction.Drop)
				return true;

			// LocalState is the row passed to StartDrag in InflateCategoryView; a row without a
			// ViewHolder tag makes the drop rejected.
			var draggedView = (View)e.LocalState;
			var holder = draggedView.Tag as ViewHolder;

			draggedView.Visibility = ViewStates.Visible;
			if (holder == null) {
				return false;
			}

			var parent = (ViewGroup)draggedView.Parent;
			var target = (ViewGroup)targetParent;

			// Same-list drop means reorder. A drop from the available list onto the user list
			// matches neither branch, so that row stays where it was.
			if (parent.Equals(target)) {
				// The search runs while the dragged row is still a child, so the row itself can be
				// the match.
				var nearestView = FindViewAtBounds(e.GetX(), e.GetY(), draggedView.Width, draggedView.Height);
				
				parent.RemoveView(draggedView);
				
				if (nearestView != null) {
					// Dropped row's top, already relative to the list, divided by one row height
					// gives the insert slot; e.g. nearest row at y 240 with 80-pixel rows gives
					// index 3. Assumes equal row heights.
					var yPosition = nearestView.GetY();
					var index = (int)(yPosition / draggedView.Height);

					target.AddView(draggedView, index);
					// A reordered row that is not yet a user category is first marked as one.
					if (!holder.Category.IsUserCategory) {
						this.RunOnUiThread(async () => {
							await categoryService.Value.SetAsUserCategoryAsync(holder.Category);
						});
					}
					
					// Both updates are posted to the UI thread separately and not awaited here, so
					// OnDrag returns before they finish.
					this.RunOnUiThread(async () => {
						await categoryService.Value.SetCategoryUserOrderAsync(holder.Category, index);
					});
				} else {
					// No row overlaps the drop point, so the row goes to the end of the list.
					target.AddView(draggedView);
				}
			} else if (target.Equals(availableCategoriesView)) {
				RemoveFromUserCategories(holder.Category, draggedView, holder);
				TrackEvent("unsubscribe_from_category", "drag_drop", "ui_action");
			}
			
			return true;
		}
		
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch ( item.ItemId )
			{
				case Resource.Id.action_refresh:
					// The refresh is started without waiting; the menu call then falls through to
					// the base handler. The new data arrives through HandleRefreshCategoriesEnded.
					oneCmsApiService.Value.RefreshCategoriesAsync().ContinueWith(task => {
						return true;
					});
					break;
			} // switch

			return base.OnOptionsItemSelected(item);
		}

		protected override void OnCreate(Bundle bundle) {
			base.OnCreate( bundle );
			ActionBar.SetDisplayHomeAsUpEnabled( true );

			SetContentView( Resource.Layout.activity_manage_categories );

			userCategoriesView = FindViewById<LinearLayout>( Resource.Id.activity_manage_categories_user_categories );
			availableCategoriesView = FindViewById<LinearLayout>( Resource.Id.activity_manage_categories_available_categories );
			container = FindViewById<ViewGroup>( Resource.Id.container );

			// The container also listens, so drops outside both lists still reach OnDrag, which
			// then only makes the row visible.
			userCategoriesView.SetOnDragListener(this);
			availableCategoriesView.SetOnDragListener(this);
			container.SetOnDragListener(this);
		}

		protected override void OnPause() {
			base.OnPause();
			oneCmsApiService.Value.RefreshCategoriesStarted -= HandleRefreshCategoriesStarted;
			oneCmsApiService.Value.RefreshCategoriesEnded -= HandleRefreshCategoriesEnded;
		}

		protected override async void OnResume() {
			base.OnResume();
			oneCmsApiService.Value.RefreshCategoriesStarted += HandleRefreshCategoriesStarted;
			oneCmsApiService.Value.RefreshCategoriesEnded += HandleRefreshCategoriesEnded;
			// Lists are rebuilt on every resume, picking up changes made while paused.
			await SetCategoriesAsync();
		}
		
		/// <summary>
		/// The view moves first and the service call follows, so the screen updates before the save
		/// completes.
		/// </summary>
		private async void AddToUserCategories(Category category, View categoryView, ViewHolder holder) {
			availableCategoriesView.RemoveView(categoryView);
			userCategoriesView.AddView(categoryView);
			
			holder.AddButton.Visibility = ViewStates.Gone;
			holder.RemoveButton.Visibility = ViewStates.Visible;
			holder.DragButton.Visibility = ViewStates.Visible;

			await categoryService.Value.SetAsUserCategoryAsync(category);
			TrackEvent("subscribe_to_category", "button_press", "ui_action");
		}

		/// <summary>
		/// Treats the drop point as the top-left of a rectangle the size of the dragged row and
		/// returns the first user-list child that overlaps it, or null. Only userCategoriesView is
		/// searched.
		/// </summary>
		private View FindViewAtBounds(float x, float y, float width, float height) {
			for (int i = 0; i < userCategoriesView.ChildCount; i++) {
				var view = userCategoriesView.GetChildAt( i );
				var rect = new RectangleF(x, y, width, height);
				var viewRect = new RectangleF(view.GetX(), view.GetY(), view.Width, view.Height);
				if (rect.IntersectsWith( viewRect )) {
					return view;
				}
			}

			return null;
		}

		/// <summary>
		/// The event may be raised off the UI thread, so the rebuild is posted to it.
		/// </summary>
		private void HandleRefreshCategoriesEnded(object sender, OneCmsApiService.AffectedRowsEventArgs affectedRowsEventArgs) {
			RunOnUiThread( async () => {
				await SetCategoriesAsync();
			} );
		}

		private void HandleRefreshCategoriesStarted(object sender, EventArgs eventArgs) {
			
		}

		/// <summary>
		/// Inflates without attaching so the caller decides where the row is added.
		/// </summary>
		private View InflateCategoryView(Category category, ViewGroup parent) {
			var view = LayoutInflater.Inflate( Resource.Layout.manage_category_cell, parent, false );
			var holder = new ViewHolder {
				Category = category,
				Icon = view.FindViewById<View>( Resource.Id.icon ),
				Label = view.FindViewById<TextView>( Resource.Id.manage_category_cell_label ),
				AddButton = view.FindViewById<ImageView>( Resource.Id.manage_category_cell_add ),
				RemoveButton = view.FindViewById<ImageView>( Resource.Id.manage_category_cell_remove ),
				DragButton = view.FindViewById<ImageView>( Resource.Id.manage_category_cell_drag )
			};

			// ViewHolder derives from Java.Lang.Object, which lets it be stored in Tag and read
			// back by OnDrag.
			view.Tag = holder;
			
			holder.AddButton.Click += (sender, args) => {
				RunOnUiThread(() => AddToUserCategories(category, view, holder));
			};

			holder.RemoveButton.Click += (sender, args) => {
				RunOnUiThread(() => { 
					RemoveFromUserCategories(category, view, holder);
					TrackEvent("unsubscribe_from_category", "button_press", "ui_action");
				});
			};
			
			// Starts a drag with the button's parent as both shadow source and local state. The x
			// offset adds the parent's x and the width to the button's left edge plus the touch x,
			// which places the shadow's touch point under the finger when the button sits at the
			// row's right edge.
			holder.DragButton.Touch += (sender, args) => {
				var dragView = (View)sender;
				var container = (ViewGroup)dragView.Parent;
				float xOffset = container.GetX() + container.Width - dragView.Width + args.Event.GetX();
				var point = new Point( (int)xOffset, (int)args.Event.GetY() );
				var shadowBuilder = new CustomDragShadowBuilder( container, point );
				container.StartDrag( null, shadowBuilder, container, 0 );
			};
			
			// Mutate gives this row its own drawable state so the tint does not spread to other
			// uses of the same resource.
			var d = Resources.GetDrawable( Resource.Drawable.shape_background_category_icon ).Mutate();
			// Multiplying by black zeroes each colour channel and the added colour then sets it,
			// so the shape takes the category colour while keeping its alpha.
			d.SetColorFilter( new LightingColorFilter( Color.Black, new Color( category.RedColor, category.GreenColor, category.BlueColor ) ) );
			holder.Icon.SetBackgroundDrawable( d );
			holder.Label.Text = category.Name;

			// Only user categories show remove and drag; available ones show only add.
			if (category.IsUserCategory) {
				holder.AddButton.Visibility = ViewStates.Gone;
				holder.RemoveButton.Visibility = ViewStates.Visible;
				holder.DragButton.Visibility = ViewStates.Visible;
			} else {
				holder.AddButton.Visibility = ViewStates.Visible;
				holder.RemoveButton.Visibility = ViewStates.Gone;
				holder.DragButton.Visibility = ViewStates.Gone;
			}

			return view;
		}

		private async void RemoveFromUserCategories(Category category, View categoryView, ViewHolder holder) {
			userCategoriesView.RemoveView(categoryView);
			availableCategoriesView.AddView(categoryView);
			
			holder.AddButton.Visibility = ViewStates.Visible;
			holder.RemoveButton.Visibility = ViewStates.Gone;
			holder.DragButton.Visibility = ViewStates.Gone;

			await categoryService.Value.UnsetAsUserCategoryAsync(category);
		}

		/// <summary>
		/// Both lists are fetched before either view is cleared, so the old rows stay until new
		/// data is ready; empty results leave a list blank.
		/// </summary>
		private async Task SetCategoriesAsync() {
			availableCategories = await categoryService.Value.GetNonUserCategoriesAsync();
			userCategories = await categoryService.Value.GetUserCategoriesAsync();

			userCategoriesView.RemoveAllViews();
			foreach(var category in userCategories) {
				userCategoriesView.AddView(InflateCategoryView(category, userCategoriesView));
			}
			
			availableCategoriesView.RemoveAllViews();
			foreach (var category in availableCategories) {
				availableCategoriesView.AddView(InflateCategoryView(category, availableCategoriesView));
			}
		}
		
		/// <summary>
		/// Holds a row's category and controls so click and drag handlers and OnDrag can reach them
		/// from the row's Tag.
		/// </summary>
		internal class ViewHolder : Java.Lang.Object {

			public ImageView AddButton {
				get;
				set;
			}

			public Category Category {
				get;
				set;
			}
			public ImageView DragButton {
				get;
				set;
			}

			public View Icon {
				get;
				set;
			}

			public TextView Label {
				get;
				set;
			}

			public ImageView RemoveButton {
				get;
				set;
			}
		}
	}
}
