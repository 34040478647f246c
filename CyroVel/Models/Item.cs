/*
 * A plain item with a string id, text and description, and no behaviour.
 */
namespace CyroVel.Models
{
    public class Item
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }
    }
}
