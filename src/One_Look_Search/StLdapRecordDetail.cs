using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;

namespace CA.One_Look_Search
{
	/// <summary>
	/// On Look Search Entity
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct StLdapRecordDetail
	{
        #region Internal member structs
		/// <summary>
		/// String byte array of Name.
		/// </summary>
        [StructLayout(LayoutKind.Sequential, Size = (AttributeConstants.MAX_NAME_ATTRIBUTE_LEN + 1) * 2, CharSet = CharSet.Unicode)]
        [System.Runtime.CompilerServices.UnsafeValueType] 
        public struct Name
		{
#pragma warning disable 169
            /// <summary>
            /// Only the first character is declared; the Size on the struct reserves the rest of
            /// the buffer.
            /// </summary>
            public char FixedElementField;
#pragma warning restore 169
		}

		/// <summary>
		/// String byte array of Telephone Number.
		/// </summary>
        [StructLayout(LayoutKind.Sequential, Size = (AttributeConstants.MAX_TELEPHONENUMBER_ATTRIBUTE_LEN + 1) * 2, CharSet = CharSet.Unicode)]
        [System.Runtime.CompilerServices.UnsafeValueType] 
        public struct PhoneNumber
		{
#pragma warning disable 169
            /// <summary>
            /// As with Name, the struct Size of 130 bytes reserves the remaining characters.
            /// </summary>
            public char FixedElementField;
#pragma warning restore 169
		}

		/// <summary>
		/// String byte array of Email Address.
		/// </summary>
        [StructLayout(LayoutKind.Sequential, Size = (AttributeConstants.MAX_EMAILADDRESS_ATTRIBUTE_LEN + 1) * 2, CharSet = CharSet.Unicode)]
        [System.Runtime.CompilerServices.UnsafeValueType] 
        public struct EmailAddress
		{
#pragma warning disable 169
            /// <summary>
            /// As with Name, the struct Size of 514 bytes reserves the remaining characters.
            /// </summary>
            public char FixedElementField;
#pragma warning restore 169
		}
        #endregion
    
		/// <summary>
		/// String byte array of Name (Constants.MAX_NAME_ATTRIBUTE_LEN).
		/// </summary>
        [MarshalAs(UnmanagedType.Struct)]
		public Name m_Name;

		/// <summary>
		/// String byte array of Telephone Number (Constants.MAX_TELEPHONENUMBER_ATTRIBUTE_LEN).
		/// </summary>
        [MarshalAs(UnmanagedType.Struct)]

        public PhoneNumber m_PhoneNumber;

		/// <summary>
		/// String byte array of Email Address (Constants.MAX_EMAILADDRESS_ATTRIBUTE_LEN).
		/// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public EmailAddress m_EmailAddress;
	}
}
