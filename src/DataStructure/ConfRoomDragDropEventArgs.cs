/*
 * Passes a dragged item to handlers as a plain object; the reference is stored unchanged, and
 * receivers must cast it to the type they expect.
 */
namespace CA.DataStructure
{
    public delegate void ConfRoomDragDropEventHandler(object sender, ConfRoomDragDropEventArgs e);

    public class ConfRoomDragDropEventArgs : System.EventArgs
    {
        private object m_Item;

        public ConfRoomDragDropEventArgs(object Item)
        {
            m_Item = Item;
        }

        public object Item
        {
            get { return m_Item; }
        }
    }
}
