/*
 * Extends Item with idbGetType, which returns 1, and with update, which copies expiry, guid, id,
 * itemno and total from another Item into this one.
 */
using ItemSpace;
using com.yd.server.app.crazytank.protocol;

namespace ItemSpace
{
    public class ItemTypes : Item, ItemDataBase
    {
        public ItemTypes() : base()
        {
            
        }

        public int idbGetType()
        {
            return 1;
        }

        /// <summary>
        /// Only these five fields are copied; any other Item members keep their current values.
        /// </summary>
        public void update(Item newItem)
        {
            this.expiry = newItem.expiry;
            this.guid = newItem.guid;
            this.id = newItem.id;
            this.itemno = newItem.itemno;
            this.total = newItem.total;
        }
    }
}
