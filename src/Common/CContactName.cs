/*
 * Resolves a display name for an extension by trying several sources in turn and stopping at the
 * first that yields a name. The order is the phone office index for the PBX at the given address
 * and port, then a network, personal or common contact row, then the extension group members. If
 * all of them come up empty, chat callers get the bare extension number back and
 * MassageWaitingList callers get an empty string.
 */
using System.Data;

namespace CA.Common
{
	internal class CContactName
	{
		private static CContactName m_This;

		public static CContactName GetInstance {
			get {
				if ( m_This == null )
					m_This = new CContactName();

				return m_This;
			}
		}

		public enum PriorityType
		{
			MassageWaitingList = 0,
			Chat = 1,
			NetworkChat = 2
		}

		public string GetContactNameInPriority( string extNumber, PriorityType pType, string strIPAddress, int serverPort )
		{
			string strDispNm = string.Empty;
			
			int nOwnAscId = CA.Main.CDataBuffer.OwnServerAscId;

			// The buffered own-server id is overwritten by the id found for this address and port,
			// and that id keys both the office index lookup and the network contact lookup.
			nOwnAscId = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAscId( strIPAddress, serverPort );

			DataRow dataRow = null;

			CA.Main.CEnum.CAContactType type = CA.Main.CEnum.CAContactType.Personal ;

			if ( CA.Main.CDataBuffer.MyListPhoneOfficeIndex != null )
			{
				// A hit here returns at once, so an office index name outranks every contact
				// entry.
				DataRow dataRowMyListPhoneOfficeIndex = CA.Main.CDataBuffer.MyListPhoneOfficeIndex.FindFirstRow( nOwnAscId, extNumber );
				if ( dataRowMyListPhoneOfficeIndex != null )
				{
					strDispNm = dataRowMyListPhoneOfficeIndex["DisplayName"].ToString();
						
					return strDispNm;
				}
			}
			
			if( pType == PriorityType.NetworkChat )
			{
				if( CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkContactNameByAscId( extNumber, nOwnAscId, ref dataRow ) )
				{
					LoggerIF.CDebugLog.writeInfo( "[CContactName-GetContactNameInPriority]" + extNumber + " of NetworkChat is found.");
				}

				type = CA.Main.CEnum.CAContactType.Network ;
			}
			else
			{
				dataRow = GetContactRow( extNumber );
				if( dataRow == null )
				{
					// With no personal contact, the common contact book of the own server is
					// tried, and the type switches so the name is read as a common contact.
					dataRow = CA.Main.CScreen.SelectOwnOrNetworkComContact( extNumber, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer );
					type = CA.Main.CEnum.CAContactType.Common ;
				}
			}

			try
			{
				if( dataRow != null )
				{
					strDispNm = CA.Main.CScreen.GetDisplayName( dataRow, type );
					// Any edit still pending on the row is dropped once the name has been read.
					dataRow.CancelEdit();
				}
			}
			catch( System.Exception exp )
			{
				LoggerIF.CErrorLog.writeError( "[CContactName][GetContactNameInPriority1,2] " + exp.Message );
			}

			try
			{
				if( strDispNm.Equals( string.Empty ) && CA.Main.CDataBuffer.lstGetExtensionGroupList != null )
				{
					if( GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey( extNumber ) )
					{
						strDispNm = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[ extNumber ].memberName;
					}
				}
			}
			catch( System.Exception exp )
			{
				LoggerIF.CErrorLog.writeError( "[CContactName][GetContactNameInPriority3] " + exp.Message );
			}
			
			if( strDispNm.Equals( string.Empty ) )
			{
				// Example: extension 205 with no name anywhere yields "205" for Chat and
				// NetworkChat but an empty string for MassageWaitingList.
				if( pType == PriorityType.Chat || pType == PriorityType.NetworkChat )
				{
					strDispNm = extNumber;
				}
			}

			return strDispNm;
		}

		private DataRow GetContactRow( string strExtNum )
		{
			DataRow myDataRow = null;

			try
			{
				// Without a loaded contact list there is no personal row to find, and null sends
				// the caller on to the common book.
				if(CA.Main.CDataBuffer.dtblContactList == null)
					return null;
				myDataRow = clsContactListOperation.m_singleton.GetPersonalContactDataRow(strExtNum);
			}
			catch(System.Exception eError)
			{
				LoggerIF.CErrorLog.writeError("[CContactName][GetContactRow] " + eError.Message  );
			}

			return myDataRow;
		}


	}
}
