/*
 * Lists the news of NewsViewModel. A tapped row that has a link opens it through Device.OpenUri,
 * and appearing with an empty list loads the items.
 */
using System;
using Xamarin.Forms;

namespace ZenleNex
{
    public partial class NewsPage : ContentPage
    {
        NewsViewModel viewModel;

        public NewsPage()
        {
            InitializeComponent();
            BindingContext = viewModel = new NewsViewModel();
            btnSignin.Text = viewModel.CommandLabel;
        }

        void OnItemTapped(object sender, ItemTappedEventArgs args)
        {
            // The "no news" row has no link and opens nothing.
            var link = ((News)args.Item).Link;
            if (!string.IsNullOrEmpty(link))
                Device.OpenUri(new Uri(link));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Loading only while the list is empty keeps it when the page appears again, as after
            // a tab switch.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
