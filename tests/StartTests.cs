/*
 * Starts the app with the startup notice declined and then accepted, checking the close, the order
 * of the tabs and that the tabbed page's title follows the current tab.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZenleNex.Stubs;

namespace ZenleNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheNoticeClosesTheAppOnDeclineAndTheTabsFollowTheirOrder()
        {
            var output = TestPhone.Start("2");
            Assert.Contains(AppResources.startupmessage, output.ToString());
            Assert.True(Phone.Closed);

            TestPhone.Start("1");
            Assert.False(Phone.Closed);
            var tabs = (TabbedPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
            Assert.Equal(new[] { AppResources.tab5label, AppResources.tab1label, AppResources.tab3label, AppResources.tab4label },
                tabs.Children.Select(page => page.Title));
            Assert.IsType<NewsPage>(tabs.CurrentPage);
            Assert.Equal(AppResources.tab5label, tabs.Title);

            Phone.Do("tab 4");
            Assert.Equal(AppResources.tab4label, tabs.Title);
        }
    }
}
