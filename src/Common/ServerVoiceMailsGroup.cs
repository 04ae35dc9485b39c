/*
 * Builds the voice-mail choice list from the CA server's slot list and keeps the user's server
 * profile in step with a manually entered VM. Slot position decides the category: slots 0–7 are
 * skipped here because the base class supplies VM groups, slots 8–9 become centralized VMs and
 * slots 10–41 become UM groups. A slot whose number is a single space is empty. The profile stores
 * the chosen slot as a one-based vmNo, which LoadSelectedVmData turns back into text and
 * ManualInputVerification rewrites through SetCAServerUserProfile.
 */
using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using CA.Main;
using Microsoft.VisualBasic;
using ClientEngine.Controller;

namespace CA.Common
{
    internal class ServerVoiceMailsGroup : VoiceMailGroupBase
    {
        /// <summary>
        /// Inclusive slot ranges in lstServerVMInforList for each category, 42 slots in all.
        /// </summary>
        private const int VmMinIndex = 0;
        private const int VmMaxIndex = 7;

        private const int CvmMinIndex = 8;
        private const int CvmMaxIndex = 9;

        private const int UmMinIndex = 10;
        private const int UmMaxIndex = 41;

        /// <summary>
        /// Static, so every instance shares one list; InitializeVoiceMailGroupList clears it
        /// before refilling, so a second call rebuilds it.
        /// </summary>
        private static List<VoiceMailGroup> _vmGroupList;

        /// <summary>
        /// Converts the profile's one-based vmNo to a list index. For example, vmNo 9 gives index
        /// 8, a centralized-VM slot, while vmNo 0 gives -1, which LoadSelectedVmData treats as no
        /// selection.
        /// </summary>
        private int VmIndexFromUserProfile
        {
            get
            {
                int index = CDataBuffer.g_CaServerUserProfile.vmNo - 1;
                return index;
            }
        }

        /// <summary>
        /// A single space marks an unused slot number or name in the server data.
        /// </summary>
        private readonly string EmptySpace = " ";

        public ServerVoiceMailsGroup()
        {
            if (_vmGroupList == null)
            {
                _vmGroupList = new List<VoiceMailGroup>();
            }
        }

        public override void InitializeVoiceMailGroupList()
        {
            List<VoiceMailGroup> umGroupList = new List<VoiceMailGroup>();
            List<VoiceMailGroup> cvmGroupList = new List<VoiceMailGroup>();
            // Example: a non-blank slot 12 becomes a UM group and slot 8 a centralized VM, while a
            // non-blank slot 3 is ignored.
            for (int i = 0; i < CDataBuffer.lstServerVMInforList.Count; i++)
            {
                if (CDataBuffer.lstServerVMInforList[i].vmNumber.Equals(EmptySpace) == false)
                {
                    //0~7 for VM
                    if (VmMinIndex <= i && i <= VmMaxIndex)
                    {
                        //do nothing
                    }
                    else
                    {
                        VoiceMailGroup group = new VoiceMailGroup();
                        group.DialingNumber = CDataBuffer.lstServerVMInforList[i].vmNumber;
                        group.MemberName = CDataBuffer.lstServerVMInforList[i].vmName;
                        // A blank name is stored as an empty string so that it does not show as a
                        // space.
                        if (group.MemberName.Equals(EmptySpace))
                        {
                            group.MemberName = string.Empty;
                        }
                        //8~9 for centralized VM
                        if (CvmMinIndex <= i && i <= CvmMaxIndex)
                        {
                            group.Type = VoiceMailController.VoiceMailType.CentralizeVM;
                            cvmGroupList.Add(group);
                        }
                        //10~41 for UM
                        else if (UmMinIndex <= i && i <= UmMaxIndex)
                        {
                            group.Type = VoiceMailController.VoiceMailType.UMGroup;
                            umGroupList.Add(group);
                        }
                        else
                        {
                            // Slots past 41 fit no category and are only logged.
                            LoggerIF.CErrorLog.writeError("[ServerVoiceMailsGroup-InitializeVoiceMailGroupList] index is not in the categorize");
                        }
                    }
                }
            }

            // The shared list is rebuilt only after both category lists are complete; the final
            // order is UM groups, then base VM groups, then centralized VMs.
            _vmGroupList.Clear();
            _vmGroupList.AddRange(umGroupList);
            _vmGroupList.AddRange(base.LoadVMGroupList()); //LoadVMGroupList
            _vmGroupList.AddRange(cvmGroupList);

            VoiceMailDataVerification();
        }
        /// <summary>
        /// Only a user who entered their own VM needs checking; otherwise the selection comes from
        /// the server profile unchanged.
        /// </summary>
        private void VoiceMailDataVerification()
        {
            //Manual input
            //Load from database or serverdata
            if (GlobalData.CData.bIsOwnVM)
            {
                ManualInputVerification();
            }
            else
            {
                //do nothing
            }
        }
        private void ManualInputVerification()
        {
            if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                string manualInputVM = CA.DataBase.CWrapManager.Get("VM_VMGExtension").ToString();
                if (string.IsNullOrEmpty(manualInputVM) == false)
                {
                    VoiceMailGroup data;
                    // When the manual extension matches a list entry, its dialing number is saved
                    // to the profile, and then the manual extension and own-VM flag are cleared in
                    // the option row and GlobalData.
                    if (TryGetVoiceMailGroup(manualInputVM, out data))
                    {
                        SaveVoiceMailToDatabase(data.DialingNumber);
                        CA.DataBase.CWrapManager.Set("VM_VMGExtension", string.Empty);
                        CA.DataBase.CWrapManager.Set("VM_IsOwnVM", false);
                        GlobalData.CData.bIsOwnVM = false;
                        if (!CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option))
                        {
                            LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// save selected VM to parameter (vmIndex On CA Server)
        /// </summary>
        /// <param name="vmExtension"></param>
        private void SaveVoiceMailToDatabase(string vmExtension)
        {
            // Writes to the server profile, not the option table, and only when blchangeProfile is
            // set. The first slot whose number equals the extension is stored as vmNo = index + 1,
            // so a match at index 10 stores vmNo 11. No match leaves the profile unchanged, and a
            // failed server update is logged.
            if (string.IsNullOrEmpty(vmExtension) == false)
            {
                //compare vm extension
                if (CDataBuffer.g_CaServerUserProfile.blchangeProfile)
                {
                    int index;

                    for (index = 0; index < CDataBuffer.lstServerVMInforList.Count; index++)//Update parameter
                    {
                        if (CDataBuffer.lstServerVMInforList[index].vmNumber.Equals(vmExtension))
                        {
                            CDataBuffer.g_CaServerUserProfile.blvmNo = true;
                            CDataBuffer.g_CaServerUserProfile.vmNo = index + 1;

                            // Sends the whole profile for this client's extension; the loop stops
                            // after the first match whether or not the call succeeds.
                            if (CClientEngineClientIF.SetCAServerUserProfile(CDataBuffer.strExt, CDataBuffer.g_CaServerUserProfile) == false)
                            {
                                LoggerIF.CErrorLog.writeError("[SaveVoiceMailToDatabase]Fail at SetCAServerUserProfile");
                                return;
                            }

                            break;
                        }
                    }
                }
            }
        }

        public override List<VoiceMailGroup> VoiceMailGroupList
        {
            get { return _vmGroupList; }
        }
        /// <summary>
        /// Returns the selected slot as "number : name", or as "number : " when the name is blank.
        /// It returns an empty string when vmNo is out of range or the slot is empty. Example:
        /// number 2001 with name Sales gives "2001 : Sales".
        /// </summary>
        public override string LoadSelectedVmData()
        {
            // This range check keeps the lookup inside the slot list when vmNo is 0 or larger than
            // the slot count.
            if (VmIndexFromUserProfile < 0 ||
                CDataBuffer.lstServerVMInforList.Count == 0 || 
                CDataBuffer.lstServerVMInforList.Count <= VmIndexFromUserProfile)
	        {
                return string.Empty;
	        }
            CDataStrucServerInfor.ServerVMInfo vmGroup = CDataBuffer.lstServerVMInforList[VmIndexFromUserProfile];
         
            if (vmGroup.vmNumber.Equals(EmptySpace))
            {
                return string.Empty;
            }
            else
            {
                if (vmGroup.vmName.Equals(EmptySpace))
                {
                    return string.Format("{0} : ", vmGroup.vmNumber);
                }
                return string.Format("{0} : {1}", vmGroup.vmNumber, vmGroup.vmName);
            }
        }
    }
}
