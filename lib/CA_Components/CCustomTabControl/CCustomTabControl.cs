using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CCustomTabControl
{
    /// <summary>
    /// A row of tab buttons with a function button at its right end. AddTab collects the tabs
    /// and UpdateControls shows them. Choosing a tab makes it the ActiveTab, keeps the one before
    /// as PreviousTab and raises Tab_Clicked. Contacts dragged onto a My List tab raise
    /// Tab_DragDropEvent with the tab's button as sender; the button's Tag is the tab's position.
    /// Without tabs (the phone system mode shows no tab row) the own server's list is the
    /// ActiveTab, so callers always find one.
    /// </summary>
    public class CCustomTabControl : UserControl
    {
        private readonly List<TabProperties> m_Tabs = new List<TabProperties>();
        private readonly List<Button> m_TabButtons = new List<Button>();
        private readonly FlowLayoutPanel m_TabPanel = new FlowLayoutPanel();
        private readonly Button m_SpecialFunctionButton = new Button();
        private static readonly TabProperties m_OwnList = new TabProperties(string.Empty, 0, TabCategorize.OwnServer, true);

        public event EventHandler Tab_Clicked;
        public event DragEventHandler Tab_DragDropEvent;
        public event EventHandler SpecialFunctionButton_Clicked;

        public CCustomTabControl()
        {
            // The tabs keep their own text colour: the panel the row sits in may write white.
            this.ForeColor = SystemColors.ControlText;
            m_TabPanel.Dock = DockStyle.Fill;
            m_TabPanel.WrapContents = false;
            m_TabPanel.AutoScroll = true;
            m_TabPanel.Margin = new Padding(0);
            m_TabPanel.BackColor = Color.Transparent;

            m_SpecialFunctionButton.Dock = DockStyle.Right;
            m_SpecialFunctionButton.Width = 25;
            m_SpecialFunctionButton.Text = "...";
            m_SpecialFunctionButton.FlatStyle = FlatStyle.Flat;
            m_SpecialFunctionButton.Click += delegate(object sender, EventArgs e)
            {
                if (SpecialFunctionButton_Clicked != null)
                {
                    SpecialFunctionButton_Clicked(this, e);
                }
            };

            this.Controls.Add(m_TabPanel);
            this.Controls.Add(m_SpecialFunctionButton);
        }

        private TabProperties m_ActiveTab = m_OwnList;

        public TabProperties ActiveTab
        {
            get { return m_ActiveTab; }
            private set { m_ActiveTab = value ?? m_OwnList; }
        }

        public TabProperties PreviousTab { get; set; }

        public Button SpecialFunctionButton
        {
            get { return m_SpecialFunctionButton; }
        }

        /// <summary>
        /// The caller's record of which entry of its group list goes with this tab row.
        /// </summary>
        public int iCurrentTabIndex { get; set; }

        /// <summary>
        /// How far the tab row is scrolled to the left, in pixels.
        /// </summary>
        public int iScrollBarLocation
        {
            get { return -m_TabPanel.AutoScrollPosition.X; }
            set { m_TabPanel.AutoScrollPosition = new Point(value, 0); }
        }

        /// <summary>
        /// The position of the active tab, or -1. Setting a position chooses that tab (and
        /// raises Tab_Clicked); a position outside the row is ignored.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_Tabs.IndexOf(ActiveTab); }
            set
            {
                if (value >= 0 && value < m_Tabs.Count)
                {
                    SelectTab(m_Tabs[value]);
                }
            }
        }

        public void AddTab(string name, int index, TabCategorize tabType, bool enabled)
        {
            m_Tabs.Add(new TabProperties(name, index, tabType, enabled));
        }

        /// <summary>
        /// Removes every tab. The active tab is kept until UpdateControls, which makes the new tab
        /// of the same index and kind active again.
        /// </summary>
        public void ClearList()
        {
            m_Tabs.Clear();
            foreach (Button button in m_TabButtons)
            {
                button.Dispose();
            }
            m_TabButtons.Clear();
        }

        /// <summary>
        /// Makes one button per tab. When the active tab is no longer in the row, the first tab
        /// becomes active without raising Tab_Clicked.
        /// </summary>
        public void UpdateControls()
        {
            m_TabPanel.SuspendLayout();
            foreach (Button button in m_TabButtons)
            {
                button.Dispose();
            }
            m_TabButtons.Clear();

            for (int i = 0; i < m_Tabs.Count; i++)
            {
                Button button = new Button();
                button.Text = m_Tabs[i].Name;
                button.Tag = i;
                button.AutoSize = true;
                button.FlatStyle = FlatStyle.Flat;
                button.Margin = new Padding(0, 0, 1, 0);
                button.Height = this.Height;
                button.Enabled = m_Tabs[i].Enabled;
                button.AllowDrop = true;
                button.Click += TabButton_Click;
                button.DragEnter += TabButton_DragOver;
                button.DragOver += TabButton_DragOver;
                button.DragDrop += TabButton_DragDrop;
                m_TabButtons.Add(button);
                m_TabPanel.Controls.Add(button);
            }

            TabProperties active = null;
            if (ActiveTab != null)
            {
                active = FindTab(ActiveTab.Index, ActiveTab.TabType);
            }
            if (active == null && m_Tabs.Count > 0)
            {
                active = m_Tabs[0];
            }
            ActiveTab = active;
            ShowActiveTab();
            m_TabPanel.ResumeLayout();
        }

        /// <summary>
        /// Enables or disables the tabs of the given kind and index.
        /// </summary>
        public void EnableOrDisableTab(TabCategorize tabType, int index, bool enable)
        {
            for (int i = 0; i < m_Tabs.Count; i++)
            {
                if (m_Tabs[i].TabType == tabType && m_Tabs[i].Index == index)
                {
                    m_Tabs[i].Enabled = enable;
                    if (i < m_TabButtons.Count)
                    {
                        m_TabButtons[i].Enabled = enable;
                    }
                }
            }
        }

        public void RestorePreviousSelection(TabProperties tab)
        {
            RestorePreviousSelection(tab.Index, tab.TabType);
        }

        /// <summary>
        /// Chooses the tab of the given index and kind, or the first tab when there is no such
        /// tab, and raises Tab_Clicked.
        /// </summary>
        public void RestorePreviousSelection(int index, TabCategorize tabType)
        {
            TabProperties tab = FindTab(index, tabType);
            if (tab == null && m_Tabs.Count > 0)
            {
                tab = m_Tabs[0];
            }
            if (tab != null)
            {
                SelectTab(tab);
            }
        }

        /// <summary>
        /// The caller's index of the tab at the given position.
        /// </summary>
        public int GetTabIndex(int position)
        {
            return m_Tabs[position].Index;
        }

        private TabProperties FindTab(int index, TabCategorize tabType)
        {
            return m_Tabs.Find(delegate(TabProperties tab) { return tab.Index == index && tab.TabType == tabType; });
        }

        private void SelectTab(TabProperties tab)
        {
            PreviousTab = ActiveTab;
            ActiveTab = tab;
            ShowActiveTab();
            if (Tab_Clicked != null)
            {
                Tab_Clicked(this, EventArgs.Empty);
            }
        }

        private void ShowActiveTab()
        {
            int active = m_Tabs.IndexOf(ActiveTab);
            for (int i = 0; i < m_TabButtons.Count; i++)
            {
                m_TabButtons[i].BackColor = i == active ? SystemColors.Window : SystemColors.Control;
            }
        }

        private void TabButton_Click(object sender, EventArgs e)
        {
            TabProperties tab = m_Tabs[(int)((Button)sender).Tag];
            if (tab != ActiveTab)
            {
                SelectTab(tab);
            }
        }

        /// <summary>
        /// Only My List tabs take dropped contacts.
        /// </summary>
        private void TabButton_DragOver(object sender, DragEventArgs e)
        {
            TabProperties tab = m_Tabs[(int)((Button)sender).Tag];
            e.Effect = tab.TabType == TabCategorize.MyList && e.Data.GetDataPresent(typeof(ArrayList))
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        private void TabButton_DragDrop(object sender, DragEventArgs e)
        {
            if (Tab_DragDropEvent != null)
            {
                Tab_DragDropEvent(sender, e);
            }
        }
    }
}
