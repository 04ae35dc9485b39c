using System;
using System.Windows.Forms;
using CA.Login;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The login panel against the stand-in phone system (stubs/PbxServer), started on a free
    /// loopback port with a copy of its data file and stopped by its process id. The login reply
    /// reaches CLogin.LoginValidation as CMain passes it on (on the panel's thread). Needs
    /// xvfb-run; message boxes are answered by a timer that records their text.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private const int WaitMs = 15000;
        private readonly StandIn m_Server;
        private readonly CLogin m_Login;
        private readonly System.Windows.Forms.Timer m_MessageCloser = new System.Windows.Forms.Timer();
        private string m_LastMessage;
        private bool? m_Validation;
        private int m_SuccessCount;
        // The login changes these statics; later tests get them back as they were.
        private readonly bool m_ServerMode = CDataBuffer.boIsServerMode;
        private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;

        public LoginTests()
        {
            m_Server = new StandIn(WaitMs);

            m_Login = new CLogin();
            m_Login.Show();
            m_Login.loginSuccess += delegate { m_SuccessCount++; };
            CClientEngineClientIF.initCallBack();
            CClientEngineClientIF.CALogin_Result(delegate(CDataStrucPBXControl.CALogin result)
            {
                m_Login.BeginInvoke((MethodInvoker)delegate { m_Validation = m_Login.LoginValidation(result); });
            });

            m_MessageCloser.Interval = 200;
            m_MessageCloser.Tick += delegate
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (form is CMessageBox && form.Visible)
                    {
                        AnswerMessage(form);
                    }
                }
            };
            m_MessageCloser.Start();
        }

        public void Dispose()
        {
            m_MessageCloser.Stop();
            CClientEngineClientIF.CALogout(true);
            m_Login.Dispose();
            m_Server.Dispose();
            CDataBuffer.boIsServerMode = m_ServerMode;
            CLogin.CAUserMode = m_UserMode;
        }

        /// <summary>
        /// Notes the text of the message box and presses its first button.
        /// </summary>
        private void AnswerMessage(Form box)
        {
            foreach (Control control in box.Controls)
            {
                if (control is Label && control.Text.Length > 0)
                    m_LastMessage = control.Text;
            }
            foreach (Control panel in box.Controls)
            {
                foreach (Control button in panel.Controls)
                {
                    if (button is Button)
                    {
                        ((Button)button).PerformClick();
                        return;
                    }
                }
            }
        }

        private void LoginAndWait(string extension, string password)
        {
            m_Validation = null;
            CLogin.CAUserMode = CEnum.CAMode.basic;
            m_Login.clickedLogin("127.0.0.1", extension, m_Server.Port, password);
            ProgramInProcess.Wait(() => m_Validation.HasValue, WaitMs);
        }

        [Fact]
        public void RightPasswordLogsIn()
        {
            LoginAndWait("101", "1234");

            Assert.True(m_Validation);
            Assert.Equal(1, m_SuccessCount);
            Assert.Equal("101", m_Login.getCAExtNumber());
            Assert.Equal(m_Server.Port, m_Login.PortNo);
        }

        [Fact]
        public void WrongPasswordShowsItsErrorAndStaysOnTheLoginPanel()
        {
            LoginAndWait("101", "9999");

            Assert.False(m_Validation);
            Assert.Equal(0, m_SuccessCount);
            Assert.Equal(CConstant.GetInstance.ErrMsg_InvalidLoginPassword, m_LastMessage);
            Assert.True(m_Login.Visible && m_Login.Enabled);
        }
    }
}
