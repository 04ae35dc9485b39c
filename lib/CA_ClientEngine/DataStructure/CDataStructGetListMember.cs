/*
 * Defines the reply classes for list queries and the item rows they carry. Most Get classes derive
 * from CDataStrucMain.CommonReturn and wrap a List of plain item rows, so the common result sits
 * once on the reply while each row carries only data; GetExtDevData and GetFwdDnd instead hold
 * fields directly. Member rows that name their group do so by a number or dialing-number field,
 * not by an object reference, so group and member replies are matched by value. No class holds
 * logic or initializes its list, so a list that was not filled is null rather than empty.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Replies to the list requests of the login download (groups, trunks, speed dials, features, voice mail ...) and the members of those lists.
    /// </summary>
    public class CDataStructGetListMember
    {
        /// <summary>
        /// The phone of an extension, in its extension data.
        /// </summary>
        public class PhoneProperty
        {
            /// <summary>
            /// portType uses the CDataStrucMain.PortType enum, while phoneCode is a plain int.
            /// </summary>
            public CDataStrucMain.PortType portType;
            public int phoneCode;
        }

        /// <summary>
        /// Whether an extension is logged in to its incoming-call (ICD) groups.
        /// </summary>
        public class ICDGroupLoginLogoutState
        {
            /// <summary>
            /// There is no group field, so a row cannot say which ICD group its state belongs to.
            /// </summary>
            public string extNumber;
            public bool loginState;
        }

        public class BroadcastGroupList
        {
            public string broadcastGroupName;
            public int broadcastGroupNo;
        }

        public class BroadcastGroupMember
        {
            public string dialingNumber;
            /// <summary>
            /// groupNo is the only group field on a member row; matching it to a BroadcastGroupList
            /// row is left to the code that reads both replies.
            /// </summary>
            public int groupNo;
        }

        public class COSSettingList
        {
            public bool broadCastingOperationEnabled;
            public bool CAICDGroupLogOutEnabled;
            public bool chatEnabled;
            /// <summary>
            /// cosNo identifies the row; the four bools are separate switches for that number.
            /// </summary>
            public int cosNo;
            public bool managerEnabled;
        }

        public class CentralizedVMList
        {
            public string device;
            public string vmName;
        }

        public class ConfGroup
        {
            public string DialingNumber;
            public CDataStrucMain.GroupCallMode GroupMode;
            public string GroupName;
            public int GroupNo;
            /// <summary>
            /// A single bool per group row.
            /// </summary>
            public bool Originator;
            public CDataStrucMain.ConfGroupStatus Status;
        }

        public class ConfGroupAttendee
        {
            /// <summary>
            /// An attendee row carries both a GroupNo int and a CallID string.
            /// </summary>
            public string CallID;
            public CDataStrucMain.ConfFlowStatus confFlowStatus;
            public string DialingNumber;
            public int GroupNo;
        }

        public class ConfGroupMemberList
        {
            /// <summary>
            /// Holds only a dialing number; nothing in the row names its group.
            /// </summary>
            public string DialingNumber;
        }

        public class DoorphoneList
        {
            /// <summary>
            /// deviceNumber is an int here, while the doorphone's own number is the string
            /// doorPhoneNo.
            /// </summary>
            public int deviceNumber;
            public string doorPhoneNo;
            public string memberName;
        }

        public class ExtensionGroupList
        {
            public string extGroupName;
            public int extGroupNo;
            public int tenantNo;
        }

        public class ExtensionGroupMember
        {
            /// <summary>
            /// Carries both deviceNo as an int and deviceNumber as a string, so the two are
            /// separate values to fill.
            /// </summary>
            public int deviceNo;
            public string deviceNumber;
            public int extGroupNo;
            public string memberName;
            public int numberOfBch;
            public string psNo;
            /// <summary>
            /// SxdpMaster is a string here; GetSxdpMaster rows pair an extension with its value in
            /// sxdpMasterExtension.
            /// </summary>
            public string SxdpMaster;
        }

        public class ExternalPager
        {
            public int deviceNumber;
            public string extensionNo;
            /// <summary>
            /// A bool status per pager device.
            /// </summary>
            public bool status;
        }

        public class ExternalSensorList
        {
            public int deviceNumber;
            public string memberName;
            public string sensorNo;
        }

        public class FeatureList
        {
            public string featureDigits;
            public int featureNo;
            /// <summary>
            /// flg is a bool kept under that name.
            /// </summary>
            public bool flg;
        }

        /// <summary>
        /// Serves both as a reply and as the item type of GetAllAbsentMessage, so each element of
        /// that list carries its own CommonReturn fields too.
        /// </summary>
        public class GetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public string absentMessage;
            public string extensionNumber;
            public int umPresenceNo;
        }

        public class GetAllAbsentMessage : CDataStrucMain.CommonReturn
        {
            public List<GetAbsentMessage> listAbsentMessage;
        }

        public class GetAllCallLockLogResult : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Items are CDataStrucServerInfor types, shared with the system-data replies.
            /// </summary>
            public List<CDataStrucServerInfor.GetSystemDataInfoCallLockLog> CallLogLockList;
        }

        public class GetAllFwdDnd : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Elements are GetFwdDnd objects, each itself a CommonReturn.
            /// </summary>
            public List<GetFwdDnd> listFwdDnd;
        }

        public class GetAllRemoteLockResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.GetSystemDataInfoRemoteLock> RemoteLockList;
        }

        public class GetAllSxdpMaster : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Items are GetSxdpMaster rows, which despite the Get prefix do not derive from
            /// CommonReturn.
            /// </summary>
            public List<CDataStructGetListMember.GetSxdpMaster> listSxdpMaster;
        }

        public class GetAllWakeUpListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.GetSystemDataInfoWakeUp> WakeUpList;
        }

        public class GetBroadcastGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.BroadcastGroupList> listBroadcastGroupList;
        }

        public class GetBroadcastGroupMember : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.BroadcastGroupMember> listBroadcastGroupMember;
        }

        public class GetCOSSettingListResult : CDataStrucMain.CommonReturn
        {
            public List<COSSettingList> cosSettingList;
        }

        public class GetCentralizedVMListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.CentralizedVMList> centralizedVMList;
        }

        public class GetConfGroupAttendeeListResult : CDataStrucMain.CommonReturn
        {
            public List<ConfGroupAttendee> ConfGroupAttendeeList;
        }

        public class GetConfGroupListResult : CDataStrucMain.CommonReturn
        {
            public List<ConfGroup> ConfGroupList;
        }

        public class GetConfGroupMemberListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.ConfGroupMemberList> ConfGroupMemberList;
        }

        public class GetDoorphoneList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.DoorphoneList> listDoorphoneList;
        }

        public class GetExtDevData : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The absent message is a bare string here, not a GetAbsentMessage; FwdDnd is a
            /// GetFwdDnd, so it brings a nested CommonReturn of its own.
            /// </summary>
            public string AbsentMessage;
            public string extensionNumber;
            public GetFwdDnd FwdDnd;
            /// <summary>
            /// Unlike GetMessageWaiting, this list sits inside the per-extension reply, next to the
            /// other device data.
            /// </summary>
            public List<CDataStructGetListMember.MessageWaiting> listMessageWaiting;
            public PhoneProperty PhoneProperty;
        }

        public class GetExtensionGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.ExtensionGroupList> listExtensionGroupList;
        }

        public class GetExtensionGroupMember : CDataStrucMain.CommonReturn
        {
            public List<ExtensionGroupMember> listExtensionGroupMemberList;
        }

        public class GetExternalPager : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The field shares the name listPagingGroup with GetPagingGroup but holds
            /// ExternalPager items.
            /// </summary>
            public List<CDataStructGetListMember.ExternalPager> listPagingGroup;
        }

        public class GetExternalSensorList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.ExternalSensorList> listExternalSensorList;
        }

        public class GetFeatureList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.FeatureList> listFeatureList;
        }

        public class GetFwdDnd : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// External and internal forwarding are each described by three fields: a status bool,
            /// a dialling number and a type enum from CDataStrucMain.
            /// </summary>
            public string extensionNumber;
            public string extFwdDiallingNo;
            public bool extFwdStatus;
            public CDataStrucMain.ExtFwdDNDType extType;
            public string intFwdDiallingNo;
            public bool intFwdStatus;
            public CDataStrucMain.IntFwdDNDType intType;
        }

        public class GetICDGroupLoginLogoutState : CDataStrucMain.CommonReturn
        {
            public List<ICDGroupLoginLogoutState> listICDGroupLoginLogoutState;
        }

        public class GetIncomingGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.IncomingGroupList> listIncomingGroupList;
        }

        public class GetIncomingGroupMember : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.IncomingGroupMember> listIncomingGroupMember;
        }

        public class GetMessageWaiting : CDataStrucMain.CommonReturn
        {
            public List<MessageWaiting> listMessageWaiting;
        }

        public class GetNetworkInterfaceDeviceList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.NetworkInterfaceDevice> listNetworkInterfaceDevice;
        }

        public class GetPagingGroup : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.PagingGroup> listPagingGroup;
        }

        public class GetParkDevice : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.ParkDevice> listParkDevice;
        }

        public class GetPbxNumberResult : CDataStrucMain.CommonReturn
        {
            public string pbxNumber;
        }

        public class GetSVMList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.SVMList> listSVMList;
        }

        /// <summary>
        /// A plain row, not a CommonReturn; used as the item type of GetAllSxdpMaster.
        /// </summary>
        public class GetSxdpMaster
        {
            public string extensionNumber;
            public string sxdpMasterExtension;
        }

        public class GetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
            public List<SystemSpeedDial> listSystemSpeedDial;
            /// <summary>
            /// tenantNo appears both on the reply and on each SystemSpeedDial row, so the two can
            /// be filled independently.
            /// </summary>
            public int tenantNo;
        }

        public class GetTrunkGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.TrunkGroupList> listTrunkGroupList;
        }

        public class GetTrunkGroupMember : CDataStrucMain.CommonReturn
        {
            public List<TrunkGroupMember> listTrunkGroupMember;
        }

        public class GetUMGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.UMGroupList> listUMGroupList;
        }

        public class GetUMGroupMember : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.UMGroupMember> listUMGroupMember;
        }

        public class GetUMGroupMember_CallBack
        {
        }

        public class GetVMGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.VMGroupList> listVMGroupList;
        }

        public class GetVMGroupMember : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.VMGroupMember> listVMGroupMember;
        }

        public class IncomingGroupList
        {
            /// <summary>
            /// acdMode and groupType are plain ints with no enum.
            /// </summary>
            public int acdMode;
            public string extNumber;
            public string groupDeviceNumber;
            public int groupType;
            public string incomingGroupName;
            public int incomingGroupNo;
        }

        public class IncomingGroupMember
        {
            public string extNumber;
            /// <summary>
            /// A member names its group by the string groupDeviceNumber, not by the int
            /// incomingGroupNo of the list row.
            /// </summary>
            public string groupDeviceNumber;
        }

        public class MessageWaiting
        {
            public string diallingNumber;
        }

        public class NetworkInterfaceDevice
        {
            /// <summary>
            /// coNo is a string here but an int in TrunkGroupMember.
            /// </summary>
            public string coNo;
            public int deviceNumber;
            public int locationID;
            public bool status;
        }

        public class PagingGroup
        {
            public int deviceNumber;
            public bool status;
        }

        public class ParkDevice
        {
            /// <summary>
            /// Both values are ints.
            /// </summary>
            public int areaNumber;
            public int parkDevID;
        }

        public class SVMList
        {
            public string dialingNumber;
            public string memberName;
        }

        public class SystemSpeedDial
        {
            public string registeredDigits;
            /// <summary>
            /// serialNumber is an int position within the tenant's list, alongside the name and the
            /// stored digits.
            /// </summary>
            public int serialNumber;
            public string speedDialName;
            public int tenantNo;
        }

        public class TrunkGroupList
        {
            public int tenantNo;
            public string trunkGroupName;
            public int trunkGroupNo;
        }

        public class TrunkGroupMember
        {
            /// <summary>
            /// coNo is an int here but a string in NetworkInterfaceDevice.
            /// </summary>
            public int coNo;
            public int deviceNumber;
            public string memberName;
            public int trunkGroupNo;
        }

        public class UMGroupList
        {
            public string dialingNumber;
            public string memberName;
        }

        public class UMGroupMember
        {
            public string dialingNumber;
            /// <summary>
            /// A member names its group by the group's dialing number, a string, since UMGroupList
            /// rows have no group number.
            /// </summary>
            public string grpDialingNumber;
        }

        public class VMGroupList
        {
            public string dialingNumber;
            public string memberName;
            /// <summary>
            /// vmType is a plain int with no enum.
            /// </summary>
            public int vmType;
        }

        public class VMGroupMember
        {
            public string dialingNumber;
            /// <summary>
            /// As with UMGroupMember, the group is named by its dialing number string.
            /// </summary>
            public string grpDialingNumber;
        }
    }
}
