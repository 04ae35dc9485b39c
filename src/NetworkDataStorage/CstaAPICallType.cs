

/*
 * Names the kinds of API call whose data is stored, with values counting up from 0 in declared
 * order.
 */
namespace CA.NetworkDataStorage
{
    public enum CstaAPICallType
    {
        ExtensionGroupMember,
        CommonContactList,
        NetworkDepartmentList,
        ////////////////////////////////// for DWL, DSS common API storage
        DoorPhoneList,
        ExternalSensorList,
        SVMList,
        FeatureList,
        ///////////////////////////////////
        CAServerVMList,
        CAServerLicenseInfo,

        /// <summary>
        /// None takes value 9, one past CAServerLicenseInfo at 8.
        /// </summary>
        None

    }
}
