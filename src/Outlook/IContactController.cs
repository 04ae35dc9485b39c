using Components.CCustomItems;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;
using System.Collections.Generic;
using System.Data;

namespace CA.Outlook
{
	using Contact = Lorvolin.CA.OutlookIntegrationDataContracts.Contact;
	//summary
	//1.Contact controller interface of CA Outlook Extension system.
	//  All attributes of Contact is retrieved.
	/// <summary>
	/// Contact controller interface of CA Outlook Extension system.
	/// </summary>
	public interface IContactController
	{
		/// <summary>
		/// It is raised when GetContactMenuProperty event of contact handler is activated.
		/// </summary>
		event EventHandler<Components.CCustomItems.EventArgs<Contact>> GetContactMenuProperty;

		/// <summary>
		/// It is raised when StartChat event of contact handler is activated.
		/// </summary>
		event EventHandler<Components.CCustomItems.EventArgs<int, ChatType, string>> StartChat;

		/// <summary>
		/// It is raised when GetOutlookContactNameListResponse event of contact handler is activated.
		/// </summary>
		event EventHandler<Components.CCustomItems.EventArgs<Dictionary<string, string>>> GetOutlookContactNameListResponse;

		/// <summary>
		/// Invoke ContactChanged event of IContactController.
		/// </summary>
		/// <param name="contactType"></param>
		/// <param name="action"></param>
		/// <param name="dtContacts"></param>
		void InvokeContactChangedEvent(ContactType contactType, DataRowAction action, DataTable dtContacts);

        /// <summary>
        /// Invoke GetContactMenuPropertyResponse event of IContactController.
        /// </summary>
        /// <param name="callerNumber"></param>
        /// <param name="menuProperty"></param>
        void InvokeContactMenuPropertyEvent(string callerNumber, Dictionary<ContextMenuPropertyType, ItemProperty> menuProperty);

		/// <summary>
		/// Invoke GetOutlookContactNameResponse event of IContactController.
		/// </summary>
		/// <param name="callerNumber"></param>
		void GetOutlookContactName(string callerNumber);

		/// <summary>
		/// Invoke GetOutlookContactNameList event of IContactController.
		/// </summary>
		/// <param name="callerNumber"></param>
		void GetOutlookContactNameList(List<string> callerNumber);
	}
}
