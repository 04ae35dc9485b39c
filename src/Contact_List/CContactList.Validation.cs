/*
 * Validates the contact form's inputs, copies the form into the shared contact buffer for saving,
 * fills the form from a server profile, and locks the form for read-only modes. The validators
 * work the same way: on bad input they select the relevant tab, turn the field's label or checkbox
 * red, show a message box and return false, and most of them also clear blMyContactCheckingOk.
 * Image and ring checks call isFilePathValid, which first checks the extension with
 * isCorrectFileFormat and then checks that the file exists, either on disk or by a web request.
 * ResponseSetUserProfileEventReturn puts the server result into CDataBuffer.SetCommonContact, and
 * ParseToSetCAServerUserProfileContactList later writes the edited form back into that same
 * object, setting a presence flag for each field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using CA.Main;
using CA.Common;
using Components.CDialog;
using Components.CForm;
using Components.CImageComboBox;
using CA.DataAccess;
using ClientEngine;
using LoggerIF;
using CA.NetworkDataStorage;
using ClientEngine.DataStructure;

namespace CA.Contact_List
{
	public partial class CContactList : CABaseForm
	{
		#region - Validate Input -
		//判斷Contact名稱是否為空值，在OK與Cancel 按鈕都需要進行Check
		public bool isContactNameValid()
		{
			// Only the exact empty string fails here, so a name of only spaces passes. The other
			// four labels are reset to black so that only the name label stays red.
			if (this.Contact_Name.Text.Equals(""))
			{
				this.tc_ContactList.SelectedTab = this.tp_Contact;
				this.Contact_Name.Focus();
				this.lbl_CContactName.ForeColor = Color.Red; //將字體顏色顯示成紅色
				this.lbl_OfficeNo.ForeColor = Color.Black;
				this.lbl_Door.ForeColor = Color.Black;
				this.lbl_Sensor.ForeColor = Color.Black;
				this.lbl_CEmail.ForeColor = Color.Black;
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTNAMEEMPTY, CMessageBox.buttontype.ok, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
				// The failure is recorded in the form-level flag before returning, so code that
				// reads the flag sees it as well as the return value.
				this.blMyContactCheckingOk = false;
				return false;
			}
			return true;
		}

		//判斷Email是否符合格式
		public bool isEmailValid()
		{
			Regex reEmail = new Regex(@"^([a-zA-Z0-9_.-])+@(([a-zA-Z0-9-])+.)+([a-zA-Z0-9]{2,4})+$");
			//Check Email input field
			if (!string.IsNullOrEmpty(this.Email.Text) && !reEmail.IsMatch(this.Email.Text))
			{
				// This point is reached only for non-empty text that fails the pattern; an empty
				// email field is accepted.
				this.tc_ContactList.SelectedTab = this.tp_Contact;
				this.Email.Focus();
				this.lbl_CEmail.ForeColor = Color.Red; //將字體顏色顯示成紅色
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDRANGE, CMessageBox.buttontype.ok, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
				this.blMyContactCheckingOk = false;
				return false;
			}
			return true;
		}



		/// <summary>
		/// When the image checkbox is ticked, a URL is required. It is trimmed back into the text
		/// box and then checked for type and existence. On failure the URL is cleared and the
		/// preview goes back to the default picture. When the checkbox is not ticked, the URL is
		/// always cleared.
		/// </summary>
		public bool isImageFileValid()
		{
			//若[Image上有畫叉的]被打勾，則必須Check Image_URL是否不為空
			if (this.Chkbox_Image.Checked)
			{
				if (this.Image_URL.Text.Equals(""))
				{
					this.Chkbox_Image.ForeColor = Color.Red; //將字體顏色顯示成紅色
					this.tc_ContactList.SelectedTab = this.tp_Popup;
					CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILEEMPTY, CMessageBox.buttontype.ok, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
					this.blMyContactCheckingOk = false;
					// Focus moves to the OK button, not to the URL box, after the message.
					this.but_OK.Focus();
					return false;
				}
				//去掉手動的輸入時可能會有的空白
				this.Image_URL.Text = this.Image_URL.Text.Trim();
				// Because the empty test runs before trimming, a URL of only spaces passes it,
				// becomes "" here, and then fails the extension check in isFilePathValid, so it
				// reaches the invalid-path branch below.
				string imageURL = this.Image_URL.Text;

				//需處理當點選哪一個Tab時，如果那一個Tab正好Invalid，則自動切換到當下的Tab
				if (!isFilePathValid(imageURL, CEnum.FileType.imageFile))
				{
					this.tc_ContactList.SelectedTab = this.tp_Popup;
					//若是不相符則將Image_Path，Image_URL的內存清空
					this.Image_URL.Text = "";
					this.Chkbox_Image.ForeColor = Color.Red; //將字體顏色顯示成紅色
					CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID + "\n" + CConstant.GetInstance.MBX_PATHNOTSAVE, CMessageBox.buttontype.ok, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
					// The preview is reset to the bundled default contact picture, so it no longer
					// shows an image for the rejected path.
					this.pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
					this.but_OK.Focus();
					return false;
				}
			}
			else //若[Image上有畫叉的]沒被打勾，則若Image_URL的內容可能是Unknow Person的File Path，因此必須清空
			{
				// An unticked checkbox means no image. A path left in the box would otherwise
				// still be there for ParseToSetCAServerUserProfileContactList to see.
				this.Image_URL.Text = "";
			}
			return true;
		}



		/// <summary>
		/// Works like isImageFileValid but uses sound file types and the ring controls, and does
		/// not reset any preview on failure.
		/// </summary>
		public bool isRingFileValid()
		{
			//若[Ring上有畫叉的]被打勾，則必須Check Ring_URL是否不為空
			if (this.ChkBox_Ring.Checked)
			{
				if (this.Ring_URL.Text.Equals(""))
				{
					this.ChkBox_Ring.ForeColor = Color.Red; //將字體顏色顯示成紅色
					// The ring controls are on the same Popup tab as the image controls, so that
					// tab is selected before the message is shown.
					this.tc_ContactList.SelectedTab = tp_Popup;
					CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILEEMPTY, CMessageBox.buttontype.ok, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
					this.blMyContactCheckingOk = false;
					this.but_OK.Focus();
					return false;
				}

				//去掉手動的輸入時可能會有的空白
				this.Ring_URL.Text = this.Ring_URL.Text.Trim();
				string ringURL = this.Ring_URL.Text;

				//需處理當點選哪一個Tab時，如果那一個Tab正好Invalid，則自動切換到當下的Tab
				if (!isFilePathValid(ringURL, CEnum.FileType.ringFile))
				{
					this.tc_ContactList.SelectedTab = tp_Popup;
					//若是不相符則將Ring_Path，Ring_URL的內存清空
					this.Ring_URL.Text = "";
					this.ChkBox_Ring.ForeColor = Color.Red; //將字體顏色顯示成紅色
					CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID + "\n" + CConstant.GetInstance.MBX_PATHNOTSAVE, CMessageBox.buttontype.ok,
						CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.information);
					this.but_OK.Focus();
					return false;
				}
			}
			else //若[Ring上有畫叉的]沒被打勾，則若Ring_URL的內容可能是Unknow Sound的File Path，因此必須清空
			{
				// An unticked ring checkbox always clears the URL box, which also removes any path
				// left from an earlier entry.
				this.Ring_URL.Text = "";
			}
			return true;
		}

		/*
		 * 3-1-3-1 於Contact List中，當Ring的CheckBox打勾的時候，所輸入的URL可以是Local或Remote，
		 * 且若輸入的URL的File type不是可辨識的Mp3，Wma或wav，則會出現“Please select a valid sound file”的訊息。
		 *
		 * 3-1-3-2 於Contact List中，當Image的CheckBox打勾的時候，所輸入的URL可以是Local或Remote，
		 * 且若輸入的URL的File type不是可辨識的Bmp、Jpg、Gif或Png，則會出現“please select a valid image file”的訊息。
		 */
		private bool isFilePathValid(string filePath, CEnum.FileType fileType)
		{
			// The result starts as false and is set to true only when an existence check succeeds.
			// Any exception is logged and gives false, so this method never throws to its caller.
			bool fileFlag = false;

			// The prefix tests lower-case and trim this copy every time, but FileInfo and
			// WebRequest.Create get the untrimmed original. Both callers trim the text before
			// calling.
			string filePathTemp = filePath;

			try
			{
				//先check此File的Extension是否與Input的FileType相同
				if (isCorrectFileFormat(filePath, fileType))
				{
					//若非包含以下的全名，則表示此File只有一個名稱
					if (!((filePathTemp.ToLower().Trim()).StartsWith("http://")
						|| (filePathTemp.ToLower().Trim()).StartsWith("https://")
						|| (filePathTemp.ToLower().Trim()).StartsWith("ftp://")
						|| (filePathTemp.ToLower().Trim()).StartsWith("file://")))
					{
						//判斷該File是否存在
						FileInfo fileInfo = new FileInfo(filePath);

						// Any text without one of the four scheme prefixes is treated as a local
						// path. A relative path is resolved against the current working directory,
						// so "C:\pics\me.jpg" is true only if that file exists.
						if (fileInfo.Exists)
						{
							fileFlag = true;
						}
						else
						{
							fileFlag = false;
						}
					}
					else
					{
						if ((filePathTemp.ToLower().Trim()).StartsWith("http://") || (filePathTemp.ToLower().Trim()).StartsWith("https://"))
						{
							// For HTTP and HTTPS a plain GET is sent. GetResponse throws
							// WebException for error statuses such as 404, so only a successful
							// response gives true. The response is closed without reading its
							// body.
							WebRequest webRequest = WebRequest.Create(filePath);
							try
							{
								HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
								response.Close();
								fileFlag = true;
							}
                            catch (WebException we)
							{
								// Only the stack trace is logged, not the exception message, and
								// the path is reported as invalid.
								CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + we.StackTrace);
								fileFlag = false;
							}
						}
						else if ((filePathTemp.ToLower().Trim()).StartsWith("ftp://"))
						{
							// An FTP WebRequest uses the DownloadFile method by default, so true
							// means the server accepted a download of that path. The response is
							// closed at once.
							WebRequest webRequest = WebRequest.Create(filePath);
							try
							{
								FtpWebResponse response = (FtpWebResponse)webRequest.GetResponse();
								response.Close();
								fileFlag = true;
							}
							catch (WebException we)
							{
								CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + we.StackTrace);
								fileFlag = false;
							}
						}
						else if ((filePathTemp.ToLower().Trim()).StartsWith("file://"))
						{
							WebRequest webRequest = WebRequest.Create(filePath);
							try
							{
								FileWebResponse response = (FileWebResponse)webRequest.GetResponse();
								response.Close();
								fileFlag = true;
							}
							catch (WebException we)
							{
								CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + we.StackTrace);
								fileFlag = false;
							}
						}
					}
				}
				else
				{
					fileFlag = false;
				}
			}
			catch (Exception e)
			{
				// This catches exceptions the inner catches do not, for example a malformed URI in
				// WebRequest.Create or an invalid local path given to FileInfo.
				CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + e.StackTrace);
				fileFlag = false;
			}
			return fileFlag;
		}

		//把Field的字體顏色設定為黑色
		public void InitValidateFieldTextColor()
		{
			// These are the name label and the two checkboxes that the validators in this file
			// turn red. lbl_CEmail is not reset in these lines.
			this.lbl_CContactName.ForeColor = Color.Black; //默認的初始字體顏色為黑色
			this.ChkBox_Ring.ForeColor = Color.Black;
			this.Chkbox_Image.ForeColor = Color.Black;

			//Login to Contact List 後，若有input field是Invalid的話，則把該input field的字體顏色修改為黑色
			InitAllInputFieldFontColor();
		}

		//判斷File的類型是否與要被辨識為哪類File相同
		private bool isCorrectFileFormat(string filePath, CEnum.FileType fileType)
		{
			// The suffix test ignores case, so "photo.JPG" is a valid image, while "photo.jpeg"
			// fails because only ".jpg" is listed. A FileType other than these two cases matches
			// no branch and gives false.
			bool isCorrectFileFormat = false;
			switch (fileType)
			{
				case CEnum.FileType.imageFile://Image File
					if (filePath.ToLower().EndsWith(".bmp") || filePath.ToLower().EndsWith(".jpg") || filePath.ToLower().EndsWith(".gif") || filePath.ToLower().EndsWith(".png"))
					{
						isCorrectFileFormat = true;
					}
					else
					{
						isCorrectFileFormat = false;
					}
					break;
				case CEnum.FileType.ringFile://Ring File
					if (filePath.ToLower().EndsWith(".mp3") || filePath.ToLower().EndsWith(".wma") || filePath.ToLower().EndsWith(".wav"))
					{
						isCorrectFileFormat = true;
					}
					else
					{
						isCorrectFileFormat = false;
					}
					break;
			}
			return isCorrectFileFormat;
		}
		#endregion Validate Input Data



		// Refactor Of Common Contact
		private bool ParseToSetCAServerUserProfileContactList( bool bIsEmpty )
		{
			// Returns true only if SetCommonContact is not null and every assignment completes. A
			// null buffer gives false without any log entry, and an exception is logged and also
			// gives false.
			bool ret = false ;
			try
			{
				if ( CDataBuffer.SetCommonContact != null )
				{
					// All presence flags are cleared first so that no flag stays set from a
					// previous contact. Only blcontactName is set unconditionally to true.
					CDataBuffer.SetCommonContact.blcompanyName = false ;
					CDataBuffer.SetCommonContact.blpostalCode = false ;
					CDataBuffer.SetCommonContact.blemailAddress = false ;
					CDataBuffer.SetCommonContact.blEmailToSMS = false ;
					CDataBuffer.SetCommonContact.bldepartment = false ;
					CDataBuffer.SetCommonContact.blsection = false ;
					CDataBuffer.SetCommonContact.bladdress = false ;
					CDataBuffer.SetCommonContact.blfax = false ;

					// The target server is always set to the own server, whatever ascId the loaded
					// profile had.
					CDataBuffer.SetCommonContact.ascId = CDataStrucServerInfor.serverType.ownServer;
					CDataBuffer.SetCommonContact.blcontactName        =  true;
					CDataBuffer.SetCommonContact.blfirstName          =  false;
					CDataBuffer.SetCommonContact.bllastName           =  false;
					CDataBuffer.SetCommonContact.blmemo               =  false;
					CDataBuffer.SetCommonContact.blimageFileName      =  false;
					CDataBuffer.SetCommonContact.blphoneHome          =  false;
					CDataBuffer.SetCommonContact.blphoneMobile        =  false;
					CDataBuffer.SetCommonContact.blphoneSecretary     =  false;
					CDataBuffer.SetCommonContact.blringFileName       =  false;
					CDataBuffer.SetCommonContact.blurl1st             =  false;
					CDataBuffer.SetCommonContact.blurl2nd             =  false;
					CDataBuffer.SetCommonContact.blurl3rd             =  false;
					CDataBuffer.SetCommonContact.blimageFileUseFlag  =  false;
					CDataBuffer.SetCommonContact.blringFileUseFlag   =  false;
					CDataBuffer.SetCommonContact.blextensionArea      =  false;
					CDataBuffer.SetCommonContact.bluserAdministrator  =  false;
					CDataBuffer.SetCommonContact.blcaStatus            =  false;
					CDataBuffer.SetCommonContact.blcaMode              =  false;
		
					// extensionArea is cleared, and its flag blextensionArea was set to false
					// above.
					CDataBuffer.SetCommonContact.extensionArea  =  null;
                    // Every optional field follows this pattern. Non-empty text sets the flag to
                    // true; empty text leaves the flag equal to bIsEmpty. The value is copied in
                    // both cases. For example, an empty company name gives blcompanyName true with
                    // companyName "" when bIsEmpty is true, and false when it is not.
                    if (!String.IsNullOrEmpty(this.Company_Name.Text))
					{
						CDataBuffer.SetCommonContact.blcompanyName  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blcompanyName =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.companyName     = this.Company_Name.Text;

                    if (!String.IsNullOrEmpty(this.PostCode.Text))
					{
						CDataBuffer.SetCommonContact.blpostalCode  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blpostalCode =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.postalCode      = this.PostCode.Text;

                    if (!String.IsNullOrEmpty(this.Email.Text))
					{
						CDataBuffer.SetCommonContact.blemailAddress  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blemailAddress =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.emailAddress      = this.Email.Text;

                    if (!String.IsNullOrEmpty(this.Email_To_SMS.Text))
					{
						CDataBuffer.SetCommonContact.blEmailToSMS  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blEmailToSMS =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.EmailToSMS      = this.Email_To_SMS.Text;

                    if (!String.IsNullOrEmpty(this.Department.Text))
					{
						CDataBuffer.SetCommonContact.bldepartment  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.bldepartment =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.department     = this.Department.Text;

                    if (!String.IsNullOrEmpty(this.Section.Text))
					{
						CDataBuffer.SetCommonContact.blsection  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blsection =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.section         = this.Section.Text;

                    if (!String.IsNullOrEmpty(this.Address.Text))
					{
						CDataBuffer.SetCommonContact.bladdress  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.bladdress =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.address         = this.Address.Text;

                    if (!String.IsNullOrEmpty(this.FAX.Text))
					{
						CDataBuffer.SetCommonContact.blfax  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blfax =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.fax     = this.FAX.Text;

					// The contact name is copied with no emptiness test, because its flag was
					// already forced to true above.
					CDataBuffer.SetCommonContact.contactName     = this.Contact_Name.Text;

					// Personal
                    if (!String.IsNullOrEmpty(this.First_Name.Text))
					{
						CDataBuffer.SetCommonContact.blfirstName  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blfirstName =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.firstName       = this.First_Name.Text;

                    if (!String.IsNullOrEmpty(this.Last_Name.Text))
					{
						CDataBuffer.SetCommonContact.bllastName  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.bllastName =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.lastName        = this.Last_Name.Text;

					// The office phone is copied without any flag handling. Its flag is not among
					// those reset above.
					CDataBuffer.SetCommonContact.phoneOffice     = this.Phone_Office.Text;

                    if (!String.IsNullOrEmpty(this.Phone_Scrty.Text))
					{
						CDataBuffer.SetCommonContact.blphoneSecretary  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blphoneSecretary =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.phoneSecretary   = this.Phone_Scrty.Text;

                    if (!String.IsNullOrEmpty(this.Phone_Mobile.Text))
					{
						CDataBuffer.SetCommonContact.blphoneMobile  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blphoneMobile =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.phoneMobile      = this.Phone_Mobile.Text;

                    if (!String.IsNullOrEmpty(this.Phone_Home.Text))
					{
						CDataBuffer.SetCommonContact.blphoneHome  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blphoneHome =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.phoneHome        = this.Phone_Home.Text;

					// Popup 
                    if (!String.IsNullOrEmpty(this.st_URL.Text))
					{
						CDataBuffer.SetCommonContact.blurl1st  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blurl1st =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.url1st      = this.st_URL.Text;

                    if (!String.IsNullOrEmpty(this.nd_URL.Text))
					{
						CDataBuffer.SetCommonContact.blurl2nd  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blurl2nd =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.url2nd      = this.nd_URL.Text;

                    if (!String.IsNullOrEmpty(this.th_URL.Text))
					{
						CDataBuffer.SetCommonContact.blurl3rd  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blurl3rd =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.url3rd      = this.th_URL.Text;
                    
                    if ( !String.IsNullOrEmpty(this.Memo.Text))
					{
						CDataBuffer.SetCommonContact.blmemo  =  true;
					}
					else
					{
						CDataBuffer.SetCommonContact.blmemo =  bIsEmpty;
					}
					CDataBuffer.SetCommonContact.memo          = this.Memo.Text;
                    
                    // The image name is sent only when the checkbox is ticked and a URL is
                    // present. blimageFileUseFlag is true in both branches, so the on or off state
                    // is always included. When the image is off, the name flag follows bIsEmpty
                    // and the name is cleared.
                    if( this.Chkbox_Image.Checked && !String.IsNullOrEmpty(this.Image_URL.Text))
                    {
                        CDataBuffer.SetCommonContact.blimageFileUseFlag  =  true;
                        CDataBuffer.SetCommonContact.blimageFileName  =  true;
                        CDataBuffer.SetCommonContact.imageFileUseFlag =  true;
                        CDataBuffer.SetCommonContact.imageFileName    = this.Image_URL.Text;
                    }
                    else
                    {
                        CDataBuffer.SetCommonContact.blimageFileUseFlag  =  true;
                        CDataBuffer.SetCommonContact.blimageFileName  =  bIsEmpty;
                        CDataBuffer.SetCommonContact.imageFileUseFlag =  false;
                        CDataBuffer.SetCommonContact.imageFileName    = String.Empty;
                    }
     
                    // The ring file follows the same rule as the image: the use flag is always
                    // sent, and the name is sent only when the checkbox is ticked and the URL is
                    // non-empty.
                    if( this.ChkBox_Ring.Checked && !String.IsNullOrEmpty(this.Ring_URL.Text))
                    {
                        CDataBuffer.SetCommonContact.blringFileUseFlag  =  true;
                        CDataBuffer.SetCommonContact.blringFileName   =  true;
                        CDataBuffer.SetCommonContact.ringFileUseFlag  =  true;
                        CDataBuffer.SetCommonContact.ringFileName     = this.Ring_URL.Text;
                    }
                    else
                    {
                        CDataBuffer.SetCommonContact.blringFileUseFlag  =  true;
                        CDataBuffer.SetCommonContact.blringFileName   =  bIsEmpty;
                        CDataBuffer.SetCommonContact.ringFileUseFlag  =  false;
                        CDataBuffer.SetCommonContact.ringFileName     = String.Empty;
                    }

					// Set to true only after every field has been written. An exception partway
					// through can leave the buffer partly updated while the method returns false.
					ret = true;
				}
			}
			catch ( Exception ex )
			{
				CErrorLog.writeError( "[CScreen - ParseToSetCAServerUserProfileContactList] " + ex.Message );
			}
			return ret;
		}

		/// <summary>
		/// Looks up the PBX name for the given ascId and shows it in both the label and the
		/// PBX_NAME text box.
		/// </summary>
		private void UpdatePBXName( int ascId , int contacType)
		{
			this.lbl_PBXName.Text = clsNetworkOperationData.m_singleton.GetPBXName( ascId);
			this.PBX_NAME.Text = this.lbl_PBXName.Text;
		}

		// Refactor Of Common Contact
		public void ResponseSetUserProfileEventReturn(CDataStrucServerInfor.GetCAServerUserProfile result )
		{
			try
			{
				// The result object becomes the shared buffer, so a later call to
				// ParseToSetCAServerUserProfileContactList writes into this same instance. Most
				// fields are copied to the form only when their flag is true; otherwise the
				// control keeps its previous text.
				CDataBuffer.SetCommonContact = result ;
				// Contact List Info
				this.Contact_Name.Text = result.contactName ;
				if ( result.blfirstName ) this.First_Name.Text = result.firstName ;
				if ( result.bllastName ) this.Last_Name.Text = result.lastName ;

                List<CDataStrucServerInfor.ServerDepartment> lstDependents = null;
                // Server 1 uses the locally buffered department list. Any other ascId fetches from
                // the network data cache and casts the result. If the list is null, no department
                // is added.
                if (result.ascId == 1)
                {
                    lstDependents = CDataBuffer.lstServerDepartment;
                }
                else
                {
                    lstDependents = (List<CDataStrucServerInfor.ServerDepartment>)CBaseNetworkDataInfo.m_Singleton.Get(result.ascId, CstaAPICallType.NetworkDepartmentList);
                }

                if (lstDependents != null)
                {
                    foreach (CDataStrucServerInfor.ServerDepartment item in lstDependents)
                    {
                        // Only the department whose iLocation equals CDataBuffer.lastNwkDeptNo is
                        // used, and only if its trimmed name is not already an item. It is added
                        // to the list except in MyList mode, and in every mode it becomes the
                        // combo text.
                        if (item.iLocation == CDataBuffer.lastNwkDeptNo && 
                            !this.cb_ContactListGroup.Items.Contains(item.departmentName.TrimEnd()))
                        {
                            if (this.currMode != ContactListMode.MyList)
                            {
                                this.cb_ContactListGroup.Items.Add(item.departmentName);
                            }
                            this.cb_ContactListGroup.Text = item.departmentName;
                        }
                    }
                }

                if (result.blphoneHome)
                {
                    this.Phone_Home.Text = result.phoneHome;
                }
                if (result.blphoneMobile)
                {
                    this.Phone_Mobile.Text = result.phoneMobile;
                }
                this.Phone_Office.Text = result.phoneOffice;
                if (result.blphoneSecretary)
                {
                    this.Phone_Scrty.Text = result.phoneSecretary;
                }

                if (result.blvmNo)
                {
                    // vmNo is treated as 1-based, so vmNo 3 looks up index 2. The mailbox is shown
                    // as "number : name" only when the trimmed number is not empty.
                    CDataStrucServerInfor.ServerVMInfo mailbox = clsContactListOperation.m_singleton.GetNetworkServerVMInfo(result.ascId, result.vmNo - 1);
                    if (mailbox != null)
                    {
                        string txtVMNo = mailbox.vmNumber.Trim();
                        if (!String.IsNullOrEmpty(txtVMNo))
                        {
                            this.Voice_Mail.Text = String.Format("{0} : {1}", txtVMNo, mailbox.vmName);
                        }
                    }
                }

                if (result.blemailAddress)
                {
                    this.Email.Text = result.emailAddress;
                }

                if (result.blEmailToSMS)
                {
                    this.Email_To_SMS.Text = result.EmailToSMS;
                }

				// The summary labels for flag-guarded fields copy the text boxes, not the result,
				// so they show whatever the form holds after the conditional updates. The contact
				// name and office phone come straight from the result.
				this.label18.Text = result.contactName ;
				this.label19.Text = this.Email.Text ; 
				this.label32.Text = this.Email_To_SMS.Text ; 
				this.label20.Text = result.phoneOffice ; 
				this.label21.Text = this.Phone_Mobile.Text ; 
				this.label22.Text = this.Phone_Home.Text ; 
				this.label2.Text = this.Phone_Scrty.Text ;

                {
                    if (result.blcompanyName) this.Company_Name.Text = result.companyName ;
                    if (result.bldepartment) this.Department.Text = result.department ;
                    if (result.blsection) this.Section.Text = result.section ;
                    if (result.bladdress) this.Address.Text = result.address ;
                    if (result.blpostalCode) this.PostCode.Text = result.postalCode ;
                    if (result.blfax) this.FAX.Text = result.fax ;

                    this.label23.Text = this.Company_Name.Text ;
                    this.label24.Text = this.Department.Text ; 
                    this.label25.Text = this.Section.Text ; 
                    this.label27.Text = this.PostCode.Text ; 
                    this.label28.Text = this.FAX.Text ; 
                    this.label26.Text = this.Address.Text ;

                    // When m_Truncate is set, the full address is also shown as a tooltip on the
                    // summary address label.
                    if(m_Truncate)
                    {
                        this.textToolTip.SetToolTip(this.label26, this.Address.Text);
                    }
                    UpdatePBXName(result.ascId, 0);
                }

				// Popup Info
				this.st_URL.Text = result.url1st ;
				// The URLs and the memo are copied without checking their flags, so the result's
				// values replace any earlier text, even empty values.
				this.nd_URL.Text = result.url2nd ;
				this.th_URL.Text = result.url3rd ;

				this.label29.Text = result.url1st ;
				this.label30.Text = result.url2nd ;
				this.label31.Text = result.url3rd ;
                // Setting 
                if(result.ringFileUseFlag)
                {
                    // The checkboxes are only ever set to true here, never cleared. If a use flag
                    // is false, the checkbox and URL box keep whatever they held before.
                    this.ChkBox_Ring.Checked = true ;
                    this.Ring_URL.Text = result.ringFileName;
                }
                if(result.imageFileUseFlag)
                {
                    this.Chkbox_Image.Checked = true ;
                    this.Image_URL.Text = result.imageFileName ;
                    // The image preview is loaded from the stored file name as soon as the image
                    // URL is set.
                    LoadSoundImage( this.Image_URL.Text, null, true ) ;
                }
                //memo
				this.Memo.Text = result.memo ;
				this.txtbox32.Text = result.memo ;

				// The summary is refreshed after all the fields above are filled in.
				this.LoadSummary( 0);

				// Read Only Mode
				switch (currMode)
				{
					// An option contact becomes fully read-only only when the profile does not
					// allow changes. Either way, the office phone and both combo boxes are locked.
					case ContactListMode.OptionContact:
						if (!result.blchangeProfile)
						{
							ReadOnlyMode();
						}

                        this.Phone_Office.ReadOnly = true;
					
						this.cb_ContactListGroup.Enabled = false;
						this.cb_contactType.Enabled = false;
						break;
					// A common contact is always read-only, with the same extra locks as an option
					// contact.
					case ContactListMode.CommonContact:
						ReadOnlyMode();

                        this.Phone_Office.ReadOnly = true;
					
						this.cb_ContactListGroup.Enabled = false;
						this.cb_contactType.Enabled = false;
						break;
					case ContactListMode.PersonalContact:
                        // For a personal contact on a known server, the office phone is shown with
                        // the PBX access code in front. For example, code "8" and phone "1234"
                        // give "8 1234", which replaces the plain value set earlier.
                        if (result.ascId > 0)
                        {
                            Phone_Office.Text = String.Format("{0} {1}",
                                clsNetworkOperationData.m_singleton.GetPBXAccessCode(result.ascId),
                                result.phoneOffice);
                        }
						break;
					case ContactListMode.MyList:
						break;
				}
			}
			catch ( Exception e )
			{
				CErrorLog.writeError( "[CContactList - ResponseSetUserProfileEventReturn] " + e.Message );
			}
		}

		/// <summary>
		/// Turns Cancel into Close and hides OK. It walks only one level: controls placed directly
		/// inside a GroupBox, Panel or TableLayoutPanel on a tab page. Text boxes become read-only,
		/// so their text can still be selected. Combo boxes, checkboxes and buttons are disabled.
		/// Controls placed straight on a tab page, or nested more deeply, are not changed.
		/// </summary>
		private void ReadOnlyMode()
		{
			this.but_Cancel.Text = CConstant.GetInstance.MBX_CLOSE;
			this.but_OK.Visible = false;
			//Add some textbox as combo control
			try
			{
				foreach (TabPage tab in this.tc_ContactList.TabPages)
				{
					foreach (Control ctrl in tab.Controls)
					{
						if (ctrl is GroupBox || ctrl is System.Windows.Forms.Panel || ctrl is TableLayoutPanel )
						{
							foreach (Control ct  in ctrl.Controls)
							{
								if (ct is TextBox)
									((TextBox)ct).ReadOnly = true;
								else if (ct is ComboBox || ct is CheckBox)
									ct.Enabled = false;
								else if(ct is Button)
									ct.Enabled = false;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure partway through the walk is logged and leaves the controls it already
				// reached locked.
				CErrorLog.writeError("[CContactList - ReadOnlyMode] " + ex.Message);
			}
		}
	}
}
