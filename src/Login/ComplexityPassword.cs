using System;
using Microsoft.Win32;

using CA.Main;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The password rule of the installation. The installer stores whether login passwords must
    /// be complex under the program's product key, beside INSTALLED_DATE (see TrialValidation);
    /// CMain reads it at login into CDataBuffer.strSubKey.
    /// </summary>
    public class ComplexityPassword
    {
        private static ComplexityPassword m_this = null;

        /// <summary>
        /// The value that says whether passwords must be complex (1) or not (0).
        /// </summary>
        public string strKeyName = "PASSWORD_COMPLEXITY";

        private const int MIN_COMPLEX_LENGTH = 5;

        public static ComplexityPassword GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new ComplexityPassword();
                }
                return m_this;
            }
        }

        /// <summary>
        /// A number stored under the product key of the program; 0 when the key or the value is
        /// missing or not a number.
        /// </summary>
        public int Read(string strKey)
        {
            try
            {
                RegistryKey productKey = Registry.LocalMachine.OpenSubKey(CConstant.GetInstance.CA_INSTALLPATH);
                if (productKey == null)
                {
                    return 0;
                }
                object objValue = productKey.GetValue(strKey);
                productKey.Close();
                return (objValue == null) ? 0 : Convert.ToInt32(objValue);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ComplexityPassword - Read]" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// The rule of MBX_PASSWORDCOMPLEXITY: at least 5 characters, not the extension number,
        /// and at least two of the groups letters (A-Z, a-z), numerals (0-9) and * or #.
        /// </summary>
        public bool IsComplexPassword(string strPassword, string strExtension)
        {
            if (strPassword == null || strPassword.Length < MIN_COMPLEX_LENGTH || strPassword == strExtension)
            {
                return false;
            }
            bool bLetter = false, bNumeral = false, bSymbol = false;
            foreach (char c in strPassword)
            {
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                {
                    bLetter = true;
                }
                else if (c >= '0' && c <= '9')
                {
                    bNumeral = true;
                }
                else if (c == '*' || c == '#')
                {
                    bSymbol = true;
                }
            }
            return ((bLetter ? 1 : 0) + (bNumeral ? 1 : 0) + (bSymbol ? 1 : 0)) >= 2;
        }
    }
}
