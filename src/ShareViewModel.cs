/*
 * Exposes four commands for a share screen. Three open fixed web addresses through the platform's
 * URI handler. The fourth opens the system share sheet with a localized title, text and link.
 */
using Plugin.Share;
using Plugin.Share.Abstractions;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenleNex
{
    public class ShareViewModel : BaseViewModel
    {
        public ICommand OpenWebCommand1 { get; }
        public ICommand OpenWebCommand2 { get; }
        public ICommand OpenWebCommand3 { get; }
        public ICommand OpenWebCommand4 { get; }
        public ShareViewModel()
        {
            Title = "Share";

            OpenWebCommand1 = new Command(() => Device.OpenUri(new Uri("http://www.app-site.example")));
            OpenWebCommand2 = new Command(() => Share());
            OpenWebCommand3 = new Command(() => Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.Droid.ZenleNex")));

            OpenWebCommand4 = new Command(() => Device.OpenUri(new Uri("https://www.hype.it/invite/INVITE_CODE_PLACEHOLDER")));
        }
        void Share()
        {
            // When the share plugin reports no support on the current platform, the command does
            // nothing.
            if (CrossShare.IsSupported)
            {
                CrossShare.Current.Share(new ShareMessage
                {
                    Title = AppResources.sharetitle,
                    Text = AppResources.sharedescription,
                    Url = AppResources.sharelink
                });
            }
        }
    }
}
