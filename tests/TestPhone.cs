using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZenleNex.Stubs;

// The app, Xamarin.Forms and the console are one per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenleNex.Tests
{
    static class TestPhone
    {
        // The Firebase server stand-in on the tests' own data, started once before any phone, since
        // App's news store is built once and reads FIREBASE_URL then.
        public static readonly string ServerUrl = StartServer();

        static string StartServer()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            FirebaseServer.Serve(Path.Combine(AppContext.BaseDirectory, "firebase.json"), port);
            var url = $"http://127.0.0.1:{port}/";
            Environment.SetEnvironmentVariable("FIREBASE_URL", url);
            return url;
        }

        /// <summary>
        /// Starts App on the phone stand-in on this thread, answering the startup notice with
        /// 1 (accept) or 2 (decline); gives what the phone prints from then on.
        /// </summary>
        public static StringWriter Start(string answer = "1")
        {
            _ = ServerUrl;
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(answer + "\n"));
            Phone.Start();
            return output;
        }
    }
}
