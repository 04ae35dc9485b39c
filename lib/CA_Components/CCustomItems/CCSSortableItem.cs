using System;

namespace Components.CCustomItems
{
    /// <summary>
    /// A grid or table value that shows as its text and sorts by that text, ignoring case, in the
    /// current culture. Tables use it as a column type so that sorting a column of names does not
    /// depend on how the names are cased.
    /// </summary>
    public class CCSSortableItem : IComparable
    {
        private readonly string m_Text;

        public CCSSortableItem(object value)
        {
            m_Text = (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
        }

        public int CompareTo(object obj)
        {
            return string.Compare(m_Text, obj == null ? null : obj.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
