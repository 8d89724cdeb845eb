/*
 * Loads the items from the inherited DataStore into an observable collection for the view through
 * LoadItemsCommand. IsBusy keeps loads from overlapping, and any error is only logged.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenleNex
{
    public class ItemsViewModel : BaseViewModel
    {
        public ObservableCollection<Item> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public ICommand OpenWebCommand { get; }

        public string CommandLabel;

        public ItemsViewModel()
        {
            Title = "Browse";
            Items = new ObservableCollection<Item>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            CommandLabel = AppResources.signinlabel;

            OpenWebCommand = new Command(()=>Device.OpenUri(new Uri("http://www.app-site.example"))); 
        }

        async Task ExecuteLoadItemsCommand()
        {
            // While a load is in progress, further invocations return at once, so two loads never
            // interleave their adds into Items.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // Clearing before the await leaves the list empty while the store is queried. A
                // failure leaves it empty or partly filled.
                Items.Clear();
                var items = await DataStore.GetItemsAsync(true);
                foreach (var item in items)
                {
                    Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                // IsBusy is reset in finally so that a failed load does not block every later one.
                IsBusy = false;
            }
        }
    }
}
