namespace Components.CCustomTabControl
{
    /// <summary>
    /// The kind of list a tab shows: a My List group, the own server's contacts, or another
    /// server of the network. Several spellings name the same kind.
    /// </summary>
    public enum TabCategorize
    {
        MyList,
        OwnServer,
        Network,

        MYLIST = MyList,
        MyGroup = MyList,
        Personal = OwnServer,
        PERSONAL = OwnServer,
        CommonGrp = OwnServer,
        NETWORK = Network,
        NetworkGrp = Network,
        NETWORK_CAS = Network
    }

    /// <summary>
    /// One tab: its caption, the caller's index for it (group ID or server ID), its kind and
    /// whether it can be chosen.
    /// </summary>
    public class TabProperties
    {
        public TabProperties(string name, int index, TabCategorize tabType, bool enabled)
        {
            Name = name;
            Index = index;
            TabType = tabType;
            Enabled = enabled;
        }

        public string Name { get; private set; }

        public int Index { get; private set; }

        public TabCategorize TabType { get; private set; }

        public bool Enabled { get; internal set; }
    }
}
