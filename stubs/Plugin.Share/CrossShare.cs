// Stand-in for the Plugin.Share package, which NuGet does not serve here, with only the members
// that ZenleNex calls. The share sheet belongs to the phone; this plain stand-in prints the
// message it is handed.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static bool IsSupported => true;

        public static ShareSheet Current { get; } = new ShareSheet();
    }

    public class ShareSheet
    {
        public Task<bool> Share(ShareMessage message)
        {
            Console.WriteLine($"share {message.Title} | {message.Text} | {message.Url}");
            return Task.FromResult(true);
        }
    }
}
