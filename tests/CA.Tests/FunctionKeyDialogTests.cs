using System;
using System.Linq;
using System.Windows.Forms;
using CA.CallControl;
using CA.Function_Key;
using CA.Functionlist;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;
using static CA.Tests.Forms;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The dialogs of the function keys (TRS change, time service, park retrieve), the manual park
    /// and the function presets at start, in the program (CMain) logged in as 101 behind the
    /// licence check (the test puts the mode of an accepted Pro trial) against the stand-in phone
    /// system, whose console plays 102's phone. Needs xvfb-run.
    /// </summary>
    public class FunctionKeyDialogTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly ProgramInProcess m_Program = new ProgramInProcess("rdo_Pro");
        private readonly CScreen m_Screen;

        public FunctionKeyDialogTests()
        {
            // As at a start of the program.
            CDataBuffer.TimeServiceMode = null;
            // These statics live for the whole test process; resetting them keeps a value left by
            // an earlier test from being read as one the new login filled in.
            CDataBuffer.strCallState = "Idle";
            // The callback puts the licence check into the accepted Pro trial mode the class
            // summary names, with downgrade off.
            m_Program.LogIn("101", m_Server.Port, login => login.setDownGradeStatus(false, CEnum.CAMode.protrial));
            // The main window's myCA control is the CScreen whose menus the tests click.
            m_Screen = Field<CScreen>(m_Program.Main, "myCA");
        }

        public void Dispose()
        {
            m_Program.Dispose();
            m_Server.Dispose();
        }

        /// <summary>
        /// The actions of the function key window (opened at the login, else from the menu), as
        /// its keys run them.
        /// </summary>
        private CFunctionKeyActions Keys()
        {
            // The menu is used only when no CFunctionKey is open, so at most one exists and Single
            // below cannot throw on a second window.
            if (!Application.OpenForms.OfType<CFunctionKey>().Any())
                m_Screen.DropDownItemsClicked("functionKeysToolStripMenuItem");
            return Field<CFunctionKeyActions>(Application.OpenForms.OfType<CFunctionKey>().Single(), "m_fkActions");
        }

        private static T Shown<T>() where T : Form
        {
            // Fails the test if no visible T appears before Wait gives up.
            Assert.True(Wait(() => Application.OpenForms.OfType<T>().Any(f => f.Visible)));
            return Application.OpenForms.OfType<T>().First(f => f.Visible);
        }

        private bool Printed(string text)
        {
            // Matches a substring of any printed line, so a longer server line still counts.
            return Wait(() => m_Server.Printed.Any(l => l.Contains(text)));
        }

        /// <summary>
        /// 101 calls 102, who answers at the phone.
        /// </summary>
        private void TalkTo102()
        {
            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            // The active-call row appears while 102 is still ringing; only the console's answer
            // turns the call into a talking one.
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count > 0));
            m_Server.Console("answer 102");
            Assert.True(Wait(() => CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_TALKING) != ""));
        }

        /// <summary>
        /// An outside call to 102, answered and parked at park area 1 by 102's phone.
        /// </summary>
        private void ParkedBy102()
        {
            m_Server.Console("ring 102");
            m_Server.Console("answer 102");
            m_Server.Console("park 102 1");
            Assert.True(Printed("parked at area 1"));
        }

        [Fact]
        public void TrsChangeSendsTheLevelChosenForTheCallAndHangsUp()
        {
            CFunctionKeyActions keys = Keys();
            TalkTo102();

            // TRSLevelChange returns with the dialog still open, which lets Shown find it and
            // drive it.
            keys.TRSLevelChange();
            TRS_Level dialog = Shown<TRS_Level>();
            dialog.Controls.OfType<ComboBox>().Single().SelectedItem = "3";
            dialog.AcceptButton.PerformClick();

            // Assert.Contains does not poll, so this first waits for any TollChange line and only
            // then checks that it ends with trsLevel=3.
            Assert.True(Printed("TollChange"));
            Assert.Contains(m_Server.Printed, l => l.Contains("TollChange") && l.EndsWith("trsLevel=3"));
            // The change also hangs up, which empties the active-call table.
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count == 0));
        }

        [Fact]
        public void TimeServiceShowsTheModeOfTheDownload()
        {
            // No wait is needed here: the reset in the constructor cleared the mode, and the login
            // download set it to "0".
            Assert.Equal("0", CDataBuffer.TimeServiceMode);

            Keys().TimeService();
            // Mode "0" is shown as the Day entry of the combo box.
            Assert.Equal(CConstant.GetInstance.comboItm_Day, Shown<Time_Service>().Controls.OfType<ComboBox>().Single().SelectedItem);
        }

        [Fact]
        public void TimeServiceSetToNightComesBackAsNight()
        {
            CFunctionKeyActions keys = Keys();
            keys.TimeService();
            Time_Service dialog = Shown<Time_Service>();
            dialog.Controls.OfType<ComboBox>().Single().SelectedItem = CConstant.GetInstance.comboItm_Night;
            dialog.AcceptButton.PerformClick();

            // Choosing Night stores "1", and reopening the dialog maps "1" back to Night.
            Assert.True(Wait(() => CDataBuffer.TimeServiceMode == "1"));
            keys.TimeService();
            Assert.Equal(CConstant.GetInstance.comboItm_Night, Shown<Time_Service>().Controls.OfType<ComboBox>().Single().SelectedItem);
        }

        [Fact]
        public void CallParkedBy102IsRetrievedThroughTheParkRetrieveDialog()
        {
            ParkedBy102();

            // ParkRetrieve is static and returns whether it opened its dialog.
            Assert.True(CFunctionKeyActions.ParkRetrieve());
            Park_Retrieve dialog = Shown<Park_Retrieve>();
            dialog.Controls.OfType<TextBox>().Single().Text = "1";
            dialog.AcceptButton.PerformClick();

            // Entering area 1 and pressing OK closes and disposes the dialog once the retrieve is
            // sent.
            Assert.True(Wait(() => dialog.IsDisposed));
            Assert.True(Wait(() => CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_TALKING) != ""));
        }

        [Fact]
        public void ManualParkAtAnOccupiedAreaLeavesTheDialogOpen()
        {
            ParkedBy102();
            // Area 1 is now taken by 102's parked call, and a separate talking call exists for the
            // program to park.
            TalkTo102();

            bool openAfterFailure = false;
            // This is armed before ParkCallManual because that call blocks while the dialog is
            // open; the timer fires inside the dialog's message loop.
            WhenOpen<CManualPark>(dialog =>
            {
                ((TextBox)Field(dialog, "txtParkArea")).Text = "1";
                ((Button)Field(dialog, "btnOK")).PerformClick();
                // The stand-in's answer (a park area holds one call) and the program's reply handler.
                Assert.True(Wait(() => m_Server.Printed.Any(l => l.StartsWith("-> ") && l.Contains("Reply ParkCall"))));
                // A close within 2000 ms would make Wait true, so false means the dialog stayed
                // open after the failed park.
                openAfterFailure = !Wait(() => dialog.IsDisposed || !dialog.Visible, 2000);
                ((Button)Field(dialog, "btnCancel")).PerformClick();
            });
            // FindSpecificCallType yields the id of the talking call to park.
            CClsCallControl.GetCallControlInstance().ParkCallManual(CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_TALKING), m_Program.Main);

            // This is read only after ParkCallManual returns, which happens once Cancel has closed
            // the dialog.
            Assert.True(openAfterFailure);
        }

        [Fact]
        public void FunctionChosenForTheStartRunsAtTheNextLogin()
        {
            WhenOpen<FunctionPresetOption>(dialog =>
            {
                Field<CheckBox>(dialog, "m_chkClearOnStart").Checked = true;
                Field<ComboBox>(dialog, "m_cbboxClearOnStart").SelectedItem = "Gone Home";
                dialog.AcceptButton.PerformClick();
            });
            // The Option menu item shows FunctionPresetOption modally; the WhenOpen handler fills
            // it in and accepts it.
            Field<ToolStripMenuItem>(m_Screen, "optionToolStripMenuItem").PerformClick();

            // The next login: the phone system lost and back, the program logs in again.
            CDataBuffer.ReconnectionInterval = 1;
            m_Server.Stop();
            // getConnectionStatus reads true while the link is lost and false again after the
            // relogin, as these two waits expect.
            Assert.True(Wait(() => m_Program.Login.getConnectionStatus()));
            m_Server.Start();
            Assert.True(Wait(() => !m_Program.Login.getConnectionStatus() && CMain.bIsload));

            // After the relogin the program sends the function chosen for the start, carrying its
            // name.
            Assert.True(Printed("SetCAServerFunctionName"));
            Assert.Contains(m_Server.Printed, l => l.Contains("SetCAServerFunctionName") && l.Contains("Gone Home"));
        }

        [Fact]
        public void AdvancedForwardSettingSetsTheTypesItsOptionsName()
        {
            WhenOpen<FwdDNDPopup>(dialog =>
            {
                // Unchecking this lets the external and internal settings differ.
                Field<CheckBox>(dialog, "cbDNDSame").Checked = false;
                Field<ComboBox>(dialog, "cbExternalFwdDNDOption").Text = CConstant.GetInstance.FLD_ALWAYSALL;
                Field<ComboBox>(dialog, "cbExternalFwdDNDNumber").Text = "201";
                Field<ComboBox>(dialog, "cbInternalFwdDNDOption").Text = CConstant.GetInstance.FLD_BUSY;
                Field<ComboBox>(dialog, "cbInternalFwdDNDNumber").Text = "102";
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            // The Fwd/DND menu's Advanced setting; Mono's PerformClick does not tell the menu (ItemClicked).
            typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Field<ContextMenuStrip>(m_Screen, "fwdDndMenu"), new object[] { new ToolStripItemClickedEventArgs(Field<ToolStripMenuItem>(m_Screen, "advancedSettingToolStripMenuItem")) });

            CDataStructGetListMember.GetFwdDnd own = FwdDndOf("101");
            // The option text FLD_ALWAYSALL becomes FwdAll for the external type, and FLD_BUSY
            // becomes FwdBusy for the internal type.
            Assert.Equal(CDataStrucMain.ExtFwdDNDType.FwdAll, own.extType);
            Assert.Equal(CDataStrucMain.IntFwdDNDType.FwdBusy, own.intType);
        }

        /// <summary>
        /// The group page dialog of the function key window, closed once, opens again.
        /// </summary>
        [Fact]
        public void GroupPageDialogClosedOnceOpensAgain()
        {
            // A standalone FunctionKey window, disposed by using when the test ends.
            using (FunctionKey keys = new FunctionKey())
            {
                keys.Show();
                keys.SetFunctionKeyTableEnable(true);
                Button groupPage = Field<Button>(keys, "GroupPageButton");
                groupPage.PerformClick();
                Shown<Group_Page>().Close();

                // Shown asserts that a new visible Group_Page appears after the first one was
                // closed.
                groupPage.PerformClick();
                Shown<Group_Page>().Close();
            }
        }
    }
}
