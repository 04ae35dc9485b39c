/*
 * Handles what the user triggers from the dial box, context and tool-strip menus, the contact
 * popup, the supervisor menu, the missed-calls button and the forward/DND link labels on the main
 * screen. ToolStrip_ItemClicked turns menu item names into integer operation codes.
 * ExecuteOperation runs each code against either the selected contact row (currentContact) or the
 * popup row (CurrentContactPopupData). Call state is read from static tables and flags in
 * CClsCallControl and CDataBuffer. Dialing goes through AutoTransferOrConfByOffhook or MakeCall,
 * and PBX requests go through CClientEngineClientIF. bSetTooltip and bSearching are screen fields
 * that several operations set or clear around their work.
 */
namespace CA.Main
{
    using CA.CallControl;
    using CA.Common;
    using Components;
    using Components.CCustomItems;
    using Components.CDialog;
    using Components.CForm;
    using CA.Contact;
    using CA.DataBase;
    using CA.Functionlist;
    using CA.ICDGroup;
    using ClientEngine.Controller;
    using LoggerIF;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    internal partial class CScreen : CPanelForm
    {
        /// <summary>
        /// Decides whether typed digits count as a plain dial from an off-hook phone. It answers
        /// true only when all of these hold: the number is non-empty, no broadcast rows exist, the
        /// call mode is not transfer, there is no conferenced and no talking call, and an off-hook
        /// call exists. An off-hook call with a pending hold in conference mode also gives false.
        /// Example: off-hook with "1234" typed and nothing else active gives true.
        /// </summary>
        public bool IsDialDigitCase( string strDialNum, bool bAnswerOrMakeCall )
        {
            bool result = false;

            // An empty number always yields false. bAnswerOrMakeCall and the incoming-call count
            // only decide which of these two early exits matches.
            if( bAnswerOrMakeCall && strDialNum.Equals( string.Empty ) && CClsCallControl.dtblIncomingCall.Rows.Count > 0 )
            {
                return result;
            }
            else if( strDialNum.Equals( string.Empty ) )
            {
                return result;
            }

            //check is offhook call exist
            string sOffhookCall = CA.CallControl.CClsCallControl.FindSpecificCallType( "OffHook" );

            // An off-hook call combined with a pending hold is rejected only in initial-conference
            // or conference mode. In any other mode this pair of conditions does not stop the
            // checks below.
            if( !string.IsNullOrEmpty( sOffhookCall ) && CA.CallControl.CClsCallControl.isExistHoldPending() )
            {
                if( CDataBuffer.iCallMode.Equals( CEnum.CallMode.CALLMODE_INTIALCONFERENCE ) || CDataBuffer.iCallMode.Equals( CEnum.CallMode.CALLMODE_CONFERENCE ) )
                {
                    return result;
                }
            }

            // Any row in the broadcast table blocks the dial case. A null table is skipped rather
            // than treated as blocking.
            if( CA.CallControl.CClsCallControl.dtblBroadCast != null && CA.CallControl.CClsCallControl.dtblBroadCast.Rows.Count > 0 )
            {
                return result;
            }

            //If the new call is from transfer call, then also go to itself to set up new call
            if( CDataBuffer.iCallMode.Equals( CEnum.CallMode.CALLMODE_TRANSFER ) )
            {
                // In transfer mode the number is handed to SetupNewCall for its effect. The method
                // returns false whether SetupNewCall succeeds or not, because result is never set
                // on this path.
                if( SetupNewCall( strDialNum ) )
                {
                    return result;
                }
            }
            else
            {
                // A DBNull setting is read as auto transfer off. Any other stored value is cast
                // straight to bool.
                bool isAutoTransferOn = false;

                if( CWrapManager.Get( "P_Auto_Transfer" ) != DBNull.Value )
                {
                    isAutoTransferOn = (bool)CWrapManager.Get( "P_Auto_Transfer" );
                }

                // Both lookups give the call ID of the first call in that state. An empty result
                // means no such call.
                string sHoldCall = CA.CallControl.CClsCallControl.FindSpecificCallType( "Talking" );
                string sConferenceCall = CA.CallControl.CClsCallControl.FindSpecificCallType( "Conferenced" );

                // Only when no conferenced call exists can result become true. Within that, the
                // off-hook test is reached only when there is no talking call.
                if( string.IsNullOrEmpty( sConferenceCall ) )
                {
                    if( !sHoldCall.Equals( "" ) && isAutoTransferOn )
                    {
                    }
                    else if( !sHoldCall.Equals( "" ) && !isAutoTransferOn )
                    {
                    }
                    else if( !string.IsNullOrEmpty( sOffhookCall ) )
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        #region Event Handler

        /// <summary>
        /// Enter either dials the box text or, for a search term, moves focus to the contact grid.
        /// Other keys are filtered according to dial or search mode. Every key that is not consumed
        /// by the Enter-dial path then reaches the DTMF block at the end.
        /// </summary>
        private void cbDialBox_KeyPress( object sender, KeyPressEventArgs e )
        {
            if( e.KeyChar.Equals( '\r' ) )//Enter
            {
                // DM_Min_Digit comes from the first option row. Example: a minimum of 4 and text
                // "9012" sets bIsCOLine. Shorter text leaves the flag as it was, since it is never
                // cleared here.
                if( cbDialBox.Text.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"] )
                {
                    GlobalData.CData.bIsCOLine = true;
                }

                // The text is copied first because the box is emptied before the dial call below.
                string str = cbDialBox.Text;

                // The pattern accepts only digits, '#', '*' and 'P', and it also matches an empty
                // string. In search mode "123#" dials, while "Smith" goes to the grid branch.
                if( CDataBuffer.iSearchDial.Equals( (int)CDataBuffer.SearchDial.Dial ) ||
                    ( CDataBuffer.iSearchDial.Equals( (int)CDataBuffer.SearchDial.Search ) && Regex.IsMatch( str, "^[P0-9#*]*$" ) ) )
                {
                    cbDialBox.Text = string.Empty;
                    // The return right after this call keeps the dial-Enter key out of the DTMF
                    // block below.
                    AutoTransferOrConfByOffhook( str, true, false, false );
                    e.Handled = true;
                    return;
                }
                else if( CDataBuffer.iSearchDial.Equals( (int)CDataBuffer.SearchDial.Search ) && !Regex.IsMatch( str, "^[P0-9#*]*$" ) )
                {
                    // Search-mode Enter with non-dial text selects the first grid row so arrow
                    // keys and Enter work on the results. With an empty grid it only consumes the
                    // key.
                    if( dgvContactList.Rows.Count > 0 )
                    {
                        dgvContactList.Rows[0].Selected = true;
                        dgvContactList.Focus();
                    }
                    e.Handled = true;
                }
            }
            else
            {
                // Because the first clause already needs a non-dial character, the last clause
                // reduces to "not in search mode". Control characters such as backspace or Ctrl+V
                // (code 22) fail the IsControl clauses and pass through. Example: in dial mode 'a'
                // is swallowed and '5' passes; in search mode 'a' passes.
                if( !Regex.IsMatch( e.KeyChar.ToString(), "^[P0-9#*]*$" ) && ( e.KeyChar != 8 ) //Backspace
                    && ( !char.IsControl( e.KeyChar ) || e.KeyChar.Equals( 'V' ) )
                    && ( !char.IsControl( e.KeyChar ) || e.KeyChar.Equals( 'C' ) )
                    && ( !char.IsControl( e.KeyChar ) || e.KeyChar.Equals( 'X' ) )
                    && ( Regex.IsMatch( e.KeyChar.ToString(), "^[P0-9#*]*$" ) || !CDataBuffer.iSearchDial.Equals( (int)CDataBuffer.SearchDial.Search ) ) )
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            #region Send DTMF -  Case: [Dial a number while in Ringing State]

            //Get the type of current active call
            string sCallType = CClsCallControl.FindSpecificCallType( CDataBuffer.strCallState );
            // Zero means no associated device. In that case the call's own extension is sent
            // instead.
            int iAssociatedDevice = 0;

            //Send DTMF
            if( !sCallType.Equals( "" ) && CDataBuffer.strCallState.Equals( "Ringing" ) )
            {
                // The lookup uses the active-call table's primary key, with the call ID found for
                // the current state as the key value. A missing row sends nothing.
                DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find( sCallType );

                if( drow != null )
                {
                    string sCallExt = drow["dcCallExtension"].ToString();
                    // A non-empty, non-zero associated device replaces the extension. The
                    // extension is then blanked and the device number is parsed from the column
                    // text.
                    if( !drow["dcAssociatedDevice"].ToString().Equals( "0" ) && !drow["dcAssociatedDevice"].ToString().Equals( "" ) )
                    {
                        sCallExt = "";
                        iAssociatedDevice = int.Parse( drow["dcAssociatedDevice"].ToString() );
                    }

                    // Sends the pressed key itself as the tone, so each key typed while ringing
                    // produces one DTMF send.
                    CClientEngineClientIF.SendDTMF( sCallExt, iAssociatedDevice, sCallType, e.KeyChar.ToString() );
                }
            }

            #endregion
        }

        internal void btnOnHook_Click( object sender, EventArgs e )
        {
            // Hang-up and drop logic lives in the call-control singleton. This handler only
            // forwards the click.
            CA.CallControl.CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
        }

        private void cContactListPopup_OpBtnClickEvent( object sender, EventArgs<int> e )
        {
            LoggerIF.CDebugLog.writeInfo( "[Main-Operation] Operation from contact popup" );
            // The popup passes the operation code in Value1. The true flag makes every case use
            // the popup's row instead of the grid selection.
            ExecuteOperation( e.Value1, true );
        }

        private void ExecuteOperation( int iIndex )
        {
            // Menu and tool-strip callers act on the grid's current contact.
            ExecuteOperation( iIndex, false );
        }

        /// <summary>
        /// Central dispatcher for contact operations 0 to 23. Codes outside that range do nothing.
        /// Any exception is caught, logged with the code and source flag, and bSetTooltip is set
        /// back to true. This matters because codes 7 and 18 turn tooltips off around their work.
        /// </summary>
        private void ExecuteOperation( int iIndex, bool bIsContactPopup )
        {
            try
            {
                DataRow dr = currentContact;
                string strTemp = string.Empty;
                // The own server association ID is the fallback when no row is available. A
                // contact row replaces it with that contact's PBXAssocId.
                int iExtensionId = CDataBuffer.OwnServerAscId;

                if( bIsContactPopup )
                {
                    dr = CurrentContactPopupData;
                }
                if( dr != null )
                {
                    GetDisplayName( dr, CEnum.CAContactType.Personal );
                    // The cast needs a boxed int. A DBNull value throws, and the catch below logs
                    // it.
                    iExtensionId = (int)dr["PBXAssocId"];
                }

                switch( iIndex )
                {
                    case 0://Phone_Office
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Phone Office" );
                            // Office, mobile, home and secretary numbers are read by position
                            // (columns 8, 9, 10 and 11), so the contact table's column order must
                            // not change. A null dr throws here and ends in the catch.
                            this.AutoTransferOrConfByOffhook( dr[8].ToString(), false, false, true, iExtensionId );
                            if( bSearching ) SearchText = string.Empty;

                            break;
                        }
                    case 1://Phone_Mobile
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Phone Mobile" );
                            this.AutoTransferOrConfByOffhook( dr[9].ToString(), false, false, true, iExtensionId );
                            if( bSearching ) SearchText = string.Empty;

                            break;
                        }
                    case 2://Phone_Home
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Phone Home" );
                            this.AutoTransferOrConfByOffhook( dr[10].ToString(), false, false, true, iExtensionId );
                            if( bSearching ) SearchText = string.Empty;

                            break;
                        }
                    case 3:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Pick up incoming call" );
                            // The pick-up flag is set before any hold or pick-up request goes out.
                            // If a call is talking, it is put on hold before the pick-up is
                            // requested.
                            CDataBuffer.bIsPickUpCall = true;
                            if( CDataBuffer.strCallState.Equals( "Talking" ) )
                            {
                                string callID = CClsCallControl.FindSpecificCallType( "Talking" );
                                CClientEngineClientIF.HoldCall( CDataBuffer.strExt, callID );
                            }

                            if( bIsContactPopup )
                            {
                                PickUpCallOperation( CurrentContactPopupData );
                            }
                            else
                            {
                                PickUpCallOperation( currentContact );
                            }

                            break;
                        }
                    case 4:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Modify contact Start" );

                            DataRow drContactData = null;
                            if( bIsContactPopup )
                            {
                                drContactData = CurrentContactPopupData;
                            }
                            else
                            {
                                drContactData = currentContact;
                            }
                            // Modify (4) and delete (6) pick the row the same way as dr above.
                            // Delete also receives the popup flag.
                            ModifyContactOperation( drContactData );
                            CDebugLog.writeInfo( "[Main-Operation] Modify contact End" );
                            break;
                        }
                    case 5:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Add new contact Start" );
                            AddNewContactOperation();
                            CDebugLog.writeInfo( "[Main-Operation] Add new contact End" );
                            break;
                        }
                    case 6:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Delete contact Start" );
                            DataRow drContactData = null;
                            if( bIsContactPopup )
                            {
                                drContactData = CurrentContactPopupData;
                            }
                            else
                            {
                                drContactData = currentContact;
                            }
                            DeleteContactOperation( drContactData, bIsContactPopup );
                            CDebugLog.writeInfo( "[Main-Operation] Delete contact End" );
                            break;
                        }
                    case 7:
                        {
                            //AddContacts
                            CDebugLog.writeInfo( "[Main-Operation] Import contacts from PBX extension list" );
                            // In server mode the contact list is requested from the server once.
                            // Failure shows an error box, and success sets m_CopyPBX. Outside
                            // server mode a local copy from the PBX list runs with tooltips off.
                            // Once m_CopyPBX is true, this code does nothing until an import
                            // clears it.
                            if( CDataBuffer.boIsServerMode && !CCpyPBXList.GetInstance().m_CopyPBX )
                            {
                                if( !CClientEngineClientIF.GetCAServerComContactList() )
                                {
                                    CMessageBox.GetInstances().showMsg( CConstant.GetInstance.MBX_PBXCOPYERR, CMessageBox.buttontype.OK
                                        , CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.ERROR );
                                }
                                else
                                {
                                    CCpyPBXList.GetInstance().m_CopyPBX = true;
                                }
                            }

                            else if( !CCpyPBXList.GetInstance().m_CopyPBX )
                            {
                                // bSetTooltip is false only for the duration of the copy. If the
                                // copy throws, the catch handler turns it back on.
                                bSetTooltip = false;
                                AddContactFromPBXExtensionPBXMode();
                                bSetTooltip = true;
                            }
                            break;
                        }
                    case 8:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Import contacts from CSV file" );
                            // Clearing m_CopyPBX before a CSV or XML import lets operation 7 copy
                            // from the PBX list again afterwards.
                            CCpyPBXList.GetInstance().m_CopyPBX = false;

                            ImportToCSVTask( CEnum.DocumentType.CSV );
                            break;
                        }
                    case 9:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Export contacts to CSV file" );
                            ExportToCSVTask( CEnum.DocumentType.CSV );

                            break;
                        }
                    case 10://Voice Message
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Leave Voice Message" );
                            strTemp = string.Empty;

                            // The leave-VM flag and the office number are stored before dialing,
                            // for the code that handles the resulting call. Without a row,
                            // MakeCall is still called with an empty string.
                            CDataBuffer.bIsLeaveVM = true;

                            DataRow dRow = null;
                            if( bIsContactPopup )
                            {
                                dRow = CurrentContactPopupData;
                            }
                            else
                            {
                                dRow = currentContact;
                            }

                            if( dRow != null )
                            {
                                CDataBuffer.strLeaveVMExt = dRow["Phone_Office"].ToString();
                                // The contact's Voice_Mail text is passed through FilterVM, and
                                // the filtered value is what gets dialed.
                                strTemp = clsContactListOperation.m_singleton.FilterVM( dRow["Voice_Mail"].ToString() );
                                dRow = null;
                            }

                            MakeCall( strTemp );
                            CDebugLog.writeInfo( "[Execute-Operation] Leave voice message to strVMG: " + strTemp );
                            break;
                        }
                    case 11://Email Contact
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Send email" );
                            if( bIsContactPopup )
                            {
                                // The Email column is passed as the address. An empty column still
                                // opens the mail client.
                                MailerInterface.GetInstance.StartEmailClient( CurrentContactPopupData["Email"].ToString() );
                            }
                            else
                            {
                                MailerInterface.GetInstance.StartEmailClient( currentContact["Email"].ToString() );
                            }

                            if( bSearching )
                            {
                                SearchText = string.Empty;
                            }
                            break;
                        }
                    case 12://Web Access
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Web Access" );

                            string url = "";
                            if( bIsContactPopup )
                            {
                                url = CurrentContactPopupData["th_URL"].ToString();
                            }
                            else
                            {
                                url = currentContact["th_URL"].ToString();

                            }
                            // The th_URL column is opened in the default browser as it stands.
                            CClsCallControl.OpenDefaultBrowser( url );

                            break;
                        }
                    case 13://Start Chat
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Start Chat" );

                            // The contact menu is closed before the chat window opens. The chat
                            // target is the column-8 office number plus the contact's PBXAssocId.
                            ContactRightMenu.Close();

                            string extension = string.Empty;
                            int iExtensionDbId = 0;
                            if( bIsContactPopup )
                            {
                                extension = CurrentContactPopupData[8].ToString();
                                iExtensionDbId = (int)CurrentContactPopupData["PBXAssocId"];
                            }
                            else
                            {
                                extension = currentContact[8].ToString();
                                iExtensionDbId = (int)currentContact["PBXAssocId"];
                            }

                            OpenChatSession( extension, false, iExtensionDbId );

                            if( bSearching ) SearchText = string.Empty;
                            break;
                        }
                    case 14:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Phone Secretary" );

                            this.AutoTransferOrConfByOffhook( dr[11].ToString(), false, false, true, iExtensionId );
                            if( bSearching ) SearchText = string.Empty;

                            break;
                        }
                    case 15:
                        {
                            string extension = string.Empty;
                            if( bIsContactPopup )
                            {
                                extension = CurrentContactPopupData[8].ToString();
                            }
                            else
                            {
                                extension = currentContact[8].ToString();
                            }
                            CDebugLog.writeInfo( "[Main-Operation] Register Chat call back " + extension );

                            // Adds the extension at most once and never adds the user's own
                            // extension. Example: own extension "101" and a contact office number
                            // "101" leaves the list unchanged.
                            if( !CDataBuffer.ChatCallBackExtensionList.Contains( extension ) && !extension.Equals( CDataBuffer.strExt ) )
                            {
                                CDataBuffer.ChatCallBackExtensionList.Add( extension );
                            }

                            if( bSearching ) SearchText = string.Empty;
                            break;
                        }
                    case 16:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Doorphone" );

                            string strDoorNo = string.Empty;
                            // GetDoorphoneNo always reads currentContact, even when the operation
                            // came from the popup.
                            strDoorNo = GetDoorphoneNo();

                            this.AutoTransferOrConfByOffhook( strDoorNo, true, false, false );

                            break;
                        }
                    case 17:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Open Door" );
                            // Only the first active call of type "Doorphone" gets the open-door
                            // request. With none active, nothing is sent.
                            if( CClsCallControl.dtblActiveCall != null )
                            {
                                for( int iCallTypeCount = 0; iCallTypeCount < CClsCallControl.dtblActiveCall.Rows.Count; iCallTypeCount++ )
                                {
                                    if( CClsCallControl.dtblActiveCall.Rows[iCallTypeCount]["dcCallType"].ToString().Equals( "Doorphone" ) )
                                    {
                                        string sCallID = CClsCallControl.dtblActiveCall.Rows[iCallTypeCount]["id"].ToString();

                                        CClientEngineClientIF.DoorOpen( CDataBuffer.strExt, sCallID );
                                        break;
                                    }
                                }
                            }

                            break;
                        }
                    case 18:
                        {
                            LoggerIF.CDebugLog.writeInfo( "[Main-Operation] Delete Multiple contact-start" );
                            // Tooltips stay off while several contacts are deleted. The catch
                            // handler restores them if the deletion throws.
                            bSetTooltip = false;
                            DeleteMultipleContactOperation();
                            bSetTooltip = true;
                            LoggerIF.CDebugLog.writeInfo( "[Main-Operation] Delete Multiple contact-end" );
                            break;
                        }
                    case 19://Send Email To SMS
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Send email-to-sms" );

                            //Multi-select
                            if( GetSelectedCell().Count > 1 )
                            {
                                // With more than one selected cell, the merged Email_To_SMS
                                // addresses are sent together. Text over 256 characters shows an
                                // information box, but the mail client is still started with the
                                // full string.
                                string strEmailToSMSData = mergeEmailToSMSAddress();
                                if( strEmailToSMSData.Length > 256 )
                                {
                                    CMessageBox.GetInstances().showMsg( CConstant.GetInstance.MBX_SMSMAXLIMIT, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.INFORMATION );
                                }

                                MailerInterface.GetInstance.StartEmailClient( strEmailToSMSData );
                            }
                            else
                            {

                                if( bIsContactPopup )
                                {
                                    MailerInterface.GetInstance.StartEmailClient( CurrentContactPopupData["Email_To_SMS"].ToString() );
                                }
                                else
                                {
                                    MailerInterface.GetInstance.StartEmailClient( currentContact["Email_To_SMS"].ToString() );
                                }
                            }
                            if( bSearching )
                            {
                                SearchText = string.Empty;
                            }
                            break;
                        }
                    case 20:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Add Conference Member" );

                            // Adding members needs the conference-room editor to be open already.
                            // Otherwise the method returns without changes.
                            if( !CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened )
                            {
                                CDebugLog.writeInfo( "[Main-Operation] Add Conference Member - Conference window no yet opened" );
                                return;
                            }

                            DataRow dr1 = null;

                            bool bIsExisEMailAddress = false;

                            if( bIsContactPopup )
                            {
                                // A popup adds its single row. Otherwise each selected grid row is
                                // turned into a contact row and added, and CancelEdit then
                                // discards any pending edit on it. bIsExisEMailAddress collects
                                // results across all rows, so at most one message box appears.
                                dr = CurrentContactPopupData;
                                AddMemberToConference( dr, ref bIsExisEMailAddress );
                            }
                            else
                            {
                                ArrayList selectedCell = GetSelectedCell();

                                for( int i = 0; i < selectedCell.Count; i++ )
                                {
                                    DataGridViewRow row = selectedCell[i] as DataGridViewRow;
                                    dr1 = RetrieveCurrentContact( row, null );
                                    AddMemberToConference( dr1, ref bIsExisEMailAddress );
                                    dr1.CancelEdit();
                                    row = null;
                                }
                                selectedCell = null;
                            }
                            if( bIsExisEMailAddress )
                            {
                                CMessageBox.GetInstances().showMsg( CConstant.GetInstance.CONF_MBX_ADDMEMBERGENERALERROR, CMessageBox.buttontype.OK,
                                    "Communication Assistant", CMessageBox.iconType.INFORMATION );
                            }
                            break;
                        }
                    case 21:
                        {
                            // Adding to My List happens only when exactly one My List tab row
                            // exists, and its ID is the target. With zero or several rows, nothing
                            // happens.
                            if( CDataBuffer.dtblMYListTab.Rows.Count == 1 )
                            {
                                if( bIsContactPopup )
                                {
                                    AddContactToMyList( (int)CDataBuffer.dtblMYListTab.Rows[0]["ID"], CurrentContactPopupData );
                                }
                                else
                                {
                                    ArrayList selectedCell = GetSelectedCell();
                                    AddContactToMyList( (int)CDataBuffer.dtblMYListTab.Rows[0]["ID"], selectedCell, tab_MyList.ActiveTab.TabType );
                                }
                            }
                            break;
                        }
                    case 22:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Export contacts to XML file" );
                            // XML export and import (22 and 23) reuse the CSV tasks, with XML as
                            // the document type.
                            ExportToCSVTask( CEnum.DocumentType.XML );

                            break;
                        }
                    case 23:
                        {
                            CDebugLog.writeInfo( "[Main-Operation] Import contacts from XML file" );
                            CCpyPBXList.GetInstance().m_CopyPBX = false;

                            ImportToCSVTask( CEnum.DocumentType.XML );
                            break;
                        }
                }
                // Only this local is released. On the early return in case 20, this line is
                // skipped.
                dr = null;
            }
            catch( Exception ex )
            {
                if( !bSetTooltip )
                {
                    // Resets the tooltip flag in case the failure happened between a false and
                    // true pair in codes 7 or 18.
                    bSetTooltip = true;
                }
                CErrorLog.writeError( "[CScreen] ExecuteOperation(iIndex: " + iIndex + ", bIsContactPopup: " + bIsContactPopup + ") - " + ex.Message );
            }
        }

        /// <summary>
        /// Builds the doorphone dial string as the doorphone feature number followed by the current
        /// contact's Door_No. Example: feature "31" and door "2" give "312".
        /// </summary>
        public string GetDoorphoneNo()
        {
            string strDoorNo = string.Empty;
            string strDoorphone = string.Empty;
            string strDoorphoneNo = string.Empty;

            strDoorNo = currentContact["Door_No"].ToString();
            strDoorphone = CDialModifier.GetInstance().GetFeatureNum( (int)CDialModifier.Feature.C_DIAL_DOORPHONE_NO );
            strDoorphoneNo = strDoorphone + strDoorNo;

            return strDoorphoneNo;
        }

        /// <summary>
        /// ICD login, logout, redirect and supervisor operations.
        /// </summary>
        private void ExecuteICDOperation( int iIndex )
        {
            // The ICD number to update and the group-screen flag are cleared on every call. Login
            // and logout then set the number again only for the user's own extension. Codes 1, 2,
            // 10, 11, 12 and 13 are handled; others do nothing.
            CA.ICDGroup.ICD_Group.strUpdateICDNumber = "";
            bIsFromICDGroupScreen = false;
            string sDestination = null;
            string callID = string.Empty;

            switch( iIndex )
            {
                case 1://Redirect
                    // The redirect dialog is built from the contact's office, mobile and home
                    // numbers if none exists. After the modal dialog closes it is always disposed
                    // and cleared, so the next redirect builds a new one.
                    if( Fm_DirectDialog == null || Fm_DirectDialog.IsDisposed )
                    {
                        Fm_DirectDialog = new CSupervisor.CRedirect( currentContact["Phone_Office"].ToString(), currentContact["Phone_Mobile"].ToString(), currentContact["Phone_Home"].ToString() );
                        Fm_DirectDialog.ShowDialog();
                    }
                    else
                    {
                        Fm_DirectDialog.ShowDialog();
                    }
                    Fm_DirectDialog.Dispose();
                    Fm_DirectDialog = null;
                    break;

                case 2://Login
                    // Login and logout run only for a non-empty office number. When that number is
                    // the user's own extension, it is also stored as the ICD number to update.
                    sDestination = currentContact["Phone_Office"].ToString();
                    if( sDestination != null && sDestination != "" )
                    {
                        if( sDestination.Equals( CDataBuffer.strExt ) )
                        {
                            CA.ICDGroup.ICD_Group.strUpdateICDNumber = sDestination;
                        }
                        CClientEngineClientIF.ICDGroupLogin( sDestination, CDataBuffer.strICDExt );
                    }
                    break;

                case 10://Logout
                    sDestination = currentContact["Phone_Office"].ToString();
                    if( sDestination != null && sDestination != "" )
                    {
                        if( sDestination.Equals( CDataBuffer.strExt ) )
                        {
                            CA.ICDGroup.ICD_Group.strUpdateICDNumber = sDestination;
                        }
                        CClientEngineClientIF.ICDGroupLogout( sDestination, CDataBuffer.strICDExt );
                    }
                    break;

                case 11://Listen-In
                    sDestination = currentContact["Phone_Office"].ToString();
                    // When a call to the destination already exists, its call ID is sent with the
                    // true flag and an empty destination. Otherwise the destination number is sent
                    // with false. Busy override and take over follow the same pattern, except that
                    // take over always passes the destination.
                    callID = CA.CallControl.CClsCallControl.FindSpecificCallID( sDestination );
                    if( !string.IsNullOrEmpty( callID ) )
                    {
                        CClientEngineClientIF.ListenIn( CDataBuffer.strExt, true, "", callID );
                    }
                    else
                    {
                        CClientEngineClientIF.ListenIn( CDataBuffer.strExt, false, sDestination, "" );
                    }
                    break;

                case 12://Busy Override
                    sDestination = currentContact["Phone_Office"].ToString();
                    callID = CA.CallControl.CClsCallControl.FindSpecificCallID( sDestination );
                    if( !string.IsNullOrEmpty( callID ) )
                    {
                        CClientEngineClientIF.BusyOverride( CDataBuffer.strExt, true, "", callID );
                    }
                    else
                    {
                        CClientEngineClientIF.BusyOverride( CDataBuffer.strExt, false, sDestination, "" );
                    }
                    break;

                case 13://Take Over
                    sDestination = currentContact["Phone_Office"].ToString();
                    callID = CA.CallControl.CClsCallControl.FindSpecificCallID( sDestination );
                    if( !string.IsNullOrEmpty( callID ) )
                    {
                        CClientEngineClientIF.TakeOver( CDataBuffer.strExt, true, sDestination, callID );
                    }
                    else
                    {
                        CClientEngineClientIF.TakeOver( CDataBuffer.strExt, false, sDestination, "" );
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs when a progress dialog ends. An absent-status update clears its flag and selects
        /// the first grid row. Otherwise a finished export drops the contact object, clears
        /// bIsExporting and sets the export counter back to -1. The dialog reference is then
        /// released, and errors are only logged.
        /// </summary>
        private void UpdateProgressBarDipose()
        {
            try
            {
                if( CDataBuffer.boUpdateAbsent )
                {
                    CDataBuffer.boUpdateAbsent = false;
                    if( dgvContactList.Rows.Count > 0 )
                    {
                        dgvContactList.Rows[0].Selected = true;
                    }
                }
                else if( CDataBuffer.bIsExporting )
                {
                    m_contact = null;
                    CDataBuffer.bIsExporting = false;
                    CDataBuffer.iExportCounter = -1;
                }

                if( ProgressBarDialog != null )
                {
                    ProgressBarDialog = null;//ProgressBarDialog will auto dispose when close
                }
            }
            catch( Exception ex )
            {
                CErrorLog.writeError( "[CScreen -UpdateContactAbsentMessageDipose]" + ex.Message.ToString() );
            }
        }

        /// <summary>
        /// Maps menu item names to operation codes. Several item names share one code because the
        /// same action appears in more than one menu. Names not listed here are ignored.
        /// </summary>
        private void ToolStrip_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {
            string strDestVM = "";

            switch( e.ClickedItem.Name )
            {
                case "callPhoneOfficeToolStripMenuItem":
                    {
                        ExecuteOperation( 0 );
                        break;
                    }
                case "callPhoneMobileToolStripMenuItem":
                    {
                        ExecuteOperation( 1 );
                        break;
                    }
                case "callPhoneHomeToolStripMenuItem":
                    {
                        ExecuteOperation( 2 );
                        break;
                    }
                case "pickUpTheIncomingCallToolStripMenuItem":
                case "pickToolStripMenuItem":
                    {
                        ExecuteOperation( 3 );
                        break;
                    }
                case "modifyContactToolStripMenuItem":
                case "viewAndModifyContactToolStripMenuItem":
                    {
                        ExecuteOperation( 4 );
                        break;
                    }
                case "addNewContactToolStripMenuItem1":
                case "addNewContactToolStripMenuItem2":
                case "addNewContactToolStripMenuItem":
                    {
                        ExecuteOperation( 5 );
                        break;
                    }
                case "deleteContactToolStripMenuItem1":
                case "deleteContactToolStripMenuItem":
                    {
                        ExecuteOperation( 6 );
                        break;
                    }
                case "copyContactListFromPBToolStripMenuItem":
                case "addContactListFromPBXToolStripMenuItem":
                case "copyContactListFromPBXExtensionListToolStripMenuItem":
                    {
                        ExecuteOperation( 7 );
                        break;
                    }
                case "leaveVoiceMessageToolStripMenuItem":
                    {
                        ExecuteOperation( 10 );
                        break;
                    }
                case "startChatToolStripMenuItem":
                    {
                        ExecuteOperation( 13 );
                        break;
                    }
                case "accessWEBToolStripMenuItem":
                    {
                        ExecuteOperation( 12 );
                        break;
                    }
                case "sendEmailToolStripMenuItem":
                    {
                        ExecuteOperation( 11 );
                        break;
                    }
                case "recordMyVoiceMessageToolStripMenuItem":
                    {
                        CVMGPassword vmgPassword = new CVMGPassword();
                        // The voice-message group is dialed for recording only after the password
                        // dialog returns OK. The dialog is disposed whatever the result.
                        if( vmgPassword.ShowDialog() == DialogResult.OK )
                        {
                            strDestVM = CClsCallControl.GetCallControlInstance().GetVMGroup();
                            CDataBuffer.bIsRecordVM = true;
                            MakeCall( strDestVM );
                        }
                        if( vmgPassword != null )
                        {
                            vmgPassword.Dispose();
                            vmgPassword = null;
                        }
                        break;
                    }
                case "callVoiceMailToolStripMenuItem":
                    {
                        // strDestVM is still empty here, because it is set only in the record
                        // case.
                        CallVMOperation( strDestVM );
                        break;
                    }
                case "displayMessageWaitingListToolStripMenuItem":
                    {
                        newMSWManager = new CA.Functionlist.MSWManager();
                        LoggerIF.CDebugLog.writeInfo( "[Main] Open message waiting" );
                        // The icon is refreshed after the modal message-waiting window closes, so
                        // changes made in the window show up on the screen.
                        newMSWManager.ShowDialog();
                        LoggerIF.CDebugLog.writeInfo( "[Main] Close message waiting" );
                        UpdateMSWIcon();
                        if( newMSWManager != null )
                        {
                            newMSWManager.Dispose();
                            newMSWManager = null;
                        }
                        break;
                    }
                case "redirectToolStripMenuItem":
                    {
                        ExecuteICDOperation( 1 );
                        break;
                    }
                case "loginToolStripMenuItem":
                    {
                        ExecuteICDOperation( 2 );
                        break;
                    }
                case "logoutToolStripMenuItem":
                    {
                        ExecuteICDOperation( 10 );
                        break;
                    }
                case "listenInToolStripMenuItem":
                    {
                        ExecuteICDOperation( 11 );
                        break;
                    }
                case "overrideToolStripMenuItem":
                    {
                        ExecuteICDOperation( 12 );
                        break;
                    }
                case "takeOverToolStripMenuItem":
                    {
                        ExecuteICDOperation( 13 );
                        break;
                    }
                case "callPhoneSecretaryMoreButtonToolStripMenuItem":
                case "callPhoneSecretaryToolStripMenuItem":
                    {
                        ExecuteOperation( 14 );
                        break;
                    }
                case "clearForwardDoNotDisturbToolStripMenuItem":
                    {
                        // Forward and DND actions pass the matching FwdDND enum value as an int.
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.CancelFwdDND );
                        break;
                    }
                case "forwardVMToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.FwdVM );
                        break;
                    }
                case "forwardPhoneMobileToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.FwdPhoneMobile );
                        break;
                    }
                case "forwardPhoneHomeToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.FwdPhoneHome );
                        break;
                    }
                case "forwardPhoneSecretaryToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.FwdPhoneSecretary );
                        break;
                    }
                case "doNotDisturbToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.DND );
                        break;
                    }
                case "advancedSettingToolStripMenuItem":
                    {
                        ExecuteFwdDndFunction( (int)CDataBuffer.FwdDND.AdvanceSetting );
                        break;
                    }
                case "chatCallBackToolStripMenuItem":
                    {
                        ExecuteOperation( 15 );
                        break;
                    }
                case "callDoorphoneToolStripMenuItem":
                    {
                        ExecuteOperation( 16 );
                        break;
                    }
                case "openDoorToolStripMenuItem":
                case "openDoorToolStripMenuItem1":
                    {
                        ExecuteOperation( 17 );
                        break;
                    }
                case "more_delmulcontactstoolStripMenuItem":
                case "deletemulcontactstoolStripMenuItem":
                    {
                        ExecuteOperation( 18 );
                        break;
                    }
                case "sendSMSToolStripMenuItem":
                case "sendSMSMoreButtonToolStripMenuItem":
                    {
                        ExecuteOperation( 19 );
                        break;
                    }
                case "addMemberToConferenceToolStripMenuItem":
                case "addMemberToConferenceToolStripMenuItem1":
                    {
                        ExecuteOperation( 20 );
                        break;
                    }
                case "addtoMyListMenuItem":
                case "addtoMyListMoreMenuItem":
                    {
                        ExecuteOperation( 21 );
                        break;
                    }
                case "followmePhoneOfficeToolStripMenuItem":
                    {
                        // Each follow-me item passes its own FollowMeType.
                        ExecuteFollowMeFunction( CEnum.FollowMeType.Office );
                        break;
                    }
                case "followmePhoneMobileToolStripMenuItem":
                    {
                        ExecuteFollowMeFunction( CEnum.FollowMeType.Mobile );
                        break;
                    }
                case "followmePhoneHomeToolStripMenuItem":
                    {
                        ExecuteFollowMeFunction( CEnum.FollowMeType.Home );
                        break;
                    }
                case "followmeCustomPhoneNumberToolStripMenuItem":
                    {
                        ExecuteFollowMeFunction( CEnum.FollowMeType.Custom );
                        break;
                    }
            }
        }

        public void AddLdapContact( string name, string phoneNumber, string emailAddress )
        {
        }

        private void DropDownItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {
        }

        /// <summary>
        /// Unless a forced logout is under way, the hot key registered with id 100 is removed and
        /// set again, so a newly saved key takes effect.
        /// </summary>
        private void options_saveGlobalKey( object sender, EventArgs e )
        {
            if( !CDataBuffer.bForceLogout )
            {
                UnregisterHotKey( this.Handle, 100 );
                SetGlobalHotKey();
            }
        }

        private void op_keyAssign_AssignKeyFocusEvent( object sender, EventArgs<bool> e )
        {
            // True from the key-assign control removes the global hot key. False registers it
            // again through SetGlobalHotKey.
            if( e.Value1 )
            {
                UnregisterHotKey( this.Handle, 100 );
            }
            else
            {
                SetGlobalHotKey();
            }
        }
        #endregion

        private void btnMissedCalls_Click( object sender, EventArgs e )
        {
            // The missed-call count is set to zero both on screen and in the first login-info row
            // before the history opens.
            UpdateMissedCall( 0 );
            CDataBuffer.dtblLoginInfo.Rows[0]["MissedCall"] = 0;

            // A new history window subscribes AutoCallFunction once, when it is created. An
            // existing window only switches to missed-call mode and is shown and activated, so the
            // handler is never attached twice.
            if( History == null || History.IsDisposed )
            {
                History = new CA.History.CHistory( (int)CA.History.CHistory.CHistroySelectedMode.MissedCall, m_FunctionKey );
                History.AutoCallFunction += new EventHandler<EventArgs<string>>( History_AutoCallFunction );
            }
            else
            {
                History.ShowModeSelectionChanged( (int)CA.History.CHistory.CHistroySelectedMode.MissedCall );
                History.Show();
                History.Activate();
            }
        }

        private void History_AutoCallFunction( object sender, EventArgs<string> e )
        {
            // Numbers chosen in the history are dialed with the same flags as Enter in the dial
            // box.
            AutoTransferOrConfByOffhook( e.Value1, true, false, false );
        }

        /// <summary>
        /// Only a left click opens the menu. The external flag is set and the internal flag cleared
        /// before UpdateFwdDndMenu runs.
        /// </summary>
        private void LinkClickedExt( object sender, LinkLabelLinkClickedEventArgs mea )
        {
            if( mea.Button == MouseButtons.Left )
            {
                bIntLinkClicked = false;
                bExtLinkClicked = true;

                UpdateFwdDndMenu();

                int iTextLength = 0;
                using( Graphics g = this.lblExternalFwdDND.CreateGraphics() )
                {
                    iTextLength = (int)g.MeasureString( this.lblExternalFwdDND.Text, this.lblExternalFwdDND.Font ).Width;
                }
                // The menu opens at the right end of the label text, found by measuring its width.
                // Example: label X 10 and text width 80 put the menu at x 90, level with the top
                // of the table panel.
                this.fwdDndMenu.Show( this, this.lblExternalFwdDND.Location.X + iTextLength, this.tblpFwdDND.Location.Y );
            }
        }

        /// <summary>
        /// Mirror of LinkClickedExt for the internal label, with the flags swapped.
        /// </summary>
        private void LinkClickedInt( object sender, LinkLabelLinkClickedEventArgs mea )
        {
            if( mea.Button == MouseButtons.Left )
            {
                bIntLinkClicked = true;
                bExtLinkClicked = false;

                UpdateFwdDndMenu();

                int iTextLength = 0;
                int height = 0;
                using( Graphics g = this.lblInternalFwdDND.CreateGraphics() )
                {
                    iTextLength = (int)g.MeasureString( this.lblInternalFwdDND.Text, this.lblInternalFwdDND.Font ).Width;
                    height = this.lblExternalFwdDND.Height;
                }
                // The vertical offset is the external label's height, so the menu opens one label
                // height below the panel top.
                this.fwdDndMenu.Show( this, this.lblInternalFwdDND.Location.X + iTextLength, this.tblpFwdDND.Location.Y + height );
            }
        }
    }
}
