/*
 * Checks the news tab against the test server's data: the order of the offers, how a row is
 * rendered and where it leads, and the single no-news row for an empty node or a failed download.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZenleNex.Stubs;

namespace ZenleNex.Tests
{
    public class NewsTabTests
    {
        [Fact]
        public void TheNewsTabListsActiveOffersEnabledFirstAndNewestFirstAndOpensTheirLinks()
        {
            var output = TestPhone.Start();
            var tabs = (TabbedPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
            var items = ((NewsViewModel)tabs.CurrentPage.BindingContext).Items;
            Assert.Equal(new[] { "Nuova", "Vecchia", "Senza data", "Spenta" }, items.Select(news => news.Title));
            // Numbered element 2 is the first offer's row, rendered as its image address and then
            // its Label.
            Assert.Contains("2. image http://shop.example/nuova.png " + items[0].Label, Phone.Screen());

            // Tapping that row opens the offer's link, and element 1 opens the site.
            Phone.Do("tap 2");
            Assert.Contains("open http://shop.example/nuova", output.ToString());
            Phone.Do("tap 1");
            Assert.Contains("open http://www.app-site.example/", output.ToString());
        }

        [Fact]
        public void AnEmptyOffersNodeOrAFailedDownloadGivesOneNoNewsRow()
        {
            try
            {
                // Port 1 of this machine has no server, so the download fails.
                foreach (var url in new[] { TestPhone.ServerUrl + "empty/", "http://127.0.0.1:1/" })
                {
                    // FIREBASE_URL is read when each NewsDataStore is built, so it is set for each
                    // case and restored in finally for the tests that use the shared server.
                    Environment.SetEnvironmentVariable("FIREBASE_URL", url);
                    var news = Assert.Single(new NewsDataStore().GetItemsAsync().Result);
                    Assert.Equal(AppResources.nonewslabel, news.Title);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIREBASE_URL", TestPhone.ServerUrl);
            }
        }
    }
}
