/*
 * Resolves extension numbers to voice mail groups. VmGroupMemberController builds a static list of
 * UM and VM group members from the buffered data once, then maps a member extension to its group
 * through VoiceMailController. VoiceMailController picks a VoiceMailGroupBase source by server
 * mode and caches the user's selected group in a static field. A group travels as text in the form
 * "number : name", which Format writes and the base lookup cuts back to the number. An extension
 * matching no group is typed as manual input or centralized voice mail by its feature number
 * prefix.
 */
using System.Collections.Generic;
using CA.Main;


namespace CA.Common
{
    class VmGroupMemberController
    {
        /// <summary>
        /// Static and filled only by the first constructor call, so later changes to the buffered
        /// member lists are not picked up.
        /// </summary>
        private static List<VoiceMailMember> _vmMemberList;

        public VmGroupMemberController()
        {
            if (_vmMemberList == null)
            {
                InitializeVMGroupMember();
            }
        }

        private void InitializeVMGroupMember()
        {
            _vmMemberList = new List<VoiceMailMember>();
            // UM group members are added before VM group members, so an extension found in both
            // resolves to its UM entry.
            _vmMemberList.AddRange(LoadUMGMemberList());
            _vmMemberList.AddRange(LoadVMGMemberList());
        }

        private List<VoiceMailMember> LoadUMGMemberList()
        {
            List<VoiceMailMember> umgVmMemberList = new List<VoiceMailMember>();
            // A missing buffer gives an empty list rather than null, so the AddRange calls always
            // have a list to add.
            if (CDataBuffer.lstUMGroupMember == null)
            {
                return umgVmMemberList;
            }

            VoiceMailMember umgMember;
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.UMGroupMember member in CDataBuffer.lstUMGroupMember)
            {
                umgMember = new VoiceMailMember();
                umgMember.DialingNumber = member.dialingNumber;
                umgMember.GrpDialingNumber = member.grpDialingNumber;
                umgMember.Type = VoiceMailController.VoiceMailType.UMGroup;
                umgVmMemberList.Add(umgMember);
            }
            return umgVmMemberList;
        }

        private List<VoiceMailMember> LoadVMGMemberList()
        {
            List<VoiceMailMember> vmgVmMemberList = new List<VoiceMailMember>();
            if (CDataBuffer.lstVMGroupMember == null)
            {
                return vmgVmMemberList;
            }

            VoiceMailMember vmgMember;
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.VMGroupMember member in CDataBuffer.lstVMGroupMember)
            {
                vmgMember = new VoiceMailMember();
                vmgMember.DialingNumber = member.dialingNumber;
                vmgMember.GrpDialingNumber = member.grpDialingNumber;
                vmgMember.Type = VoiceMailController.VoiceMailType.VMGroup;
                vmgVmMemberList.Add(vmgMember);
            }
            return vmgVmMemberList;
        }

        public bool TryGetVmGroupMember(string extensionNumber, out VoiceMailMember voiceMailMember)
        {
            voiceMailMember = null;

            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            // Linear search on the exact dialing number; the first match wins.
            foreach (VoiceMailMember member in _vmMemberList)
            {
                if (extensionNumber.Equals(member.DialingNumber))
                {
                    voiceMailMember = member;
                    return true; 
                }
            }
            return false;
        }

        /// <summary>
        /// The extensionNumber is member of VMGroup. Returns the VoiceMailGroup this extension belongs to
        /// </summary>
        /// <param name="extensionNumber">
        /// The extension to look for
        /// </param>
        /// <param name="voiceMailGroup">
        /// The extension belongs to this VoiceMailGroup
        /// </param>
        /// <returns></returns>
        public bool TryGetVMGFromGroupMember(string extensionNumber, out VoiceMailGroup voiceMailGroup)
        {
            voiceMailGroup = null;

            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            // The member's group number is then looked up through a new controller, which checks
            // the manual input extension before the group list.
            VoiceMailMember voiceMailMember = new VoiceMailMember();
            if (TryGetVmGroupMember(extensionNumber, out voiceMailMember))
            {
                VoiceMailController vmController = new VoiceMailController();
                if (vmController.TryGetVoiceMailGroup(voiceMailMember.GrpDialingNumber, out voiceMailGroup))
                {
                    return true;    
                }
            }
            return false;
        }
    }



    /// <summary>
    /// Base for a voice mail group source: subclasses supply the list, the stored selection text
    /// and the list setup, while lookup by number is shared here.
    /// </summary>
    abstract class VoiceMailGroupBase
    {
        public abstract List<VoiceMailGroup> VoiceMailGroupList { get; }
        public abstract string LoadSelectedVmData();
        public abstract void InitializeVoiceMailGroupList();

        internal List<VoiceMailGroup> LoadVMGroupList()
        {
            List<VoiceMailGroup> vmVMGList = new List<VoiceMailGroup>();

            if (CDataBuffer.lstVMGroupList == null)
            {
                return vmVMGList;
            }

            VoiceMailGroup vmgGrp;
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.VMGroupList instance in CDataBuffer.lstVMGroupList)
            {
                // Entries without a dialing number are skipped, since every lookup matches on that
                // number alone.
                if (string.IsNullOrEmpty(instance.dialingNumber))
                {
                    continue;
                }
                vmgGrp = new VoiceMailGroup();
                vmgGrp.DialingNumber = instance.dialingNumber;
                vmgGrp.MemberName = instance.memberName;
                vmgGrp.VmType = instance.vmType;
                vmgGrp.Type = VoiceMailController.VoiceMailType.VMGroup;
                vmVMGList.Add(vmgGrp);
            }
            return vmVMGList;
        }

        public bool TryGetVoiceMailGroup(string vmExt, out VoiceMailGroup vmGroup)
        {
            vmGroup = null;

            if (string.IsNullOrEmpty(vmExt))
            {
                return false;
            }

            // Selection text such as "1234 : Sales" is cut to "1234" before matching; a plain
            // number is used as is.
            if (vmExt.Contains(":"))
            {
                vmExt = FilterGroupName(vmExt);
            }

            foreach (VoiceMailGroup instance in VoiceMailGroupList)
            {
                if (vmExt.Equals(instance.DialingNumber))
                {
                    vmGroup = instance;
                    return true;
                }
            }

            return false;
        }

        private string FilterGroupName(string filterString)
        {
            string[] stringArray = filterString.Split(':');
            filterString = stringArray[0].Trim();
            return filterString;
        }
    }

    class VoiceMailGroup
    {
        public string DialingNumber;
        public string MemberName;
        /// <summary>
        /// Stays -1 until it is set from the buffered group list.
        /// </summary>
        public int VmType = -1;
        public VoiceMailController.VoiceMailType Type = VoiceMailController.VoiceMailType.Empty;
    }

    /// <summary>
    /// Kind of a voice mail group as the phone system gives it in VmType: a voice mail group, or
    /// the voice mail of an incoming call group.
    /// </summary>
    enum VoiceMailGroupType
    {
        VMGroup = 0,
        IncomingGroup = 1
    }

    class VoiceMailMember
    {
        public string DialingNumber;
        public string GrpDialingNumber;
        public VoiceMailController.VoiceMailType Type = VoiceMailController.VoiceMailType.Empty;
    }

    class VoiceMailController
    {
        private VoiceMailGroupBase _voiceMailsGroup;
        /// <summary>
        /// Static, so the selection loaded by the first controller is shared by later ones;
        /// TryGetSelectedVmOption replaces it when the stored option points elsewhere.
        /// </summary>
        private static VoiceMailGroup _selectedVmGroup;
        /// <summary>
        /// Taken from bIsOwnVM; when true, the selection is built from strVMExt and the group list
        /// is not consulted.
        /// </summary>
        private bool _manualInput;
        private string _manualInputExt;

        public enum VoiceMailType
        {
	        UMGroup,
	        VMGroup,
	        CentralizeVM,
	        ManualInput,
            Empty
        };

        public VoiceMailController()
        {
            _manualInput = GlobalData.CData.bIsOwnVM;
            if (string.IsNullOrEmpty(GlobalData.CData.strVMExt))
            {
                _manualInputExt = string.Empty;
            }
            else
            {
                _manualInputExt = GlobalData.CData.strVMExt;
            }

            if (CDataBuffer.boIsServerMode)
            {
                _voiceMailsGroup = new ServerVoiceMailsGroup();
            }
            else
            {
                _voiceMailsGroup = new PBXVoiceMailGroup();
            }

            if (_selectedVmGroup == null)
            {
                // Loaded once per process; a stored option that matches no group leaves an empty
                // VoiceMailGroup rather than null.
                string vmOption = _voiceMailsGroup.LoadSelectedVmData();
                if (string.IsNullOrEmpty(vmOption))
                {
                    _selectedVmGroup = new VoiceMailGroup();
                }
                else
                {
                    _selectedVmGroup = SearchVMGFromList(vmOption);
                    if (_selectedVmGroup == null)
                    {
                        _selectedVmGroup = new VoiceMailGroup();
                    }
                }
            }
        }

        private VoiceMailGroup SearchVMGFromList(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return null;
            }
            
            VoiceMailGroup voiceMailGroup; 
            if (_voiceMailsGroup.TryGetVoiceMailGroup(vmOption, out voiceMailGroup))
            {
                return voiceMailGroup;
            }
            return null;
        }

        private bool StartWithCvmFeatureNumber(string vmExtension)
        {
            if (string.IsNullOrEmpty(vmExtension))
            {
                return false;
            }
            
            // The prefix is whatever GetFeatureNum(4) returns; when that is empty, no number
            // counts as centralized voice mail.
            string cvmFeatureNumber = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(4);
            
            if (string.IsNullOrEmpty(cvmFeatureNumber))
            {
                return false;
            }

            if (vmExtension.StartsWith(cvmFeatureNumber))
            {
                return true;
            }

            return false;
        }

        private VoiceMailGroup GetVMGroupForManualInput(string extensionNumber)
        {
            VoiceMailGroup voiceMailGroup = new VoiceMailGroup() ;   
            voiceMailGroup.DialingNumber = extensionNumber ;
            if( StartWithCvmFeatureNumber(extensionNumber) )
            {
                voiceMailGroup.Type = VoiceMailType.CentralizeVM ;
            }
            else
            {
                voiceMailGroup.Type = VoiceMailType.ManualInput ;
            }
            return voiceMailGroup;
        }

        /// <summary>
        /// Looks for the dialing number in the VoiceMailGroupList. If the dialing number is not found 
        /// and the dialing number is starting with CVM feature number, then it will return CVM type.
        /// Otherwise, it's a manual input.
        /// </summary>
        /// <param name="vmOption">VM option in the format of "dialing number" : "member name"</param>
        /// <returns>Empty, if vmOption is empty</returns>
        public VoiceMailType GetMailsGroupType(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return VoiceMailType.Empty;
            } 
            // A listed group keeps its own Type, and only unlisted text is typed by prefix; the
            // prefix test sees the full text, colon part included.
            VoiceMailGroup vmGroup = SearchVMGFromList(vmOption);
            if (vmGroup != null)
            {
                return vmGroup.Type;
            }

            if (StartWithCvmFeatureNumber(vmOption) )
            {
                return VoiceMailType.CentralizeVM;
            }
            return VoiceMailType.ManualInput;
        }

        /// <summary>
        /// Get the VoiceMailGroupList in a formatted list for the UI. 
        /// Format is dialing number followed by the colon and then member name, from data structure.
        /// </summary>
        /// <returns>The formatted list</returns>
        public List<string> GetMailsGroupListFormatted()
        {
            List<string> listOfMailsGroup = new List<string>();
            string formattedVmOption;

            foreach (VoiceMailGroup vmGroup in _voiceMailsGroup.VoiceMailGroupList)
            {
                formattedVmOption = Format(vmGroup);
                listOfMailsGroup.Add(formattedVmOption);
            }
            return listOfMailsGroup;
        }

        /// <summary>
        /// Check if the vmOption passed is found in the VoiceMailGroupList
        /// </summary>
        /// <param name="vmOption"></param>
        /// <returns></returns>
        public bool Contains(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return false;
            }

            VoiceMailGroup vmGroup = SearchVMGFromList(vmOption);
            if (vmGroup != null)
            {
                return true;
            }

            return false;
        }

        public bool TryGetVoiceMailGroup(string extensionNumber, out VoiceMailGroup vmGroup)
        {
            vmGroup = null;

            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            // The manual input extension takes priority over the list and yields a new group typed
            // CentralizeVM or ManualInput by prefix.
            if (extensionNumber.Equals(_manualInputExt))
            {
                vmGroup = GetVMGroupForManualInput(extensionNumber);
                return true;
            }

            foreach (VoiceMailGroup instance in _voiceMailsGroup.VoiceMailGroupList)
            {
                if (instance.DialingNumber.Equals(extensionNumber))
                {
                    vmGroup = instance;
                    return true;
                }
                // Centralized entries also match when their number is the feature number followed
                // by the extension: with feature number F and extension 100, an entry numbered
                // F100 matches.
                if (instance.Type == VoiceMailType.CentralizeVM)
                {
                    string cvmFeatureNumber = CA.CallControl.CDialModifier.GetInstance().GetFeatureNum(4);
                    if ( !string.IsNullOrEmpty(cvmFeatureNumber) 
                        && instance.DialingNumber.Equals(string.Format("{0}{1}", cvmFeatureNumber, extensionNumber)) )
                    {
                        vmGroup = instance;
                        return true;
                    }
                }
            }
            return false;
        }

        public bool TryGetSelectedVmOption(out VoiceMailGroup voiceMailGroup)
        {
            voiceMailGroup = null;

            // In manual input mode the stored option is skipped and a group is built from strVMExt
            // on every call.
            if (_manualInput)
            {
                voiceMailGroup = GetVMGroupForManualInput(GlobalData.CData.strVMExt);
                return true;
            }

            string vmOption = _voiceMailsGroup.LoadSelectedVmData();
            if (string.IsNullOrEmpty(vmOption)) 
            {
                return false;
            }

            string formattedVmOption = string.Empty;
            if (_selectedVmGroup != null)
            {
                formattedVmOption = Format(_selectedVmGroup);
            }

            // Example: with "1234 : Sales" stored and the cached group formatting to the same
            // text, the cache is returned without a search; otherwise a found group replaces the
            // cache, and no match returns false.
            if (vmOption.Equals(formattedVmOption))
            {
                voiceMailGroup = _selectedVmGroup;
                return true;
            }

            voiceMailGroup = SearchVMGFromList(vmOption);
            if (voiceMailGroup != null)
            {
                _selectedVmGroup = voiceMailGroup;
                return true;
            }
            return false;
        }

        public void Initialize()
        {
            // Delegates to the chosen group source to build its list.
            _voiceMailsGroup.InitializeVoiceMailGroupList();
        }

        /// <summary>
        /// Format the VoiceMailGroup, to a string representation in the format of dialing number followed
        /// by colon, then followed by member name.
        /// </summary>
        public static string Format(VoiceMailGroup voiceMailGroup)
        {
            if (voiceMailGroup == null || string.IsNullOrEmpty(voiceMailGroup.DialingNumber))
            {
                return string.Empty;
            }
            // The spaced colon matches what FilterGroupName splits and trims, so Format output can
            // be passed back to the lookups.
            return string.Format("{0} : {1}", voiceMailGroup.DialingNumber, voiceMailGroup.MemberName);
        }
    }
}
