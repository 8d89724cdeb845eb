/*
 * Builds the app's tabbed root page. It creates one page per tab, wrapping each in a
 * NavigationPage with an icon on iOS. It adds four of them as tabs and keeps the bar title in step
 * with the selected tab. After construction it shows a startup alert, and declining it closes the
 * app through a platform service.
 */
using System;

using Xamarin.Forms;
using System.Threading.Tasks;

namespace ZenleNex
{
	public partial class MainPage : TabbedPage
    {
		public MainPage()
		{
			Page page_items;
			Page page_about;
            Page page_share;
            Page page_calc;
            Page page_news;

            // On iOS the Title and Icon are set on the NavigationPage wrapper, since that wrapper
            // is the tab child the tab bar reads.
            if (Device.RuntimePlatform == Device.iOS)
			{
				page_items = new NavigationPage(new ItemsPage()){Title = AppResources.tab1label};
				page_about = new NavigationPage(new AboutPage()){Title = AppResources.tab2label};
                page_share = new NavigationPage(new SharePage()) { Title = AppResources.tab3label };
                page_calc = new NavigationPage(new CalcPage()) { Title = AppResources.tab4label };
                page_news = new NavigationPage(new NewsPage()) { Title = AppResources.tab5label };


                page_items.Icon = "tab_feed.png";
				page_about.Icon = "tab_about.png";
                page_share.Icon = "tab_about.png";
                page_calc.Icon = "tab_about.png";
                page_news.Icon = "tab_about.png"; 
            }
            else
            {
                page_items = new ItemsPage { Title = AppResources.tab1label };
                page_about = new AboutPage { Title = AppResources.tab2label };
                page_share = new SharePage { Title = AppResources.tab3label };
                page_calc = new CalcPage { Title = AppResources.tab4label };
                page_news = new NewsPage { Title = AppResources.tab5label };
            }

            // Tab order follows the order of these adds, so the news page becomes Children[0] and
            // the first tab shown.
            this.Children.Add(page_news);       
            this.Children.Add(page_items);
            this.Children.Add(page_share);
            this.Children.Add(page_calc);

            // The title is seeded here because OnCurrentPageChanged only updates it when the
            // selection changes.
            Title = Children[0].Title;
			BarBackgroundColor = Color.FromHex("161032");

			Show();
				
		}

		async void Show()
		{
			// Task.Run lets the constructor return first, then BeginInvokeOnMainThread marshals
			// back so the alert is shown on the UI thread.
			await Task.Run(() => {
				Device.BeginInvokeOnMainThread(async () => {
					// DisplayAlert yields true for the accept button; the continuation runs on the
					// captured UI context and closes the app when the result is false.
					await DisplayAlert(AppResources.startupmessagelabel, AppResources.startupmessage, AppResources.accettazioneOK, AppResources.accettazioneKO).ContinueWith((t) => {
						if (!t.Result) DependencyService.Get<ZenleNex.Services.ILifeCycleManager>().CloseSelf();
					}, TaskScheduler.FromCurrentSynchronizationContext());
				});
			});
		}

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            Title = CurrentPage.Title;
        }
    }
}
