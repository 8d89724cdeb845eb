/*
 * Checks News.Label: an enabled offer with a readable date adds its day and month, an unreadable
 * date leaves only the title, and a disabled offer reads NON attiva.
 */
using Xunit;

namespace ZenleNex.Tests
{
    public class NewsTests
    {
        [Fact]
        public void LabelShowsTheStartDateOnlyForEnabledOffersWithAReadableDate()
        {
            Assert.Equal("Sconto - promozione attiva dal 02/11",
                new News { Title = "Sconto", Enabled = true, StartDate = "2026-11-02" }.Label);
            Assert.Equal("Sconto", new News { Title = "Sconto", Enabled = true, StartDate = "domani" }.Label);
            Assert.Equal("Sconto - promozione NON attiva",
                new News { Title = "Sconto", Enabled = false, StartDate = "2026-11-02" }.Label);
        }
    }
}
