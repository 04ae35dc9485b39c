using Components.CDialog;

namespace CA.CRM
{
    /// <summary>
    /// error message data fo CRM
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// These are empty by default so the dialog never receives a null text.
        /// </summary>
        public string strMessage = string.Empty;
        public string strTitle = string.Empty;
        public CMessageBox.buttontype iButtonType;
        public CMessageBox.iconType dialogIcon; 
    }

}
