/*
 * Builds the PBX voice-mail choice list and keeps the saved selection in the option table
 * consistent with it. InitializeVoiceMailGroupList rebuilds the list from buffered UM groups, then
 * the base class's VM groups, then buffered centralized VMs, and then checks the saved choice.
 * When the user has not entered their own VM, an unknown saved choice is replaced by the first
 * list entry, or by an empty string when the list is empty. When they have, a manual extension
 * that matches a list entry becomes the saved choice and the own-VM flag is cleared.
 */
using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;

namespace CA.Common
{
    internal class PBXVoiceMailGroup : VoiceMailGroupBase
    {
        /// <summary>
        /// Static and shared by all instances; each initialize call clears and rebuilds it.
        /// </summary>
        private static List<VoiceMailGroup> _vmGroupList;

        /// <summary>
        /// Initialize voiceMail data from:
        /// 1. user group data
        /// 2. manual input data
        /// </summary>
        public override void InitializeVoiceMailGroupList()
        {
            // Cleared first so repeated calls rebuild rather than append; the add order decides
            // which entry sits at index 0 as the fallback.
            _vmGroupList.Clear();
            _vmGroupList.AddRange(LoadUMGroupList());
            _vmGroupList.AddRange(base.LoadVMGroupList()); //LoadVMGroupList
            _vmGroupList.AddRange(LoadCVMGroupList());

            // Runs after the list is complete, since it looks entries up in it.
            VoiceMailDataVerification();
        }
        private void VoiceMailDataVerification()
        {
            if (GlobalData.CData.bIsOwnVM == false)
            {
                if (_vmGroupList.Count == 0)
                {
                    if (!this.SaveVoiceMailToDatabase(string.Empty))
                    {
                        LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                    }
                }
                else
                {
                    string selectedVmData = LoadSelectedVmData();
                    VoiceMailGroup data;
                    // A saved value that does not name a current list entry is replaced by the
                    // first entry's formatted text.
                    if (TryGetVoiceMailGroup(selectedVmData, out data) == false)
                    {
                        if (!this.SaveVoiceMailToDatabase(VoiceMailController.Format(_vmGroupList[0])))
                        {
                            LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                        }
                    }
                }
            }
            else
            {
                ManualInputVerification();
            }
        }

        private void ManualInputVerification()
        {
            // Without the option record for key 1, nothing is read or changed.
            if (!CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                return;
	        }

            string manualInputVM = CA.DataBase.CWrapManager.Get("VM_VMGExtension").ToString();
            if (string.IsNullOrEmpty(manualInputVM) == false)
            {
                VoiceMailGroup data;
                // Only an extension that matches a list entry is taken over; any other value stays
                // as manual input.
                if (TryGetVoiceMailGroup(manualInputVM, out data))
                {
                    // Stores the formatted entry as the selection and clears the manual extension
                    // and own-VM flag in both the database row and GlobalData, then writes the
                    // table once.
                    CA.DataBase.CWrapManager.Set("VM", VoiceMailController.Format(data));
                    CA.DataBase.CWrapManager.Set("VM_VMGExtension", string.Empty);
                    CA.DataBase.CWrapManager.Set("VM_IsOwnVM", false);
                    GlobalData.CData.bIsOwnVM = false;
                    if (!CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option))
                    {
                        LoggerIF.CErrorLog.writeError("[ManualInputVerification]Fail to update Options table");
                    }
                }
            }		    
        }
        /// <summary>
        /// Returns true only when the value is non-null, the option record is found and the table
        /// update succeeds; an empty string is accepted and stored as the selection.
        /// </summary>
        private bool SaveVoiceMailToDatabase(string value)
        {
            if (value != null && CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CA.DataBase.CWrapManager.Set("VM", value);
                if (!CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option))
                {
                    LoggerIF.CErrorLog.writeError("[SetOptionDatabase]Fail to update Options table");
                    return false;
                }
                return true;
            }
            return false;
        }
        private List<VoiceMailGroup> LoadUMGroupList()
        {
            List<VoiceMailGroup> umGroupList = new List<VoiceMailGroup>();
            if (CDataBuffer.lstUMGroupList == null)
            {
                return umGroupList;
            }
            foreach (CDataStructGetListMember.UMGroupList preUmGroup in CDataBuffer.lstUMGroupList)
            {
                // Entries with no dialing number are skipped; a null buffer yields an empty list.
                if (string.IsNullOrEmpty(preUmGroup.dialingNumber) == false)
                {
                    VoiceMailGroup umGroup = new VoiceMailGroup();
                    umGroup.DialingNumber = preUmGroup.dialingNumber;
                    umGroup.MemberName = preUmGroup.memberName;
                    umGroup.Type = VoiceMailController.VoiceMailType.UMGroup;
                    umGroupList.Add(umGroup);
                }
            }
            return umGroupList;
        }
        private List<VoiceMailGroup> LoadCVMGroupList()
        {
            List<VoiceMailGroup> cvmGroupList = new List<VoiceMailGroup>();
            if (CDataBuffer.lstGetCentralizedVMList == null)
            {
                return cvmGroupList;
            }
            foreach (CDataStructGetListMember.CentralizedVMList preCvm in CDataBuffer.lstGetCentralizedVMList)
            {
                if (string.IsNullOrEmpty(preCvm.device) == false)
                {
                    VoiceMailGroup cvmGroup = new VoiceMailGroup();
                    cvmGroup.DialingNumber = preCvm.device;
                    cvmGroup.MemberName = preCvm.vmName;
                    cvmGroup.Type = VoiceMailController.VoiceMailType.CentralizeVM;
                    cvmGroupList.Add(cvmGroup);
                }
            }
            return cvmGroupList;
        }
        /// <summary>
        /// The list is static, so only the first instance creates it and later instances share it.
        /// </summary>
        public PBXVoiceMailGroup()
        {
            if (_vmGroupList == null)
            {
                _vmGroupList = new List<VoiceMailGroup>();
            }
        }

        public override List<VoiceMailGroup> VoiceMailGroupList
        {
            get { return _vmGroupList; }
        }
        /// <summary>
        /// Returns the VM column of the first buffered option row as text. An empty string comes
        /// back when the table, its rows or the column value is missing, and also after any
        /// exception, which is logged.
        /// </summary>
        public override string LoadSelectedVmData()
        {
            try
            {
                if (CDataBuffer.dtblOption == null)
                {
                    return string.Empty;
                }
                if (CDataBuffer.dtblOption.Rows == null || CDataBuffer.dtblOption.Rows.Count <= 0)
                {
                    return string.Empty;
                }
                if (CDataBuffer.dtblOption.Rows[0]["VM"] == null)
                {
                    return string.Empty;
                }
                string selectedVm = CDataBuffer.dtblOption.Rows[0]["VM"].ToString();
                return selectedVm;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[PBXVoiceMailGroup-GetSelectedVmOption] {0}", ex.Message));
            }
            return string.Empty;
        }
    }
}
