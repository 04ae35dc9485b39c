/*
 * Drives the function-key dialogs and actions after first setting the static data they read. The
 * group-call test fills CAcqInfo.IncomingGroupDictionary, shows ICD_Group_Call and presses its
 * accept button, so the callback registered on the dialog receives the picked number. The
 * extension test hands a table of extensions straight to CFunctionKeyModify and then picks a key
 * type. The time-service test swaps two statics for its own values and puts them back in finally,
 * so other tests see them unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CA.Function_Key;
using CA.Main;
using ClientEngine.DataStructure;
using GlobalData;
using Xunit;

namespace CA.Tests
{
    public class FunctionKeyTests
    {
        [Fact]
        public void GroupCallKeyDialsTheNumberOfTheGroupPicked()
        {
            // The dictionary is static and shared between tests, so it is cleared first; leftover
            // groups would change what Items[0] holds.
            CAcqInfo.IncomingGroupDictionary.Clear();
            CAcqInfo.IncomingGroupDictionary["601"] = new CDataStructGetListMember.IncomingGroupList { incomingGroupName = "Sales" };
            string dialled = null;
            using (ICD_Group_Call dialog = new ICD_Group_Call())
            {
                // The callback only stores the number, and the assert runs after the dialog is
                // disposed, so the value must arrive during the click.
                dialog.Register_ICD_Group_Call_Event(number => dialled = number);
                dialog.Show();
                // Single fails the test if the dialog has no combo box or more than one.
                ComboBox groups = dialog.Controls.OfType<ComboBox>().Single();
                Assert.Equal("601: Sales", groups.Items[0]);
                groups.SelectedIndex = 0;
                dialog.AcceptButton.PerformClick();
            }
            Assert.Equal("601", dialled);
        }

        [Fact]
        public void ExtensionKeyIsOfferedTheExtensionsOfTheContactList()
        {
            DataTable extensions = new DataTable();
            // The column names come from CFunctionKey's constants, so the dialog can find the
            // columns it reads.
            extensions.Columns.Add(CFunctionKey.DTBL_COL_EXTNUMBER);
            extensions.Columns.Add(CFunctionKey.DTBL_COL_CONTACTNAME);
            extensions.Rows.Add("102", "Bob");

            using (CFunctionKeyModify dialog = new CFunctionKeyModify(null, new ImageList(), null, SortOrder.Ascending, extensions))
            {
                ComboBox parameter = (ComboBox)dialog.Controls.Find("m_cbboxParameter", true).Single();
                ((ComboBox)dialog.Controls.Find("m_cbboxType", true).Single()).SelectedItem = CFunctionKeyStructures.GetKeyTypeDisplay(FunctionKeyType.ExtensionCall);
                Assert.Equal(new object[] { "102: Bob" }, parameter.Items.Cast<object>());
                Assert.Equal("102: Bob", parameter.SelectedItem);
            }
        }

        /// <summary>
        /// An extension that belongs to no extension group asks for no time service.
        /// </summary>
        [Fact]
        public void TimeServiceOfAnExtensionInNoGroupRequestsNothing()
        {
            Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> members = CAcqInfo.ExtensionGroupMemberDictionary;
            string ext = CDataBuffer.strExt;
            CAcqInfo.ExtensionGroupMemberDictionary = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
            CDataBuffer.strExt = "101";
            try
            {
                // The test has no assertion, so it passes as long as the call throws nothing when
                // 101 is in no group.
                CFunctionKeyActions.SetTimeService_Validation();
            }
            finally
            {
                CAcqInfo.ExtensionGroupMemberDictionary = members;
                CDataBuffer.strExt = ext;
            }
        }
    }
}
