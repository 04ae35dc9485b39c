/*
 * Shows the shared function-preset table `CDataBuffer.dtblFunctionList` in a grid and lets the
 * user edit, delete and reorder its entries. Each grid row carries the table row's ID in its Tag
 * and its Sequence in a hidden column; a row with Sequence n sits at grid index n-1. Deletes and
 * moves rewrite Sequence values in the shared table and save each changed row through
 * `CWrapManager`. They also shift absent-message icon positions and the option row's stored
 * sequence references, then rebuild the grid and raise `PresenceStatusListUpdated`. On `WM_CLOSE`,
 * server mode pushes the whole list to the server if the static change flag is set, while local
 * mode refreshes the active absent-message icon.
 */
using CA.Common;
using CA.DataBase;
using CA.Main;
using CA.Properties;
using Components.CDialog;
using LoggerIF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CA.Functionlist
{
	internal class FunctionPresetManager : CMediumDialog
	{
		/// <summary>
		/// Windows message number for a close request, the same value `WndProc` tests for.
		/// </summary>
		private const int WM_CLOSE = 16;

		/// <summary>
		/// Grid row index to reselect after `UpdateFunctionList` rebuilds the grid; moves set it to
		/// the moved row's new index, and edit sets it to the edited row's index.
		/// </summary>
		private int iCurrentRowIndex;

		public static bool boIsUpdateOpt;

		/// <summary>
		/// Set by a server-mode delete and by every move attempt; cleared by the constructor and by
		/// `WndProc` once the list has been saved to the server on close.
		/// </summary>
		public static bool boIsUpdateFunctionList;

		public bool boUpdateClose = false;

		public bool boUpdateStart = false;

		/// <summary>
		/// Edit popup while it is shown, null otherwise; kept so `LANDisconnected` can close it
		/// from outside the modal call.
		/// </summary>
		public FunctionPresetPopup newPopup;

		public static DataTable AMLinkTemp;

		/// <summary>
		/// Backing delegate for `PresenceStatusListUpdated`; invoked with null sender and args
		/// after a confirmed delete and after a move.
		/// </summary>
		private static EventHandler presenceStatusListUpdated;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel2;

		private Button btnEdit;

		private Button btnDelete;

		private Button btnUp;

		private Button btnDown;

		private Panel panel3;

		private TableLayoutPanel tableLayoutPanel1;

		private DataGridView dgvFunctionList;

		private Panel panel2;

		private Button btnClose;

		private Panel panel1;

		private GroupBox gbFunctionList;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private TableLayoutPanel tableLayoutPanel3;

		private DataGridViewImageColumn AMIcon;

		private DataGridViewTextBoxColumn FunctionPresetName;

		private DataGridViewTextBoxColumn Sequence;

		/// <summary>
		/// The accessors are marked Synchronized, which on static members locks on the type, so
		/// subscribing and unsubscribing from different threads cannot lose a handler.
		/// </summary>
		internal static event EventHandler PresenceStatusListUpdated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FunctionPresetManager.presenceStatusListUpdated += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FunctionPresetManager.presenceStatusListUpdated -= value;
			}
		}

		/// <summary>
		/// Order matters: controls must exist before `InitLanguage` relabels them and before
		/// `UpdateFunctionList` fills the grid. Clearing the flag means closing without changes
		/// triggers no server save.
		/// </summary>
		internal FunctionPresetManager()
		{
			this.InitializeComponent();
			this.InitLanguage();
			this.UpdateFunctionList();
			FunctionPresetManager.boIsUpdateFunctionList = false;
		}

		/// <summary>
		/// Replaces the designer's default captions with strings from `CConstant`.
		/// </summary>
		public override void InitLanguage()
		{
			base.InitLanguage();
			this.btnClose.Text = CConstant.GetInstance.MBX_CLOSE;
			this.btnDelete.Text = CConstant.GetInstance.MBX_DELETE;
			this.btnDown.Text = CConstant.GetInstance.FLD_MOVEDOWN;
			this.btnUp.Text = CConstant.GetInstance.FLD_MOVEUP;
			this.btnEdit.Text = CConstant.GetInstance.FLD_EDIT;
			this.gbFunctionList.Text = CConstant.GetInstance.FLD_FUNCTIONLIST;
			this.Text = CConstant.GetInstance.FLD_MODIFY;
		}

		/// <summary>
		/// Rebuilds the grid from the shared table. Rows are placed by Sequence rather than by
		/// table order, so Sequences below 21 are expected to run 1..count without gaps. For
		/// example, a table row with Sequence 3 fills grid row 2 whatever its position in the
		/// table.
		/// </summary>
		public void UpdateFunctionList()
		{
			this.dgvFunctionList.Rows.Clear();
			DataTable dtblFunctionList = CDataBuffer.dtblFunctionList;
			int count = dtblFunctionList.Rows.Count;
			// A row with Sequence 21 is never shown, so it is left out of the row count.
			if (CWrapManager.IsFunctSeq21Exist(dtblFunctionList))
			{
				count--;
			}
			// With nothing to show, every list button is disabled and no row is selected.
			if (count <= 0)
			{
				this.btnDelete.Enabled = false;
				this.btnDown.Enabled = false;
				this.btnEdit.Enabled = false;
				this.btnUp.Enabled = false;
			}
			else
			{
				this.dgvFunctionList.Rows.Add(count);
				try
				{
					for (int i = 0; i < dtblFunctionList.Rows.Count; i++)
					{
						int sequence = (int)dtblFunctionList.Rows[i]["Sequence"];
						if (sequence < 21)
						{
							int rowIndex = (int)dtblFunctionList.Rows[i]["Sequence"] - 1;
							int functionSeq = (int)dtblFunctionList.Rows[i]["Sequence"];
							// A null NullValue keeps rows with no icon blank instead of showing
							// the image column's default placeholder image.
							this.dgvFunctionList.Rows[rowIndex].Cells["AMIcon"].OwningColumn.DefaultCellStyle.NullValue = null;
							this.dgvFunctionList.Rows[rowIndex].Cells["AMIcon"].Value = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(functionSeq);
							this.dgvFunctionList.Rows[rowIndex].Cells["FunctionPresetName"].Value = dtblFunctionList.Rows[i]["FN_Name"];
							this.dgvFunctionList.Rows[rowIndex].Cells["Sequence"].Value = dtblFunctionList.Rows[i]["Sequence"];
							// The ID in Tag is how delete, edit and move find the matching table
							// row.
							this.dgvFunctionList.Rows[rowIndex].Tag = dtblFunctionList.Rows[i]["ID"];
						}
					}
				}
				catch (Exception ex)
				{
					CErrorLog.writeError("[FunctionPresetManager - UpdateFunctionList] - " + ex.Message);
				}
				// Falls back to the first row when the remembered index is past the end, for
				// example after the last row was deleted.
				if (this.dgvFunctionList.RowCount > this.iCurrentRowIndex)
				{
					this.dgvFunctionList.Rows[this.iCurrentRowIndex].Selected = true;
				}
				else
				{
					this.dgvFunctionList.Rows[0].Selected = true;
				}
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Deletes the selected preset after a Yes confirmation. Its absent-message text and name
		/// are queued in `listAmStr` for the contact-list update first. Server mode removes the row
		/// from the table directly. Local mode deletes through `CWrapManager` and renumbers only if
		/// that succeeds.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.dgvFunctionList.SelectedRows.Count > 0)
				{
					int amMode = 0;
					string amMessage = string.Empty;
					if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.FLD_ERR_FUNCTIONLISTDELETE, CMessageBox.buttontype.YESNO, "Communication Assistant", CMessageBox.iconType.WARNING) == DialogResult.Yes)
					{
						int functionId = int.Parse(this.dgvFunctionList.SelectedRows[0].Tag.ToString());
						if (CDataBuffer.boIsServerMode)
						{
							// `Rows.Find` needs a primary key, so ID is set as the key before each
							// lookup.
							CDataBuffer.dtblFunctionList.PrimaryKey = new DataColumn[1]
							{
								CDataBuffer.dtblFunctionList.Columns["ID"]
							};
							DataRow dataRow = CDataBuffer.dtblFunctionList.Rows.Find(functionId);
							if (dataRow != null)
							{
								// AM_Mode 1 takes the row's own message and mode 2 the current
								// absent message; other modes add no message, only the name.
								amMode = (int)dataRow["AM_Mode"];
								if (amMode == 1)
								{
									amMessage = dataRow["AM_Message"].ToString();
								}
								else if (amMode == 2)
								{
									amMessage = AbsentMessageIcon.currAbsentMsg;
								}
								if (!string.IsNullOrEmpty(amMessage))
								{
									CDataBuffer.listAmStr.Add(amMessage);
								}
								CDataBuffer.listAmStr.Add(dataRow["FN_Name"].ToString());
								CDataBuffer.boUpdateContactList = true;
								dataRow["STATUS"] = "D";
								int sequence = (int)dataRow["Sequence"];
								if (CDataBuffer.CurrentCAMode != CEnum.CAMode.LOCAL)
								{
									MsExchangeKeywordFunctionList.bSaveExchangeToServer = true;
									MsExchangeKeywordFunctionList.GetInstance().deleteOperation(sequence);
								}
								AbsentMessageIcon.GetInstance.DeleteAbsentMessageIconSeq(sequence);
								// `AcceptChanges` drops the deleted row from Rows, so the
								// renumbering loop that follows never reads a deleted row, whose
								// fields cannot be accessed.
								dataRow.Delete();
								CDataBuffer.dtblFunctionList.AcceptChanges();
								// Must run before the grid is rebuilt, because it reads the
								// deleted Sequence from the still-selected grid row.
								this.UpdateFunctListAfterDelete();
								FunctionPresetManager.boIsUpdateFunctionList = true;
								// On delete only seq1 is used, so -1 just fills the unused second
								// position.
								this.UpdateFunctionOption(sequence, -1, false, true);
							}
						}
						else
						{
							CDataBuffer.dtblFunctionList.PrimaryKey = new DataColumn[1]
							{
								CDataBuffer.dtblFunctionList.Columns["ID"]
							};
							DataRow localRow = CDataBuffer.dtblFunctionList.Rows.Find(functionId);
							if (localRow != null)
							{
								int localSequence = (int)localRow["Sequence"];
								amMode = (int)localRow["AM_Mode"];
								if (amMode == 1)
								{
									amMessage = localRow["AM_Message"].ToString();
								}
								else if (amMode == 2)
								{
									amMessage = AbsentMessageIcon.currAbsentMsg;
								}
								if (!string.IsNullOrEmpty(amMessage))
								{
									CDataBuffer.listAmStr.Add(amMessage);
								}
								CDataBuffer.listAmStr.Add(localRow["FN_Name"].ToString());
								CDataBuffer.boUpdateContactList = true;
								if (CWrapManager.Delete(functionId, CEnum.DBTBL_INTEGER.db_functionlist))
								{
									AbsentMessageIcon.GetInstance.DeleteAbsentMessageIconSeq(localSequence);
									this.UpdateFunctListAfterDelete();
									this.UpdateFunctionOption(localSequence, -1, false, true);
								}
							}
						}
						// Raised after any confirmed delete, whether or not a row was found and
						// removed.
						if (FunctionPresetManager.presenceStatusListUpdated != null)
						{
							FunctionPresetManager.presenceStatusListUpdated(null, null);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[FunctionPresetManager btnDelete_Click] - " + ex.Message);
			}
		}

		/// <summary>
		/// Closes the gap left by a delete. Each shown row whose Sequence is above the deleted one
		/// drops by one and is saved individually, then the grid is rebuilt. Deleting 2 from 1..4
		/// turns 3 into 2 and 4 into 3; a Sequence 21 row is untouched.
		/// </summary>
		private void UpdateFunctListAfterDelete()
		{
			int sequence = 0;
			DataTable dtblFunctionList = CDataBuffer.dtblFunctionList;
			try
			{
				// The selected grid row's hidden Sequence cell still holds the deleted row's
				// sequence, which is why this runs before the grid refresh.
				int deletedSequence = int.Parse(this.dgvFunctionList.SelectedRows[0].Cells["Sequence"].Value.ToString());
				for (int i = 0; i < dtblFunctionList.Rows.Count; i++)
				{
					sequence = (int)dtblFunctionList.Rows[i]["Sequence"];
					if (sequence < 21 && sequence > deletedSequence)
					{
						dtblFunctionList.Rows[i]["Sequence"] = --sequence;
						CWrapManager.FunctionList(dtblFunctionList, (int)dtblFunctionList.Rows[i]["ID"]);
					}
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[FunctionPresetManager - UpdateFunctListAfterDelete] - " + ex.Message);
			}
			this.UpdateFunctionList();
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			if (this.dgvFunctionList.SelectedRows.Count > 0)
			{
				this.UpdateToDatabase(true);
			}
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			if (this.dgvFunctionList.SelectedRows.Count > 0)
			{
				this.UpdateToDatabase(false);
			}
		}

		/// <summary>
		/// Swaps the selected row with its grid neighbour by exchanging their Sequence values and
		/// saving both rows. Moving up from Sequence 4 gives the selected row 3 and the row above
		/// 4, and remembers index 2. Moving down from 4 gives 5 and 4, and remembers index 4.
		/// </summary>
		private void UpdateToDatabase(bool bIsMoveUp)
		{
			try
			{
				FunctionPresetManager.boIsUpdateFunctionList = true;
				int selectedIndex = this.dgvFunctionList.Rows.IndexOf(this.dgvFunctionList.SelectedRows[0]);
				// One-based position of the selected row, which equals its Sequence while grid
				// index = Sequence - 1.
				int selectedPosition = this.dgvFunctionList.SelectedRows[0].Index + 1;
				// Moves past either end are ignored, though the change flag has already been set
				// above.
				if (bIsMoveUp && selectedIndex == 0)
				{
					return;
				}
				if (!bIsMoveUp && selectedIndex == this.dgvFunctionList.Rows.Count - 1)
				{
					return;
				}
				int selectedSequence = int.Parse(this.dgvFunctionList.Rows[selectedIndex].Cells["Sequence"].Value.ToString());
				// The Exchange keyword list is updated only in server mode with a non-local mode,
				// and before the local table changes.
				if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.LOCAL)
				{
					MsExchangeKeywordFunctionList.bSaveExchangeToServer = true;
					MsExchangeKeywordFunctionList.GetInstance().updateLocationNo(selectedSequence, bIsMoveUp);
				}
				DataTable dtblFunctionList = CDataBuffer.dtblFunctionList;
				int selectedId = 0;
				int neighbourId = 0;
				string filter = "";
				this.boUpdateClose = false;
				this.boUpdateStart = false;
				if (bIsMoveUp)
				{
					selectedId = int.Parse(this.dgvFunctionList.Rows[selectedIndex].Tag.ToString());
					neighbourId = int.Parse(this.dgvFunctionList.Rows[selectedIndex - 1].Tag.ToString());
					filter = "ID = '" + selectedId + "'";
					dtblFunctionList.Select(filter)[0]["Sequence"] = selectedSequence - 1;
					CWrapManager.FunctionList(dtblFunctionList, selectedId);
					filter = "ID = '" + neighbourId + "'";
					dtblFunctionList.Select(filter)[0]["Sequence"] = selectedSequence;
					CWrapManager.FunctionList(dtblFunctionList, neighbourId);
					// The moved row now has Sequence selectedSequence - 1, which sits at grid
					// index selectedSequence - 2.
					this.iCurrentRowIndex = selectedSequence - 2;
					// Icon positions and option references are shifted with the same one-based
					// positions so they stay aligned with the new order.
					AbsentMessageIcon.GetInstance.UpdateAbsentMessageIconSeq(selectedPosition, selectedPosition - 1, bIsMoveUp);
					this.UpdateFunctionOption(selectedPosition, selectedPosition - 1, bIsMoveUp, false);
				}
				else
				{
					selectedId = int.Parse(this.dgvFunctionList.Rows[selectedIndex].Tag.ToString());
					neighbourId = int.Parse(this.dgvFunctionList.Rows[selectedIndex + 1].Tag.ToString());
					filter = "ID = '" + selectedId + "'";
					dtblFunctionList.Select(filter)[0]["Sequence"] = selectedSequence + 1;
					CWrapManager.FunctionList(dtblFunctionList, selectedId);
					filter = "ID = '" + neighbourId + "'";
					dtblFunctionList.Select(filter)[0]["Sequence"] = selectedSequence;
					CWrapManager.FunctionList(dtblFunctionList, neighbourId);
					this.iCurrentRowIndex = selectedSequence;
					AbsentMessageIcon.GetInstance.UpdateAbsentMessageIconSeq(selectedPosition, selectedPosition + 1, bIsMoveUp);
					this.UpdateFunctionOption(selectedPosition, selectedPosition + 1, bIsMoveUp, false);
				}
				this.UpdateFunctionList();
				if (FunctionPresetManager.presenceStatusListUpdated != null)
				{
					FunctionPresetManager.presenceStatusListUpdated(null, null);
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[FunctionPresetManager UpdateToDatabase] - " + ex.Message);
			}
		}

		/// <summary>
		/// Keeps the option row's stored function references in step with the list. The
		/// `*_Funct_Name` columns hold a sequence number as text and are examined only while their
		/// flag column is 0. On delete, a reference to the deleted sequence is cleared and its flag
		/// set to 1, and a higher reference drops by one. On a move, references to the two swapped
		/// positions are exchanged. The option row is saved only when something changed.
		/// </summary>
		private void UpdateFunctionOption(int seq1, int seq2, bool bIsMoveUp, bool isDelete)
		{
			try
			{
				bool isChanged = false;
				string strSeq1 = seq1.ToString();
				string strSeq2 = seq2.ToString();
				DataTable dtblOption = CDataBuffer.dtblOption;
				if (isDelete)
				{
					// An empty reference becomes -1 so it can never exceed a real sequence and is
					// left alone by the decrement branches.
					int assignOnCloseServerSeq = string.IsNullOrEmpty(dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString()) ? (-1) : int.Parse(dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString());
					int assignOnCloseSeq = string.IsNullOrEmpty(dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString()) ? (-1) : int.Parse(dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString());
					int clearOnStartServerSeq = string.IsNullOrEmpty(dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString()) ? (-1) : int.Parse(dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString());
					int clearOnStartSeq = string.IsNullOrEmpty(dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString()) ? (-1) : int.Parse(dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString());
					// Server-mode columns are tested first. Because the branches are an else-if
					// chain, at most one column per setting changes in a single call.
					if ((int)dtblOption.Rows[0]["Assign_On_Close"] == 0)
					{
						if (CDataBuffer.boIsServerMode && strSeq1 == dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"] = "";
							dtblOption.Rows[0]["Assign_On_Close"] = 1;
							isChanged = true;
						}
						else if (strSeq1 == dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Funct_Name"] = "";
							dtblOption.Rows[0]["Assign_On_Close"] = 1;
							isChanged = true;
						}
						else if (CDataBuffer.boIsServerMode && assignOnCloseServerSeq > seq1)
						{
							dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"] = assignOnCloseServerSeq - 1;
							isChanged = true;
						}
						else if (assignOnCloseSeq > seq1)
						{
							// Example: deleting sequence 2 while `Assign_On_Close_Funct_Name`
							// holds "5" stores 4, so it still names the same function.
							dtblOption.Rows[0]["Assign_On_Close_Funct_Name"] = assignOnCloseSeq - 1;
							isChanged = true;
						}
					}
					if ((int)dtblOption.Rows[0]["Clear_On_Start"] == 0)
					{
						if (CDataBuffer.boIsServerMode && strSeq1 == dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"] = "";
							dtblOption.Rows[0]["Clear_On_Start"] = 1;
							isChanged = true;
						}
						else if (strSeq1 == dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Funct_Name"] = "";
							dtblOption.Rows[0]["Clear_On_Start"] = 1;
							isChanged = true;
						}
						else if (CDataBuffer.boIsServerMode && clearOnStartServerSeq > seq1)
						{
							dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"] = clearOnStartServerSeq - 1;
							isChanged = true;
						}
						else if (clearOnStartSeq > seq1)
						{
							dtblOption.Rows[0]["Clear_On_Start_Funct_Name"] = clearOnStartSeq - 1;
							isChanged = true;
						}
					}
				}
				else
				{
					int newSeq1 = 0;
					int newSeq2 = 0;
					// Moving up from 4 gives seq1 = 4 and seq2 = 3, so newSeq1 = 3 and newSeq2 =
					// 4; a reference to either position follows its function.
					if (bIsMoveUp)
					{
						newSeq1 = seq1 - 1;
						newSeq2 = seq2 + 1;
					}
					else
					{
						newSeq1 = seq1 + 1;
						newSeq2 = seq2 - 1;
					}
					if ((int)dtblOption.Rows[0]["Assign_On_Close"] == 0)
					{
						if (CDataBuffer.boIsServerMode && strSeq1 == dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"] = newSeq1;
							isChanged = true;
						}
						else if (strSeq1 == dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Funct_Name"] = newSeq1;
							isChanged = true;
						}
						else if (CDataBuffer.boIsServerMode && strSeq2 == dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"] = newSeq2;
							isChanged = true;
						}
						else if (strSeq2 == dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Assign_On_Close_Funct_Name"] = newSeq2;
							isChanged = true;
						}
					}
					if ((int)dtblOption.Rows[0]["Clear_On_Start"] == 0)
					{
						if (CDataBuffer.boIsServerMode && strSeq1 == dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"] = newSeq1;
							isChanged = true;
						}
						else if (strSeq1 == dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Funct_Name"] = newSeq1;
							isChanged = true;
						}
						else if (CDataBuffer.boIsServerMode && strSeq2 == dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"] = newSeq2;
							isChanged = true;
						}
						else if (strSeq2 == dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString())
						{
							dtblOption.Rows[0]["Clear_On_Start_Funct_Name"] = newSeq2;
							isChanged = true;
						}
					}
				}
				if (isChanged)
				{
					CWrapManager.Option(dtblOption);
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[FunctionPresetManager UpdateFunctionOption] " + ex.Message);
			}
		}

		private void dgvFunctionList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			_ = e.StateChanged;
		}

		/// <summary>
		/// Opens the edit popup for the selected preset. The row's current absent-message text and
		/// name are captured before the dialog, so any contact-list update afterwards uses the
		/// pre-edit strings. `bIsSaveFunctionBuffer` is held true for the whole edit and cleared
		/// after the grid refresh.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.dgvFunctionList.SelectedRows.Count > 0)
				{
					if (this.dgvFunctionList.Rows.Count > 0)
					{
						CDataBuffer.bIsSaveFunctionBuffer = true;
						int functionId = int.Parse(this.dgvFunctionList.SelectedRows[0].Tag.ToString());
						string filter = "ID = '" + functionId + "'";
						DataRow[] rows = CDataBuffer.dtblFunctionList.Select(filter);
						int amMode = 0;
						string amMessage = string.Empty;
						List<string> amStrings = new List<string>();
						if (rows != null && rows.Length > 0)
						{
							// Holds the one-based Sequence here; it is lowered by one after the
							// popup closes to become the grid index to reselect.
							this.iCurrentRowIndex = int.Parse(rows[0]["Sequence"].ToString());
							amMode = (int)rows[0]["AM_Mode"];
							if (amMode == 1)
							{
								amMessage = rows[0]["AM_Message"].ToString();
							}
							else if (amMode == 2)
							{
								amMessage = AbsentMessageIcon.currAbsentMsg;
							}
							if (!string.IsNullOrEmpty(amMessage))
							{
								amStrings.Add(amMessage);
							}
							amStrings.Add(rows[0]["FN_Name"].ToString());
							CDataBuffer.boUpdateContactList = true;
						}
						FunctionPresetPopup functionPresetPopup;
						// `newPopup` is assigned for the duration of the modal dialog so
						// `LANDisconnected` can close it; using disposes it when `ShowDialog`
						// returns.
						using (functionPresetPopup = (this.newPopup = new FunctionPresetPopup(functionId)))
						{
							this.newPopup.ShowDialog();
						}
						this.newPopup = null;
						// If the flag is still set once the dialog returns, the captured pre-edit
						// strings go to `UpdateContactAbsentMsg` and the flag is reset.
						if (CDataBuffer.boUpdateContactList)
						{
							CDataBuffer.boUpdateContactList = false;
							AbsentMessageIcon.GetInstance.UpdateContactAbsentMsg(amStrings, false);
						}
					}
					this.iCurrentRowIndex--;
					this.UpdateFunctionList();
					CDataBuffer.bIsSaveFunctionBuffer = false;
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[FunctionPresetManager btnEdit_Click] - " + ex.Message);
			}
		}

		private void FunctionPresetManager_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape closes the dialog; marking the key handled stops further processing of it.
			if (e.KeyChar == '\u001b')
			{
				e.Handled = true;
				base.Close();
			}
		}

		/// <summary>
		/// Handling the close message here, before the base window procedure, runs the save on
		/// every way of closing: Close button, Escape and the title bar, since `Form.Close` also
		/// sends this message. The server save happens only when the list changed and then clears
		/// the flag.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 16)
			{
				if (FunctionPresetManager.boIsUpdateFunctionList && CDataBuffer.boIsServerMode)
				{
					CMain.SaveFunctionListToServer(CDataBuffer.dtblFunctionList, true);
					FunctionPresetManager.boIsUpdateFunctionList = false;
				}
				if (!CDataBuffer.boIsServerMode)
				{
					AbsentMessageIcon.GetInstance.UpdateActiveAbsentMsgIcon();
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Closing the popup makes its `ShowDialog` in `btnEdit_Click` return, so that method
		/// finishes its refresh.
		/// </summary>
		public void LANDisconnected()
		{
			if (this.newPopup != null && !this.newPopup.IsDisposed)
			{
				this.newPopup.Close();
				this.newPopup = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The four list buttons are stacked in one column beside the grid. The
		/// grid allows single full-row selection only and has a hidden Sequence column that the
		/// move and delete code reads back. The Close button doubles as the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FunctionPresetManager));
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.dgvFunctionList = new System.Windows.Forms.DataGridView();
			this.AMIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.FunctionPresetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Sequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbFunctionList = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();			
			((System.ComponentModel.ISupportInitialize)(this.dgvFunctionList)).BeginInit();
			this.gbFunctionList.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.tableLayoutPanel2.Controls.Add(this.btnEdit, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnDelete, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.btnUp, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.btnDown, 0, 3);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(317, 0);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22f));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(81, 439);
			this.tableLayoutPanel2.TabIndex = 2;
			this.btnEdit.AutoSize = true;
			this.btnEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnEdit.Location = new System.Drawing.Point(3, 3);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 24);
			this.btnEdit.TabIndex = 0;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(btnEdit_Click);
			this.btnDelete.AutoSize = true;
			this.btnDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDelete.Location = new System.Drawing.Point(3, 33);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 24);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(btnDelete_Click);
			this.btnUp.AutoSize = true;
			this.btnUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnUp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnUp.Location = new System.Drawing.Point(3, 63);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 24);
			this.btnUp.TabIndex = 2;
			this.btnUp.Text = "Move &Up";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(btnUp_Click);
			this.btnDown.AutoSize = true;
			this.btnDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDown.Location = new System.Drawing.Point(3, 93);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 24);
			this.btnDown.TabIndex = 3;
			this.btnDown.Text = "Move D&own";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(btnDown_Click);
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(404, 5);
			this.panel3.TabIndex = 14;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.dgvFunctionList, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(398, 439);
			this.tableLayoutPanel1.TabIndex = 0;
			this.dgvFunctionList.AllowUserToAddRows = false;
			this.dgvFunctionList.AllowUserToDeleteRows = false;
			this.dgvFunctionList.AllowUserToResizeColumns = false;
			this.dgvFunctionList.AllowUserToResizeRows = false;
			this.dgvFunctionList.BackgroundColor = System.Drawing.Color.White;
			this.dgvFunctionList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvFunctionList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dgvFunctionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFunctionList.ColumnHeadersVisible = false;
			this.dgvFunctionList.Columns.AddRange(this.AMIcon, this.FunctionPresetName, this.Sequence);
			this.dgvFunctionList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFunctionList.GridColor = System.Drawing.Color.White;
			this.dgvFunctionList.Location = new System.Drawing.Point(3, 3);
			this.dgvFunctionList.MultiSelect = false;
			this.dgvFunctionList.Name = "dgvFunctionList";
			this.dgvFunctionList.ReadOnly = true;
			this.dgvFunctionList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dgvFunctionList.RowHeadersVisible = false;
			this.dgvFunctionList.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dgvFunctionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFunctionList.ShowEditingIcon = false;
			this.dgvFunctionList.Size = new System.Drawing.Size(311, 433);
			this.dgvFunctionList.StandardTab = true;
			this.dgvFunctionList.TabIndex = 1;
			this.dgvFunctionList.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(dgvFunctionList_RowStateChanged);
			this.AMIcon.HeaderText = "Icon";
			this.AMIcon.Name = "AMIcon";
			this.AMIcon.ReadOnly = true;
			this.AMIcon.Width = 20;
			this.FunctionPresetName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.FunctionPresetName.HeaderText = "Name";
			this.FunctionPresetName.Name = "FunctionPresetName";
			this.FunctionPresetName.ReadOnly = true;
			this.Sequence.HeaderText = "Sequence";
			this.Sequence.Name = "Sequence";
			this.Sequence.ReadOnly = true;
			this.Sequence.Visible = false;
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(409, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(5, 498);
			this.panel2.TabIndex = 13;
			this.btnClose.AutoSize = true;
			this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnClose.Location = new System.Drawing.Point(326, 3);
			this.btnClose.MinimumSize = new System.Drawing.Size(75, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(5, 498);
			this.panel1.TabIndex = 12;
			this.gbFunctionList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbFunctionList.BackColor = System.Drawing.Color.Transparent;
			this.gbFunctionList.Controls.Add(this.tableLayoutPanel1);
			this.gbFunctionList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbFunctionList.Location = new System.Drawing.Point(5, 5);
			this.gbFunctionList.Name = "gbFunctionList";
			this.gbFunctionList.Size = new System.Drawing.Size(404, 458);
			this.gbFunctionList.TabIndex = 0;
			this.gbFunctionList.TabStop = false;
			this.gbFunctionList.Text = "Function List";
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.btnClose, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(5, 463);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5f));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(404, 35);
			this.tableLayoutPanel3.TabIndex = 3;
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.HeaderText = "sequence";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.AutoSize = true;
			base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackgroundImage = CA.Properties.Resources.img_392x464;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.CancelButton = this.btnClose;
			base.ClientSize = new System.Drawing.Size(414, 498);
			base.Controls.Add(this.gbFunctionList);
			base.Controls.Add(this.tableLayoutPanel3);
			base.Controls.Add(this.panel3);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(420, 530);
			base.Name = "FunctionPresetManager";
			this.Text = "Modify";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(FunctionPresetManager_KeyPress);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFunctionList)).EndInit();
			this.gbFunctionList.ResumeLayout(false);
			this.gbFunctionList.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
