/*
 * Holds the application's shared constants and user-visible texts in one class, CConstant. Fixed
 * identifiers are compile-time consts, a nested enum or static readonly values that never change
 * at run time: call types, call states, table column names, language ids, folder and file names,
 * and keyboard codes. Most display strings are instance fields that
 * LanguageControllerMain.GetInstance.GetText fills when an instance is constructed. Callers reach
 * one shared instance through GetInstance, which builds it on first use. ReloadConst closes and
 * disposes that instance's login dialog and then builds a fresh instance, so every translated
 * field is fetched again. A reference taken before a reload keeps the old texts.
 */
using System;
using System.Windows.Forms;
namespace CA.Main
{
	#region CConstant
	/// <summary>
	/// A plain, non-static class with a public constructor that mixes three kinds of member. Const
	/// and static members are read through the type name. Instance fields are read through
	/// GetInstance, and every CConstant built with new gets its own copy of them. Nothing here
	/// stops code from creating extra instances beside the shared one.
	/// </summary>
	public class CConstant
	{
		/// <summary>
		/// A bare folder name with no separator or drive, so on its own it is a relative name.
		/// Nothing in this class joins it to a base directory.
		/// </summary>
		public const string SOUND_FOLDER="sound";
		/// <summary>
		/// The file name includes its .wav extension. Together with SOUND_FOLDER it names one sound
		/// file, and this class keeps no fallback name if that file is absent.
		/// </summary>
		public const string SOUND_FILE="DoorPhone.wav";
		/// <summary>
		/// The limit of 32 also appears as literal text inside the translated FS_ERRFWDEXCEED
		/// message ("exceeded 32 digits"). That message does not read this constant, so changing
		/// one leaves the other stating a different number.
		/// </summary>
		public const int MAXSIZE_DIALDIGITS = 32;
		/// <summary>
		/// Kept as the text "4.000", not as a number. String equality would not treat "4.0" or
		/// "4.0000" as equal to it.
		/// </summary>
		public const string SERVERLOGIN_VERSIONNO = "4.000";
		/// <summary>
		/// The call type names are untranslated fixed strings. Because they are const, C# copies
		/// their values into every assembly that references them at compile time, so changing one
		/// also needs those assemblies rebuilt.
		/// </summary>
		public const string CALLTYPE_DOORPHONE = "Doorphone" ;
		public const string CALLTYPE_SENSOR = "Sensor" ;
		/// <summary>
		/// "Phone" is also the English text that LB_PHONE passes to GetText. The translated field
		/// may differ from this constant in other languages, so stored call types are compared
		/// against the constant.
		/// </summary>
		public const string CALLTYPE_PHONE = "Phone" ;
		public const string CALLTYPE_SVM = "SVM" ;
		public const string CALLTYPE_PAGING = "Paging" ;
		public const string CALLTYPE_OTHER = "Other" ;
		/// <summary>
		/// Holds the same text as NETWORK further down, so a bare string "Network" cannot tell
		/// which of the two was meant.
		/// </summary>
		public const string CALLTYPE_NETWORK = "Network" ;
		/// <summary>
		/// The value is all upper case. An ordinal, case-sensitive comparison would not match
		/// "Disa".
		/// </summary>
		public const string CALLTYPE_DISA = "DISA" ;
		/// <summary>
		/// Call states, directions and trunk kinds as the call tables store them, untranslated.
		/// </summary>
		public const string CT_RINGING = "Ringing";
		/// <summary>
		/// The translated FLD_BUSY and txtWrapUpStatus_Busy start from the same English word
		/// "Busy", but they change with the language. Stored call states have to be checked against
		/// this untranslated constant instead.
		/// </summary>
		public const string CT_BUSY = "Busy";
		/// <summary>
		/// "COBusy" keeps the mixed case shown, and it is a different value from CT_BUSY, so a
		/// state test for "Busy" does not match it.
		/// </summary>
		public const string CT_COBUSY = "COBusy";
		/// <summary>
		/// The stored value is the short form "DND". The long "Do Not Disturb" wording exists only
		/// in translated fields such as CL_DND and FS_DND, which never equal this value in English.
		/// </summary>
		public const string CT_DND = "DND";
		/// <summary>
		/// No translated field in this class starts from the English word "Talking". The stored
		/// state and any on-screen wording are separate strings.
		/// </summary>
		public const string CT_TALKING = "Talking";
		/// <summary>
		/// The stored state "Hold" matches the English input of DG_KEYHOLD. Only this constant
		/// keeps that spelling in every language.
		/// </summary>
		public const string CT_HOLD = "Hold";
		/// <summary>
		/// This is a distinct state value from CT_TALKING and CT_HOLD. A call that is both held and
		/// conferenced cannot be described by this string alone, which is why a separate held
		/// column name is kept below.
		/// </summary>
		public const string CT_CONFERENCED = "Conferenced";
		/// <summary>
		/// "IN" and "OUT" are also the English inputs of the translated DG_CALLDIRECTIONIN and
		/// DG_CALLDIRECTIONOUT. Direction values are compared against these constants, because the
		/// translated pair may read differently.
		/// </summary>
		public const string DIRECTION_CALLIN = "IN";
		public const string DIRECTION_CALLOUT = "OUT";
		/// <summary>
		/// The untranslated counterparts of DG_CALLTRUNKINT and DG_CALLTRUNKEXT, which pass the
		/// same English words to GetText.
		/// </summary>
		public const string TRUNK_INTERNAL = "Internal";
		public const string TRUNK_EXTERNAL = "External";
		/// <summary>
		/// Column names of the call tables (see CEnum.DTBL_CALLCOL).
		/// </summary>
		public const string DB_COL_DC_CALLSTATE = "dcCallState";
		/// <summary>
		/// This column uses the DB_COL_DC_ prefix like DB_COL_DC_CALLSTATE, while the five after it
		/// use DTBL_COL_. The text of each name is what matters. Reading a DataRow by a column name
		/// the table does not contain throws ArgumentException at run time, so a renamed column
		/// must be renamed here in step.
		/// </summary>
		public const string DB_COL_DC_IS_HELD = "dcIsHeld";
		/// <summary>
		/// Every column name here starts with "dc". The value must match the table's column name as
		/// created, or DataRow lookups by this name fail at run time rather than at compile time.
		/// </summary>
		public const string DTBL_COL_CALL_DETAIL = "dcCallDetail";
		/// <summary>
		/// The conference group number, name and call direction are three separate columns. Code
		/// that fills one of them for a conferenced call has its own name here for each.
		/// </summary>
		public const string DTBL_COL_CONF_GROUP_NO = "dcConfGroupNo";
		public const string DTBL_COL_CONF_GROUP_NAME = "dcConfGroupName";
		public const string DTBL_COL_CONF_CALL_DIRECTION = "dcConfCallDirection";
		/// <summary>
		/// Holds the column name only. The feature number values themselves, such as
		/// FeatureCodeType.OUTSIDEAUTO, are defined separately below.
		/// </summary>
		public const string DTBL_COL_FEATURE_NUMBER = "dcFeatureNumber";
		/// <summary>
		/// A one-character string holding a single space (length 1), not a char, so it can be
		/// concatenated or passed where a string is expected.
		/// </summary>
		public const string STR_SPACE = " ";
		/// <summary>
		/// Category and rule of the code-analysis message that an unused private member raises.
		/// </summary>
		public const string SUPPRESS_QUALITY = "Microsoft.CodeQuality";
		/// <summary>
		/// Both SUPPRESS_ values are const because C# accepts only constant expressions as
		/// attribute arguments. The rule text puts an id and a rule name on either side of a colon.
		/// </summary>
		public const string SUPPRESS_QUALITY_UNUSED = "IDE0051:RemoveUnusedPrivateMembers";

		/// <summary>
		/// Feature numbers of the phone system's feature list: 2 is the outside line (automatic
		/// line access).
		/// </summary>
		public enum FeatureCodeType
		{
			/// <summary>
			/// This is the only member. Casting any other int to FeatureCodeType still compiles and
			/// yields an unnamed value, so a switch over this enum needs a default branch for such
			/// values.
			/// </summary>
			OUTSIDEAUTO = 2
		}

		/// <summary>
		/// Contact menu operations, as the operation index CScreen.ExecuteOperation takes.
		/// </summary>
		public enum MenuIndex
		{
			/// <summary>
			/// The values are explicit and not contiguous (8, 9, 22, 23), so reordering the members
			/// does not change them. The CSV pair runs load 8 then save 9, and the XML pair runs
			/// save 22 then load 23.
			/// </summary>
			MENUINDEX_LOADFROMCSV = 8,
			MENUINDEX_SAVECONTACTTOCSV = 9,
			/// <summary>
			/// Saving to XML is 22 and loading from XML is 23. This is the reverse of the CSV
			/// pair's load-then-save order, so the two pairs cannot be matched by adding a fixed
			/// offset.
			/// </summary>
			MENUINDEX_SAVECONTACTTOXML = 22,
			MENUINDEX_LOADFROMXML = 23
		}
		/// <summary>
		/// A relative folder name, like SOUND_FOLDER, with no path separator.
		/// </summary>
		public const string LANG_FOLDER="language";
		/// <summary>
		/// The two English ids differ only after the underscore. Both matching descriptions below
		/// are "English", so only the id can tell UK from US.
		/// </summary>
		public const string ENGLISH_UK_ID="EN_UK";
		public const string ENGLISH_US_ID="EN_US";
		public const string SPANISH_ID="ES";
		/// <summary>
		/// The id is "FR" while the member name says FRANCE. The value is what gets stored and
		/// compared.
		/// </summary>
		public const string FRANCE_ID="FR";
		public const string PORTUGUESE_ID="PT";
		public const string GERMAN_ID="DE";
		public const string ITALY_ID="IT";
		/// <summary>
		/// Here "UK" is the id named UKRANIAN_ID. It is a different value from ENGLISH_UK_ID
		/// ("EN_UK"), so the two do not collide on an exact string match.
		/// </summary>
		public const string UKRANIAN_ID="UK";
		public const string RUSSIAN_ID="RU";
		/// <summary>
		/// The only id containing a hyphen. It is "ZH-CHS", upper case, and six characters long.
		/// </summary>
		public const string CHINESE_ID="ZH-CHS";
		/// <summary>
		/// From here the ids have three letters and the member names use mixed case (Dutch_ID,
		/// Polish_ID, Croation_ID and so on), unlike the two-letter upper-case ids above.
		/// </summary>
		public const string Dutch_ID="DUT";
		public const string Polish_ID="POL";
		public const string Croation_ID="CRO";
		public const string Hungarian_ID="HUN";
		public const string Czech_ID="CZE";
		
		/// <summary>
		/// ENGLISH_UK_DESC and ENGLISH_US_DESC both hold "English". Looking a language up by its
		/// description cannot tell these two apart; only the ids can.
		/// </summary>
		public const string ENGLISH_UK_DESC="English";
		public const string ENGLISH_US_DESC="English";
		/// <summary>
		/// The descriptions are written in each language itself, so several contain non-ASCII
		/// letters. The source file must stay in an encoding that keeps them, or the compiled
		/// strings change.
		/// </summary>
		public const string SPANISH_DESC="Español";
		public const string FRANCE_DESC="Français";
		public const string PORTUGUESE_DESC="Português";
		public const string GERMAN_DESC="Deutsch";
		public const string ITALY_DESC="Italiano";
		/// <summary>
		/// Cyrillic text. As with the other descriptions, this is a const shown as written and not
		/// passed through GetText.
		/// </summary>
		public const string UKRANIAN_DESC="Українська";
		public const string RUSSIAN_DESC="Русский";
		/// <summary>
		/// Chinese characters. The id for this entry is CHINESE_ID ("ZH-CHS").
		/// </summary>
		public const string CHINESE_DESC="中文";
		public const string Dutch_DESC="Nederlands";
		public const string Polish_DESC="Polski";
		public const string Croation_DESC="Hrvatski";
		public const string Hungarian_DESC="Magyar";
		/// <summary>
		/// Unlike the other descriptions, this one begins with a lower-case letter ("česky").
		/// </summary>
		public const string Czech_DESC="česky";

		/// <summary>
		/// A plain untranslated name.
		/// </summary>
		public const string MAIN = "Main";
		/// <summary>
		/// Same text as CALLTYPE_NETWORK.
		/// </summary>
		public const string NETWORK = "Network";
		/// <summary>
		/// The value is "MYList", mixed case, so a case-sensitive comparison with "MyList" fails.
		/// </summary>
		public const string MYLIST = "MYList";
		/// <summary>
		/// The upper-case word "DEFAULT" as a fixed, untranslated value.
		/// </summary>
		public const string ABSENTMSGICON_DEF = "DEFAULT";
		
		/// <summary>
		/// A public int with no initializer, so each instance starts at 0. ReloadConst builds a new
		/// instance, so any value set on the old one is lost after a reload.
		/// </summary>
		public int FEATURE_LIST;
		/// <summary>
		/// Twelve entries in six pairs. Each even index holds a translated status name, and the odd
		/// index after it holds a digit string. For example, FN_Value[0] is the translated
		/// "Available" with FN_Value[1] = "3", and FN_Value[2] is "Urgent Only" with FN_Value[3] =
		/// "0". The names use the same English inputs as FL_AVAILABLE through FL_GONEHOME. The
		/// array is mutable, so a change through one reference is seen by every holder of this
		/// instance.
		/// </summary>
		public string[] FN_Value=new String[]{
												 LanguageController.LanguageControllerMain.GetInstance.GetText("Available"),
												 "3",														// NCP_FWD_REJ_NOT_WORKING 
												 LanguageController.LanguageControllerMain.GetInstance.GetText("Urgent Only"),//Do not modify with "Urgent Only" like this				
												 "0",
												 LanguageController.LanguageControllerMain.GetInstance.GetText("Will Return Soon"),
												 "0",
												 LanguageController.LanguageControllerMain.GetInstance.GetText("In a meeting"),
												 "0",
												 LanguageController.LanguageControllerMain.GetInstance.GetText("Not At My Desk"),
												 "0",
												 LanguageController.LanguageControllerMain.GetInstance.GetText("Gone Home"),
												 "0"
											 };

		/// <summary>
		/// Returns the shared instance and creates it on first read. That first read runs every
		/// instance field initializer: hundreds of GetText calls plus the construction of a
		/// CLoginDialog. LanguageControllerMain must therefore be ready to answer before anything
		/// touches GetInstance.
		/// </summary>
		public static CConstant GetInstance
		{
			// No locking is done here. The result is the same shared object until ReloadConst
			// replaces it.
			get
			{
				// m_Instance is null at startup and never set back to null for long, because
				// ReloadConst nulls it and then assigns a new instance right away.
				if(m_Instance==null) 
				{
					// Building the instance runs all field initializers in declaration order
					// before the empty constructor body.
					m_Instance=new CConstant();
				}
				// Later calls return this same object, so texts read through it stay fixed even if
				// the language controller would now return other text.
				return m_Instance;
			}
		}

		/// <summary>
		/// Replaces the shared instance with a newly built one, so every translated field is
		/// fetched again. The old instance's login dialog is closed and disposed first, when there
		/// is one that is not yet disposed. References taken earlier still point to the old
		/// instance and its old texts.
		/// </summary>
		public static void ReloadConst()
		{
			// With no instance yet there is nothing to tear down, and the method goes straight to
			// building one.
			if (m_Instance!=null)
			{
				// The dialog is skipped when it is null or already disposed. This stops Close and
				// Dispose from being called on a dialog that no longer has live resources.
				if(m_Instance.CLoginDialog!=null && !(m_Instance.CLoginDialog.IsDisposed))
				{
					// The calls run in this order: CheckHandle, then Close, then Dispose.
					// CheckHandle is defined in CLoginDialog.
					m_Instance.CLoginDialog.CheckHandle();
					// The dialog is closed before it is disposed.
					m_Instance.CLoginDialog.Close();

					// Releases the dialog's resources. After this call its IsDisposed is true, so
					// the check above would skip it on another reload.
					m_Instance.CLoginDialog.Dispose();
					// Clears the old instance's reference, so code still holding that instance
					// finds CLoginDialog null instead of a disposed dialog.
					m_Instance.CLoginDialog = null;
				}

				// Clears the old instance reference before a new one is assigned just below.
				m_Instance=null;
			}
			// Runs whether or not an old instance existed. The new instance gets a fresh
			// CLoginDialog from its field initializer and re-fetches every translated string.
			m_Instance=new CConstant();
		}
		
		/// <summary>
		/// The single backing field behind GetInstance and ReloadConst. Only these two members in
		/// this class assign it.
		/// </summary>
		private static CConstant m_Instance=null;
		/// <summary>
		/// The body is empty because all setup happens in field initializers, which C# runs before
		/// the constructor body. Being public, it also lets other code create instances separate
		/// from the shared one, each with its own login dialog.
		/// </summary>
		public CConstant()
		{
		}
		
		/// <summary>
		/// Every declarator in this one statement is an instance field. Their initializers run top
		/// to bottom each time a CConstant is constructed, so GetText is called for every entry on
		/// every construction and the result stays fixed for that instance. Most entries pass
		/// English text to GetText. txtExample adds an untranslated "*) " prefix before the
		/// translated part. FILE_CONFIGINI, FILE_LOGPATH and FILE_VMACLIENTINI are plain literals
		/// that no language changes. In the texts, a single &amp; marks the WinForms mnemonic
		/// letter and &amp;&amp; shows a literal ampersand, as in "&amp;Copy &amp;&amp; Call".
		/// </summary>
		public string 
			CA_CLOSEWARNING = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to close CA?"),
			CA_APPNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Communication Assistant"),
			MBX_OK = LanguageController.LanguageControllerMain.GetInstance.GetText("&OK"),
			MBX_CANCEL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Cancel"),
			MBX_YES = LanguageController.LanguageControllerMain.GetInstance.GetText("&Yes"),
			MBX_NO = LanguageController.LanguageControllerMain.GetInstance.GetText("&No"),
			MBX_DELETE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Delete"),
			MBX_CLOSE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Close"),
			TN_GENERAL = LanguageController.LanguageControllerMain.GetInstance.GetText("General"),
			TN_CONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact"),
			TN_COMPANY = LanguageController.LanguageControllerMain.GetInstance.GetText("Company"),
			TN_POPUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Popup"),
			LB_CONTACTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact Name:"),
			LB_EMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail 1:"),
			LB_EMAILTOSMS = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail 2:"),
			LB_PNOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Office):"),
			LB_PNMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Mobile):"),
			LB_PNHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Home):"),
			LB_COMPANYNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Company Name:"),
			LB_DEPARTMENT = LanguageController.LanguageControllerMain.GetInstance.GetText("Department:"),
			LB_SECTION = LanguageController.LanguageControllerMain.GetInstance.GetText("Section:"),
			LB_ADDRESS = LanguageController.LanguageControllerMain.GetInstance.GetText("Address:"),
			LB_POSTCODE = LanguageController.LanguageControllerMain.GetInstance.GetText("Postal Code:"),
			LB_FAX = LanguageController.LanguageControllerMain.GetInstance.GetText("Fax:"),
			LB_1URL = LanguageController.LanguageControllerMain.GetInstance.GetText("1st URL:"),
			LB_2URL = LanguageController.LanguageControllerMain.GetInstance.GetText("2nd URL:"),
			LB_3URL = LanguageController.LanguageControllerMain.GetInstance.GetText("3rd URL:"),
			LB_MEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("Memo:"),
			LB_PROFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Profile"),
			LB_LASTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Last Name:"),
			LB_FIRSTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("First Name:"),
			LB_CONTACTTYPE = LanguageController.LanguageControllerMain.GetInstance.GetText("Type:"),
			LB_PHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone"),
			LB_DOOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Door"),
			LB_SENSOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Sensor"),
			LBL_DOOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Door:"),
			LBL_SENSOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Sensor:"),
			CB_IMAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Image File"),
			CB_RING = LanguageController.LanguageControllerMain.GetInstance.GetText("Ring File"),
			LB_URL = LanguageController.LanguageControllerMain.GetInstance.GetText("URL"),	
			LB_T1URL = LanguageController.LanguageControllerMain.GetInstance.GetText("1st URL for Network Camera \n(Automatic pop-up for call/Automatic close after call)"),
			LB_T2URL = LanguageController.LanguageControllerMain.GetInstance.GetText("2nd URL for Database \n(Automatic pop-up for phone call)"),
			LB_T3URL = LanguageController.LanguageControllerMain.GetInstance.GetText("3rd URL for Database (Access from main menu)"),
			LB_LOCATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Location:"),
			BU_BROWSE = LanguageController.LanguageControllerMain.GetInstance.GetText("Browse"),
			MBX_IMAGENOTFOUND = LanguageController.LanguageControllerMain.GetInstance.GetText("Image file not found"),
			MBX_CONTACTNAMEEMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Contact Name"), 
			MBX_CONTACTNAMETOOLONG = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact Name too long. \n Please enter a shorter name."),
			MBX_CONTACTNAMENOTVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact Name not valid.\nMake sure the contact name does not contain any Chinese and Japanese characters."),
			MBX_PHONEEMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Phone Number."),
			MBX_DOOREMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Doorphone Number"),
			MBX_SENSOREMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Sensor Number"),
			MBX_IMAGEFILEEMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Image Path"),
			MBX_SOUNDFILEEMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter the Sound Path"),
			MBX_IMAGEFILENOTVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("The image file path is not valid, CA is unable to load the image file."),
			MBX_SOUNDFILENOTVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("The sound file path is not valid, CA is unable to play the sound file."),
			MBX_PATHNOTSAVE = LanguageController.LanguageControllerMain.GetInstance.GetText("The path will not be saved."),
			MBX_FILEPATHTOOLONG = LanguageController.LanguageControllerMain.GetInstance.GetText("The file path is too long, it should be less than or equal to 256 characters.\n Please enter a shorter path."),
			MBX_PCSOUNDDEVICEERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to play the sound file. Maybe the file is invalid or there is a problem in your PC sound device."),
			MBX_IMAGENOTVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("The image file is not valid, CA is unable to load the image file."),
			FT_IMAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Image Files"),
			FT_SOUND = LanguageController.LanguageControllerMain.GetInstance.GetText("Media Files"),
			FT_AllFILES = LanguageController.LanguageControllerMain.GetInstance.GetText("All Files"),
			FT_OPEN = LanguageController.LanguageControllerMain.GetInstance.GetText("Open"),
			MBX_INPUTVALIDATIONERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Input validation error"),
			MBX_MAXLENGTHREACHED = LanguageController.LanguageControllerMain.GetInstance.GetText("Maximum input length reached"),
			CL_ROW = LanguageController.LanguageControllerMain.GetInstance.GetText("row"),
			CL_COLUMN = LanguageController.LanguageControllerMain.GetInstance.GetText("column"),
			MBX_DBLOADINGERR = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to load the database. CA Application had to be closed."),
			MBX_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Application"),
			MBX_CONCURRENCYERR = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection to database failed"),
			TL_HISTORY = LanguageController.LanguageControllerMain.GetInstance.GetText("History"),
			OB_CONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact &List"),
			OB_SPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("S&peed Dial"),
			OB_SAVE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Save to CSV"),
			OB_DELETE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Delete"),
			OB_MEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("&Memo Open"),
			OB_CALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call"),
			FM_SPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Speed Dial"),
			LB_SHOWMODE = LanguageController.LanguageControllerMain.GetInstance.GetText("Show:"),
			LB_SEARCH = LanguageController.LanguageControllerMain.GetInstance.GetText("Search"),
			LB_SEARCHIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Search In:"),
			CB_NAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Name"),
			CB_PN = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone Number"),
			GC_TYPE = LanguageController.LanguageControllerMain.GetInstance.GetText("Type"),
			GC_STARTTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Start Time"),
			GC_ENDTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Disconnect Time"),
			GC_CALLER = LanguageController.LanguageControllerMain.GetInstance.GetText("Name"),
			GC_DURATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Duration"),
			GC_RING = LanguageController.LanguageControllerMain.GetInstance.GetText("Ring"),
			GC_CALLCON = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Condition"),
			GC_CALLFOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Call For"),
			GC_MEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("Memo"),
			GC_TRUNKGROUPNO = LanguageController.LanguageControllerMain.GetInstance.GetText("Trunk Group Number"),
			GC_NETWORKCALLFLAG = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Call Flag"),
			TY_INTERCOM = LanguageController.LanguageControllerMain.GetInstance.GetText("Intercom"),
			TY_OUTSIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside"),
			CC_BLANK = LanguageController.LanguageControllerMain.GetInstance.GetText("Blank"),
			CC_TRANSFER = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer"),
			CC_PARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Park"),
			CC_NOANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("No Answer"),
			CC_PICKUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Pickup"),
			FT_CSVFILEIMPORT = LanguageController.LanguageControllerMain.GetInstance.GetText("Import File"),
			FT_CSVFILEEXPORT = LanguageController.LanguageControllerMain.GetInstance.GetText("Export File"),
			FT_SAVEAS = LanguageController.LanguageControllerMain.GetInstance.GetText("Save As"),
			TIME_MIN = LanguageController.LanguageControllerMain.GetInstance.GetText("min"),
			TIME_SEC = LanguageController.LanguageControllerMain.GetInstance.GetText("s"),
			TIME_HH = LanguageController.LanguageControllerMain.GetInstance.GetText("hh"),
			HS_ALLCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("All Calls"),
			HS_INCOMINGMISSEDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming Missed Calls"),
			HS_INCOMINGRECEIVEDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming Received Calls"),
			HS_OUTGOINGANSWEREDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Outgoing Answered Calls"),
			HS_OUTGOINGUNANSWEREDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Outgoing Unanswered Calls"),
			MBX_EXPORTCSVERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("A file error has occurred in the export file"),
			MBX_TEXTFILEERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("A file error has occurred in the text file"),
			MBX_GVSETTINGERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to update the grid view setting. The grid view setting will not be saved."),
			MBX_DELCONFIRMATIONMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Specific data will be deleted"),
			MBX_SDNONOTFill = LanguageController.LanguageControllerMain.GetInstance.GetText("Please fill in the Speed Dial No"),
			MBX_SDNAMENOTFill = LanguageController.LanguageControllerMain.GetInstance.GetText("Please fill in the Speed Dial Name"), 
			MBX_SDPHONENONOTFill = LanguageController.LanguageControllerMain.GetInstance.GetText("Please fill in the Speed Dial Phone Number"),
			MBX_SD_ILLEGALREQ = LanguageController.LanguageControllerMain.GetInstance.GetText("Operation failed."),
			MBX_SD_DUPLICATESDNO = LanguageController.LanguageControllerMain.GetInstance.GetText("The Speed Dial Number is already registered in the PBX."),
			MBX_CSVIMPORTCONFIRMATION = LanguageController.LanguageControllerMain.GetInstance.GetText("The current contact list will be deleted and replaced by new data. Do you want to continue?"),
			MBX_CSVIMPORTFAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("The composition of CSV content is either not correct or incorrect version, import fail."),
			MBX_XMLIMPORTFAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("The composition of XML content is either not correct or incorrect version, import fail."),
			MBX_CSVIMPORTSUCCESS = LanguageController.LanguageControllerMain.GetInstance.GetText("The contact list successfully imported"),
			MBX_CONTACTDELETE1 = LanguageController.LanguageControllerMain.GetInstance.GetText("This operation will delete all data about "),
			MBX_CONTACTDELETE2 = LanguageController.LanguageControllerMain.GetInstance.GetText(". Do you wish to continue?"),
			MBX_CONTACTDELETE3 = LanguageController.LanguageControllerMain.GetInstance.GetText("The operation will delete selected contacts"),
			MBX_CONTACTDELETESUCCESS = LanguageController.LanguageControllerMain.GetInstance.GetText(" successfully deleted."),
			MBX_CSVEXPORTSUCCESS = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact list successfully exported."),
			MBX_CSVEXPORTFAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact list unable to export. An error occur during the exportation"),
			MBX_CONTACTREACHLIMIT1 = LanguageController.LanguageControllerMain.GetInstance.GetText("The maximum contacts "),
			MBX_CONTACTREACHLIMIT2 = LanguageController.LanguageControllerMain.GetInstance.GetText(" had already registered. To make a new contact, please delete some contacts in the contact list."),
			MBX_PBXEXTENSIONDUPLICATE = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension numbers from the PBX already exist in the contact list."),
			MBX_PBXEXTENISONNOTFOUND = LanguageController.LanguageControllerMain.GetInstance.GetText("No Extension found."),
			MBX_PBXCOPYERR = LanguageController.LanguageControllerMain.GetInstance.GetText("Error occurs."),
			MBX_PBXCPYCANTPROCEED = LanguageController.LanguageControllerMain.GetInstance.GetText("Import is unable to proceed. The file is being used by another process."),
			MBX_CONTACTDELETEFAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Request Fail."),
			MBX_PBXDISCONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection to the PBX is lost. Call control functions will no longer work."),
			MBX_PBXCONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection to the PBX has been regained."),
			MBX_SMSMAXLIMIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Total length of Email-to-SMS address(es) exceeded the maximum limit.\n\nYour Email-to-SMS address(es) may be truncated."),
			MBX_DRAGINCONTACTEXCEEDLIMIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Amount of contacts that you attempt to add is over the limit. To make new contacts, please delete some contacts in the contact list."),
			MBX_CONTACTDELETENOTICE = LanguageController.LanguageControllerMain.GetInstance.GetText("The selected items contain contact(s) displayed with [ ], the contact(s) will not be removed."),
			MBX_LANDISCONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection with PBX is disconnected"),
			ErrMsg_ConFailure = LanguageController.LanguageControllerMain.GetInstance.GetText("No Response from PBX"),

			txtLanguage = LanguageController.LanguageControllerMain.GetInstance.GetText("Select language"),
			txtDialModification = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial Modification for Dial Copy Setting"),
			txtAccessCode = LanguageController.LanguageControllerMain.GetInstance.GetText("Enter Access Code for International Call"),
			lbl_Setting = LanguageController.LanguageControllerMain.GetInstance.GetText("Setting"),
			lbl_IntCall = LanguageController.LanguageControllerMain.GetInstance.GetText("International Call"),
			txtAreaCode = LanguageController.LanguageControllerMain.GetInstance.GetText("Enter International Area Code"),
			txtExample = "*) " + LanguageController.LanguageControllerMain.GetInstance.GetText("For example '81' for Japan or '44' for UK"),
			txtCAUserMode = LanguageController.LanguageControllerMain.GetInstance.GetText("CA User Mode"),
			txtCAPro = LanguageController.LanguageControllerMain.GetInstance.GetText("Standard user (CA Pro)"),
			txtCABasic = LanguageController.LanguageControllerMain.GetInstance.GetText("Standard user (CA Basic-Express)"),
			txtCAConsole = LanguageController.LanguageControllerMain.GetInstance.GetText("Operator Console (CA Operator Console)"),
			txtCASupervisor = LanguageController.LanguageControllerMain.GetInstance.GetText("ICD Group Supervisor (CA Supervisor)"),
			txtSoftphone = LanguageController.LanguageControllerMain.GetInstance.GetText("Use softphone"),
			txtUseNetwork = LanguageController.LanguageControllerMain.GetInstance.GetText("Use Network"),
			txtFirstSetting_Save = LanguageController.LanguageControllerMain.GetInstance.GetText("&Save"),
			txtFirstSetting_Exit = LanguageController.LanguageControllerMain.GetInstance.GetText("&Exit"),
			cmbLanguage_English = LanguageController.LanguageControllerMain.GetInstance.GetText("English"),
			cmbLanguage_Spanish = LanguageController.LanguageControllerMain.GetInstance.GetText("Spanish"),
			cmbLanguage_French = LanguageController.LanguageControllerMain.GetInstance.GetText("French"),
			cmbLanguage_Portuguese = LanguageController.LanguageControllerMain.GetInstance.GetText("Portuguese"),
			cmbLanguage_German = LanguageController.LanguageControllerMain.GetInstance.GetText("German"),
			cmbLanguage_Italian = LanguageController.LanguageControllerMain.GetInstance.GetText("Italian"),
			cmbLanguage_Russian = LanguageController.LanguageControllerMain.GetInstance.GetText("Russian"),
			cmbLanguage_Ukrainian = LanguageController.LanguageControllerMain.GetInstance.GetText("Ukrainian"),
			cmbLanguage_Chinese = LanguageController.LanguageControllerMain.GetInstance.GetText("Chinese"),
			ErrMsg_NoLangFolder = LanguageController.LanguageControllerMain.GetInstance.GetText("Language file not found, CA will use default language (English)"),
			TxtBox_IPAddressOfPBX = LanguageController.LanguageControllerMain.GetInstance.GetText("IP address of PBX"),
			TxtBox_IPAddressOfCAServer = LanguageController.LanguageControllerMain.GetInstance.GetText("IP Address of CA Server"),
			TxtBox_ExtensionNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension Number"),
			TxtBox_Password = LanguageController.LanguageControllerMain.GetInstance.GetText("Password"),
			Btn_Login_Login = LanguageController.LanguageControllerMain.GetInstance.GetText("&Login"),
			Btn_Login_Quit = LanguageController.LanguageControllerMain.GetInstance.GetText("&Quit"),
			lbl_UserLogin = LanguageController.LanguageControllerMain.GetInstance.GetText("User Login"),
			lbl_portNo = LanguageController.LanguageControllerMain.GetInstance.GetText("Port"),
			ErrMsg_BasicLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Basic-Express Log-in"),
			ErrMsg_ProLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Pro Log-in"),
			ErrMsg_ProTrialLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Pro Trial Log-in"),
			ErrMsg_SupervisorLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor Log-in"),
			ErrMsg_ConsoleLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Console Log-in"),
			ErrMsg_ConsoleTrialLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Console Trial Log-in"),
			ErrMsg_ThinClient_BasicLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Basic-Express Thin Client Log-in"),
			ErrMsg_ThinClient_ProLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Pro Thin Client Log-in"),
			ErrMsg_ThinClient_ProTrialLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Pro Trial Thin Client Log-in"),
			ErrMsg_ThinClient_SupervisorLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor Thin Client Log-in"),
			ErrMsg_ThinClient_ConsoleLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Console Thin Client Log-in"),
			ErrMsg_ThinClient_ConsoleTrialLoginTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Console Trial Thin Client Log-in"),
			txtForcedPassEntry_Label1 = LanguageController.LanguageControllerMain.GetInstance.GetText("Password must be assigned."),
			txtForcedPassEntry_Label2 = LanguageController.LanguageControllerMain.GetInstance.GetText("A-Z, a-z, 0-9, * and # can be used for password."),
			txtForcedPassEntry_NewPass = LanguageController.LanguageControllerMain.GetInstance.GetText("New Password (Max.16 characters)"),
			txtForcedPassEntry_VerifyPass = LanguageController.LanguageControllerMain.GetInstance.GetText("Verify Password"),
			txtForcedPassEntry_Label = LanguageController.LanguageControllerMain.GetInstance.GetText("Communication Assistant - Password"),
			txtBasicMode_Label1 = LanguageController.LanguageControllerMain.GetInstance.GetText("You can log-in to Basic-Express mode for now"),
			txtBasicMode_Limitation1 = LanguageController.LanguageControllerMain.GetInstance.GetText("Limitations for Basic-Express mode:"),
			txtBasicMode_Limitation2 = LanguageController.LanguageControllerMain.GetInstance.GetText("- Contact List is limited to 10 calls."),
			txtBasicMode_Limitation3 = LanguageController.LanguageControllerMain.GetInstance.GetText("- Contact History is limited to 10 calls."),
			txtBasicMode_Limitation4 = LanguageController.LanguageControllerMain.GetInstance.GetText("- Presence feature is not available."),
			txtProTrial_label1 = LanguageController.LanguageControllerMain.GetInstance.GetText("You can log-in to Pro Trial for now"),
			txtProTrial_label2 = LanguageController.LanguageControllerMain.GetInstance.GetText("After 60 days, license registration is required."),
			txtProTrial_InstallationDate = LanguageController.LanguageControllerMain.GetInstance.GetText("Installation Date:"),
			txtProTrial_ExpirationDate = LanguageController.LanguageControllerMain.GetInstance.GetText("Expiration Date:"),
			txtConsoleTrial_label1 = LanguageController.LanguageControllerMain.GetInstance.GetText("You can log-in to Operator Console Trial for now"),
			MBX_MSG_CONSOLEBETA = LanguageController.LanguageControllerMain.GetInstance.GetText("This Console feature is beta version."),
			txtLoginDialog_CheckBoxText = LanguageController.LanguageControllerMain.GetInstance.GetText("I agree to the above condition and continue to use this application"),
			ErrMsg_EmptyIPAddress = LanguageController.LanguageControllerMain.GetInstance.GetText("IP Address is empty. Please enter a valid IP address"),
			ErrMsg_EmptyIPAddressTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Empty IP address"),
			ErrMsg_EmptyExtNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("No extension number has been entered. Please enter a valid extension number."),
			ErrMsg_EmptyPortNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("No port number has been entered. Please enter a valid port number."),
			ErrMsg_InvalidPortNo = LanguageController.LanguageControllerMain.GetInstance.GetText("Please specify a value between 1 and 65535."),
			ErrMsg_EmptyExtNumberTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Empty Extension number"),
			ErrMsg_InvalidPassword = LanguageController.LanguageControllerMain.GetInstance.GetText("The password you entered is not valid."),
			ErrMsg_ExtNoMisMatch = LanguageController.LanguageControllerMain.GetInstance.GetText("The extension number is incorrect."),
			ErrMsg_ExtNoMisMatchTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Error Extension Number"),
			ErrMsg_InvalidLoginPassword = LanguageController.LanguageControllerMain.GetInstance.GetText("Password is incorrect"),
			ErrMsg_InvalidLoginPasswordTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Incorrect Password"),
			ErrMsg_PasswordLocked = LanguageController.LanguageControllerMain.GetInstance.GetText("Password is locked."),
			ErrMsg_PasswordLocked1 = LanguageController.LanguageControllerMain.GetInstance.GetText("Please contact your manager of PBX"),
			ErrMsg_PasswordLockedTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Password Locked"),
			ErrMsg_ExtSetting = LanguageController.LanguageControllerMain.GetInstance.GetText("This extension is restricted to use CA"),
			ErrMsg_ExtSetting1 = LanguageController.LanguageControllerMain.GetInstance.GetText("by PBX setting"),
      ErrMsg_ExtSetting2 = LanguageController.LanguageControllerMain.GetInstance.GetText("Please contact your manager of PBX."),
      ErrMsg_ExtSettingTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid Extension Setting"),
			ErrMsg_MaxLoginNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("Number of users had exceeded the limit"),
			ErrMsg_MaxLoginNumberTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Exceed Maximum Users"),
			ErrMsg_License_notEnough = LanguageController.LanguageControllerMain.GetInstance.GetText("The number of license is not enough"),
			ErrMsg_License_notEnoughTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Exceed Maximum Licenses"),
			ErrMsg_NoNetworkLicense = LanguageController.LanguageControllerMain.GetInstance.GetText("The number of license is not enough. Do you continue to login without network?"),
			ErrMsg_APIFailure = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to connect to server."),				
			ErrMsg_APiFailureTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("API Failure"),
			ErrMsg_ConnectionDevice = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection device is not supported. Unable to create connection"),
			ErrMsg_ConnectionDeviceTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Non-support Connection Device"),
      ErrMsg_PassMisMatch = LanguageController.LanguageControllerMain.GetInstance.GetText("Password mismatch. Please enter your new password again"),
			ErrMsg_InvalidPhoneType = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone type is incorrect"),
			ErrMsg_EmptyForcedNewPass = LanguageController.LanguageControllerMain.GetInstance.GetText("New password is empty. Please enter the password"),
			ErrMsg_EmptyForcedVerifyPass = LanguageController.LanguageControllerMain.GetInstance.GetText("Verify password is empty. Please enter the password"),
			ErrMsg_MismatchNewVerifyPass = LanguageController.LanguageControllerMain.GetInstance.GetText("The values entered in New Password and Verify Password do not match."),
			ErrMsg_MinLengthPass = LanguageController.LanguageControllerMain.GetInstance.GetText("The minimum password length is 6 characters."),
			ErrMsg_NetworkLanDisconnection = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection with Network Server is disconnected, CA will connect back to Own Server."),
			ErrMsg_FailToLoginNetworkServer = LanguageController.LanguageControllerMain.GetInstance.GetText("Fail to connect to the selected Network Server."),
			ErrMsg_ServerBusy = LanguageController.LanguageControllerMain.GetInstance.GetText("Server is busy. Please try to login later."),
			ErrMsg_NetworkCAServerRestart = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Server is restarting, CA will connect back to Own Server."),
			ErrMsg_SupervisorBlockedNCP = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor mode is only available for PBX software version 2.0100 and later.\n"),
			ErrMsg_SupervisorBlockedTDEMS = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor mode is only available for PBX software version 3.0000 and later.\n"),
			ErrMsg_SupervisorBlockedTDEL = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor mode is only available for PBX software version 3.0003 and later.\n"),
			ErrMsg_SupervisorBlockedOther = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Supervisor mode is not available for this PBX software version.\n"),
			ErrMsg_OperationFailed = LanguageController.LanguageControllerMain.GetInstance.GetText("Operation failed."),
			ErrMsg_MaximumKeywordMapping = LanguageController.LanguageControllerMain.GetInstance.GetText("Maximum 40 schedule keywords are registered. \nPlease delete existing schedule keyword to add a new schedule keyword."),
			Msg_Logout = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to exit this application"),

			PB_WAIT =   LanguageController.LanguageControllerMain.GetInstance.GetText("Please Wait..."),
			PB_CA_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Application"),
			PB_CA_ACQ_FAIL =  LanguageController.LanguageControllerMain.GetInstance.GetText("Communication Assistant failed to log in.\nPlease try to log in again."),
			PB_CA_ACQ_MPR_FAIL =  LanguageController.LanguageControllerMain.GetInstance.GetText("MPR version is not supported."),

			FL_AVAILABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Available"),
			FL_URGENT_ONLY =  LanguageController.LanguageControllerMain.GetInstance.GetText("Urgent Only"),
			FL_WILLRETURNSOON =  LanguageController.LanguageControllerMain.GetInstance.GetText("Will Return Soon"),
			FL_INAMEETING =  LanguageController.LanguageControllerMain.GetInstance.GetText("In a meeting"),
			FL_NOTATMYDESK =  LanguageController.LanguageControllerMain.GetInstance.GetText("Not At My Desk"),
			FL_GONEHOME =  LanguageController.LanguageControllerMain.GetInstance.GetText("Gone Home"),
			FL_FORWARDDNDSETTING =  LanguageController.LanguageControllerMain.GetInstance.GetText("Forward / Do Not Disturb"),
			FL_ADVANCEDSETTING =  LanguageController.LanguageControllerMain.GetInstance.GetText("Advanced Setting"),

			FL_DELETEWARN = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure want to delete?"),
			FL_GREETING3 = LanguageController.LanguageControllerMain.GetInstance.GetText("At Extension ..."),
			FL_GREETING4 = LanguageController.LanguageControllerMain.GetInstance.GetText("Back at ..."),
			FL_GREETING5 = LanguageController.LanguageControllerMain.GetInstance.GetText("Out until ..."),
			FL_GREETING9 = LanguageController.LanguageControllerMain.GetInstance.GetText("User Custom"),

			FRM_TEXT = LanguageController.LanguageControllerMain.GetInstance.GetText("BroadCasting Group:"),
			LB_RELEASE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Release"),
			LB_MEMBERS = LanguageController.LanguageControllerMain.GetInstance.GetText("Members (Dial Number)"),
			LB_MEMBERNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Member Name"),
			LB_CALLSTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Status"),
			CS_CONNECTED   = LanguageController.LanguageControllerMain.GetInstance.GetText("Connected"),
			CS_NOTCONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Not Connected"),
			Btn_GroupPage = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Page"),
			Btn_ParkRetrieve = LanguageController.LanguageControllerMain.GetInstance.GetText("Park Retrieve"),
			Btn_Account = LanguageController.LanguageControllerMain.GetInstance.GetText("Account Code"),
			Btn_Door = LanguageController.LanguageControllerMain.GetInstance.GetText("Door"),
			Btn_Copy_Call = LanguageController.LanguageControllerMain.GetInstance.GetText("Copy & Call"),
			Btn_CallClipBoard = LanguageController.LanguageControllerMain.GetInstance.GetText("Call from Clipboard"),
			Btn_TRSChange = LanguageController.LanguageControllerMain.GetInstance.GetText("TRS Change"),
			Btn_TimeService = LanguageController.LanguageControllerMain.GetInstance.GetText("Time Service"),
			FunctionKey  = LanguageController.LanguageControllerMain.GetInstance.GetText("Function Key"),
			lbl_GroupPaging = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter Group No.(01-32)"),
			lbl_SelGroupPaging = LanguageController.LanguageControllerMain.GetInstance.GetText("Select by group number"),
			ErrMsg_GroupPaging = LanguageController.LanguageControllerMain.GetInstance.GetText("A target's call status is not acceptable"),
			ErrMsg_GroupPagingTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid Group Paging"),
			lbl_ParkRetrieve = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter specific park area number"),
			lbl_ParkRetrieve_0_99 = LanguageController.LanguageControllerMain.GetInstance.GetText("(0-99)"),
			ErrMsg_ParkRetrieve = LanguageController.LanguageControllerMain.GetInstance.GetText("Specific call (connection) does not exist."),
			ErrMsg_ParkRetrieveTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Error on Park Retrieve"),
			lbl_AccountCode = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter an account number"),
			ErrMsg_Copy_Call = LanguageController.LanguageControllerMain.GetInstance.GetText("Not Valid and cannot make a call"),
			lbl_TRSChange = LanguageController.LanguageControllerMain.GetInstance.GetText("Please set TRS Level"),
			ErrMsg_TRSChange = LanguageController.LanguageControllerMain.GetInstance.GetText("Operation failed."),
			ErrMsg_TRSChangeTitle = LanguageController.LanguageControllerMain.GetInstance.GetText("Error on TRS Change"),
			lbl_TimeService = LanguageController.LanguageControllerMain.GetInstance.GetText("Please Select System Mode"),
			comboItm_Day = LanguageController.LanguageControllerMain.GetInstance.GetText("Day"),
			comboItm_Break = LanguageController.LanguageControllerMain.GetInstance.GetText("Break"),
			comboItm_Night = LanguageController.LanguageControllerMain.GetInstance.GetText("Night"),
			comboItm_Lunch = LanguageController.LanguageControllerMain.GetInstance.GetText("Lunch"),
			MBX_PRO_LICENCE = LanguageController.LanguageControllerMain.GetInstance.GetText("CA Pro License is required"),
			lbl_FunctionKey = LanguageController.LanguageControllerMain.GetInstance.GetText("Function Key:"),
			lbl_Parameter = LanguageController.LanguageControllerMain.GetInstance.GetText("Parameter:"),
			lbl_Label = LanguageController.LanguageControllerMain.GetInstance.GetText("Label:"),
			Btn_PagingFlexible = LanguageController.LanguageControllerMain.GetInstance.GetText("Paging (Flexible)"),
			Btn_PagingFixed = LanguageController.LanguageControllerMain.GetInstance.GetText("Paging (Fixed)"),
			lbl_SelICDGroup = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter Group Number."),
			Btn_ICDGroupCall = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Call"),
			Btn_ExtensionCall = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension Call"),
			lbl_Key1 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-1"),
			lbl_Key2 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-2"),
			lbl_Key3 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-3"),
			lbl_Key4 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-4"),
			lbl_Key5 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-5"),
			lbl_Key6 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-6"),
			lbl_Key7 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-7"),
			lbl_Key8 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-8"),
			lbl_Key9 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-9"),
			lbl_Key10 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-10"),
			lbl_Key11 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-11"),
			lbl_Key12 = LanguageController.LanguageControllerMain.GetInstance.GetText("Key-12"),
			lbl_ICDGroupExtNo = LanguageController.LanguageControllerMain.GetInstance.GetText("ICD Group Extension Number"),
			lbl_ICDGroupName = LanguageController.LanguageControllerMain.GetInstance.GetText("ICD Group Name"),
			lbl_MyStatus = LanguageController.LanguageControllerMain.GetInstance.GetText("My Status"),
			txtWrapUpStatus_Ready = LanguageController.LanguageControllerMain.GetInstance.GetText("Ready"),
			txtWrapUpStatus_NotReady = LanguageController.LanguageControllerMain.GetInstance.GetText("Not Ready"),
			txtWrapUpStatus_WrapUp = LanguageController.LanguageControllerMain.GetInstance.GetText("Wrap Up"),
			txtWrapUpStatus_Busy = LanguageController.LanguageControllerMain.GetInstance.GetText("Busy"),
			btn_AllLogin = LanguageController.LanguageControllerMain.GetInstance.GetText("All Log-in"),
			btn_AllLogout = LanguageController.LanguageControllerMain.GetInstance.GetText("All Log-out"),
			btn_Login = LanguageController.LanguageControllerMain.GetInstance.GetText("Log in"),
			btn_Log_in = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-in"),
			btn_Logout = LanguageController.LanguageControllerMain.GetInstance.GetText("Log out"),
			btn_Log_out = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-out"),
			Log_in = LanguageController.LanguageControllerMain.GetInstance.GetText("&Log-in"),
			Log_out = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-&out"),
			MORE = LanguageController.LanguageControllerMain.GetInstance.GetText("&More"),
			btn_StartWrapUp = LanguageController.LanguageControllerMain.GetInstance.GetText("Start Wrap Up"),
			btn_StopWrapUp = LanguageController.LanguageControllerMain.GetInstance.GetText("Stop Wrap Up"),
			btn_ExtendWrapUp = LanguageController.LanguageControllerMain.GetInstance.GetText("Extend Wrap Up"),
			iconlbl_OnThePhone = LanguageController.LanguageControllerMain.GetInstance.GetText("On the phone"),
			iconlbl_Ringing = LanguageController.LanguageControllerMain.GetInstance.GetText("Ringing"),
			iconlbl_Idle = LanguageController.LanguageControllerMain.GetInstance.GetText("Idle"),
			ICD_ERR_WRAP_UP_VALIDATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Wrap up Status cannot be changed\n\rCause is one of followings\n\r- Wrap up feature number is not assigned in PBX\n\r- Paired telephone is not PT\n\rPT is not connected with PBX\n\r"),
			ICD_INCOMING_GROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming Group"),
			LBL_ICDGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("ICD Group"),
			LBL_PHONESTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone Status"),
			LBL_WRAPUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Wrap up"),
			LBL_ONPHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("On the phone"),
			LBL_RINGING = LanguageController.LanguageControllerMain.GetInstance.GetText("Ringing"),
			LBL_IDLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Idle"),
			OB_REDIRECT = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect"),
			OB_LOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-in"),
			OB_LOGOUT = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-out"),
			OB_LISTENIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Listen-In"),
			OB_BUSYOVERRIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Busy Override"),
			OB_TAKEOVER = LanguageController.LanguageControllerMain.GetInstance.GetText("Take Over"),
			RCM_REDIRECTINCOMINGCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Redirect the incoming call"),
			RCM_LOGINTOGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-&in to the group"),
			RCM_LOGOUTTOGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-o&ut from the group"),
			RCM_LISTENINTALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("&Listen in the talking"),
			RCM_OVERRIDETHETALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("Overri&de the talking (Conference)"),
			RCM_TAKEOVERTHETALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("&Take over the talking"),
			RCM_TOOLTIP_REDIRECTINCOMINGCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect the incoming call"),
			RCM_TOOLTIP_LOGINTOGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-in to the group"),
			RCM_TOOLTIP_LOGOUTTOGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-out from the group"),
			RCM_TOOLTIP_LISTENINTALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("Listen in the talking"),
			RCM_TOOLTIP_OVERRIDETHETALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("Override the talking (Conference)"),
			RCM_TOOLTIP_TAKEOVERTHETALKING = LanguageController.LanguageControllerMain.GetInstance.GetText("Take over the talking"),
			MBX_SUPERVISORDISABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Supervisor function was disabled"),
			MBX_CLEARREPORTCONFIRMATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to clear report?"),
			MBX_HEADER = LanguageController.LanguageControllerMain.GetInstance.GetText("Supervisor"),
			lbl_GroupSelection = LanguageController.LanguageControllerMain.GetInstance.GetText("Group"),
			chkbox_ICDGroup = LanguageController.LanguageControllerMain.GetInstance.GetText("Display only ICD Group Member"),
			lbl_GroupCallMonitor = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Call Monitor"),
			lbl_CurrentWaitingCall = LanguageController.LanguageControllerMain.GetInstance.GetText("Current Waiting Call"),
			lbl_LongestWaitingTime = LanguageController.LanguageControllerMain.GetInstance.GetText("Longest Waiting Time"),
			LBL_CURRMEMBERSTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Current Member Status"),
			LBL_GVPHONESTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone Status"),
			LBL_GROUPCALLREPORT = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Call Report"),
			LBL_TOTALINCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Total Incoming Call"),
			LBL_AVGANSWERTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Average Waiting Time"),
			LBL_OVERFLOWCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Overflow Call"),
			LBL_LOSTCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Lost Call"),
			LBL_REPORTSTOPTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Report Start Date:"),
			LBL_REPORTSTARTTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Report Start Time:"),
			BTN_UTILITY = LanguageController.LanguageControllerMain.GetInstance.GetText("&Utility"),
			BTN_GetLatestReport = LanguageController.LanguageControllerMain.GetInstance.GetText("Get Latest Report"),
			MenuItem_GetLatestReport = LanguageController.LanguageControllerMain.GetInstance.GetText("&Get Latest Report"),
			MenuItem_ClearReport = LanguageController.LanguageControllerMain.GetInstance.GetText("&Clear Report"),
			MenuItem_Option = LanguageController.LanguageControllerMain.GetInstance.GetText("&Option"),
			LBL_CURRENTCALLNO = LanguageController.LanguageControllerMain.GetInstance.GetText("The Number of Current Call :"),
			LBL_FONTCOLOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Font Color :"),
			LBL_BGCOLOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Background Color :"),
			LBL_BLINK = LanguageController.LanguageControllerMain.GetInstance.GetText("Blink"),
			LBL_PREVIEW = LanguageController.LanguageControllerMain.GetInstance.GetText("Preview :"),
			LBL_WAITTIME = LanguageController.LanguageControllerMain.GetInstance.GetText(" The Waiting Time (MM'SS) :"),
			BTN_CHOOSEBG = LanguageController.LanguageControllerMain.GetInstance.GetText("Choose...(&B)"),
			BTN_CHOOSEFONT = LanguageController.LanguageControllerMain.GetInstance.GetText("Choose ...(&F)"),
			FM_TEXT = LanguageController.LanguageControllerMain.GetInstance.GetText("Supervisor Option"),
			LBL_DESCCWC =  LanguageController.LanguageControllerMain.GetInstance.GetText("When the number of current call is preprogrammed number or more, display changes for warning."),
			LBL_DESCLWC =  LanguageController.LanguageControllerMain.GetInstance.GetText("When the time of longest waiting call is preprogrammed number or more, display changes for warning."),

			CA_SEARCH = LanguageController.LanguageControllerMain.GetInstance.GetText("Search"),
			CA_DIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial"),
			CA_CONTACTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact Name"),
			CA_HDRPHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Office"),
			CA_HDRLOCATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Location"),
			CA_HDRPHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Mobile"),
			CA_HDRPHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Home"),
			CA_HDRPHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Secretary"),
			CA_HDREMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail 1"),
			CA_HDREMAILTOSMS = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail 2"),
			CA_SEARCHDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Search / Dial"),
			CA_MISSEDCALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming Missed Calls: "),
			CA_MESSAGEWAITING = LanguageController.LanguageControllerMain.GetInstance.GetText("Message Waiting"),
			CA_VOICEMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call VM"),
			CA_ACDREPORT = LanguageController.LanguageControllerMain.GetInstance.GetText("ACD Report"),
			CA_CALLVOICEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call Voice Mail"),
			CA_RECORDMYVMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("&Record my Voice Message"),
			CA_DISPLAYMSWLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("&Display Message Waiting List"),
			CA_CALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Call &Back"),
			CA_NOCONNECTION = LanguageController.LanguageControllerMain.GetInstance.GetText("No Connection"),
			CA_PBXDISCONNECT = LanguageController.LanguageControllerMain.GetInstance.GetText("PBX Connection Lost ..."),
			CA_CALLTAG = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call"),
			CA_SEARCHTAG = LanguageController.LanguageControllerMain.GetInstance.GetText("Search"),
			CA_DIALORANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial or Answer"),
			CA_DISCONNECT = LanguageController.LanguageControllerMain.GetInstance.GetText("Disconnect"),
			FS_INTERNALCALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("For internal calls : "),
			FS_EXTERNALCALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("For external calls : "),
			FS_FWDDND = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward / DND : "),
			FS_NOFWDDND = LanguageController.LanguageControllerMain.GetInstance.GetText("Not Assigned"),
			FS_FWDALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Fwd All "),
			FS_FWDBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Fwd Busy "),
			FS_FWDNOANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Fwd N/A "),
			FS_FWDBUSYNOANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Fwd Busy / N/A "),
			FS_DONOTDISTURB = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb"),
			FS_CLRFWDDND = LanguageController.LanguageControllerMain.GetInstance.GetText("Clear Forward / Do Not Disturb"),
			FS_FWDVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward VM : "),
			FS_FWDPHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward Phone (Home) : "),
			FS_FWDPHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward Phone (Mobile) : "),
			FS_FWDPHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward Phone (Secretary) : "),
			FS_DND = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb"),
			FS_ADVANCESETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Advanced setting"),
			FS_ERRFWDEXCEED = LanguageController.LanguageControllerMain.GetInstance.GetText("Fail to forward. Phone number is exceeded 32 digits"),
			FM_LBL_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone Number:"),
			FM_PHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone(Office) : "),
			FM_PHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone(Mobile) : "),
			FM_PHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone(Home) : "),
			FM_PHONECUSTOM = LanguageController.LanguageControllerMain.GetInstance.GetText("Custom Phone Number "),
			FM_DLG_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone  Number"),
			FM_GROUPBOXTEXT = LanguageController.LanguageControllerMain.GetInstance.GetText("Custom Phone Number"),
			MB_DIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Dial"),
			MB_SPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Speed Dial"),
			MB_COPYDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Copy && Call"),
			MB_CALLCLIPBOARD = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call from Clipboard"),
			MB_HISTORY = LanguageController.LanguageControllerMain.GetInstance.GetText("&History"),
			MB_ALLCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&All Calls"),
			MB_INCOMINGMISSEDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming &Missed Calls"),
			MB_INCOMINGRECEIVEDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming &Received Calls"),
			MB_OUTGOINGANSWEREDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Outgoing A&nswered Calls"),
			MB_OUTGOINGUNANSWEREDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Outgoing &Unanswered Calls"),
			MB_GOTO = LanguageController.LanguageControllerMain.GetInstance.GetText("&Go To"),
			MB_OPTION = LanguageController.LanguageControllerMain.GetInstance.GetText("&Option"),
			MB_FUNCTIONKEYS = LanguageController.LanguageControllerMain.GetInstance.GetText("&Function Key"),
			MB_ICDGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("&ICD Group"),
			MB_CONFERENCE = LanguageController.LanguageControllerMain.GetInstance.GetText("C&onference"),

			FL_OPTION = LanguageController.LanguageControllerMain.GetInstance.GetText("Option"),
			FL_MODIFY = LanguageController.LanguageControllerMain.GetInstance.GetText("Modify"),
			FL_NEWSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("New Setting"),
			FL_MESSAGELEFTBY = LanguageController.LanguageControllerMain.GetInstance.GetText("Message left by"),
			FL_CALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Call &Back"),
			AMO_AUTOIDLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Absent message is assigned automatically when PC is not used pre programmed time."),
			AMO_AUTOCLEAR = LanguageController.LanguageControllerMain.GetInstance.GetText("Function is executed automatically when CA is started."),
			AMO_AUTOASSIGN = LanguageController.LanguageControllerMain.GetInstance.GetText("Function is executed automatically when CA is closed."),
			AMO_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Absent Message Options"),
			AMO_MMSS = LanguageController.LanguageControllerMain.GetInstance.GetText("MM:SS:"),
			AMO_FUNCTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Function Name:"),

			AMO_BT_ADD_1 = LanguageController.LanguageControllerMain.GetInstance.GetText("&Add"),
			AMO_BT_ADD_2 = LanguageController.LanguageControllerMain.GetInstance.GetText("A&dd"),
			AMO_BT_DELETE_1 = LanguageController.LanguageControllerMain.GetInstance.GetText("De&lete"),
			AMO_BT_DELETE_2 = LanguageController.LanguageControllerMain.GetInstance.GetText("Dele&te"),
			AMO_ERR_PHONE_NOT_ENTER = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter phone number."),
			AMO_ERR_FUNCTION_NAME_NOT_ENTER = LanguageController.LanguageControllerMain.GetInstance.GetText("Function name cannot be empty."),
			AMO_ERR_ABSENT_MESSAGE_NOT_ENTER = LanguageController.LanguageControllerMain.GetInstance.GetText("Absent message cannot be empty."),
			AMO_ERR_FEATURE_NUM_NOT_ENTER = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter feature number."),
			AMO_ABSENTMSGICON_LIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Absent Message Icon List"),
			AMO_DNDICON = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb Icon"),
			AMO_NO = LanguageController.LanguageControllerMain.GetInstance.GetText("No."),
			OB_PHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Office)"),
			OB_PHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Mobile)"),
			OB_PHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Home)"),
			OB_VOICEMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Voice Message"),
			OB_EMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Send E-mail"),
			OB_SENDEMAILSMS = LanguageController.LanguageControllerMain.GetInstance.GetText("Send E-mail 1"),
			OB_MORE = LanguageController.LanguageControllerMain.GetInstance.GetText("More"),
			OB_SENDCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Send Chat"),
			OB_LEAVEVOICEMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Leave Voice Message"),
			OB_WEBACCESS = LanguageController.LanguageControllerMain.GetInstance.GetText("WEB Access"),
			RCM_CALLPHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Office): "),
			RCM_CALLPHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Mobile): "),
			RCM_CALLPHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Home): "),
			RCM_CALLPHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Secretary): "),
			RCM_TRANSFER_TO_PHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Office): "),
			RCM_TRANSFER_TO_PHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Mobile): "),
			RCM_TRANSFER_TO_PHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Home): "),
			RCM_TRANSFER_TO_SECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Secretary): "),
			RCM_PICKUPCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Pick up the incoming call"),
			RCM_ADDNEWCONATCT = LanguageController.LanguageControllerMain.GetInstance.GetText("&Add new contact"),
			RCM_DELETECONATCT = LanguageController.LanguageControllerMain.GetInstance.GetText("&Delete this contact"),
			RCM_DELETETHESECONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("Delete these contacts"),
			RCM_COPYFROMPBXEXTLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Add contact list from PB&X extension"),
			RCM_TRANSFERCONTACTFROMCSV = LanguageController.LanguageControllerMain.GetInstance.GetText("&Copy contact list from"),
			RCM_SAVECONTACTTOCSV = LanguageController.LanguageControllerMain.GetInstance.GetText("&Save contact list to"),
			RCM_CSVFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("CSV file"),
			RCM_XMLFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("XML file"),
			RCM_LEAVEVOICEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Leave voice message"),
			RCM_SENDEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Send E-mail 1: "),
			RCM_SENDSMS = LanguageController.LanguageControllerMain.GetInstance.GetText("Se&nd E-mail 2: "),
			RCM_ACCESSWEB = LanguageController.LanguageControllerMain.GetInstance.GetText("Access Web"),
			RCM_STARTCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Start Chat"),
			RCM_HDRPHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("&Office"),
			RCM_HDRLOCATION = LanguageController.LanguageControllerMain.GetInstance.GetText("&Location"),
			RCM_HDRPHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Mo&bile"),
			RCM_HDRPHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("&Home"),
			RCM_HDRPHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("&Secretary"),
			RCM_HDREMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("&E-mail 1"),
			RCM_HDREMAILTOSMS = LanguageController.LanguageControllerMain.GetInstance.GetText("E-&mail 2"),
			LEAVEVOICEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Leave vo&ice message"),
			SENDEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Send &E-mail 1: "),
			ACCESSWEB = LanguageController.LanguageControllerMain.GetInstance.GetText("Access &Web"),
			STARTCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Start C&hat"),
			CHATCALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Chat call &back"),
			CALLPHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (&Office): "),
			CALLPHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (&Mobile): "),
			CALLPHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Hom&e): "),
			CALLPHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Call phone (Secretar&y): "),
			TRANSFER_TO_PHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (&Office): "),
			TRANSFER_TO_PHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (&Mobile): "),
			TRANSFER_TO_PHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Hom&e): "),
			TRANSFER_TO_SECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to phone (Secretar&y): "),
			RCM_VIEWANDMODIFY = LanguageController.LanguageControllerMain.GetInstance.GetText("&View and modify this contact"),
			RCM_OPENDOOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Open Doo&r"),
			RCM_CALLDOORPHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call D&oorphone"),
			RCM_ADDTOMYLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Add to My List"),
			LBL_DURATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Duration :"),
			FLD_ABSENTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Absent Message"),
			FLD_MODIFY = LanguageController.LanguageControllerMain.GetInstance.GetText("Modify"),
			FLD_FUNCTIONLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Function List"),
			FLD_MOVEUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Move &Up"),
			FLD_MOVEDOWN = LanguageController.LanguageControllerMain.GetInstance.GetText("Move D&own"),
			FLD_EDIT = LanguageController.LanguageControllerMain.GetInstance.GetText("&Edit"),
			FLD_EDITTITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Edit"),
			FLD_SAVETOFUNCTIONLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Save to Function List"),
			FLD_FUNCTIONLISTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Function List Name (Max. 16 characters):"),
			FLD_SAMEASFUNCLISTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Same as function list name."),
			FLD_SETABSENTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Set absent message (Max. 16 characters):"),
			FLD_DONOTCHANGEABSENTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Do not change absent message."),
			FLD_CLEARABSENTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Clear absent message."),
			FLD_ENABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable"),
			FLD_FEATURENUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Feature Number"),
			FLD_CHANGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Change"),
			FLD_FORBOTHEXTANDINT = LanguageController.LanguageControllerMain.GetInstance.GetText("For both external calls and internal calls"),
			FLD_FOREXTCALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("For external calls"),
			FLD_FORINTCALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("For internal calls"),
			FLD_ALWAYSALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Always (All)"),
			FLD_BUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Busy"),
			FLD_NOANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("No Answer"),
			FLD_BUSYNOANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Busy / No Answer"),
			FLD_DONOTDISTURB = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb"),
			FLD_OFF = LanguageController.LanguageControllerMain.GetInstance.GetText("Off"),
			FLD_ERR_FUNCTIONLISTFULL = LanguageController.LanguageControllerMain.GetInstance.GetText("The maximum 20 function lists have already been assigned. This new setting cannot be saved."),
			FLD_ERR_FUNCTIONLISTDELETE = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to delete this function list?"),
			FLD_AVAILCONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("Available Contact"),
			FLD_AVAILCONTACTPBX = LanguageController.LanguageControllerMain.GetInstance.GetText("Available Contact (External Server Mode Only)"),
			FLD_PHONEOFFICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Office)"),
			FLD_PHONEMOBILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Mobile)"),
			FLD_PHONEHOME = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Home)"),
			FLD_SECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Secretary"),
			FLD_CHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Chat"),
			FLD_UM_NUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("UM Personal Greeting Number"),
			FLD_UM_NONE = LanguageController.LanguageControllerMain.GetInstance.GetText("None"),
			SD_CALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call"),
			SD_MODIFY = LanguageController.LanguageControllerMain.GetInstance.GetText("&Modify"),
			SD_ADDNEW = LanguageController.LanguageControllerMain.GetInstance.GetText("&Add New"),
			SD_MODIFYSPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Modify Speed Dial"),
			SD_SPEEDDIALNUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Speed dial no."),
			SD_NAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Name"),
			SD_PHONENUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone Number"),
			SD_ADDSPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Add Speed Dial"),
			CL_ONTHEPHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("On the phone"),
			CL_RINGING = LanguageController.LanguageControllerMain.GetInstance.GetText("Ringing"),
			CL_FORWARD = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward"),
			CL_DND = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb"),
			ST_EXIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Exit"),
			ST_SHOW = LanguageController.LanguageControllerMain.GetInstance.GetText("Show"),
			PP_LOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-in"),
			PP_LOGOUT = LanguageController.LanguageControllerMain.GetInstance.GetText("Log-out"),
			PP_IDLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Idle"),
			DDD_MON = LanguageController.LanguageControllerMain.GetInstance.GetText("Mon"),
			DDD_TUE = LanguageController.LanguageControllerMain.GetInstance.GetText("Tue"),
			DDD_WED = LanguageController.LanguageControllerMain.GetInstance.GetText("Wed"),
			DDD_THU = LanguageController.LanguageControllerMain.GetInstance.GetText("Thu"),
			DDD_FRI = LanguageController.LanguageControllerMain.GetInstance.GetText("Fri"),
			DDD_SAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Sat"),
			DDD_SUN = LanguageController.LanguageControllerMain.GetInstance.GetText("Sun"),
			DDD_AM = LanguageController.LanguageControllerMain.GetInstance.GetText("AM"),
			DDD_PM = LanguageController.LanguageControllerMain.GetInstance.GetText("PM"),
			VM_EnterPassword = LanguageController.LanguageControllerMain.GetInstance.GetText("Enter password of your mailbox:"),
			VM_VoiceMail = LanguageController.LanguageControllerMain.GetInstance.GetText("Voice Mail"),
			SL_FUNCTIONAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Function Name"),
			SL_STARTDATETIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Start date and time"),
			SL_ENDDATETIME = LanguageController.LanguageControllerMain.GetInstance.GetText("End date and time"),
			SL_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Function List - Schedule"),
			SL_FUNCTIONAMEFOREND = LanguageController.LanguageControllerMain.GetInstance.GetText("Function name for End :"),
			FRM_CALLCONTROL = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Control"),
			FRM_INCOMINGCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming Call"),
			FRM_RECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Recall"),
			FRM_TEXTMEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("Text Memo"),
			FRM_TEXTMEMOREMINDER = LanguageController.LanguageControllerMain.GetInstance.GetText("Text Memo Reminder"),
			FRM_DTMFTONE = LanguageController.LanguageControllerMain.GetInstance.GetText("DTMF Tone"),
			FRM_BROADCAST = LanguageController.LanguageControllerMain.GetInstance.GetText("Broadcasting Group:"),
			FRM_MANUALPARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Manual Park"),
			FRM_CALLPARKED = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Parked"),
			FRM_VMTRANSFER = LanguageController.LanguageControllerMain.GetInstance.GetText("VM Transfer"),
			GB_CALLERINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("Caller Information"),
			GB_REDIRECTTO = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect to"),
			LB_NUMOFACTIVECALLS = LanguageController.LanguageControllerMain.GetInstance.GetText("Active Calls"),
			LB_DIRECTIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Direct In:"),
			LB_OUTSIDELINE = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside Line:"),
			LB_CALLFOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Call For:"),
			LB_DURATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Duration:"),
			LB_ONTHEPHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Connected"),
			LB_RINGING = LanguageController.LanguageControllerMain.GetInstance.GetText("Ringing"),
			LB_DONOTDISTURB = LanguageController.LanguageControllerMain.GetInstance.GetText("Do Not Disturb"),
			LB_ONHOLD = LanguageController.LanguageControllerMain.GetInstance.GetText("On Hold"),
			LB_NOTVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("Not Valid"),
			LB_DIALINCORRECT = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial is incorrect."),
			LB_PAGINGINPROGRESS = LanguageController.LanguageControllerMain.GetInstance.GetText("Paging in progress"),
			LB_PAGINGBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Paging busy"),
			LB_ENTERPARKAREA = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter specific park area"),
			LB_PARKEDNUM = LanguageController.LanguageControllerMain.GetInstance.GetText("Parked number"),
			LB_EXTENSIONNUM = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension  number"),
			LB_PAGINGGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Paging Group"),
			LB_TRANSFERCONFINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("Please make a call with the main window."),
			LB_DOORPHONEBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("On the phone"),
			TS_SETCALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Set call back"),
			TS_WAITSENDCALLWAITINGTONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call waiting tone"),
			TS_LEAVEMESSAGEWAITING = LanguageController.LanguageControllerMain.GetInstance.GetText("Leave message waiting"),
			TS_LISTENIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Listen in"),
			TS_OVERRIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Override (Conference)"),
			TS_TAKEOVER = LanguageController.LanguageControllerMain.GetInstance.GetText("Take over"),
			TS_STARTCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Start Chat"),
			TS_CALLBYOVERRIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call by override"),
			TS_SENDEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Send e-mail"),
			TS_TRANSFERCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer the call"),
			TS_HOLDCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Put the call on hold"),
			TS_MAKECONFERENCE = LanguageController.LanguageControllerMain.GetInstance.GetText("Make a conference"),
			TS_AUTOPARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Park the call (Automatic)"),
			TS_MANUALPARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Park the call (Manual)"),
			TS_TRANSFERVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to VM"),
			TS_RECORDVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Record to VM"),
			TS_STOPRECORDVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Stop recording"),
			TS_SENDDTMF = LanguageController.LanguageControllerMain.GetInstance.GetText("Send DTMF"),
			TS_SENDFLASH = LanguageController.LanguageControllerMain.GetInstance.GetText("Send Flash (EFA)"),
			TS_WRITEMEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("Write memo"),
			TS_SPLITCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Split the call"),
			TS_RETRIEVECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Retrieve the call"),
			TS_HANGUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Hang up"),
			TS_ANSWERCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Answer the call"),
			TS_REDIRECTCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect the call"),
			TS_BCASTRELEASE = LanguageController.LanguageControllerMain.GetInstance.GetText("Release"),
			TS_OPENDOOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Open Door"),
			RD_REDIRECTVM = LanguageController.LanguageControllerMain.GetInstance.GetText("VM:"),
			CHK_NOTSHOWAGAIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Do not show this again."),
			BT_MEMOEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail"),
			BT_MEMOMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Message"),
			BT_MEMOSAVE = LanguageController.LanguageControllerMain.GetInstance.GetText("Save"),
			BT_MEMOCLOSE = LanguageController.LanguageControllerMain.GetInstance.GetText("Close"),
			BT_CANCEL = LanguageController.LanguageControllerMain.GetInstance.GetText("Cancel"),
			BT_OK = LanguageController.LanguageControllerMain.GetInstance.GetText("OK"),
			BT_ADD = LanguageController.LanguageControllerMain.GetInstance.GetText("Add"),
			DG_BCASTMEMBERNUM = LanguageController.LanguageControllerMain.GetInstance.GetText("Members (Dial Number)"),
			DG_BCASTMEMBERNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Member Name"),
			DG_BCASTCALLSTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Status"),
			DG_CALLTRUNKEXT = LanguageController.LanguageControllerMain.GetInstance.GetText("External"),
			DG_CALLTRUNKINT = LanguageController.LanguageControllerMain.GetInstance.GetText("Internal"),
			DG_CALLDIRECTIONIN = LanguageController.LanguageControllerMain.GetInstance.GetText("IN"),
			DG_CALLDIRECTIONOUT = LanguageController.LanguageControllerMain.GetInstance.GetText("OUT"),
			DG_CALLTOTALTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Total Time:"),
			DG_RINGINGTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Ringing Time:"),
			DG_CONNECTINGTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Connecting Time:"),
			DG_HOLDINGTIME = LanguageController.LanguageControllerMain.GetInstance.GetText("Holding Time:"),
			MBX_FAILSETCALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to set call back."),
			MBX_FAILSENDCALLWAITING = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to send call waiting."),
			MBX_FAILCALLBYOVERRIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to override the selected ongoing call."),
			MBX_FAILMAKECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to make this call."),
			MBX_FAILANSWERCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to answer the call."),
			MBX_FAILHANGUPCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to hang up the call."),
			MBX_INVALIDPHONENUM = LanguageController.LanguageControllerMain.GetInstance.GetText("The phone number you entered is not valid."),
			MBX_FEATURENOTAVAILABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Feature is not available."),
			CBK_TIMEOUTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Callback message was cancelled for the timeout."),
			CBK_OUTSIDELINE = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside Line : "),
			CBK_CALLBACKTITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Back"),
			FRM_OPTIONS = LanguageController.LanguageControllerMain.GetInstance.GetText("Options"),
			FRM_KEYASSIGN = LanguageController.LanguageControllerMain.GetInstance.GetText("Key Assign"),
			OP_DISPLAY = LanguageController.LanguageControllerMain.GetInstance.GetText("Display"),
			OP_PREFERENCES = LanguageController.LanguageControllerMain.GetInstance.GetText("Preferences"),
			OP_KEYMAPPINGS = LanguageController.LanguageControllerMain.GetInstance.GetText("Key Mappings"),
			OP_SOUNDS = LanguageController.LanguageControllerMain.GetInstance.GetText("Sounds"),
			OP_VOICEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Voice Mail"),
			OP_DIALMODIFICATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial Modification"),
			OP_PBXSYSTEMALARM = LanguageController.LanguageControllerMain.GetInstance.GetText("PBX System Alarm"),
			OP_LOGONSECURITY = LanguageController.LanguageControllerMain.GetInstance.GetText("Logon and Security"),
			OP_ABOUT = LanguageController.LanguageControllerMain.GetInstance.GetText("About"),
			OP_ENABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable"),
			OP_DISABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Disable"),
			OP_BROWSE = LanguageController.LanguageControllerMain.GetInstance.GetText("Browse"),
			OP_MYCONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("My Contact"),
			OP_EXTENSIONSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension Setting"),
			OP_MACRO = LanguageController.LanguageControllerMain.GetInstance.GetText("CRM Integration"),
			OP_NETWORKSERVER = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Server"),
			OP_DISCONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Disconnected"),
			OP_CONNECTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Connected"),
			OP_NOTE = LanguageController.LanguageControllerMain.GetInstance.GetText("Note"),
			OP_NETWORKNOTE = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Note"),
			OP_MSEXCHANGE = LanguageController.LanguageControllerMain.GetInstance.GetText("MS Exchange Integration"),
			OP_SCHEDULEKEYWORD = LanguageController.LanguageControllerMain.GetInstance.GetText("Schedule Keyword"),
			OP_MSEXCHANGEACCOUNT = LanguageController.LanguageControllerMain.GetInstance.GetText("Exchange User Account"),
			OP_MSEXCHANGECHECKBOX = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable Exchange Schedule Integration"),
			OP_FUNCTIONLISTNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Function List Name"),
			OP_KEYWORDMAPSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Keyword Mapping Setting"),
			OP_OUTLOOKINTEGRATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Outlook Integration"),
			LB_PRESENCEWIDTH = LanguageController.LanguageControllerMain.GetInstance.GetText("Presence Tile Width"),
			GB_LANGUAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Language"),
			GB_MINAPPTO = LanguageController.LanguageControllerMain.GetInstance.GetText("Minimise application to"),
			GB_CALLCTRLPOPUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Control Window pop-up for CA"),
			GB_CALLPOPUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming call pop-up for CA"),
			GB_OUTLOOKPOPUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Incoming call pop-up for Microsoft Outlook"),
			GB_NOTICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Notice"),
			GB_SOFTWAREVERSION = LanguageController.LanguageControllerMain.GetInstance.GetText("Software version"),
			GB_ICONFORMAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact List Display Format"),
			GB_SEARCHFORMAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Combine Search and Dial"),
			GB_CALLCONTROLFORMAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Control Display Mode"),
			GB_NETWORKSERVERINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Server Information"),
			GB_ILINK = LanguageController.LanguageControllerMain.GetInstance.GetText("Third Party CRM Integration"),
			RD_PRELANGUAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Pre-installed language"),
			RD_ADDLANGUAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Additional language"),
			RD_MINTASKBAR = LanguageController.LanguageControllerMain.GetInstance.GetText("Taskbar"),
			RD_MINSYSTRAY = LanguageController.LanguageControllerMain.GetInstance.GetText("System tray"),
			RD_ICONVIEW = LanguageController.LanguageControllerMain.GetInstance.GetText("Icon"),
			RD_LISTVIEW = LanguageController.LanguageControllerMain.GetInstance.GetText("List"),
			CH_AUTOTRANSFER = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer automatically when new call is made during talking"),
			CH_SAVEICDHISTORY = LanguageController.LanguageControllerMain.GetInstance.GetText("Save ICD group incoming call to history"),
			CH_AUTORECORDVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Record to VM automatically"),
			CH_USEVMA = LanguageController.LanguageControllerMain.GetInstance.GetText("Use Voice Mail Assistant"),
			CH_REMOVEZERO = LanguageController.LanguageControllerMain.GetInstance.GetText("Remove \"(0)\""),
			CH_PBXSYSALARM = LanguageController.LanguageControllerMain.GetInstance.GetText("Inform PBX system alarm using e-mail"),
			CH_AUTOLOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatically login"),
			CH_AUTOMINAFTERLOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatic minimise after automatically login"),
			CH_CONTACTNAMEAUTOUPDATE = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatic contact name update for Hotel"),
			LB_KEY = LanguageController.LanguageControllerMain.GetInstance.GetText("Key:"),
			LB_KEYNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Key Name:"),
			LB_OUTSIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside"),
			LB_INTERCOM = LanguageController.LanguageControllerMain.GetInstance.GetText("Intercom"),
			LB_DOORPHONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Doorphone"),
			LB_CALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Back"),
			LB_VOICEMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Voice Mail:"),
			LB_MINEXTDIGIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Minimum digits for public telephone number:"),
			LB_PHONENUMMODIFICATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Telephone Number Modification"),
			LB_DMNO = LanguageController.LanguageControllerMain.GetInstance.GetText("No."),
			LB_LEADDIALSTOREMOVE = LanguageController.LanguageControllerMain.GetInstance.GetText("Leading Digits to Remove\n(Max. 16 digits)"),
			LB_ADDEDNUM = LanguageController.LanguageControllerMain.GetInstance.GetText("Added Number\n(Max. 8 digits)"),
			LB_OTHER = LanguageController.LanguageControllerMain.GetInstance.GetText("Other:"),
			LB_EMAILADDRESS = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail address"),
			LB_EMAILTITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail title"),
			LB_CURRENTPWD = LanguageController.LanguageControllerMain.GetInstance.GetText("Current Password"),
			LB_NEWPWD = LanguageController.LanguageControllerMain.GetInstance.GetText("New Password"),
			LB_VERIFYPWD = LanguageController.LanguageControllerMain.GetInstance.GetText("Verify Password"),
			LB_NOTICE = LanguageController.LanguageControllerMain.GetInstance.GetText("When voice volume is not enough, adjustment of microphone and speaker of the PC is required using Control Panel.\nAdjustment for microphone using \"Options\" is also available.\nAdjustment for speaker using \"Navigation Key\" during talking is also available.\nPage key is available when IP softphone is connected with MPR card of KX-TDE PBX, VM-Menu on LCD is not supported. It is required to disable VM-Menu feature using COS programming of VM."),
			LB_LANGFILES = LanguageController.LanguageControllerMain.GetInstance.GetText("Lang files"),
			LB_NETWORKPBXNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("PBX Name"),
			LB_CURRENTSTATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Current Status"),
			LB_ABNOTICE = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect feature for incoming call does not work for ICD group call."),
			LB_DMNOTES = LanguageController.LanguageControllerMain.GetInstance.GetText("Public telephone number is modified automatically, when dial is copied from other application or call is made using contact list or history."),
			GB_NOTESTITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("<Explanation>"),
			LB_SYSTEMALARMNOTES = LanguageController.LanguageControllerMain.GetInstance.GetText("PBX system alarm can be sent to programmed e-mail address. Local alarm feature should be enabled for your extension by PBX Unified Maintenance Console."),
			LB_LOCALALARMMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Local Alarm Message:"),
			BT_DELETE = LanguageController.LanguageControllerMain.GetInstance.GetText("Delete"),
			BT_CHANGEPWD = LanguageController.LanguageControllerMain.GetInstance.GetText("Change &Password"),
			DG_KEYNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Key Name"),
			DG_ASSIGNKEY = LanguageController.LanguageControllerMain.GetInstance.GetText("Assign Key"),
			DG_KEYDIALANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial/Answer"),
			DG_KEYRELEASE = LanguageController.LanguageControllerMain.GetInstance.GetText("Release"),
			DG_KEYTRANSFER = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer"),
			DG_KEYUNSCREENED = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatic unscreened transfer"),
			DG_KEYHOLD = LanguageController.LanguageControllerMain.GetInstance.GetText("Hold"),
			DG_KEYCONFERENCE = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference"),
			DG_KEYAUTOPARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Auto Park"),
			DG_KEYMANUALPARK = LanguageController.LanguageControllerMain.GetInstance.GetText("Manual Park"),
			DG_KEYPARKRETRIEVE = LanguageController.LanguageControllerMain.GetInstance.GetText("Park Retrieve"),
			DG_KEYMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Message"),
			DG_KEYGROUPPAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Page"),
			DG_KEYREDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Redial"),
			DG_KEYPICKUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Pick Up"),
			DG_KEYSPEED = LanguageController.LanguageControllerMain.GetInstance.GetText("Speed Dial"),
			DG_KEYVMTRANS = LanguageController.LanguageControllerMain.GetInstance.GetText("Transfer to Voice Mail"),
			DG_KEYSPLIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Split"),
			DG_KEYFWDDND = LanguageController.LanguageControllerMain.GetInstance.GetText("Forward/Do Not Disturb"),
			DG_KEY2WAYREC = LanguageController.LanguageControllerMain.GetInstance.GetText("Record to Voice Mail"),
			DG_KEYEFA = LanguageController.LanguageControllerMain.GetInstance.GetText("Send Flash (EFA)"),
			DG_KEYACCOUNT = LanguageController.LanguageControllerMain.GetInstance.GetText("Account"),
			DG_KEYDTMFTONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Send Tone (DTMF)"),
			DG_KEYDOOR = LanguageController.LanguageControllerMain.GetInstance.GetText("Door"),
			DG_KEYCOPYCALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Copy & Call <Global Key>"),
			MBX_FAILASSIGNKEY = LanguageController.LanguageControllerMain.GetInstance.GetText("The function key (F1-F10) cannot be assigned."),
			MBX_FAILASSIGNCHAR = LanguageController.LanguageControllerMain.GetInstance.GetText("This character cannot be assigned."),
			MBX_SAVESETTINGS = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to save your settings?"),
			MBX_ENTERASETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter a setting."),
			MBX_VALIDATIONERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Validation error"),
			MBX_INVALIDFILEPATH = LanguageController.LanguageControllerMain.GetInstance.GetText("The specified path does not exist."),
			MBX_PASSWORDMISMATCH = LanguageController.LanguageControllerMain.GetInstance.GetText("Password mismatch. Please enter your new password again."),
			MBX_PASSWORDCHANGED =  LanguageController.LanguageControllerMain.GetInstance.GetText("Password changed successfully."),
			MBX_PASSWORDFAILED = LanguageController.LanguageControllerMain.GetInstance.GetText("Password change failed!"),
			MBX_FAILASSIGNCHARFORCONSOLEONLY = LanguageController.LanguageControllerMain.GetInstance.GetText("This character cannot be assigned. (For Operator Console only)"),
			MBX_INVALIDBYTE = LanguageController.LanguageControllerMain.GetInstance.GetText("The exchange user account has exceeded the maximum byte length."),
			MBX_ILINKCONNFAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to connect to iLink middleware. \nPlease check the iLink middleware and CRM connection. \nRelogin CA to connect to iLink middleware."),
			MBX_ILINKCONNLOST = LanguageController.LanguageControllerMain.GetInstance.GetText("Connection to iLink middleware is lost. \nThird Party CRM Integration will no longer work."),
			MBX_INVALIDWIDTH = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter valid presence tile width value from 150 to 1500."),
			CServerNameList_ServerNameList = LanguageController.LanguageControllerMain.GetInstance.GetText("LDAP Location List"),
			CServerNameList_New = LanguageController.LanguageControllerMain.GetInstance.GetText("&New..."),
			CServerNameList_Edit = LanguageController.LanguageControllerMain.GetInstance.GetText("&Edit..."),
			CServerNameList_Delete = LanguageController.LanguageControllerMain.GetInstance.GetText("&Delete"),
			CServerNameList_MoveUp = LanguageController.LanguageControllerMain.GetInstance.GetText("Move &Up"),
			CServerNameList_MoveDown = LanguageController.LanguageControllerMain.GetInstance.GetText("Move D&own"),
			CServerNameList_Close = LanguageController.LanguageControllerMain.GetInstance.GetText("&Close"),
			CServerNameList_CannotAddToList = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot add more than 10 servers to list."),
			CServerNameList_DeleteServerQuestion = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to delete this location?"),
			CServerNameList_AddExistingServerQuestion = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot add new location. Location already exists. Do you want to edit existing location instead?"),
			CLdapServerSettings_ServerSettings = LanguageController.LanguageControllerMain.GetInstance.GetText("LDAP Server settings"),
			CLdapServerSettings_ServerName = LanguageController.LanguageControllerMain.GetInstance.GetText("&Location:"),
			CLdapServerSettings_ServerAddress = LanguageController.LanguageControllerMain.GetInstance.GetText("&Server Address:"),
			CLdapServerSettings_PortNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("Port &Number:"),
			CLdapServerSettings_AccountName = LanguageController.LanguageControllerMain.GetInstance.GetText("&Account Name:"),
			CLdapServerSettings_Password = LanguageController.LanguageControllerMain.GetInstance.GetText("&Password:"),
			CLdapServerSettings_UseSSL = LanguageController.LanguageControllerMain.GetInstance.GetText("Use SSL"),
			CLdapServerSettings_Ok = LanguageController.LanguageControllerMain.GetInstance.GetText("&OK"),
			CLdapServerSettings_Cancel = LanguageController.LanguageControllerMain.GetInstance.GetText("&Cancel"),
			CLdapServerSettings_ServerNameEmpty = LanguageController.LanguageControllerMain.GetInstance.GetText("Location cannot be empty."),
			CLdapServerSettings_ServerNameSameAsServerAddress = LanguageController.LanguageControllerMain.GetInstance.GetText("Location cannot be the same as server address."),
			CLdapServerSettings_ServerAddressEmpty = LanguageController.LanguageControllerMain.GetInstance.GetText("Server address cannot be empty."),
			CLdapServerSettings_BadPortNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid port number."),
			CLdapServerSettings_AccountNamePasswordEmpty = LanguageController.LanguageControllerMain.GetInstance.GetText("Account name / password cannot be empty."),
			OUTLOOKPOPUP_ENABLE_NEW = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable (with new contact window popup)"),
			OUTLOOKPOPUP_ENABLE_WITHOUT_NEW = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable (without new contact window popup)"),
			CH_REMOVE_FIRST = LanguageController.LanguageControllerMain.GetInstance.GetText("Remove the first \"1\" when caller ID is 11 digits"),
			TVATVM = LanguageController.LanguageControllerMain.GetInstance.GetText("TVA/TVM"),
			UM = LanguageController.LanguageControllerMain.GetInstance.GetText("UM"),
			UM_IPADD = LanguageController.LanguageControllerMain.GetInstance.GetText("IP Address"),
			UM_MAILBOX = LanguageController.LanguageControllerMain.GetInstance.GetText("Mailbox"),
			UM_NOTE = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatically close playback window by Timer"),
			UM_WEBMCURL = LanguageController.LanguageControllerMain.GetInstance.GetText("WebMC URL"),
			SECONDS = LanguageController.LanguageControllerMain.GetInstance.GetText("seconds"),
			UM_LIMITLESS = LanguageController.LanguageControllerMain.GetInstance.GetText("Limitless"),
			UM_WEBMCURL_INVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("Please insert valid WebMC URL Format."),
			CHAT_BTN_SEND = LanguageController.LanguageControllerMain.GetInstance.GetText("&Send"),
			CHAT_BTN_CLEAR = LanguageController.LanguageControllerMain.GetInstance.GetText("&Clear"),
			CHAT_LBL_CHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Chat"),
			CHAT_LBL_NOLASTMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("No Last Message..."),
			CHAT_LBL_LASTMESSAGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Last Message: "),
			CHAT_CHB_SAVETOEMAILSOFTWARE = LanguageController.LanguageControllerMain.GetInstance.GetText("Save to email software."),
			MBX_CLOSECHATCONFIRMATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to close chat?"),
			MBX_CHATWILLCLOSE = LanguageController.LanguageControllerMain.GetInstance.GetText("Chat will close"),
			MBX_CHAT_OWNREACH4CHATSESSION = LanguageController.LanguageControllerMain.GetInstance.GetText("You have reached 4 chat sessions.\nChat is not available."),
			MBX_CHAT_PARTYREACH4CHATSESSION = LanguageController.LanguageControllerMain.GetInstance.GetText("The other party has reached the maximum of 4 chat sessions.\nChat is not available."),
			MBX_CHAT_PARTYLOGOFF = LanguageController.LanguageControllerMain.GetInstance.GetText("The other party has logged off."),
			MBX_CHAT_FAILESTABLISHCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to establish chat with the other party."),
			MBX_CHAT_PARTYNOTLOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("The other party is not logged in."),
			MBX_CHAT_UNKNOWERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Unknown Error"),
			MBX_CHAT_UNABLEESTABLISHCHATWITHOWN = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to establish chat with own extension number."),
			CHAT_LBL_ISTYPING = LanguageController.LanguageControllerMain.GetInstance.GetText("is typing a message"),
			CHAT_LBL_CHATCALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Chat call back"),
			CHAT_MBX_LOGINNOW = LanguageController.LanguageControllerMain.GetInstance.GetText("login now"),
			CHAT_MBX_CHATDISABLECBCANCEL = LanguageController.LanguageControllerMain.GetInstance.GetText("chat is disabled. Callback is cancelled."),
			MBX_FAILTOLAUNCHVMA = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to launch VMA application."),
			CRM_Dial = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial"),
			CRM_Answer = LanguageController.LanguageControllerMain.GetInstance.GetText("Answer"),
			CRM_Drop = LanguageController.LanguageControllerMain.GetInstance.GetText("Drop"),
			CRM_DialNumber = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial Number"),
			CRM_Assistant = LanguageController.LanguageControllerMain.GetInstance.GetText("Assistant"),
			CRM_Business = LanguageController.LanguageControllerMain.GetInstance.GetText("Business"),
			CRM_Business2 = LanguageController.LanguageControllerMain.GetInstance.GetText("Business 2"),
			CRM_Callback = LanguageController.LanguageControllerMain.GetInstance.GetText("Callback"),
			CRM_Car = LanguageController.LanguageControllerMain.GetInstance.GetText("Car"),
			CRM_CompanyMain = LanguageController.LanguageControllerMain.GetInstance.GetText("Company (Main)"),
			CRM_Home = LanguageController.LanguageControllerMain.GetInstance.GetText("Home"),
			CRM_Home2 = LanguageController.LanguageControllerMain.GetInstance.GetText("Home 2"),
			CRM_ISDN = LanguageController.LanguageControllerMain.GetInstance.GetText("ISDN"),
			CRM_Mobile = LanguageController.LanguageControllerMain.GetInstance.GetText("Mobile"),
			CRM_Other = LanguageController.LanguageControllerMain.GetInstance.GetText("Other"),
			CRM_Primary = LanguageController.LanguageControllerMain.GetInstance.GetText("Primary"),		
			CRM_RetrievingContactData = LanguageController.LanguageControllerMain.GetInstance.GetText("Retrieving contact data."),
			CRM_ContactDataLimitReached = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact data limit reached."),
			CRM_FunctionList = LanguageController.LanguageControllerMain.GetInstance.GetText("Function list"),
			ES_ERROR_MSG	= LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid extension setting"),
			ES_COS_ERROR_MSG= LanguageController.LanguageControllerMain.GetInstance.GetText("\"Extension Setting\" menu is not available temporarily because PBX information is not retrieved.\nPlease ask your PBX administrator."),
			
			TLSTRIP_ES_EXTENSIONSETTING	= LanguageController.LanguageControllerMain.GetInstance.GetText("&Extension Setting"),
			ES_EXTENSIONSETTING	= LanguageController.LanguageControllerMain.GetInstance.GetText("Extension Setting"),
			ES_EXTENSION = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension"),
			ES_EXTENSION_PIN_CLEAR = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension PIN Clear"),
			ES_WAKE_UP_CALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Wake Up Call"),
			ES_EXTENSION_LOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension &Lock"),
			ES_EXTENSION_UNLOCK	= LanguageController.LanguageControllerMain.GetInstance.GetText("Extension &Unlock"),
			ES_EXTENSION_LOCKUNLOCK	= LanguageController.LanguageControllerMain.GetInstance.GetText("&Extension Lock/Unlock"),
			ES_RCM_FWDDND=LanguageController.LanguageControllerMain.GetInstance.GetText("&FWD/DND"),
			ES_RCM_EXTENSION_PIN_CLEAR = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension &Pin Clear"),
			ES_RCM_WAKE_UP = LanguageController.LanguageControllerMain.GetInstance.GetText("&Wake Up"),
			ES_RCM_ABSENTMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("&Absent Message"),

			ES_RCM_EXTENSION = LanguageController.LanguageControllerMain.GetInstance.GetText("&Extension"),
			ES_RCM_LOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("&Lock"),
			ES_RCM_UNLOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("&Unlock"),
			ES_BTN_WAKE_UP_CALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Wake Up Call"),
			ES_BTN_EXT_PIN_CLEAR = LanguageController.LanguageControllerMain.GetInstance.GetText("Ext &Pin Clear"),
			ES_EXTENSIONSETTING_CLEARPIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Clearing Extension PIN OK?"),
			ES_WAKE_UP_CALL_SETTING	= LanguageController.LanguageControllerMain.GetInstance.GetText("Wake Up Call Setting"),
			ES_HOUR	= LanguageController.LanguageControllerMain.GetInstance.GetText("h"),
			ES_MINUTE = LanguageController.LanguageControllerMain.GetInstance.GetText("min"),
			ES_DAILY_SETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Daily Setting"),
			ES_DAILY = LanguageController.LanguageControllerMain.GetInstance.GetText("Daily"),
			ES_ONCE = LanguageController.LanguageControllerMain.GetInstance.GetText("Once"),
			ES_NUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Number"),
			ES_FWDDND_INTERNAL = LanguageController.LanguageControllerMain.GetInstance.GetText("FWD/DND (Internal)"),
			ES_FWDDND_EXTERNAL = LanguageController.LanguageControllerMain.GetInstance.GetText("FWD/DND (External)"),
			ES_DISPLAY_LOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("Display Lock"),
			ES_DIAL_LOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial Lock"),
			ES_WAKE_UP = LanguageController.LanguageControllerMain.GetInstance.GetText("Wake Up"),
			OLG_OUTSIDELINEGROUPONMENUSTRIP = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside &Line Group"),
			OLG_OUTSIDELINEGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside Line Group"),
			OLG_NUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Outside Line Number"),
			OLG_STATUS = LanguageController.LanguageControllerMain.GetInstance.GetText("Status"),
			OLG_NOT_USE = LanguageController.LanguageControllerMain.GetInstance.GetText("OUS"),
			ES_LOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("Lock"),
			ES_On = LanguageController.LanguageControllerMain.GetInstance.GetText("On"),
			MB_LDAPLINK = LanguageController.LanguageControllerMain.GetInstance.GetText("S&earch All"),
			MBX_MISSING_UNREGISTERED_CLIENT = LanguageController.LanguageControllerMain.GetInstance.GetText("Missing or unregistered client."),
			MBX_BAD_COMMUNICATIONS_BLOCK = LanguageController.LanguageControllerMain.GetInstance.GetText("Bad parameter block."),
			MBX_FAILED_TO_OPEN_EMAIL_SOFTWARE = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to open email software."),
			CB_DEFAULTLDAPSRV = LanguageController.LanguageControllerMain.GetInstance.GetText("DEFAULT LDAP SRV"),
			MB_CALDAPACQUIRINGINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("Acquiring Ldap info from server."),
			MBX_CALDAPFAILACQUISITION = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to get Ldap info from Server."),
			FILE_CONFIGINI = "config.ini",
			FILE_LOGPATH = "\\Log",
			FILE_VMACLIENTINI = "VMClient.ini";
			
		/// <summary>
		/// Ten descriptions in order. Index 0 is the literal "English" and index 1 is
		/// ENGLISH_UK_DESC, which is also "English", so the first two entries are equal and
		/// Array.IndexOf for "English" returns 0. The US, Dutch, Polish, Croation, Hungarian and
		/// Czech descriptions are not in it, although ids exist for them above. Each new instance,
		/// including one made by ReloadConst, gets its own array.
		/// </summary>
		public string[] LANGUAGES = new string[] { "English", ENGLISH_UK_DESC, 
													SPANISH_DESC,
													FRANCE_DESC,
													PORTUGUESE_DESC,
													GERMAN_DESC,
													ITALY_DESC, 
													UKRANIAN_DESC,
													RUSSIAN_DESC,
													CHINESE_DESC
												};


		/// <summary>
		/// Every CConstant constructs its own login dialog as soon as it is built, including the
		/// first one made by GetInstance. ReloadConst disposes this dialog before replacing the
		/// instance. The field is public and writable, so other code can also swap or clear it.
		/// </summary>
		public Components.CDialog.CLoginDialog CLoginDialog = new Components.CDialog.CLoginDialog();
		/// <summary>
		/// The three active-call codes are 1, 2 and 3. They are mutable instance ints, not consts,
		/// so each instance carries its own copy and a reload resets them.
		/// </summary>
		public int ADD_ACTIVECALLS = 1;
		public int EDIT_ACTIVECALLS = 2;
		public int REMOVE_ACTIVECALLS = 3;
		/// <summary>
		/// RET_LOGIN has the same value (1) as ADD_ACTIVECALLS, and OBJ_DISPOSE has the same value
		/// (2) as EDIT_ACTIVECALLS. The value alone does not tell the two sets apart, so a code has
		/// to be compared with a field from its own set.
		/// </summary>
		public int RET_LOGIN = 1;
		public int OBJ_DISPOSE = 2;
		/// <summary>
		/// Application.ProductVersion gives the running assembly's product version, read when the
		/// instance is built. The text is not passed through GetText, so it stays in English in
		/// every language. The \n escapes split it into three lines.
		/// </summary>
		public string OP_SOFTWAREVERSION = "Communication Assistant Version " + System.Windows.Forms.Application.ProductVersion + "\nThis software is copyrighted by Lorvolin System Networks Co.,Ltd.\nReproduction is prohibited.";

		/// <summary>
		/// The grid row limit of 10 has no translated message in this class that repeats the
		/// number.
		/// </summary>
		public int MAXSIZE_TELNUMMAP = 10;  //Max 10 Rows can be registered in the grid view
		/// <summary>
		/// LB_LEADDIALSTOREMOVE shows "(Max. 16 digits)" as literal text. That label does not read
		/// this field, so changing the limit leaves the label stating 16.
		/// </summary>
		public int MAXSIZE_LEADDIGITS = 16; //Max 16 digits for the input Leading Dials To Remove
		/// <summary>
		/// Likewise, LB_ADDEDNUM shows "(Max. 8 digits)" as literal text, independent of this
		/// field.
		/// </summary>
		public int MAXSIZE_ADDEDNUM = 8;    //Max 8 digits for the input Added Number

		/// <summary>
		/// A registry key path below SOFTWARE\Classes\Installer\Products. Each doubled backslash in
		/// the C# literal becomes one backslash in the stored path. The whole value is a fixed
		/// instance string, not a const.
		/// </summary>
		public string      CA_INSTALLPATH                   = "SOFTWARE\\Classes\\Installer\\Products\\16D503FE758317D4BA6EA581AB09C926";
		/// <summary>
		/// Group and list kind codes that run from 1 to 14. None of these fields holds 3. They are
		/// mutable instance ints, so code comparing against them reads them through an instance,
		/// usually GetInstance.
		/// </summary>
		public int
			TRUNK_GROUP_LIST = 1,
			EXTENSION_GROUP = 2,
			PAGING_GROUP = 4,
			INCOMING_GROUP = 5,
			VM_GROUP = 6,
			TRUNK_GROUP_MEMBER = 7,
			EXTENSION_GROUP_MEMBER = 8,
			INCOMING_GROUP_MEMBER = 9,
			VM_GROUP_MEMBER = 10,
			SYSTEM_SPEED_DIAL = 11,
			BROADCAST_GROUP_LIST = 12,
			BROADCAST_GROUP_MEMBER = 13,
			EXTERNAL_SENSOR = 14;
		//KeyboardCode instance
		internal static readonly short
			VK_LEFT = 0x25,
			VK_UP = 0x26,
			VK_RIGHT = 0x27,
			VK_DOWN = 0x28,
			VK_SHIFT = 0x10,
			VK_CONTROL = 0x11,
			VK_MENU = 0x12;

		/// <summary>
		/// These are static readonly fields, not consts, so their values are set once when the type
		/// is initialized. They cannot be used as case labels or attribute arguments. The value 1
		/// and the uint type match the Win32 INPUT_KEYBOARD type code used with SendInput.
		/// </summary>
		internal static readonly uint
			INPUT_KEYBOARD = 1;

		/// <summary>
		/// The Win32 keyboard event flags: 0x0001 marks an extended key, such as the arrow keys
		/// VK_LEFT to VK_DOWN above, and 0x0002 marks a key release. The two values can be combined
		/// with a bitwise OR, for example 0x0003 for releasing an extended key.
		/// </summary>
		internal static readonly short
			KEYEVENTF_EXTENDEDKEY = 0x0001,
			KEYEVENTF_KEYUP = 0x0002;

		/// <summary>
		/// Declared as its own statement after the large block, so it is initialized after every
		/// field in that block. No instance field initializer in this class reads another instance
		/// field, so moving declarations does not change any value.
		/// </summary>
		public string LBL_PHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Phone (Secretary):");
		/// <summary>
		/// The colon is part of the translated text, so the label carries its own punctuation and
		/// nothing appends one.
		/// </summary>
		public string LBL_CONTACTLISTGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact List Group:");
		/// <summary>
		/// GetText receives the same English text, "Location:", as for LB_LOCATION in the block
		/// above. The two fields get separate calls with equal input.
		/// </summary>
		public string LBL_SERVERNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Location:");
		/// <summary>
		/// The field name and its text differ: it holds the translated "Items". Code should go by
		/// the text shown, not by the name.
		/// </summary>
		public string GB_CONTACTLISTGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Items");
		/// <summary>
		/// The &amp; makes N the mnemonic, so WinForms shows it underlined and Alt+N activates the
		/// control.
		/// </summary>
		public string LBL_NEW = LanguageController.LanguageControllerMain.GetInstance.GetText("&New");
		/// <summary>
		/// "D&amp;own" puts the mnemonic on the o, the same text that FLD_MOVEDOWN and
		/// CServerNameList_MoveDown pass to GetText.
		/// </summary>
		public string LBL_MOVEDOWN = LanguageController.LanguageControllerMain.GetInstance.GetText("Move D&own");
		/// <summary>
		/// Unlike the RCM_CALLPHONE texts in the block, this text has no mnemonic and no trailing
		/// ": ", so no number is expected to be appended after it.
		/// </summary>
		public string RCM_PHONESECRETARY = LanguageController.LanguageControllerMain.GetInstance.GetText("Call secretary");

		/// <summary>
		/// The translated "All" entry for a selection list. Because it is translated, a comparison
		/// with the literal "All" holds only in English.
		/// </summary>
		public string CB_ALL = LanguageController.LanguageControllerMain.GetInstance.GetText("All");
		public string CB_SPEEDDIAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Speed Dial");
		public string CB_CUSTOMIZE = LanguageController.LanguageControllerMain.GetInstance.GetText("Customise");
		public string CB_BUSINESS = LanguageController.LanguageControllerMain.GetInstance.GetText("Business");
		public string CB_PRIVATE = LanguageController.LanguageControllerMain.GetInstance.GetText("Private");
		/// <summary>
		/// The only entry in this run that is not passed through GetText, so "Main Server" reads
		/// the same in every language.
		/// </summary>
		public string CB_OWNPBX = "Main Server";

		/// <summary>
		/// Translated prompt text. As with the other fields, editing the English text changes what
		/// GetText is given.
		/// </summary>
		public string LBL_PLEASEENTERANAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter a name");
		/// <summary>
		/// Same English input as CA_APPNAME in the block above, fetched by a separate GetText call.
		/// </summary>
		public string FMCOMMUNICATIONASS_NAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Communication Assistant");
		public string FMCONTACTLISTGROUP_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact List Groups");


		/// <summary>
		/// Ends with a period, unlike the LBL_PLEASEENTERANAME prompt, so the two texts are
		/// separate inputs to GetText even though they read alike.
		/// </summary>
		public string MBX_PLSENTERAGROUPNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Please enter a group name.");
		public string MBX_UNABLELOADUSERPROFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to load User Profile.");
		public string MBX_CG_CONFIRMATIONMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to remove this record?");
		/// <summary>
		/// The \n escape splits the warning into two lines: the deletion notice first, then the
		/// question.
		/// </summary>
		public string MBX_MYLISTCONFIRMATIONMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("All the my list contacts belong to this group will be deleted. \nAre you sure you want to remove this record?");
		public string MBX_UNABLESETUSERPROFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to set user Profile.");
		public string MBX_UNABLEDELETEUSERPROFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Unable to delete the selected user Profile.");
		/// <summary>
		/// Names no number for the group limit, so the limit itself lives elsewhere and this
		/// message needs no change when it moves.
		/// </summary>
		public string MBX_MAXIMUMCONTACTGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("The maximum contact group had been registered. To add a new contact group, please delete some contact group.");
		/// <summary>
		/// The English text has no space after "registered." or after the comma. It is passed to
		/// GetText exactly as written.
		/// </summary>
		public string MBX_MAXIMUMMYLISTGROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("The maximum my list had been registered.To add a new my list,please delete some my list.");
		public string FMMYLISTGROUP_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("My List");
		/// <summary>
		/// A four-line message broken with \n. The character rules it states are plain text, and
		/// nothing in this class checks a password against them.
		/// </summary>
		public string MBX_PASSWORDCOMPLEXITY = LanguageController.LanguageControllerMain.GetInstance.GetText("Please select another password with at least 5 characters, not same as \nextension number, and contains at least two of the following three character \ngroups: English uppercase (A through Z) or lowercase (a through z) characters; \nNumerals (0-9); Non-alphabetic characters (*,#).");

		/// <summary>
		/// The leading " - " on each line after \n forms a bulleted list inside a single message
		/// string.
		/// </summary>
		public string MBX_CANNOTLOGIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot log in. This may be caused by one of the following causes: \n - you entered an incorrect password \n - the extension number does not exist.");
		/// <summary>
		/// This variant lists only the password cause, and MBX_WRONG_EXT below lists only the
		/// extension cause. Together they split the two causes that MBX_CANNOTLOGIN names.
		/// </summary>
		public string MBX_WRONG_PWD = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot log in. This is due to the following cause: \n - you entered an incorrect password");
		/// <summary>
		/// There are two spaces before the dash here, against one in MBX_WRONG_PWD. The two strings
		/// are different inputs to GetText.
		/// </summary>
		public string MBX_WRONG_EXT = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot log in. This is due to the following cause: \n  - the extension number does not exist.");
		public string MBX_INVALIDRANGE = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid value range inputted.");
		/// <summary>
		/// Together with MBX_CANNOTDELETETOPLIST2 below, these are two distinct messages about
		/// deleting a group.
		/// </summary>
		public string MBX_CANNOTDELETETOPLIST = LanguageController.LanguageControllerMain.GetInstance.GetText("This is the default group. Default group cannot be deleted.");
		/// <summary>
		/// Starts with a space and the word "group.", so it reads as the tail of a sentence.
		/// Whatever text is put in front of it must supply the beginning, such as a group name.
		/// </summary>
		public string MBX_CANNOTDELETETOPLIST2 = LanguageController.LanguageControllerMain.GetInstance.GetText(" group. \nMake sure this group is not the default group, and \nit is not at the top of the group list.");
		/// <summary>
		/// Same meaning as CONF_CMW_SERVERBUSY and ErrMsg_ServerBusy, but the English wording
		/// differs, so each goes to GetText separately.
		/// </summary>
		public string MBX_SPEEDDIALSERVERBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Server is busy, Please try later.");
		/// <summary>
		/// The remaining single-line login failure texts are translated the same way as the rest.
		/// </summary>
		public string MBX_CANNOTLOGINTHINCLIENT = LanguageController.LanguageControllerMain.GetInstance.GetText("Cannot login PBX mode in Thin Client environment.");

		/// <summary>
		/// The untranslated English status names. Each equals the English text that FL_AVAILABLE
		/// through FL_GONEHOME, and the even FN_Value entries, pass to GetText. A stored English
		/// name can therefore be matched here whatever the current language is.
		/// </summary>
		public string FL_EN_AVAILABLE = "Available";
		/// <summary>
		/// "Urgent Only" must stay identical to the GetText input in FN_Value and FL_URGENT_ONLY,
		/// or the English and translated forms no longer correspond.
		/// </summary>
		public string FL_EN_URGENT_ONLY = "Urgent Only";
		public string FL_EN_WILLRETURNSOON = "Will Return Soon";
		public string FL_EN_INAMEETING = "In a meeting";
		public string FL_EN_NOTATMYDESK = "Not At My Desk";
		/// <summary>
		/// The last of six English names, in the same order as the six pairs in FN_Value.
		/// </summary>
		public string FL_EN_GONEHOME = "Gone Home";
		/// <summary>
		/// Gives a view-only "&amp;View this contact" text, next to the RCM_VIEWANDMODIFY wording
		/// in the block.
		/// </summary>
		public string RCM_VIEWTHISCONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("&View this contact");
 
		/// <summary>
		/// The field name refers to centralized VM, but the text is a generic delete confirmation,
		/// the same English as CONF_MBX_DELCONFIRM apart from the word "want".
		/// </summary>
		public string MBX_CENTRALIZEDVM = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to delete this setting?"); 
		public string VM_VMSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("VM Setting"); 
		public string VM_CENTRALIZEDVMSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("Centralized VM Setting"); 
		public string VM_NO = LanguageController.LanguageControllerMain.GetInstance.GetText("No."); 
		/// <summary>
		/// The limit "Max 7 digits" is part of the translated text. No field here holds 7 as a
		/// number.
		/// </summary>
		public string VM_PBXCODE = LanguageController.LanguageControllerMain.GetInstance.GetText("PBX Code(Max 7 digits)"); 
		/// <summary>
		/// Likewise, "Max 5 digits" is only text. An input limit, if any, has to be set elsewhere.
		/// </summary>
		public string VM_EXTENSIONNUMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Extension Number(Max 5 digits)"); 
		public string VM_NAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Name");
		public string VM_IPADDRESS = LanguageController.LanguageControllerMain.GetInstance.GetText("IP Address"); 
		public string VM_DELETE = LanguageController.LanguageControllerMain.GetInstance.GetText("Delete");
		public string VM_EDIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Edit");
		/// <summary>
		/// A single-line prompt. The field name is kept exactly as declared.
		/// </summary>
		public string VM_MBX_MANDANTORYFIELD = LanguageController.LanguageControllerMain.GetInstance.GetText("Please fill up the mandatory field."); 

		/// <summary>
		/// Same English input as DG_KEYUNSCREENED in the block above.
		/// </summary>
		public string CH_IMMTRANSFER = LanguageController.LanguageControllerMain.GetInstance.GetText("Automatic unscreened transfer");
		public string MAIN_SOUND = LanguageController.LanguageControllerMain.GetInstance.GetText("Sound");
		/// <summary>
		/// Same English input as CONF_MEMBERCONTROL_MUTE further down. The two are separate GetText
		/// calls with equal input.
		/// </summary>
		public string MAIN_MUTE = LanguageController.LanguageControllerMain.GetInstance.GetText("Mute");
		/// <summary>
		/// The field name says make call, but the text is "Move to Dial Box". Code should go by the
		/// text.
		/// </summary>
		public string DG_KEYMAKECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Move to Dial Box");
		public string DG_KEYANSWER = LanguageController.LanguageControllerMain.GetInstance.GetText("Answer");
		public string DG_KEYREDIRECT = LanguageController.LanguageControllerMain.GetInstance.GetText("Redirect");
		public string DG_KEYWRITEMEMO = LanguageController.LanguageControllerMain.GetInstance.GetText("Write Memo");
		public string DG_KEYSETCALLBACK = LanguageController.LanguageControllerMain.GetInstance.GetText("Set Call Back");
		public string DG_KEYCALLWAITTONE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call waiting tone");
		public string DG_KEYLISTENIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Listen in");
		/// <summary>
		/// Has no space before the parenthesis, unlike TS_OVERRIDE's "Override (Conference)", so
		/// GetText receives two different inputs.
		/// </summary>
		public string DG_KEYOVERRIDE = LanguageController.LanguageControllerMain.GetInstance.GetText("Override(Conference)");
		public string DG_KEYTAKEOVER = LanguageController.LanguageControllerMain.GetInstance.GetText("Take Over");
		public string DG_KEYSTARTCHAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Start Chat");
		public string DG_MOVEFOCUSUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Move Call focus(up)");
		public string DG_MOVEFOCUSDOWN = LanguageController.LanguageControllerMain.GetInstance.GetText("Move Call focus(down)");
		/// <summary>
		/// Ends in 1 but holds the text "Group Conference", while DG_ADDMEMBERTOCONF below holds
		/// the add-member text.
		/// </summary>
		public string DG_ADDMEMBERTOCONF1 = LanguageController.LanguageControllerMain.GetInstance.GetText("Group Conference");
		/// <summary>
		/// The mnemonic sits on the n of "Co&amp;nference".
		/// </summary>
		public string DG_ADDMEMBERTOCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("Add Member To Co&nference");

		/// <summary>
		/// Default display names for a conference group and a conference room, both translated.
		/// </summary>
		public string CONF_DEFAULT_GROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference Group");
		public string CONF_DEFAULT_ROOM = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference Room");
		public string CONF_CGS_ID = LanguageController.LanguageControllerMain.GetInstance.GetText("ID");
		/// <summary>
		/// Title text for the conference setting window. CONF_CGS_GROUP_BOX below is a separate
		/// text for the group box inside it.
		/// </summary>
		public string CONF_CGS_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference Setting");
		public string CONF_CRW_SETTINGNAME = LanguageController.LanguageControllerMain.GetInstance.GetText("Name:");
		/// <summary>
		/// The colon is part of the text, as in CONF_CRW_SETTINGNAME and CONF_CRW_SETTINGNUM.
		/// </summary>
		public string CONF_CRW_CONFPIN = LanguageController.LanguageControllerMain.GetInstance.GetText("PIN:");
		public string CONF_CRW_SETTINGNUM = LanguageController.LanguageControllerMain.GetInstance.GetText("Number:");
		public string CONF_CRW_ADDNEWMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Add New Member");
		public string CONF_CRW_NUMBEREXIST = LanguageController.LanguageControllerMain.GetInstance.GetText("Number already exist");
		/// <summary>
		/// The mnemonic is E, "&amp;End Conference".
		/// </summary>
		public string CONF_CRW_ENDCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("&End Conference");
		/// <summary>
		/// A two-sentence prompt in one string. Yes and No for it come from CONF_CMP_YES and
		/// CONF_CMP_NO, which have no mnemonic, unlike MBX_YES and MBX_NO.
		/// </summary>
		public string CONF_CIW_INVITEMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("You are invited to this conference. Do you want to accept?");
		public string CONF_CIW_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Invitation");
		public string CONF_CRP_JOINCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("Join");
		public string CONF_CRP_STARTCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("Start");
		public string CONF_CRP_DISCONNECT = LanguageController.LanguageControllerMain.GetInstance.GetText("Disconnect");
		/// <summary>
		/// The numbers 32 and 8 in this text and CONF_CRP_DEFAULTCONFINFO below are literal parts
		/// of the translated strings. They are not read from any numeric field.
		/// </summary>
		public string CONF_CRP_DEFAULTBROADCASTINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("32 (Default: one-way)");
		public string CONF_CRP_DEFAULTCONFINFO = LanguageController.LanguageControllerMain.GetInstance.GetText("8 (Default: two-way)");
		/// <summary>
		/// The \n escape breaks the request into two lines.
		/// </summary>
		public string CONF_CMP_JOINMSG = LanguageController.LanguageControllerMain.GetInstance.GetText("I would like to join this conference.\nCould you please add me into this conference?");
		/// <summary>
		/// "Empty Slot - Add Party" and "Empty Slot" are separate entries. The longer one carries
		/// the extra "Add Party" wording.
		/// </summary>
		public string CONF_CMP_EMPTYSLOTADDPARTY = LanguageController.LanguageControllerMain.GetInstance.GetText("Empty Slot - Add Party");
		public string CONF_CMP_EMPTYSLOT = LanguageController.LanguageControllerMain.GetInstance.GetText("Empty Slot");
		public string CONF_CMP_INVITE = LanguageController.LanguageControllerMain.GetInstance.GetText("Invite");
		public string CONF_CMP_YES = LanguageController.LanguageControllerMain.GetInstance.GetText("Yes");
		public string CONF_CMP_NO = LanguageController.LanguageControllerMain.GetInstance.GetText("No");
		/// <summary>
		/// Ends with "again later", unlike MBX_SPEEDDIALSERVERBUSY's "try later", so the two are
		/// separate translations.
		/// </summary>
		public string CONF_CMW_SERVERBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Server is busy. Please try again later.");
		public string CONF_CMW_EXCEEDMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference members exceed the limit.");
		public string CONF_CMW_EDITCONFSETTING = LanguageController.LanguageControllerMain.GetInstance.GetText("&Edit Conference Setting");
		/// <summary>
		/// Ends with a newline, so any text appended after it, such as CONF_CMW_CONTACTADMIN,
		/// starts on the next line.
		/// </summary>
		public string CONF_CMW_ADMINSETTINGUPDATE = LanguageController.LanguageControllerMain.GetInstance.GetText("Administrator is currently updating the setting. \n");
		/// <summary>
		/// Has no leading newline of its own, so it relies on the newline that ends
		/// CONF_CMW_ADMINSETTINGUPDATE when the two are joined.
		/// </summary>
		public string CONF_CMW_CONTACTADMIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Please contact your Administrator.");
		public string CONF_CGS_GROUP_BOX = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference Group Setting");
		public string CONF_CGS_SAVE_GROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Save Group");
		public string CONF_CGS_DELETE_GROUP = LanguageController.LanguageControllerMain.GetInstance.GetText("Delete Group");
		public string CONF_CMP_DELETE_MEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Delete Member");
		/// <summary>
		/// "Allow Join" is a plain label with no mnemonic.
		/// </summary>
		public string CONF_ALLOWJOIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Allow Join");
		/// <summary>
		/// Lower-case "wait", unlike PB_WAIT's "Please Wait...", so GetText receives different
		/// inputs for the two.
		/// </summary>
		public string CONF_DEFAULT_PLEASEWAIT = LanguageController.LanguageControllerMain.GetInstance.GetText("Please wait...");
		public string CONF_MBX_CONFROOMUNAVAILABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference room is not available.");
		public string CONF_MBX_NOMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("No member in conference room.");
		public string CONF_MBX_INVALIDGRPNO = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid group number.");
		public string CONF_MBX_TRUNKBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Trunk is busy.");
		public string CONF_MBX_NETWORKBUSY = LanguageController.LanguageControllerMain.GetInstance.GetText("Network is busy.");
		public string CONF_MBX_FAILTOSTARTCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to start conference.");
		/// <summary>
		/// Two similar confirmations: this one says remove and CONF_MBX_CONFIRMDISCONNECTMEMBER
		/// says disconnect. They are distinct texts.
		/// </summary>
		public string CONF_MBX_CONFIRMREMOVEMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to remove this user from the conference?");
		public string CONF_MBX_CONFIRMDISCONNECTMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to disconnect this member from the conference?");
		public string CONF_MBX_CONFDETAILSDEL = LanguageController.LanguageControllerMain.GetInstance.GetText("Conference details already deleted.");
		public string CONF_MBX_REPLACENEWMEMBERS = LanguageController.LanguageControllerMain.GetInstance.GetText("The current members will be removed and replaced by new data. Do you want to continue?");
		/// <summary>
		/// "no." is part of the English input and passed as written.
		/// </summary>
		public string CONF_MBX_EXCEEDMAXSAVEDGRP = LanguageController.LanguageControllerMain.GetInstance.GetText("Exceed maximum no. of group.");
		public string CONF_MBX_CONFIRMENDCONF = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to end the conference?");
		public string CONF_MBX_OWNEXTISNOTALLOW = LanguageController.LanguageControllerMain.GetInstance.GetText("Own extension is not allowed.");
		/// <summary>
		/// One long sentence block with no \n, so any wrapping depends on the control that shows
		/// it.
		/// </summary>
		public string CONF_MBX_FAILREQTOOTHERPARTY = LanguageController.LanguageControllerMain.GetInstance.GetText("The initiator is not CA user. Join cannot be done. Please dial the number which the conference initiator informed to you to join this conference.");
		public string CONF_MBX_NOTABLETOJOIN = LanguageController.LanguageControllerMain.GetInstance.GetText("Sorry, you are not able to join this conference.");
		public string CONF_MBX_DELCONFIRM = LanguageController.LanguageControllerMain.GetInstance.GetText("Are you sure you want to delete?");
		public string CONF_MBX_NAMEEXISTED = LanguageController.LanguageControllerMain.GetInstance.GetText("Name already exist.");
		public string CONF_MBX_SAVECONFMEMBER = LanguageController.LanguageControllerMain.GetInstance.GetText("Do you want to save conference member?");
		/// <summary>
		/// After the opening line, \n\n leaves a blank line, and each following \n* starts one
		/// listed reason, five in all.
		/// </summary>
		public string CONF_MBX_ADDMEMBERGENERALERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("Some of the items could not be added due to the reasons below:\n\n* Invalid contact type.\n* Duplicated phone number.\n* Own number is added.\n* Exceed the maximum member limit.\n* No phone number found.");
		public string CONF_MEMBERCONTROL_NORMAL = LanguageController.LanguageControllerMain.GetInstance.GetText("Normal");
		public string CONF_MEMBERCONTROL_MUTE = LanguageController.LanguageControllerMain.GetInstance.GetText("Mute");
		/// <summary>
		/// The \n escape puts the question "Do you want to close?" on its own line.
		/// </summary>
		public string CONF_MBX_CONFIRMCLOSEWITHOUTSAVE = LanguageController.LanguageControllerMain.GetInstance.GetText("There are data changes without save.\nDo you want to close?");

		/// <summary>
		/// "Fail" is a short status word for an icon label, translated like the other iconlbl_
		/// texts in the block.
		/// </summary>
		public string iconlbl_Fail = LanguageController.LanguageControllerMain.GetInstance.GetText("Fail");
		/// <summary>
		/// Same English as the GetText input of MB_LDAPLINK, except that "S&amp;earch All" carries
		/// a mnemonic and this text does not.
		/// </summary>
		public string SEARCH_ALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Search All");
		public string SEARCH_BTN_SEARCH = LanguageController.LanguageControllerMain.GetInstance.GetText("Search");
		public string SEARCH_BTN_MAKECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("Call");
		public string SEARCH_BTN_EMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("E-mail");
		public string SEARCH_BTN_ADDCONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("Contact List");
		public string SEARCH_CHK_SEARCHCA = LanguageController.LanguageControllerMain.GetInstance.GetText("Search CA contacts");
		/// <summary>
		/// A checkbox text that names the LDAP server choice following it.
		/// </summary>
		public string SEARCH_CHK_SEARCHLDAP = LanguageController.LanguageControllerMain.GetInstance.GetText("Search LDAP contacts from following LDAP server");
		public string SEARCH_GRPBX_ADDTO = LanguageController.LanguageControllerMain.GetInstance.GetText("Add to");
		/// <summary>
		/// The search result menu texts carry mnemonics C, E and A: "&amp;Call", "&amp;Email" and
		/// "&amp;Add".
		/// </summary>
		public string SEARCH_RCM_MAKECALL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Call this contact");
		public string SEARCH_RCM_EMAIL = LanguageController.LanguageControllerMain.GetInstance.GetText("&Email this contact");
		public string SEARCH_RCM_ADDCONTACT = LanguageController.LanguageControllerMain.GetInstance.GetText("&Add to contact list");
		public string SEARCH_DGV_HDRLOCATION = LanguageController.LanguageControllerMain.GetInstance.GetText("Location");
		public string SEARCH_MBX_NORESULT = LanguageController.LanguageControllerMain.GetInstance.GetText("No result found.");
		/// <summary>
		/// Ends with "!" like the CRM path messages below.
		/// </summary>
		public string SEARCH_MBX_RESULT_ERROR = LanguageController.LanguageControllerMain.GetInstance.GetText("The result grid view encountered error. Please try again!");
		public string CRM_LBL_TITLE = LanguageController.LanguageControllerMain.GetInstance.GetText("CRM Integration");
		public string CRM_CHK_ENABLE = LanguageController.LanguageControllerMain.GetInstance.GetText("Enable Call Information File");
		/// <summary>
		/// "Call Information File" also appears inside CRM_CHK_ENABLE's text, but each field is a
		/// separate GetText call.
		/// </summary>
		public string CRM_CALLINFORMATIONFILE = LanguageController.LanguageControllerMain.GetInstance.GetText("Call Information File");
		public string CRM_LBL_SELFORMAT = LanguageController.LanguageControllerMain.GetInstance.GetText("Select format:");
		public string CRM_LBL_SELFOLDER = LanguageController.LanguageControllerMain.GetInstance.GetText("Select folder:");
		public string CRM_BTN_BROWSE = LanguageController.LanguageControllerMain.GetInstance.GetText("Browse...");
		/// <summary>
		/// The three path messages cover an empty, an invalid and an inaccessible output path, each
		/// a separate translated text.
		/// </summary>
		public string CRM_MBX_PATH_EMPTY = LanguageController.LanguageControllerMain.GetInstance.GetText("The output file path is empty. Please try again!");
		public string CRM_MBX_PATH_INVALID = LanguageController.LanguageControllerMain.GetInstance.GetText("Invalid output file path. Please try again!");
		public string CRM_MBX_PATH_ACCESSDENIED = LanguageController.LanguageControllerMain.GetInstance.GetText("The output file path is not accessible. Please try again!");
        /// <summary>
        /// The \n escape splits the warning. It differs from CRM_MBX_PATH_ACCESSDENIED by naming
        /// the setting in Option.
        /// </summary>
        public string CRM_MBX_PATH_ACCESSDENIED2 = LanguageController.LanguageControllerMain.GetInstance.GetText("The CRM Integration output file path set in Option is not accessible. \nThe CRM Integration might not work correctly.");
        /// <summary>
        /// The field name starts with MXBMSG_ while most message fields use MBX_. The prefix does
        /// not change how the text is fetched.
        /// </summary>
        public string MXBMSG_NoAvailableContactExport = LanguageController.LanguageControllerMain.GetInstance.GetText("No contact available to export.");
		/// <summary>
		/// States in plain text that the setting takes effect at the next login.
		/// </summary>
		public string MXBMSG_ChangeReflectInNextLogin = LanguageController.LanguageControllerMain.GetInstance.GetText("Changes on the Network Server setting will reflect only in the next login.");
		/// <summary>
		/// The \n escape splits the warning into two lines.
		/// </summary>
		public string MXBMSG_CONFLICTSERVER = LanguageController.LanguageControllerMain.GetInstance.GetText("Same ServerID had been detected.\nMy List contact might be mapped to incorrect Network Server.");
		public string MXBMSG_CALLNG = LanguageController.LanguageControllerMain.GetInstance.GetText("Network Server is not connected, fail to make this call.");
		/// <summary>
		/// A two-line warning split by \n. Like every field here, it is fixed when the instance is
		/// built and refreshed only by a new instance, such as one made by ReloadConst.
		/// </summary>
		public string MXBMSG_SERVERCHANGED = LanguageController.LanguageControllerMain.GetInstance.GetText("Personal contact data will not be assured if you connect to different Server/PBX from previous login.\nPlease check the data again.");
	}
	#endregion
}
