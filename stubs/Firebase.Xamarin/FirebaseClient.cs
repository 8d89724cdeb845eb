// Stand-in for the Firebase.Xamarin package, which NuGet does not serve here, with only the
// members that ZenleNex calls. It reads the Realtime Database through its REST form, an HTTP GET
// of <base><path>/.json. The setting FIREBASE_URL, when set, replaces the base URL the app names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Firebase.Xamarin.Database.Query;
using Newtonsoft.Json;

namespace Firebase.Xamarin.Database
{
    public class FirebaseClient
    {
        internal readonly string BaseUrl;

        public FirebaseClient(string baseUrl)
        {
            BaseUrl = Environment.GetEnvironmentVariable("FIREBASE_URL") ?? baseUrl;
            if (!BaseUrl.EndsWith("/"))
                BaseUrl += "/";
        }

        public ChildQuery Child(string name) => new ChildQuery(this, name);
    }

    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }
        public T Object { get; }
    }
}

namespace Firebase.Xamarin.Database.Query
{
    public class ChildQuery
    {
        static readonly HttpClient Http = new HttpClient();
        readonly FirebaseClient client;
        readonly string path;

        internal ChildQuery(FirebaseClient client, string path)
        {
            this.client = client;
            this.path = path;
        }

        /// <summary>
        /// The children of the node, each with its key; none where the node is missing.
        /// Completes off the caller's thread, so a caller may block on it.
        /// </summary>
        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            var json = await Http.GetStringAsync(client.BaseUrl + path + "/.json").ConfigureAwait(false);
            var children = JsonConvert.DeserializeObject<Dictionary<string, T>>(json) ?? new Dictionary<string, T>();
            return children.Select(child => new FirebaseObject<T>(child.Key, child.Value)).ToList();
        }
    }
}
