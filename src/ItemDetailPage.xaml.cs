/*
 * Shows an item's details through a view model set as the binding context. The parameterless
 * constructor builds a sample item and gives v1 a base URL from a platform service. The other
 * constructor sends http and mailto links tapped in v0 to the device.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZenleNex
{
    public partial class ItemDetailPage : ContentPage
    {
        ItemDetailViewModel viewModel;

        // open on the internal browser the links in the page
        public ItemDetailPage ()
        {
            InitializeComponent();

            var item = new Item
            {
                Text = "Item 1",
                Description = "This is an item description."
            };

            // IBaseUrl must be registered with DependencyService on each platform, or Get returns
            // null and this line throws.
            v1.BaseUrl = DependencyService.Get<IBaseUrl>().Get();

            viewModel = new ItemDetailViewModel(item);
            BindingContext = viewModel;
        }

        // open on device's browser the links in thepage (only the links)
        public ItemDetailPage (ItemDetailViewModel viewModel)
        {
            InitializeComponent ();
            btnSignin.Text = AppResources.signinlabel2;

            // Runs before v0 loads a URL; setting Cancel keeps v0 from loading it.
            v0.Navigating += (s, e) =>
            {
                // Also matches https, and Cancel is set even when opening the link fails.
                if (e.Url.StartsWith("http"))
                {
                    try
                    {
                        Device.OpenUri(new Uri(e.Url));
                    }
                    catch (Exception e1)
                    {
                        System.Diagnostics.Debug.WriteLine(e1.ToString());
                    }

                    e.Cancel = true;
                }

                if (e.Url.StartsWith("mailto:"))
                {
                    try
                    {
                        String mid = e.Url.Replace("mailto:", String.Empty);
                        Device.OpenUri(new Uri("mailto:" + mid));
                    }
                    catch (Exception e1)
                    {
                        System.Diagnostics.Debug.WriteLine(e1.ToString());
                    }

                    e.Cancel = true;
                }
            };

            BindingContext = this.viewModel = viewModel;
        }

        /// <summary>
        /// Implemented per platform and resolved through DependencyService to supply v1's base URL.
        /// </summary>
        public interface IBaseUrl {
            string Get();
        }
    }
}
