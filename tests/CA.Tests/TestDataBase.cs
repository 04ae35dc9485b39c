using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CA.DataBase;
using CA.Main;
using Components.CDialog;
using Xunit;

namespace CA.Tests
{
    // The program's databases in a temporary folder of their own. A database that fails to load
    // is reported in a modal message box: this closes it, so the load returns false instead of
    // waiting for an answer.
    internal sealed class TestDataBase : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "CATests" + Guid.NewGuid().ToString("N"));
        private readonly Timer m_MessageCloser = new Timer { Interval = 200 };

        public TestDataBase()
        {
            Directory.CreateDirectory(Folder);
            CDBSetting.m_defaultPath = Folder;
            m_MessageCloser.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is CMessageBox && form.Visible)
                    {
                        form.Close();
                    }
                }
            };
            m_MessageCloser.Start();
        }

        public void Dispose()
        {
            m_MessageCloser.Dispose();
            Close();
            Directory.Delete(Folder, true);
        }

        // A start of the program with what it keeps in memory dropped: the application database,
        // then the user database of the extension that logs in (101).
        public static void Start()
        {
            Close();
            CDBSetting.DS_COMMON = new DataSet();
            CDBSetting.DS_TEMP = new DataSet();
            CEnum.DBTBL_NAME.TBL_CONTACT = "cadb_contactNbasic";
            Assert.True(CDataBuffer.InitDataBuffer());
            // Logged in to the phone system itself, not through a CA server.
            CDataBuffer.boIsServerMode = false;
            CDataBuffer.strExt = "101";
            Assert.True(CDataBuffer.InitUserDataBuffer());
        }

        public static void Close()
        {
            CCmdManager.CloseConnection(CDBSetting.APP_SQCONN);
            CCmdManager.CloseConnection(CDBSetting.USER_SQCONN);
            CDBSetting.APP_SQCONN = null;
            CDBSetting.USER_SQCONN = null;
        }
    }
}
