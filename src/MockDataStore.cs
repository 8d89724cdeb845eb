/*
 * Keeps a fixed set of help entries in an in-memory list and serves them through the IDataStore
 * interface. The constructor builds each entry from a localized label and its localized text, with
 * a shared bottom message appended. The methods work on the list synchronously and wrap their
 * results in completed tasks. Each of the three write methods reports true whether or not a
 * matching entry existed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenleNex
{
    public class MockDataStore : IDataStore<Item>
    {
        List<Item> items;

        public MockDataStore()
        {
            // Read once so the same suffix is appended to every description.
            string bottommessage = AppResources.bottommessage;

            items = new List<Item>();
            // Twelve entries are built. Their Guid Ids are generated again on every construction,
            // so an Id is not stable across instances.
            var mockItems = new List<Item>
            {
                new Item { Id = Guid.NewGuid().ToString(), Text =AppResources.descrizionesitolabel , Description=AppResources.descrizionesito +bottommessage},
                new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.funzionamentolabel, Description=AppResources.funzionamento + bottommessage},
                new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.iscrizionelabel, Description=AppResources.iscrizione + bottommessage},

                new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.creditosxclabel, Description = AppResources.creditosxc + bottommessage},
                 new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.puntimomosylabel, Description = AppResources.puntimomosy + bottommessage},
                  new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.pinlabel, Description = AppResources.pin + bottommessage},

                  new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.bestshoppinglabel, Description = AppResources.bestshopping + bottommessage},
                 new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.badgelabel, Description = AppResources.badge + bottommessage},

                 new Item { Id = Guid.NewGuid().ToString(), Text =AppResources.invitilabel, Description=AppResources.inviti + bottommessage},
                 new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.guadagnarelabel, Description = AppResources.guadagnare + bottommessage},

                 new Item { Id = Guid.NewGuid().ToString(), Text = AppResources.pagomenolabel, Description = AppResources.pagomeno + bottommessage},
                 new Item { Id = Guid.NewGuid().ToString(), Text =  AppResources.faqlabel, Description = AppResources.faq + bottommessage},


            };

            foreach (var item in mockItems)
            {
                items.Add(item);
            }
        }

        public async Task<bool> AddItemAsync(Item item)
        {
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(Item item)
        {
            // Replace by Id. If nothing matches, Remove receives null and removes nothing, so the
            // update acts as an add. The replacement always goes to the end of the list, which
            // changes the order.
            var _item = items.Where((Item arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // A missing id removes nothing and the call still reports true.
            var _item = items.Where((Item arg) => arg.Id == id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        public async Task<Item> GetItemAsync(string id)
        {
            // Returns null when no entry has the id.
            return await Task.FromResult(items.FirstOrDefault(s => s.Id == id));
        }

        public async Task<IEnumerable<Item>> GetItemsAsync(bool forceRefresh = false)
        {
            // forceRefresh is not used, and the store's own list is handed out, not a copy.
            return await Task.FromResult(items);
        }
    }
}
