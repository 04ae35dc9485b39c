using Components.CCustomItems;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;
using System.Collections.Generic;
using System.Drawing;
using CA.Common;

namespace CA.Outlook
{
	//Summary
	//1.Presence status controller interface of CA Outlook Extension system.
	//2.Retrieve presnece status when click presence service and reply.
	//3.Change presence status when other changed the status and reply.
	/// <summary>
	/// Presence status controller interface of CA Outlook Extension system.
	/// </summary>
	public interface IPresenceController
	{
		/// <summary>
		/// It is raised when GetPresenceStatus event of presence handler is activated.
		/// </summary>
		event EventHandler GetPresenceStatus;

		/// <summary>
		/// It is raised when SetPresenceStatus event of presence handler is activated.
		/// </summary>
		event EventHandler<Components.CCustomItems.EventArgs<int>> SetPresenceStatus;

		/// <summary>
		/// Produces the PresenceData for one contact from its network status and PBX association
		/// id.
		/// </summary>
		PresenceData FilterContactPresenceStatus(NetworkStatus networkStatus, int pbxAsscId);

		/// <summary>
		/// Reply to a GetPresenceStatus request, carrying the own absence message and icon.
		/// </summary>
		void InvokeGetPresenceStatusResponse(string absentMsg, Image presenceIcon);

        /// <summary>
        /// Pushes the own status when it changes without a request, with the same values as the
        /// reply.
        /// </summary>
        void InvokeOwnPresenceStatusUpdatedEvent(string absentMsg, Image presenceIcon);

		/// <summary>
		/// Takes a batch of changes so that several contacts are updated in one call.
		/// </summary>
		void InvokePresenceStatusChangedEvent(List<PresenceServiceEvtArgs> presenceServiceEvtArgsList);

		/// <summary>
		/// Invoke PresenceStatusListUpdated event of IPresenceController.
		/// </summary>
		void InvokePresenceStatusListUpdatedEvent();
	}
}
