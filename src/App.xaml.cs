using Xamarin.Forms;

namespace ZenleNex
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            DependencyService.Register<MockDataStore>();
            DependencyService.Register<NewsDataStore>();

            // On iOS MainPage wraps each tab in its own NavigationPage; elsewhere one around the
            // tabs lets the info pages push their detail page.
            if (Device.RuntimePlatform == Device.iOS)
                MainPage = new MainPage();
            else
                MainPage = new NavigationPage(new MainPage());
        }
    }
}
