/*
 * Loads the about page's XAML, then labels its sign-in button from resources.
 */
using Xamarin.Forms;

namespace ZenleNex {
    public partial class AboutPage : ContentPage {
        public AboutPage () {
            InitializeComponent ();            
            btnSignin.Text = AppResources.signinlabel;

        }
    }
}
