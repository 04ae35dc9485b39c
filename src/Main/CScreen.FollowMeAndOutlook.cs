using System.Windows.Forms;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur Windows Form

        public void PresenceController_GetPresenceStatus(object sender, System.EventArgs e)
        {
            string presenceStatus = string.Empty;
            System.Drawing.Image presenceImage = null;

            try {
                presenceStatus = dmFunctionList.Text;
                presenceImage = dmFunctionList.Image;

                // Nothing is raised when no handler is attached. Any failure is only logged, never
                // rethrown to the presence controller.
                if (GetPresenceStatusResponse != null) {
                    GetPresenceStatusResponse(this, new Components.CCustomItems.EventArgs<string, System.Drawing.Image>(presenceStatus, presenceImage));
                }
            } catch (System.Exception err) {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen - PresenceController_GetPresenceStatus] - {0}", err.Message));
            }

        }

        private void ShowRedirectWindow(ToolStripButton callButton,CA.Outlook.CallServiceEvtArgs e)
        {
           
            // Invoke blocks the calling thread until this method returns. Because ShowDialog is
            // modal, that caller waits until the redirect dialog closes.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
               {
                   this.ShowRedirectWindow(callButton,e);
               }));
                return;
            }

            // Only one redirect dialog is open at a time. A second request while one is showing is
            // dropped, not queued.
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
            {
                if (form is CA.CAConsole.ConsoleCallControl.CIncomingRedirect)
                {
                    return;
                }
            }

            this.redirectCall = new CA.CAConsole.ConsoleCallControl.CIncomingRedirect();
            this.redirectCall.TopMost = true;
            this.redirectCall.CallId = e.callId;
            
            // Closing the dialog through CloseWinFormOpenedByOutlook ends it with Cancel, so no
            // redirect is sent.
            if (this.redirectCall.ShowDialog()!=DialogResult.Cancel)
            {
                // The handler receives the button under the name "tsRedirect". The name stays
                // changed after the call.
                callButton.Name = "tsRedirect";
                functionkey_buttonClicked_Event(callButton, new Components.CCustomItems.EventArgs<string, string>(e.callId, e.windowType));
            }

            // The field may already be null if CloseWinFormOpenedByOutlook closed the dialog
            // first.
            if (this.redirectCall != null)
            {
                this.redirectCall.Dispose();
                this.redirectCall = null;
            }                       
        }

        public void CloseWinFormOpenedByOutlook(string callId)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
               {
                   this.CloseWinFormOpenedByOutlook(callId);
               }));
                return;
            }

            // A close for a different call id leaves the open dialog alone.
            if(this.redirectCall!=null && this.redirectCall.CallId==callId)
            {
                this.redirectCall.Close();
                this.redirectCall = null;
            }
        }

        private void UpdateFollowMeHistory()
        {
            int count = 0;
            // Only the first call reads the stored choice. Later calls keep the current
            // FollowMeType.
            if (!bInitUpdated)
            {
                count = CDataBuffer.dtblMyUsingPhone.Rows.Count;
                if (count > 0)
                {
                    // Column 1 of the first row is read either as one of the type names below or
                    // as a dialable number.
                    string phone = CDataBuffer.dtblMyUsingPhone.Rows[0][1].ToString();
                    if (phone != "")
                    {
                        switch (phone)
                        {
                            case "Office":
                                CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                                break;
                            case "Mobile":
                                CDataBuffer.FollowMeType = CEnum.FollowMeType.Mobile;
                                break;
                            case "Home":
                                CDataBuffer.FollowMeType = CEnum.FollowMeType.Home;
                                break;
                            default:
                                // Inside the brackets the commas are literal, so commas are
                                // allowed too. "0612,P34#" becomes Custom. "Mobile2" falls back to
                                // Office.
                                System.Text.RegularExpressions.Regex ContainNumber = new System.Text.RegularExpressions.Regex("^[0-9,#,*,P]*$");
                                if (ContainNumber.IsMatch(phone))
                                {
                                    CDataBuffer.strFollowMePhoneNumber = phone;
                                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Custom;
                                }
                                else
                                {
                                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                                }
                                break;
                        }
                    }
                    else
                    {
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                    }
                }
                else
                {
                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                }
            }

            System.Data.DataRow foundRow = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);


            // Custom needs no contact row. Every other type needs the own row, or it goes to the
            // else branch.
            if (foundRow != null || (CDataBuffer.FollowMeType == CEnum.FollowMeType.Custom))
            {
                switch (CDataBuffer.FollowMeType)
                {
                    case CEnum.FollowMeType.Office:
                    default:
                        lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                        break;

                    case CEnum.FollowMeType.Mobile:
                        // foundRow is non-null here, because only Custom can pass the check above
                        // without a row.
                        lblMyUsingPhoneNumber.Text = foundRow["PhoneMobile"].ToString();
                        break;

                    case CEnum.FollowMeType.Home:
                        lblMyUsingPhoneNumber.Text = foundRow["PhoneHome"].ToString();
                        break;
                    case CEnum.FollowMeType.Custom:
                        lblMyUsingPhoneNumber.Text = CDataBuffer.strFollowMePhoneNumber;
                        break;
                }

                // An empty phone field in the contact row falls back to the office extension.
                if (lblMyUsingPhoneNumber.Text == "")
                {
                    lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                }
                CDataBuffer.strFollowMePhoneNumber = lblMyUsingPhoneNumber.Text;
            }
            else
            {
                if (!bInitUpdated)
                {
                    // On the first pass, without the own contact row and without Custom, the label
                    // is blanked instead of showing the extension. FollowMeType keeps the value
                    // parsed above.
                    lblMyUsingPhoneNumber.Text = "                    ";
                }
                else
                {
                    lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                    CDataBuffer.strFollowMePhoneNumber = lblMyUsingPhoneNumber.Text;
                }
                
            }
            // Set last, so the branches above can still tell the first pass apart.
            bInitUpdated = true;

        }

        private void MyUsingPhoneNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs mea)
        {
            if (mea.Button == MouseButtons.Left)
            {
                int textWidth = 0;
                int textHeight = 0;
                using (System.Drawing.Graphics graphics = lblMyUsingPhoneNumber.CreateGraphics())
                {
                    textWidth = (int)graphics.MeasureString(lblMyUsingPhoneNumber.Text, lblMyUsingPhoneNumber.Font).Width;
                    textHeight = lblMyUsingPhoneNumber.Height;
                    // The menu opens right of the label text and below the combined height of both
                    // forwarding labels, measured from tblpFwdDND.
                    textHeight = lblExternalFwdDND.Height + lblInternalFwdDND.Height;
                }

                // The menu texts are reset before numbers are appended, so opening it again does
                // not stack numbers.
                UpdateFollowMeMenu();
                MyUsingPhoneMenu.Show(this, lblMyUsingPhoneNumber.Location.X + textWidth, tblpFwdDND.Location.Y + textHeight);
            }
        }

        public void UpdateFollowMeMenu()
        {
            try
            {
                followmePhoneOfficeToolStripMenuItem.Text = CConstant.GetInstance.FM_PHONEOFFICE;
                followmePhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FM_PHONEMOBILE;
                followmePhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FM_PHONEHOME;
                followmeCustomPhoneNumberToolStripMenuItem.Text = CConstant.GetInstance.FM_PHONECUSTOM;

                System.Data.DataRow rows = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);

                // Mobile and Home stay disabled unless the own contact row holds a non-empty
                // number for them.
                followmePhoneMobileToolStripMenuItem.Enabled = false;
                followmePhoneHomeToolStripMenuItem.Enabled = false;
                followmePhoneOfficeToolStripMenuItem.Text += CDataBuffer.strExt.ToString();

                if (rows != null)
                {
                    if (!string.IsNullOrEmpty(rows["PhoneMobile"].ToString()))
                    {
                        followmePhoneMobileToolStripMenuItem.Text += rows["PhoneMobile"];
                        followmePhoneMobileToolStripMenuItem.Enabled = true;
                    }
                    if (!string.IsNullOrEmpty(rows["PhoneHome"].ToString()))
                    {
                        followmePhoneHomeToolStripMenuItem.Text += rows["PhoneHome"];
                        followmePhoneHomeToolStripMenuItem.Enabled = true;
                    }

                }
            }
            catch (System.Exception err)
            {
                LoggerIF.CErrorLog.writeError("[Cscreen - UpdateFollowMeMenu] " + err.Message);
            }
        }

        private void ExecuteFollowMeFunction(CEnum.FollowMeType iIndex)
        {
            System.Data.DataRow foundRow = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);
            switch (iIndex)
            {
                case CEnum.FollowMeType.Office:
                default:
                    this.lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                    CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                    break;
                case CEnum.FollowMeType.Mobile:
                    // An empty PhoneMobile is not checked here. The menu enables this item only
                    // when the number is non-empty.
                    if (foundRow != null)
                    {
                        lblMyUsingPhoneNumber.Text = foundRow["PhoneMobile"].ToString();
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Mobile;

                    }
                    else
                    {
                        lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                    }
                    break;
                case CEnum.FollowMeType.Home:
                    if (foundRow != null)
                    {
                        lblMyUsingPhoneNumber.Text = foundRow["PhoneHome"].ToString();
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Home;

                    }
                    else
                    {
                        lblMyUsingPhoneNumber.Text = CDataBuffer.strExt;
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Office;
                    }
                    break;
                case CEnum.FollowMeType.Custom:
                    CFollowMeCustomPhoneNumber customPhoneNumber = new CFollowMeCustomPhoneNumber();
                    // Any result other than OK leaves the label and the type unchanged. The saves
                    // below still run with the current values.
                    if (customPhoneNumber.ShowDialog() == DialogResult.OK)
                    {
                        this.lblMyUsingPhoneNumber.Text = CDataBuffer.strFollowMePhoneNumber;
                        CDataBuffer.FollowMeType = CEnum.FollowMeType.Custom;
                        string strFollowMePhoneNumber = CDataBuffer.strFollowMePhoneNumber;
                        System.Data.DataTable followMeHistoryTable = CDataBuffer.dtblFollowMe;
                        string filter;
                        filter = "Phone_No = '";
                        // Quotes are doubled for the DataTable.Select literal, so O'Neil becomes
                        // 'O''Neil'.
                        filter += (strFollowMePhoneNumber ?? string.Empty).Replace("'", "''");
                        filter += "'";
                        System.Data.DataRow[] foundRows = followMeHistoryTable.Select(filter);
                        // A number not yet in the history is saved with id -1 and no row. A known
                        // number has its first matching row re-dated, accepted, then saved by id.
                        if (foundRows.Length == 0)
                        {
                            System.Data.DataTable emptyFollowMeHisoryTable = CA.DataBase.CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_FollowMe, false);
                            System.Data.DataRow row = emptyFollowMeHisoryTable.Rows[0];
                            row["Phone_No"] = strFollowMePhoneNumber;
                            row["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            CA.DataBase.CWrapManager.FollowMeHistory(emptyFollowMeHisoryTable, -1, null);
                        }
                        else
                        {
                            int id = (int)foundRows[0]["ID"];
                            foundRows[0]["Phone_No"] = strFollowMePhoneNumber;
                            foundRows[0]["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            foundRows[0].AcceptChanges();
                            CA.DataBase.CWrapManager.FollowMeHistory(followMeHistoryTable, id, foundRows[0]);
                        }                        
                    }
                    break;
            }
            // The buffer always mirrors the label after any choice, including a fallback to the
            // extension.
            CDataBuffer.strFollowMePhoneNumber = this.lblMyUsingPhoneNumber.Text;
            UpdateMSWIcon();
            UpdateOperationButton();

			if (m_FunctionKey != null)
            {
                try
                {
                    // Function keys are enabled only while follow-me behaviour is off.
                    if (!CDataBuffer.IsEnableOfFollowMeBehavior())
                    {
                        m_FunctionKey.SetFunctionKeyTableEnable(true);
                    }
                    else
                    {
                        m_FunctionKey.SetFunctionKeyTableEnable(false);
                    }
                }
                catch (System.Exception)
                {
                    if (m_FunctionKey != null)
                    {
                        throw;
                    }
                }
		    }

            // Custom is saved as the number itself. Other types are saved by name, matching the
            // names UpdateFollowMeHistory reads back.
            string curFollowMeType = lblMyUsingPhoneNumber.Text;
            
            if(CDataBuffer.FollowMeType==CEnum.FollowMeType.Office)
            {
                curFollowMeType = "Office";
            }
            else if (CDataBuffer.FollowMeType == CEnum.FollowMeType.Mobile)
            {
                curFollowMeType = "Mobile";
            }
            else if (CDataBuffer.FollowMeType == CEnum.FollowMeType.Home)
            {
                curFollowMeType = "Home";
            }

            string filter1 = "Phone_No = '";
				   filter1 += (curFollowMeType ?? string.Empty).Replace("'", "''");
				   filter1 += "'";
            System.Data.DataRow[] foundRows1 = CDataBuffer.dtblMyUsingPhone.Select(filter1);

            // Only the first row with the same value is updated. Otherwise a new row is saved with
            // id -1.
            if (foundRows1.Length == 0)
            {
                System.Data.DataTable emptyMyUsingPhoneHisoryTable = CA.DataBase.CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_MyUsingPhone, false);
                System.Data.DataRow row = emptyMyUsingPhoneHisoryTable.Rows[0];
				row["Phone_No"] = curFollowMeType;
                row["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                CA.DataBase.CWrapManager.SaveMyUsingPhoneNumber(emptyMyUsingPhoneHisoryTable, -1, null);
            }
            else
            {
                int id = (int)foundRows1[0]["ID"];
				foundRows1[0]["Phone_No"] = curFollowMeType; 
                foundRows1[0]["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                foundRows1[0].AcceptChanges();
                CA.DataBase.CWrapManager.SaveMyUsingPhoneNumber(CDataBuffer.dtblMyUsingPhone, id, foundRows1[0]);
            }

        }

        #endregion
    }   
}
