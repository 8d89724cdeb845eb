/*
 * Plain data record holding an identifier, display text and a longer description.
 */
namespace ZenleNex
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
