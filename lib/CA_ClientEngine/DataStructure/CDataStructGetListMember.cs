using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    public class CDataStructGetListMember
    {
        public class BroadcastGroupList
        {
            public object broadcastGroupName;
            public object broadcastGroupNo;
        }

        public class BroadcastGroupMember
        {
            public object dialingNumber;
            public object groupNo;
        }

        public class COSSettingList
        {
            public bool broadCastingOperationEnabled;
            public bool CAICDGroupLogOutEnabled;
            public bool chatEnabled;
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
            public bool Originator;
            public CDataStrucMain.ConfGroupStatus Status;
        }

        public class ConfGroupAttendee
        {
            public string CallID;
            public CDataStrucMain.ConfFlowStatus confFlowStatus;
            public string DialingNumber;
            public object GroupNo;
        }

        public class ConfGroupMemberList
        {
            public string DialingNumber;
        }

        public class DoorphoneList
        {
            public int deviceNumber;
            public string doorPhoneNo;
            public string memberName;
        }

        public class ExtensionGroupList
        {
            public object extGroupName;
            public int extGroupNo;
            public object tenantNo;
        }

        public class ExtensionGroupMember
        {
            public int deviceNo;
            public string deviceNumber;
            public int extGroupNo;
            public string memberName;
            public int numberOfBch;
            public string psNo;
            public string SxdpMaster;
        }

        public class ExternalPager
        {
            public object deviceNumber;
            public object extensionNo;
            public object status;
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
            public object featureNo;
            public object flg;
        }

        public class GetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public string absentMessage;
            public string extensionNumber;
            public int umPresenceNo;
        }

        public class GetAllAbsentMessage : CDataStrucMain.CommonReturn
        {
            public object listAbsentMessage;
        }

        public class GetAllCallLockLogResult : CDataStrucMain.CommonReturn
        {
            public object CallLogLockList;
        }

        public class GetAllFwdDnd : CDataStrucMain.CommonReturn
        {
            public object listFwdDnd;
        }

        public class GetAllRemoteLockResult : CDataStrucMain.CommonReturn
        {
            public object RemoteLockList;
        }

        public class GetAllSxdpMaster : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.GetSxdpMaster> listSxdpMaster;
        }

        public class GetAllWakeUpListResult : CDataStrucMain.CommonReturn
        {
            public object WakeUpList;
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
            public object cosSettingList;
        }

        public class GetCentralizedVMListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.CentralizedVMList> centralizedVMList;
        }

        public class GetConfGroupAttendeeListResult : CDataStrucMain.CommonReturn
        {
            public object ConfGroupAttendeeList;
        }

        public class GetConfGroupListResult : CDataStrucMain.CommonReturn
        {
            public object ConfGroupList;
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
            public string AbsentMessage;
            public string extensionNumber;
            public object FwdDnd;
            public List<CDataStructGetListMember.MessageWaiting> listMessageWaiting;
            public object PhoneProperty;
        }

        public class GetExtensionGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.ExtensionGroupList> listExtensionGroupList;
        }

        public class GetExtensionGroupMember : CDataStrucMain.CommonReturn
        {
            public object listExtensionGroupMemberList;
        }

        public class GetExternalPager : CDataStrucMain.CommonReturn
        {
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
            public object listICDGroupLoginLogoutState;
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
            public object listMessageWaiting;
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

        public class GetSxdpMaster
        {
            public string extensionNumber;
            public string sxdpMasterExtension;
        }

        public class GetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
            public object listSystemSpeedDial;
            public int tenantNo;
        }

        public class GetTrunkGroupList : CDataStrucMain.CommonReturn
        {
            public List<CDataStructGetListMember.TrunkGroupList> listTrunkGroupList;
        }

        public class GetTrunkGroupMember : CDataStrucMain.CommonReturn
        {
            public object listTrunkGroupMember;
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
            public object acdMode;
            public string extNumber;
            public object groupDeviceNumber;
            public object groupType;
            public string incomingGroupName;
            public object incomingGroupNo;
        }

        public class IncomingGroupMember
        {
            public object extNumber;
            public string groupDeviceNumber;
        }

        public class MessageWaiting
        {
            public string diallingNumber;
        }

        public class NetworkInterfaceDevice
        {
            public object coNo;
            public int deviceNumber;
            public int locationID;
            public bool status;
        }

        public class PagingGroup
        {
            public object deviceNumber;
            public object status;
        }

        public class ParkDevice
        {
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
            public int serialNumber;
            public string speedDialName;
            public object tenantNo;
        }

        public class TrunkGroupList
        {
            public object tenantNo;
            public object trunkGroupName;
            public object trunkGroupNo;
        }

        public class TrunkGroupMember
        {
            public object coNo;
            public object deviceNumber;
            public string memberName;
            public object trunkGroupNo;
        }

        public class UMGroupList
        {
            public string dialingNumber;
            public string memberName;
        }

        public class UMGroupMember
        {
            public string dialingNumber;
            public string grpDialingNumber;
        }

        public class VMGroupList
        {
            public string dialingNumber;
            public string memberName;
            public int vmType;
        }

        public class VMGroupMember
        {
            public string dialingNumber;
            public string grpDialingNumber;
        }
    }
}
