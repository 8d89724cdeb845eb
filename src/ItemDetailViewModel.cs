/*
 * Wraps one Item for a detail screen, using its Text as the title, and adds a localized sign-in
 * label and a website-opening command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenleNex
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; set; }


        public ICommand OpenWebCommand { get; }

    public string CommandLabel;



    public ItemDetailViewModel(Item item = null)
        {
            // A null item, the default, leaves both Title and Item null.
            Title = item?.Text;
            Item = item;
            CommandLabel = AppResources.signinlabel;

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("http://www.app-site.example")));
        }

    }
}
