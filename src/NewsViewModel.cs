/*
 * Fills an observable collection of news entries from newsDataStore through LoadItemsCommand. It
 * follows the same pattern as the item list, with IsBusy guarding against overlapping loads.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenleNex
{
    public class NewsViewModel : BaseViewModel
    {
        public ObservableCollection<News> Items { get; set; }
        public Command LoadItemsCommand { get; set; }
        public ICommand OpenWebCommand { get; }

        


    public string CommandLabel;

    public NewsViewModel()
        {
            Title = "Browse";
            Items = new ObservableCollection<News>();
            
           LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            CommandLabel = AppResources.signinlabel;

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("http://www.app-site.example")));
        }

        async Task ExecuteLoadItemsCommand()
        {
            // A second invocation during a load returns immediately, so it does not clear the list
            // mid-fill.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                Items.Clear();
                // The result replaces the cleared collection item by item, and each Add raises its
                // own change notification.
                var items = await newsDataStore.GetItemsAsync(true);
                foreach (var item in items)
                {
                    Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. Items then holds whatever had been added before the
                // failure.
                Debug.WriteLine(ex);
            }
            finally
            {
                // Cleared even after an error so that the command can run again.
                IsBusy = false;
            }
        }
    }
}
