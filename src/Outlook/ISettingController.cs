namespace CA.Outlook
{
	/// <summary>
	/// Setting controller interface of CA Outlook Extension system.
	/// </summary>
	public interface ISettingController
	{
		/// <summary>
		/// Invoke LanguageChanged event of ISettingController.
		/// </summary>
		void InvokeLanguageUpdatedEvent();
	}
}
