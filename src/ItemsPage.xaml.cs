/*
 * Lists the items of ItemsViewModel. Tapping a row pushes an ItemDetailPage for that item, and
 * appearing with an empty list runs LoadItemsCommand.
 */
using Xamarin.Forms;

namespace ZenleNex
{
    public partial class ItemsPage : ContentPage
    {
        ItemsViewModel viewModel;

        public ItemsPage()
        {
            InitializeComponent();
            BindingContext = viewModel = new ItemsViewModel();
            btnSignin.Text = viewModel.CommandLabel;
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs args)
        {
            await Navigation.PushAsync(new ItemDetailPage(new ItemDetailViewModel((Item)args.Item)));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Loading only while the list is empty keeps it when the page comes back from a detail
            // page.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
