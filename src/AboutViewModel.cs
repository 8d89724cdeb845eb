/*
 * Supplies the About screen's title and a command that opens the app's web address through the
 * platform's URI handler.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;

namespace ZenleNex
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("http://www.app-site.example")));
        }

        public ICommand OpenWebCommand { get; }
    }
}
