using Xamarin.Forms;
using Xunit;
using ZenleNex.Stubs;

namespace ZenleNex.Tests
{
    public class ShareAndCalcTests
    {
        [Fact]
        public void TheShareButtonsOpenTheSiteTheStoreTheShareSheetAndTheInvitation()
        {
            var output = TestPhone.Start();
            Phone.Do("tab 3");
            Assert.Contains($"1. [{AppResources.signinlabel2}]\n2. [{AppResources.votelabel}]\n3. [{AppResources.sharelabel}]\n4. [{AppResources.offer1label}]", Phone.Screen());

            // Clears the tab-switch output so that only the lines from the four taps are compared.
            output.GetStringBuilder().Clear();
            for (var button = 1; button <= 4; button++)
                Phone.Do("tap " + button);
            // Carriage returns are dropped so the comparison holds where WriteLine ends lines with
            // a carriage return and a line feed.
            Assert.Equal(
                "open http://www.app-site.example/\n" +
                "open https://play.google.com/store/apps/details?id=com.Droid.ZenleNex\n" +
                $"share {AppResources.sharetitle} | {AppResources.sharedescription} | {AppResources.sharelink}\n" +
                "open https://www.hype.it/invite/INVITE_CODE_PLACEHOLDER\n",
                output.ToString().Replace("\r", ""));
        }

        /// <summary>
        /// Types the points into the first numbered element of tab 4, then reads the euro field
        /// eRes and the spendable field ePay.
        /// </summary>
        static (string euro, string spendable) Calc(string points)
        {
            TestPhone.Start();
            Phone.Do("tab 4");
            Phone.Do("type 1 " + points);
            var page = ((TabbedPage)((NavigationPage)Application.Current.MainPage).CurrentPage).CurrentPage;
            return (page.FindByName<Entry>("eRes").Text, page.FindByName<Entry>("ePay").Text);
        }

        [Fact]
        public void TypedPointsGiveTheEuroAmountAndWhatCanBeSpent()
        {
            // 9000 points give 3.6 euro, and 3.6 rounded down to a multiple of 0.5 gives 3.5; the
            // invariant culture makes the decimal separator a dot.
            Assert.Equal(("3.6", "3.5"), Calc("9000"));
            Assert.Contains($"{AppResources.puntimomosylabel}\n1. |9000|", Phone.Screen());
        }

        [Theory]
        [InlineData("8750", "3.5", "3.5")]
        [InlineData("8000", "3.2", "3")]
        [InlineData("nove", "0", "0")]
        public void TheSpendableAmountIsRoundedDownToTheHalfEuro(string points, string euro, string spendable)
        {
            // 8750 points give exactly 3.5, which stays; 8000 give 3.2, which rounds down to 3;
            // unreadable text gives 0 for both fields.
            Assert.Equal((euro, spendable), Calc(points));
        }
    }
}
