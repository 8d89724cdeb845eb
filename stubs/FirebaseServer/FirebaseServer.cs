// Stand-in for the Firebase Realtime Database server, which can't be reached from here: it serves
// one JSON file's tree read-only on 127.0.0.1. GET /<path>/.json answers the node at that path as
// JSON, or null where there is none.
// Start: dotnet run --project stubs/FirebaseServer -- FILE PORT
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace ZenleNex.Stubs
{
    public static class FirebaseServer
    {
        public static void Main(string[] args)
        {
            Serve(args[0], int.Parse(args[1]));
            Console.WriteLine($"serving {args[0]} on http://127.0.0.1:{args[1]}/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Serve(string file, int port)
        {
            var tree = JsonNode.Parse(File.ReadAllText(file));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    try
                    {
                        Answer(tree, context);
                    }
                    catch (InvalidOperationException)
                    {
                        // The listener has already answered a malformed request itself.
                    }
                }
            });
            return listener;
        }

        static void Answer(JsonNode tree, HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod != "GET" || !path.EndsWith(".json"))
                context.Response.StatusCode = 400;
            else
            {
                var node = tree;
                foreach (var name in path.Substring(0, path.Length - 5).Split('/', StringSplitOptions.RemoveEmptyEntries))
                    node = (node as JsonObject)?[Uri.UnescapeDataString(name)];
                var body = Encoding.UTF8.GetBytes(node?.ToJsonString() ?? "null");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body);
            }
            context.Response.Close();
        }
    }
}
