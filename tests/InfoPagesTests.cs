/*
 * Checks the info tab: its twelve items, opening one item's detail page and going back, and which
 * links in a detail page leave the page for the browser or mail app.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZenleNex.Stubs;

namespace ZenleNex.Tests
{
    public class InfoPagesTests
    {
        [Fact]
        public void TappingAnInfoPageOpensItsDetailPageAndBackReturnsToTheTabs()
        {
            TestPhone.Start();
            Phone.Do("tab 2");
            var navigation = (NavigationPage)Application.Current.MainPage;
            var items = ((ItemsViewModel)((TabbedPage)navigation.CurrentPage).CurrentPage.BindingContext).Items;
            Assert.Equal(12, items.Count);
            Assert.Equal(new[] { AppResources.descrizionesitolabel, AppResources.faqlabel }, new[] { items.First().Text, items.Last().Text });

            // "tap 5" uses the fifth numbered element that Screen renders on this tab, which here
            // is the row for the credits page.
            Phone.Do("tap 5");
            var detail = Assert.IsType<ItemDetailPage>(navigation.CurrentPage);
            Assert.Equal(AppResources.creditosxclabel, detail.Title);
            // The detail page's text is the item's own text with the bottom message appended.
            Assert.Equal(AppResources.creditosxc + AppResources.bottommessage, ((ItemDetailViewModel)detail.BindingContext).Item.Description);

            // Back pops the NavigationPage, leaving MainPage with the tabs on top again.
            Phone.Do("back");
            Assert.IsType<MainPage>(navigation.CurrentPage);
        }

        [Theory]
        [InlineData("http://www.app-site.example/iscrizione", true)]
        [InlineData("mailto:info@app-site.example", true)]
        [InlineData("tel:+39000", false)]
        public void DetailPageLinksGoToTheBrowserOrMailAppAndOthersStayInThePage(string url, bool opened)
        {
            // Start sets up the platform services and captures the console, so an OpenUri call
            // shows up as an "open" line.
            var output = TestPhone.Start();
            var page = new ItemDetailPage(new ItemDetailViewModel(new Item { Text = "Pagina", Description = "<a href=\"" + url + "\">x</a>" }));
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            page.FindByName<WebView>("v0").SendNavigating(navigating);
            // Cancel is true when the page stops its own navigation and hands the link out.
            Assert.Equal(opened, navigating.Cancel);
            Assert.Equal(opened, output.ToString().Contains("open " + url));
        }
    }
}
