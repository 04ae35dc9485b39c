using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;

namespace CA.Outlook
{
	/// <summary>
	/// Login controller interface of CA Outlook Extension system.
	/// </summary>
	public interface ILoginController
	{
		/// <summary>
		/// It is raised when Connected event of login handler is activated.
		/// </summary>
		event EventHandler Connected;

		/// <summary>
		/// It is raised when Disconnected event of login handler is activated.
		/// </summary>
		event EventHandler Disconnected;
	}
}
