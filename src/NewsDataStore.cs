using Firebase.Xamarin.Database;
using Firebase.Xamarin.Database.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace ZenleNex
{
    /// <summary>
    /// Read-only store of offers, loaded once from the Firebase "offerte" node when constructed;
    /// only GetItemsAsync is supported.
    /// </summary>
    class NewsDataStore : IDataStore<News>
    {

        const string _Firebase_Token = "FIREBASE_TOKEN_PLACEHOLDER";
        List<News> items = new List<News>();
        public NewsDataStore()
        {

            // The constructor blocks on the download; a failed download is logged and gives the
            // placeholder entry below.
            try
            {

                new FirebaseClient("https://news-app-project.example/")
           .Child("offerte")
           .OnceAsync<News>().ContinueWith(d => {


               if (d.IsFaulted)
               {
                   Debug.WriteLine(d.Exception);
               }
               else foreach (var offer in d.Result)
               {
                   items.Add(offer.Object);
               }

               if (items == null)
               {
                   items = new List<News>();
               }
               // With no offers, a single placeholder entry carrying the "no news" label is shown
               // instead of an empty list.
               if (items.Count == 0)
               {
                   items.Add(new News { Enabled = true, Active = true, StartDate = DateTime.Now.ToString(), Title = AppResources.nonewslabel });
               }
               // Only active offers are kept; the second OrderByDescending becomes the main key,
               // so enabled offers come first and each group is newest first. A StartDate that
               // cannot be read sorts last in its group.
               items = items.Where(x => x.Active == true).OrderByDescending(x =>  DateTime.TryParse( x.StartDate, out var date ) ? date : DateTime.MinValue ).OrderByDescending(x => x.Enabled).ToList();
             
               

           }).Wait();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }

        }

        public Task<bool> AddItemAsync(News item)
        {
            throw new NotSupportedException();
        }

        public Task<bool> DeleteItemAsync(string id)
        {
            throw new NotSupportedException();
        }

        public Task<News> GetItemAsync(string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// forceRefresh is ignored; the list loaded at construction is returned.
        /// </summary>
        public async Task<IEnumerable<News>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(items);

        }

        public Task<bool> UpdateItemAsync(News item)
        {
            throw new NotSupportedException();
        }
    }
}
