// Plain stand-in for the phone, which can't run here: the device and its renderer. It plays the
// platform's part for ZenleNex's shared code (Device.PlatformServices, the main thread, the alert,
// ILifeCycleManager, ItemDetailPage.IBaseUrl), shows the current page as text, one element a line,
// numbering what can be used, and reads commands from standard input. Nothing beyond that.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZenleNex.Services;

[assembly: Dependency(typeof(ZenleNex.Stubs.SystemResources))]
[assembly: Dependency(typeof(ZenleNex.Stubs.LifeCycleManager))]
[assembly: Dependency(typeof(ZenleNex.Stubs.BaseUrl))]

namespace ZenleNex.Stubs
{
    public static class Phone
    {
        const string Help = "commands: tab N, tap N, type N TEXT, link URL, back, quit";
        static readonly MainThread mainThread = new MainThread();
        static readonly List<Action<string>> usable = new List<Action<string>>();
        static List<Page> shown = new List<Page>();

        public static bool Closed { get; internal set; }

        public static void Main()
        {
            Start();
            while (!Closed)
            {
                Console.Write(Screen());
                var command = Console.ReadLine();
                if (command == null || command.Trim() == "quit")
                    break;
                Do(command);
            }
        }

        static Phone()
        {
            // The alert: title, message and the two buttons; the user answers 1 or 2.
            MessagingCenter.Subscribe<Page, AlertArguments>(mainThread, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[{alert.Title}] {alert.Message}\n1 {alert.Accept}\n2 {alert.Cancel}");
                string answer;
                // At end of input the answer is null, which counts as the second button, so an
                // alert with no answer left is declined; on a device it waits for a tap.
                do answer = Console.ReadLine()?.Trim(); while (answer != null && answer != "1" && answer != "2");
                alert.SetResult(answer == "1");
            });
        }

        /// <summary>Starts the app on this thread, the phone's main thread.</summary>
        public static void Start()
        {
            Closed = false;
            shown.Clear();
            SynchronizationContext.SetSynchronizationContext(mainThread);
            Device.PlatformServices = new PlatformServices(mainThread);
            new App();
            Show();
        }

        /// <summary>Carries out one command on the page on screen.</summary>
        public static void Do(string command)
        {
            Screen();
            var words = command.Trim().Split(new[] { ' ' }, 3);
            int.TryParse(words.ElementAtOrDefault(1), out var number);
            if (words[0] == "tab" && Visible().OfType<TabbedPage>().FirstOrDefault() is TabbedPage tabs && number >= 1 && number <= tabs.Children.Count)
                tabs.CurrentPage = tabs.Children[number - 1];
            else if ((words[0] == "tap" || words[0] == "type") && number >= 1 && number <= usable.Count)
                usable[number - 1](words.ElementAtOrDefault(2) ?? "");
            else if (words[0] == "link" && words.Length > 1 && Find<WebView>(Visible().Last()) is WebView web)
            {
                var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = words[1] }, words[1]);
                web.SendNavigating(navigating);
                if (!navigating.Cancel)
                    Console.WriteLine("web page loads " + words[1]);
            }
            else if (words[0] == "back" && Application.Current.MainPage is NavigationPage navigation && navigation.StackDepth > 1)
                navigation.PopAsync();
            else
                Console.WriteLine(Help);
            Show();
        }

        /// <summary>The page on screen as text, one element a line; what can be used is numbered.</summary>
        public static string Screen()
        {
            usable.Clear();
            var lines = new List<string>();
            var pages = Visible();
            lines.Add("== " + pages.Take(2).Last().Title);
            if (pages.OfType<TabbedPage>().FirstOrDefault() is TabbedPage tabs)
                lines.Add(string.Join("  ", tabs.Children.Select((tab, i) => $"tab {i + 1}{(tab == tabs.CurrentPage ? "*" : "")} {tab.Title}")));
            Render(pages.Last(), lines);
            return string.Join("\n", lines) + "\n> ";
        }

        // The pages on screen, from the app's main page to the one on top.
        static List<Page> Visible()
        {
            var pages = new List<Page>();
            for (var page = Application.Current.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            return pages;
        }

        // As a platform does: the pages on screen are enabled and appear, those gone disappear,
        // and the work posted to the main thread runs until it and the thread pool have been quiet
        // for a moment.
        static void Show()
        {
            do
            {
                var pages = Visible();
                foreach (var page in shown.Except(pages))
                    page.SendDisappearing();
                foreach (var page in pages)
                {
                    page.IsPlatformEnabled = true;
                    page.SendAppearing();
                }
                shown = pages;
            }
            while (!Closed && (mainThread.RunNext(TimeSpan.FromMilliseconds(300)) || ThreadPool.PendingWorkItemCount > 0));
        }

        static void Render(Element element, List<string> lines)
        {
            switch (element)
            {
                case ContentPage page: Render(page.Content, lines); break;
                case ScrollView scroll: Render(scroll.Content, lines); break;
                case Layout<View> layout: foreach (var child in layout.Children) Render(child, lines); break;
                case Label label when !string.IsNullOrEmpty(label.Text): lines.Add(label.Text); break;
                case Image image when image.Source != null: lines.Add("image " + ((image.Source as UriImageSource)?.Uri?.ToString() ?? image.Source.ToString())); break;
                case Button button: lines.Add(Use(_ => button.SendClicked()) + $"[{button.Text}]"); break;
                case Entry entry: lines.Add(Use(text => entry.Text = text) + $"|{entry.Text}| {entry.Placeholder}"); break;
                case ListView list:
                    for (var i = 0; i < list.TemplatedItems.Count; i++)
                    {
                        var row = i;
                        var cell = list.TemplatedItems[row];
                        var content = new List<string>();
                        if (cell is TextCell textCell) content.Add(textCell.Text);
                        if (cell is ViewCell viewCell) Render(viewCell.View, content);
                        lines.Add(Use(_ => list.NotifyRowTapped(row, cell)) + string.Join(" ", content));
                    }
                    break;
                case WebView web when web.Source is HtmlWebViewSource html:
                    lines.Add(Regex.Replace(Regex.Replace(html.Html ?? "", "<[^>]*>", " "), @"\s+", " ").Trim());
                    foreach (Match link in Regex.Matches(html.Html ?? "", "href=\"([^\"]*)\""))
                        lines.Add("link " + link.Groups[1].Value);
                    break;
            }
        }

        static string Use(Action<string> action)
        {
            usable.Add(action);
            return usable.Count + ". ";
        }

        static T Find<T>(Element element) where T : Element =>
            element as T ?? ((IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(found => found != null);
    }

    // The main thread's queue: work posted to it runs when the phone pumps it.
    class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));

        public bool RunNext(TimeSpan wait)
        {
            if (!queue.TryTake(out var work, wait))
                return false;
            work();
            return true;
        }
    }

    class PlatformServices : IPlatformServices
    {
        readonly Thread main = Thread.CurrentThread;
        readonly MainThread mainThread;

        public PlatformServices(MainThread mainThread) => this.mainThread = mainThread;

        public bool IsInvokeRequired => Thread.CurrentThread != main;
        /// <summary>
        /// Always reports Android here, so App wraps MainPage in one NavigationPage; a real device
        /// reports its own platform.
        /// </summary>
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light here, unlike a device, which reports the theme the user has set.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        /// <summary>
        /// Work posted here runs only when Show pumps the queue, not on a UI loop of its own as on
        /// a device; until then it waits.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => mainThread.Post(_ => action(), null);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        // The browser or the mail app.
        public void OpenUriAction(Uri uri) => Console.WriteLine("open " + uri);
        /// <summary>
        /// Gives 14 for every NamedSize, unlike Android, where Micro, Small, Medium and Large give
        /// different sizes.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// An empty request here, unlike a platform, which measures the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        /// <summary>
        /// Throws here, so nothing is downloaded, unlike a platform, which fetches the URI.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => new ImageCache();
        /// <summary>
        /// Throws here, unlike a platform, which calls back at each interval until the callback
        /// returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    // The image cache, always empty: the phone shows an image by its address and never loads it.
    class ImageCache : IIsolatedStorageFile
    {
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
        public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new NotSupportedException();
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new NotSupportedException();
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new NotSupportedException();
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class LifeCycleManager : ILifeCycleManager
    {
        public void CloseSelf()
        {
            Console.WriteLine("app closed");
            Phone.Closed = true;
        }
    }

    // The folder of the phone's own files.
    class BaseUrl : ItemDetailPage.IBaseUrl
    {
        public string Get() => new Uri(AppContext.BaseDirectory).AbsoluteUri;
    }
}
