/*
 * Share tab page whose constructor loads its XAML layout and then fills four button captions from
 * localized resources.
 */
using System.Net.Http;
using System.Security.Cryptography;
using Xamarin.Forms;

using Plugin.Share;
using Plugin.Share.Abstractions;

namespace ZenleNex
{
    public partial class SharePage : ContentPage
    {


        public SharePage()
        {
            InitializeComponent();

            // The buttons exist only after InitializeComponent, so captions are set after it.
            btnSignin.Text = AppResources.signinlabel2;
            btnVote.Text = AppResources.votelabel;
            btnShare.Text = AppResources.sharelabel;
            btnOffer1.Text = AppResources.offer1label;

        }


    }
}
