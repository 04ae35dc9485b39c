using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.Main;
using CA.Options;
using Xunit;
using static CA.Tests.Forms;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The pages of the options (COption) that store settings, each changed from Go To → Option
    /// of the program (CMain, in this process) and seen where the program reads it.
    /// </summary>
    public class OptionPagesTests : IClassFixture<OptionPagesTests.LoggedIn>
    {
        private readonly LoggedIn m_Fixture;
        private readonly CMain m_Main;

        public OptionPagesTests(LoggedIn fixture)
        {
            m_Fixture = fixture;
            m_Main = fixture.Program.Main;
        }

        /// <summary>
        /// The program logged in once as 101 (basic mode, which needs no licence) to the stand-in
        /// phone system (stubs/PbxServer) on a free loopback port, stopped by its process id.
        /// Needs xvfb-run.
        /// </summary>
        public sealed class LoggedIn : LoggedInFixture
        {
            public LoggedIn() : base("rdo_Basic", delegate { })
            {
            }
        }

        [Fact]
        public void SearchDialFormatChosenComesOutInTheMainWindow()
        {
            Control dialBox = Field(m_Main, "cbDialBox");
            Options(options => Check(options, "rdo_SearchDialSeparate"));
            Assert.Same(Field(m_Main, "tableLayoutPanel10"), dialBox.Parent);

            Options(options => Check(options, "rdo_SearchDialCombined"));
            Assert.Same(Field(m_Main, "tableLayoutPanel20"), dialBox.Parent);
        }

        /// <summary>
        /// With the separate dial box, a digit pasted in front of a typed number is kept and the
        /// whole number is cleaned as a pasted one (CScreen.cbDialBox_TextChanged).
        /// </summary>
        [Fact]
        public void DigitPastedInFrontOfATypedNumberIsCleaned()
        {
            Options(options => Check(options, "rdo_SearchDialSeparate"));
            ComboBox dialBox = (ComboBox)Field(m_Main, "cbDialBox");
            dialBox.Text = "03-1111-2222";
            dialBox.Select(0, 0);
            // As Ctrl+V does: the box tells of the paste, then the text goes in at the caret.
            typeof(CScreen).GetMethod("cbDialBox_PasteActionReceived", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<CScreen>(m_Main, "myCA"), new object[] { dialBox, EventArgs.Empty });
            dialBox.SelectedText = "0";
            Assert.Equal("00311112222", dialBox.Text);
            dialBox.Text = string.Empty;
        }

        /// <summary>
        /// The main window minimises to the tray while bMinimizetoSysTray is set (CMain.MinimizeHandler).
        /// </summary>
        [Fact]
        public void MinimiseToTrayIsApplied()
        {
            Options(options => Check(options, "rdo_MinSysTray"));
            Assert.True(Field<bool>(m_Main, "bMinimizetoSysTray"));

            Options(options => Check(options, "rdo_MinTaskbar"));
            Assert.False(Field<bool>(m_Main, "bMinimizetoSysTray"));
        }

        [Fact]
        public void LanguageFileChosenRaisesLanguageUpdated()
        {
            string file = Path.Combine(Path.GetTempPath(), "OptionPagesTests-" + Guid.NewGuid() + ".lang");
            File.WriteAllText(file, "<Language><Category name=\"Main\"><Text key=\"Options\">Optionen</Text></Category></Language>");
            int updated = 0;
            EventHandler languageUpdated = delegate { updated++; };
            COption.LanguageUpdated += languageUpdated;
            try
            {
                Options(options =>
                {
                    Check(options, "rdo_AddLanguage");
                    Field(options, "txt_AddLanguage").Text = file;
                });
                Assert.Equal(1, updated);
                Assert.Equal("Optionen", CConstant.GetInstance.FRM_OPTIONS);
            }
            finally
            {
                Options(options => Check(options, "rdo_PreLanguage"));
                COption.LanguageUpdated -= languageUpdated;
                File.Delete(file);
            }
            Assert.Equal(2, updated);
            Assert.Equal("Options", CConstant.GetInstance.FRM_OPTIONS);
        }

        /// <summary>
        /// The remove-first-digit preference off: an 11-digit caller ID starting with 1 keeps it.
        /// </summary>
        [Fact]
        public void CallerIdKeepsItsFirstDigitWithThePreferenceOff()
        {
            Options(options => ((CheckBox)Field(options, "chk_RemoveFirstDigit")).Checked = false);
            try
            {
                m_Fixture.Server.Console("ring 101 15551234567");
                Assert.True(Wait(() => CClsCallControl.dtblIncomingCall.Rows.Count > 0));
                Assert.Equal("15551234567", CClsCallControl.dtblIncomingCall.Rows[0]["dcCallExtension"]);
            }
            finally
            {
                m_Fixture.Server.Console("hangup 15551234567");
                Assert.True(Wait(() => CClsCallControl.dtblIncomingCall.Rows.Count == 0));
                Options(options => ((CheckBox)Field(options, "chk_RemoveFirstDigit")).Checked = true);
            }
        }

        /// <summary>
        /// The intercom call sound switched on with a file: a ringing call from an extension
        /// plays it.
        /// </summary>
        [Fact]
        public void RingingIntercomCallPlaysTheSoundChosen()
        {
            string file = Path.Combine(Path.GetTempPath(), "OptionPagesTests-" + Guid.NewGuid() + ".wav");
            File.WriteAllBytes(file, new byte[44]);
            Options(options =>
            {
                ((CheckBox)Field(options, "chk_SoundIntercom")).Checked = true;
                Field(options, "txt_SoundIntercom").Text = file;
            });
            AxWMPLib.AxWindowsMediaPlayer player = Field<AxWMPLib.AxWindowsMediaPlayer>(CWindowsMediaPlayer.GetPlayerInstance(), "axWindowsMediaPlayer");
            try
            {
                m_Fixture.Server.Console("ring 101 102");
                Assert.True(Wait(() => player.URL == file));
            }
            finally
            {
                m_Fixture.Server.Console("hangup 102");
                Assert.True(Wait(() => CClsCallControl.dtblIncomingCall.Rows.Count == 0));
                Options(options => ((CheckBox)Field(options, "chk_SoundIntercom")).Checked = false);
                File.Delete(file);
            }
        }

        /// <summary>
        /// A voice mail number typed in is the voice mail a new contact gets.
        /// </summary>
        [Fact]
        public void VoiceMailTypedInIsTheVoiceMailOfANewContact()
        {
            Options(options => Field(options, "cmb_VoiceMail").Text = "750");
            Assert.Equal("750", clsContactListOperation.m_singleton.GetVMFromOption());
        }

        [Fact]
        public void DialModificationRuleChangesTheNumberDialled()
        {
            Options(options =>
            {
                DataGridView rules = (DataGridView)Field(options, "dgv_DialModification");
                rules.Rows[0].Cells["col_LeadNoRemove"].Value = "+44";
                rules.Rows[0].Cells["col_NoAdded"].Value = "0";
            });
            // A number dialled from the contact list or the history (not typed off-hook).
            Field<CScreen>(m_Main, "myCA").AutoTransferOrConfByOffhook("+44 (0)20 7946 0000", false, true, false);
            try
            {
                // The call's row is added at once; its number once the phone system has it.
                Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count > 0 && CClsCallControl.dtblActiveCall.Rows[0]["dcCallExtension"].ToString() != string.Empty));
                Assert.Equal("02079460000", CClsCallControl.dtblActiveCall.Rows[0]["dcCallExtension"]);
            }
            finally
            {
                m_Fixture.Server.Console("hangup 101");
                Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count == 0));
            }
        }

        /// <summary>
        /// The Outlook add-in asks the program for the width of its presence tile.
        /// </summary>
        [Fact]
        public void PresenceTileWidthIsTheOneTheOutlookAddinGets()
        {
            Options(options => Field(options, "txt_PresenceWidth").Text = "500");
            object settings = new CA.Outlook.SettingController(null);
            Assert.Equal(500, settings.GetType().GetProperty("PresencePanelWidth", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings));
        }

        /// <summary>
        /// Opens the options from the Go To menu of the main window, runs act on them and closes
        /// them with OK.
        /// </summary>
        private void Options(Action<COption> act)
        {
            bool closed = false;
            WhenOpen<COption>(options =>
            {
                act(options);
                ((Button)Field(options, "btn_OK")).PerformClick();
                closed = true;
            });
            ToolStripMenuItem goTo = (ToolStripMenuItem)((MenuStrip)Field(m_Main, "TopMenu")).Items["goToToolStripMenuItem"];
            goTo.DropDownItems["tsmOptions"].PerformClick();
            Assert.True(Wait(() => closed && !Application.OpenForms.OfType<COption>().Any()));
        }

        private static void Check(COption options, string radio)
        {
            ((RadioButton)Field(options, radio)).Checked = true;
        }
    }
}
