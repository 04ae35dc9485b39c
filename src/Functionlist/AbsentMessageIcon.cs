/*
 * Finds, scales and saves the small status icons that go with absent messages. It works over
 * DataTables held in CDataBuffer. Icon rows map an icon number to an image path: "DEFAULT" selects
 * a built-in resource by number, and any other path is loaded from disk and scaled to fit 16x16.
 * Link rows tie a function id (its sequence) to an icon number. Link lookups read
 * currentAMLinkList in server mode and dtblAbsentMsgIconLink otherwise, and database writes go
 * through CWrapManager. Grid and picture-box helpers fill and save the icon editor, and the static
 * events let other views refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CA.DataBase;
using CA.DataAccess;
using CA.Main;
using LoggerIF;
using Components.CCustomItems;
using CA;


namespace CA.Functionlist
{
    /// <summary>
    /// Used through GetInstance, while the active icon state lives in static fields shared by every
    /// caller.
    /// </summary>
    class AbsentMessageIcon
    {
        #region Event
        /// <summary>
        /// Raised by UpdateFunctionList with the changed message texts and whether do-not-disturb
        /// changed.
        /// </summary>
        public static event EventHandler<EventArgs<List<String>, Boolean>> updateFunctionListEvent;
        public static event EventHandler updateActiveAbsentMsgICon;
        /// <summary>
        /// Raised by UpdateContactAbsentMsg with the same message list and do-not-disturb flag.
        /// </summary>
        public static event EventHandler<EventArgs<List<String>, Boolean>> updateContactAbsentMsgEvent;
        #endregion
        /// <summary>
        /// Singleton
        /// </summary>
        public static AbsentMessageIcon GetInstance
        {
            // Creates the single instance on first access and returns that same object afterwards.
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AbsentMessageIcon();
                }
                return m_Instance;
            }
        }

        #region Global value
        /// <summary>
        /// Target box for icons: loaded and built-in images at least this wide or tall are scaled
        /// down to fit it.
        /// </summary>
        private Size imageSize = new Size(16, 16);
        private int amDndIconNo = 21; // DND (Do not disturb) icon no always = 21
        private static AbsentMessageIcon m_Instance = null;
        #endregion

        public static String currAbsentMsg = null;
        /// <summary>
        /// Icon number of the user's active absent message, -1 for none; GetAbsentMsgIconContact
        /// shows it for the local extension and UpdateAbsentMsgIconDB resets it when that icon's
        /// path is cleared.
        /// </summary>
        public static int currIcon = -1;

        public static String currFunctName = null;
        /// <summary>
        /// Scans the icon table for the first row whose IconNo equals no and builds its path and
        /// image; rows with a null IconNo are skipped and null is returned when nothing matches.
        /// </summary>
        public AbsentMsgIconData GetAbsentMsgIcon(int no)
        {
            AbsentMsgIconData amIconData = null;
            foreach (DataRow row in CDataBuffer.dtblAbsentMessageIcon.Rows)
            {
                if (row["IconNo"] != DBNull.Value
                    && no == (Int32)row["IconNo"])
                {
                    amIconData = new AbsentMsgIconData();
                    String path = row["ImagePath"].ToString();
                    amIconData.ImagePath = path;
                    amIconData.Image = GetImage(path, no);

                    return amIconData;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one entry per icon-table row in table order; the number passed to GetImage is the
        /// row position plus one, not the row's IconNo, so a DEFAULT row picks its built-in image
        /// by where it sits in the table.
        /// </summary>
        public AbsentMsgIconData[] GetAllAbsentMsgIcon()
        {
            AbsentMsgIconData[] amIconDataArray = new AbsentMsgIconData[CDataBuffer.dtblAbsentMessageIcon.Rows.Count];
            for (int idx = 0; idx < CDataBuffer.dtblAbsentMessageIcon.Rows.Count; idx++)
            {
                amIconDataArray[idx] = new AbsentMsgIconData();
                String path = CDataBuffer.dtblAbsentMessageIcon.Rows[idx]["ImagePath"].ToString();
                amIconDataArray[idx].ImagePath = path;
                amIconDataArray[idx].Image = GetImage(path, idx + 1);
            }
            return amIconDataArray;
        }

        /// <summary>
        /// A DEFAULT path picks a built-in image by icon number (1 to 6, 20 and 21); any other
        /// number, or a non-DEFAULT path that does not exist on disk, leaves img null, and
        /// resizeImage then returns null.
        /// </summary>
        private Image GetImage(String path, int no)
        {
            Image img = null;
            if ("DEFAULT".Equals(path))
            {
                switch (no)
                {
                    case 1:
                        img = Properties.Resources.am_available;
                        break;
                    case 2:
                        img = Properties.Resources.am_urgent_only;
                        break;
                    case 3:
                        img = Properties.Resources.am_will_return_soon;
                        break;
                    case 4:
                        img = Properties.Resources.am_in_a_meeting;
                        break;
                    case 5:
                        img = Properties.Resources.am_not_at_my_desk;
                        break;
                    case 6:
                        img = Properties.Resources.am_gone_home;
                        break;
                    case 20:
                        img = Properties.Resources.am_busy;
                        break;
                    case 21:
                        img = Properties.Resources.am_do_not_disturb;
                        break;
                    default:
                        img = null;
                        break;
                }
            }
            else if (File.Exists(path))
            {
                // Disk files go through LoadResizedImage so the source file is released once a
                // scaled copy exists.
                return LoadResizedImage(path);
            }

            return resizeImage(img, imageSize);
        }

        /// <summary>
        /// Image.FromFile keeps the file open until the image is disposed, so the loaded image is
        /// disposed once resizeImage has made a new one from it.
        /// </summary>
        private Image LoadResizedImage(String path)
        {
            Image src = Image.FromFile(path);
            Image img = resizeImage(src, imageSize);
            // When resizeImage hands back the source itself (both sides under 16), src is the
            // result and must stay alive.
            if (!ReferenceEquals(img, src))
            {
                src.Dispose();
            }
            return img;
        }

        /// <summary>
        /// Numbers cells column by column: the outer loop walks columns and the inner one rows, so
        /// with 3 rows the cell at row 0, column 1 becomes number 4. UpdateAbsentMsgIconDB uses the
        /// same order, so each cell keeps its icon number in both. Every cell must be a
        /// TextAndImageCell or the cast throws.
        /// </summary>
        public void InitAbsentMsgIconGridView(DataGridView dataGrid)
        {
            int currAMNo = 0;
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                for (int j = 0; j < dataGrid.Rows.Count; j++)
                {
                    currAMNo++;
                    // The cell text is the AMO_NO label followed by the running number.
                    dataGrid.Rows[j].Cells[i].Value = CConstant.GetInstance.AMO_NO + " " + currAMNo;
                    TextAndImageCell c = (TextAndImageCell)dataGrid.Rows[j].Cells[i];
                	// Add image
                    AbsentMsgIconData amIconData = GetAbsentMsgIcon(currAMNo);
                    if (amIconData != null)
                    {
                        c.StyleAlignment = DataGridViewContentAlignment.MiddleLeft;
                        c.Image = amIconData.Image;
                        c.ImagePath = amIconData.ImagePath;
                    }
                    else
                    {
                        // Cells with no icon row are cleared so a reused grid does not keep an
                        // earlier image.
                        c.Image = null;
                        c.ImagePath = null;
                    }
                }
            }
        }

        /// <summary>
        /// Sets one cell's path and image after a file is picked; a non-null path is opened with
        /// Image.FromFile, which throws if it is not a readable image. Invalidate makes the grid
        /// repaint the new image.
        /// </summary>
        public void UpdateAbsentMsgIconGridView(DataGridView dataGrid, int rowIdx, int colIdx, String path)
        {
            TextAndImageCell btnCell = (TextAndImageCell)dataGrid.Rows[rowIdx].Cells[colIdx];
            btnCell.ImagePath = path;
            if(path != null)
            {
                btnCell.StyleAlignment = DataGridViewContentAlignment.MiddleLeft;
                btnCell.Image = LoadResizedImage(path);
            }
            else
            {
                btnCell.Image = null;
            }
            dataGrid.Invalidate();
        }

        /// <summary>
        /// Writes every cell's path back under the same column-major number used by
        /// InitAbsentMsgIconGridView, together with the icon-table ID for that number (-1 when the
        /// number has no row).
        /// </summary>
        public void UpdateAbsentMsgIconDB(DataGridView dataGrid)
        {
            int currAMNo = 0;
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                for (int j = 0; j < dataGrid.Rows.Count; j++)
                {
                    currAMNo++;
                    TextAndImageCell btnCell = (TextAndImageCell)dataGrid.Rows[j].Cells[i];

                    // Update new image
                    CWrapManager.AbsentMessageIcon(btnCell.ImagePath, currAMNo, GetIconIdByIconNo(currAMNo));
                    // If the icon just cleared is the one in active use, currIcon drops to -1 so
                    // contact lookups stop showing it.
                    if (String.IsNullOrEmpty(btnCell.ImagePath) && currIcon == currAMNo)
                    {
                        currIcon = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the do-not-disturb icon and records its path in
        /// FunctionPresetOption.fwdDndImagePath, the value UpdateAbsentMsgIconDndDB later saves;
        /// nothing changes if icon 21 has no row.
        /// </summary>
        public void InitAbsentMsgIconDnd(PictureBox pb)
        {
            AbsentMsgIconData amIconData = GetAbsentMsgIcon(amDndIconNo);
            if(amIconData != null)
            {
                pb.Image = amIconData.Image;
                FunctionPresetOption.fwdDndImagePath = amIconData.ImagePath;
            }
        }

        /// <summary>
        /// The path is stored even when the file is missing, in which case only the preview is
        /// cleared, so the next save writes the path as given.
        /// </summary>
        public void UpdateAbsentMsgIconDndPicBox(PictureBox pb, String path)
        {
            FunctionPresetOption.fwdDndImagePath = path;
            if(path != null && File.Exists(path))
            {
                pb.Image = LoadResizedImage(path);
            }
            else
            {
                pb.Image = null;
            }
        }

        /// <summary>
        /// Saves whatever fwdDndImagePath holds at call time, so the init or picture-box update
        /// must run first.
        /// </summary>
        public void UpdateAbsentMsgIconDndDB()
        {
            // Update new image
            CWrapManager.AbsentMessageIcon(FunctionPresetOption.fwdDndImagePath, amDndIconNo, GetIconIdByIconNo(amDndIconNo));
        }

        /// <summary>
        /// Const value from CEnum.FUNCTION_LIST
		/// Index of function code
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Image GetAbsentMsgIconByFunctId(int id)
        {
            // Returns the transparent resource rather than null when the function has no link or
            // the linked icon number has no icon row.
            int iconNo = GetAbsentMsgIconNoByFunctId(id);
            if (iconNo != -1)
            {
                AbsentMsgIconData amIconData = GetAbsentMsgIcon(iconNo);
                return amIconData != null ? amIconData.Image : Properties.Resources.transparent;
            }
            else
            {
                return Properties.Resources.transparent;
            }
        }

        /// <summary>
        /// Matches a link row on both function id and message name, comparing the stored name after
        /// FilterPercentage turns each % into a space; unlike GetAbsentMsgIconByFunctId, a miss
        /// returns null. GetAbsentMsgIconContact calls it with -1 to look up custom messages.
        /// </summary>
        public Image GetAbsentMsgIconByFunctIdNAbsentMsgName(int functId, string absentMsgName)
        {
            int iconNo = -1;
            DataTable dt = null;
            // Server mode reads the buffered link list, otherwise the table loaded from the
            // database; the same choice recurs in each link lookup below.
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }
            foreach (DataRow row in dt.Rows)
            {
                if(row["FuncId"] != DBNull.Value
                    && functId == (Int32)row["FuncId"]
                    && absentMsgName == FilterPercentage(row["AbsentMsgName"].ToString()))
                {
                    iconNo = (Int32)row["IconNo"];
                    break;
                }
            }

            if (iconNo != -1)
            {
                AbsentMsgIconData amIconData = GetAbsentMsgIcon(iconNo);
                return amIconData != null ? amIconData.Image : null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the IconNo of the first link row with this function id, or -1 when none matches.
        /// </summary>
        public int GetAbsentMsgIconNoByFunctId(int functId)
        {
            DataTable dt = null;
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }
            foreach (DataRow row in dt.Rows)
            {
                if(row["FuncId"] != DBNull.Value
                    && functId == (Int32)row["FuncId"])
                {
                    return (Int32)row["IconNo"];
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects every function id linked to the icon number, in table order; the list is empty
        /// when none is linked.
        /// </summary>
        public List<int> GetFunctIdByAbsentMsgIconNo(int iconNo)
        {
            List<int> ret = new List<int>();
            DataTable dt = null;
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }
            foreach (DataRow row in dt.Rows)
            {
                if(row["IconNo"] != DBNull.Value
                    && iconNo == (Int32)row["IconNo"])
                {
                    int funcId = (Int32)row["FuncId"];
                    ret.Add(funcId);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the ID of the first link row for the function, or -1; SaveAbsentMsgIconLink
        /// passes that -1 on when the function has no link.
        /// </summary>
        public int GetLinkIdNoByFunctId(int id)
        {
            DataTable dt = null;
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }
            foreach (DataRow row in dt.Rows)
            {
                if(row["FuncId"] != DBNull.Value
                    && id == (Int32)row["FuncId"])
                {
                    return (Int32)row["ID"];
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps an icon number to the icon row's ID column, or -1 when the number has no row.
        /// </summary>
        public int GetIconIdByIconNo(int iconNo)
        {
            foreach (DataRow row in CDataBuffer.dtblAbsentMessageIcon.Rows)
            {
                if(row["IconNo"] != DBNull.Value
                    && iconNo == (Int32)row["IconNo"])
                {
                    return (Int32)row["ID"];
                }
            }
            return -1;
        }

        /// <summary>
        /// Resolves the message to a function id first; when that fails the result is null, not the
        /// transparent image.
        /// </summary>
        public Image GetAbsentMsgIconByAMName(string absentMsgName)
        {
            int functId = GetFunctIdByAMName(absentMsgName);
            if (functId != -1)
            {
                return GetAbsentMsgIconByFunctId(functId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses AM_Mode to choose which text stands for each row: FN_Name for NORMAL, AM_Message
        /// for SPECIAL, an empty string for NONE, and the FL_AVAILABLE label for mode 3. The first
        /// row whose filtered text equals absentMsgName returns its Sequence, which serves as the
        /// function id; rows without AM_Mode are passed over, and -1 means no match.
        /// </summary>
        public int GetFunctIdByAMName(String absentMsgName)
        {
            DataTable dt = CDataBuffer.dtblFunctionList;
            String message;
            foreach (DataRow row in dt.Rows)
            {
                message = null;
                if (row["AM_Mode"] != DBNull.Value)
                {
                    switch ((Int32)row["AM_Mode"])
                    {
                        case (Int32)CEnum.REMOTE_TYPE.NORMAL:
                            message = row["FN_Name"].ToString();
                            break;
                        case (Int32)CEnum.REMOTE_TYPE.SPECIAL:
                            message = row["AM_Message"].ToString();
                            break;
                        case (Int32)CEnum.REMOTE_TYPE.NONE:
                            message = "";
                            break;
                        case 3:
                            message = CConstant.GetInstance.FL_AVAILABLE;
                            break;
                        default:
                            message = null;
                            break;
                    }
                    if(row["Sequence"] != DBNull.Value
                        && absentMsgName == FilterPercentage(message))
                    {
                        return (Int32)row["Sequence"];
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Picks the icon shown beside a contact, trying in order: call-blocked messages, the local
        /// user's own icon, a function whose FN_Name equals the message, a standard function whose
        /// AM_Message equals it, a custom message link, and finally the busy icon. With no absent
        /// message, only a forward setting of Do Not Disturb yields an icon (number 21); anything
        /// else returns null.
        /// </summary>
        public Image GetAbsentMsgIconContact(String extNo, String absentMsg, String fwdDnd)
        {
            if (!String.IsNullOrEmpty(absentMsg))
            {
                //Check call blocked
                if((absentMsg.Length == 16) && absentMsg.EndsWith("*"))
                {
                    // A 16-character message ending in * counts as call blocked and gets no icon.
                    return null;
                }
                //Local control
                if ((clsNetworkOperationData.m_singleton.IsNetworkLogin == false) && CDataBuffer.strExt.Equals(extNo))
                {
                    // When not logged in over the network and the contact is this extension, the
                    // icon comes from currIcon rather than from the message text.
                    AbsentMsgIconData amIconData = GetAbsentMsgIcon(currIcon);
                    if(amIconData != null)
                    {
                        return amIconData.Image;
                    }
                    return null;
                }


                int functId = -1;
                String strCondition = absentMsg;

                // Escapes the text for a DataTable.Select expression: a single quote is doubled,
                // and newlines and double quotes are backslash-escaped. For Bob's the filter
                // becomes FN_Name = 'Bob''s' and Sequence <> 21, which leaves out the
                // do-not-disturb row.
                if (strCondition.Contains("'"))
                {
                    strCondition = strCondition.Replace("'", "''");
                }
                if (strCondition.Contains("\n"))
                {
                    strCondition = strCondition.Replace("\n", "\\n");
                }
                if (strCondition.Contains("\""))
                {
                    strCondition = strCondition.Replace("\"", "\\\"");
                }
                strCondition = "FN_Name" + " = " + "\'" + strCondition + "\'" + " and " + "Sequence"
                    + " <> 21";

                DataRow[] rows = CDataBuffer.dtblFunctionList.Select(strCondition);
                if (rows != null && rows.Length > 0
                    && rows[0]["Sequence"] != DBNull.Value)
                {
                    functId = (Int32)rows[0]["Sequence"];
                    return GetAbsentMsgIconByFunctId(functId);
                }
                else
                {
                    //For Standard
                    if(CDataBuffer.dtblFunctionList != null && CDataBuffer.dtblFunctionList.Rows.Count > 0)
                    {
                        foreach (DataRow row in CDataBuffer.dtblFunctionList.Rows)
                        {
                            if (row["Sequence"] != DBNull.Value)
                            {
                                int id = (int)row["Sequence"];

                                //Icon Sim Wizard, large id should be AM_Message:
                                //send availble to contact message box not display available icon.
                                if (id < 21)
                                {
                                    // Only functions numbered below 21 are compared here, and only
                                    // by AM_Message; the stored text is filtered of % but the
                                    // incoming message is compared as given.
                                    String msg = FilterPercentage(row["AM_Message"].ToString());
                                    if (msg == absentMsg)
                                    {
                                        return GetAbsentMsgIconByFunctId(id);
                                    }
                                }
                            }
                        }
                    }
                    //Custom Absent Msg
                    Image ret = GetAbsentMsgIconByFunctIdNAbsentMsgName(-1, absentMsg);
                    if (ret != null)
                    {
                       return ret;
                    }
                    else
                    {
                        // A message with no matching function and no custom link still gets the
                        // busy icon (number 20), so an unknown absent message shows as busy rather
                        // than blank.
                        AbsentMsgIconData amIconData = GetAbsentMsgIcon(20); // busy icon
                        if(amIconData != null)
                        {
                            return amIconData.Image;
                        }
                    }
                }
            }
            else if (!String.IsNullOrEmpty(fwdDnd) && "Do Not Disturb".Equals(fwdDnd))
            {
                AbsentMsgIconData amIconData = GetAbsentMsgIcon(21); // dnd icon
                if(amIconData != null)
                {
                    return amIconData.Image;
                }
            }

            return null;
        }

        /// <summary>
        /// Records which icon a function uses. In server mode an existing buffered link only has
        /// its IconNo changed in memory; a function with no buffered link is written through
        /// CWrapManager and currentAMLinkList is then replaced with a copy of
        /// dtblAbsentMsgIconLink. Outside server mode the link is written directly, with linkId -1
        /// when the function had none.
        /// </summary>
        public void SaveAbsentMsgIconLink(int functId, int iconNo, string absentMsgName)
        {
            int linkId = GetInstance.GetLinkIdNoByFunctId(functId);
            if (CDataBuffer.boIsServerMode)
            {
                DataTable dt = null;
                if (CDataBuffer.boIsServerMode)
                {
                    dt = CDataBuffer.currentAMLinkList;
                }
                else
                {
                    dt = CDataBuffer.dtblAbsentMsgIconLink;
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0 && linkId != -1)
                    {
                        String strcondition = "ID";
                        strcondition += " = ";
                        strcondition += linkId;
                        DataRow[] rows = dt.Select(strcondition);
                        if (rows.Length > 0)
                        {
                            rows[0]["IconNo"] = iconNo;
                        }
                        else
                        {
                            CWrapManager.AbsentMsgIconLink(functId, iconNo, absentMsgName, linkId);
                            // reload newest absent message icon
                            CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                        }
                    }
                    else
                    {
                        CWrapManager.AbsentMsgIconLink(functId, iconNo, absentMsgName, -1);
                        // reload newest absent message icon
                        CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                    }
                    // Accepts the edits so the buffered rows carry no pending changes.
                    dt.AcceptChanges();
                }
            }
            else
            {
                CWrapManager.AbsentMsgIconLink(functId, iconNo, absentMsgName, linkId);
            }
        }

        /// <summary>
        /// Swaps two neighbouring links: moving up, seq1 falls by one and seq2 rises by one, so
        /// with seq1 5 and seq2 4 the link at 5 becomes 4 and the one at 4 becomes 5. Both rows are
        /// selected before either changes, so the second lookup cannot catch the row just moved. A
        /// new position of -1 is not applied, and outside server mode each moved link is also
        /// written to the database.
        /// </summary>
        public void UpdateAbsentMessageIconSeq(int seq1, int seq2, Boolean isMoveUp)
        {
            //  seq1,2 will decrease or increase
            DataTable dt = null;
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                String strcondition = "FuncId";
                strcondition += " = ";
                strcondition += seq1;
                DataRow[] rows1 = dt.Select(strcondition);

                strcondition = "FuncId";
                strcondition += " = ";
                strcondition += seq2;
                DataRow[] rows2 = dt.Select(strcondition);
                if (isMoveUp)
                {
                    seq1--;
                    seq2++;
                }
                else
                {
                    seq1++;
                    seq2--;
                }
                //update in buffer
                if (rows1.Length > 0 && seq1 != -1)
                {
                    rows1[0]["FuncId"] = seq1;
                    if (!CDataBuffer.boIsServerMode)
                    {
                        CWrapManager.AbsentMsgIconLink(seq1, (Int32)rows1[0]["IconNo"],
                            rows1[0]["AbsentMsgName"].ToString(), (Int32)rows1[0]["ID"]);
                    }
                }
                if (rows2.Length > 0 && seq2 != -1)
                {
                    rows2[0]["FuncId"] = seq2;
                    if (!CDataBuffer.boIsServerMode)
                    {
                        CWrapManager.AbsentMsgIconLink(seq2, (Int32)rows2[0]["IconNo"],
                            rows2[0]["AbsentMsgName"].ToString(), (Int32)rows2[0]["ID"]);
                    }
                }
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Removes the link at seq and closes the gap: every link above seq except FuncId 21 (do
        /// not disturb) moves down by one. With links at 2, 3, 4, 5 and 21, deleting 3 leaves 2, 3,
        /// 4 and 21. Both selections run before any row changes, and outside server mode the delete
        /// and each renumbered link are written to the database.
        /// </summary>
        public void DeleteAbsentMessageIconSeq(int seq)
        {
            //  seq of all will decrease
            DataTable dt = null;
            if (CDataBuffer.boIsServerMode)
            {
                dt = CDataBuffer.currentAMLinkList;
            }
            else
            {
                dt = CDataBuffer.dtblAbsentMsgIconLink;
            }

            String strcondition = "FuncId";
            strcondition += " = ";
            strcondition += seq;
            DataRow[] rows = dt.Select(strcondition);

            strcondition = "FuncId";
            strcondition += " > ";
            strcondition += seq;
            strcondition += " and FuncId <> 21";
            DataRow[] drs = dt.Select(strcondition);
            // Delete relationship, intentionally not use link effect table because we don't want to delete icon
            if (rows.Length > 0)
            {
                if (!CDataBuffer.boIsServerMode)
                {
                    CWrapManager.Delete((Int32)rows[0]["ID"], CEnum.DBTBL_INTEGER.db_absentMsgIconLink);
                }
                // Delete only marks the row; AcceptChanges at the end takes it out of the table.
                rows[0].Delete();
            }

            foreach (DataRow row in drs)
            {
                row["FuncId"] = (int)row["FuncId"] - 1;
                if (!CDataBuffer.boIsServerMode)
                {
                    CWrapManager.AbsentMsgIconLink((Int32)row["FuncId"],
                        (Int32)row["IconNo"], row["AbsentMsgName"].ToString(),
                        (Int32)row["ID"]);
                }
            }
            dt.AcceptChanges();
        }

        /// <summary>
        /// Replaces the stored links with the rows of dt: first every record listed in
        /// dtblAbsentMsgIconLink is deleted by ID, then each row of dt is inserted as a new record
        /// with ID -1. The deletes come first so the new set does not sit beside the old one.
        /// </summary>
        public void UpdateAbsentMessageIconSeqIntoDb(DataTable dt)
        {
            //delete all records in DB
            foreach (DataRow row in CDataBuffer.dtblAbsentMsgIconLink.Rows)
            {
                CWrapManager.Delete((Int32)row["ID"], CEnum.DBTBL_INTEGER.db_absentMsgIconLink);
            }
			//insert currently function icon to DB
            foreach (DataRow row in dt.Rows)
            {
                CWrapManager.AbsentMsgIconLink((Int32)row["FuncId"],
                    (Int32)row["IconNo"], row["AbsentMsgName"].ToString(), -1);
            }
            dt.AcceptChanges();
        }

        public void UpdateFunctionList(List<String> listAMStr, Boolean boIsDndChanged)
        {
            // There is no catch here, so an exception from a handler reaches the caller.
            updateFunctionListEvent(this, new EventArgs<List<string>, bool>(listAMStr, boIsDndChanged));
        }
        public void UpdateContactAbsentMsg(List<String> listAMStr, Boolean boIsDndChanged)
        {
            updateContactAbsentMsgEvent(this, new EventArgs<List<String>, Boolean>(listAMStr, boIsDndChanged));
        }

        /// <summary>
        /// Unlike the other two raisers, an exception here, from a handler or from raising with no
        /// subscribers, is logged instead of propagated.
        /// </summary>
        public void UpdateActiveAbsentMsgIcon()
        {
            try
            {
                updateActiveAbsentMsgICon(this, new System.EventArgs());
            }
            catch(Exception ex)
            {
                CErrorLog.writeError(String.Format("[AbsentMessageIcon -UpdateActiveAbsentMsgIcon] Exception: {0} ", ex.Message));
            }
        }

        #region Method
        /// <summary>
        /// Scales by the smaller of the width and height ratios so the aspect ratio is kept and the
        /// result fits in size. It runs when either side is at least the target: 64x32 into 16x16
        /// gives ratios 0.25 and 0.5, so 16x8; 8x32 gives 2 and 0.5, so 4x16. Images with both
        /// sides under the target come back as the same object, and null returns null.
        /// </summary>
        public Image resizeImage(Image imgToResize, Size size)
        {
            if (imgToResize != null)
            {
                if (imgToResize.Width >= size.Width || imgToResize.Height >= size.Height)
                {
                    int sourceWidth = imgToResize.Width;
                    int sourceHeight = imgToResize.Height;

                    float nPercent = 0;
                    float nPercentW = 0;
                    float nPercentH = 0;

                    nPercentW = ((float)size.Width / (float)sourceWidth);
                    nPercentH = ((float)size.Height / (float)sourceHeight);

                    if (nPercentH < nPercentW)
                    {
                        nPercent = nPercentH;
                    }
                    else
                    {
                        nPercent = nPercentW;
                    }

                    int destWidth = (int)(sourceWidth * nPercent);
                    int destHeight = (int)(sourceHeight * nPercent);

                    // A very thin source can round a side down to 0, which Bitmap rejects, so each
                    // side is kept at 1 or more.
                    if (destWidth == 0)
                    {
                        destWidth = 1;
                    }
                    if (destHeight == 0)
                    {
                        destHeight = 1;
                    }

                    Bitmap b = new Bitmap(destWidth, destHeight);
                    Graphics g = Graphics.FromImage((Image)b);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                    g.Dispose();

                    return (Image)b;
                }
            }
            return imgToResize;
        }

        /// <summary>
        /// Lays bmp2 beside bmp1 on a canvas as wide as both together and as tall as the taller;
        /// bmp2 is drawn 7 pixels before bmp1's right edge and 2 pixels down, so with bmp1 16
        /// pixels wide it starts at x 9.
        /// </summary>
        public Bitmap JoinBitmapImage(Image bmp1, Image bmp2)
        {
            int outputImageWidth = bmp1.Width + bmp2.Width;

            int outputImageHeight = Math.Max(bmp1.Height, bmp2.Height);

            Bitmap outputImage = new Bitmap(outputImageWidth, outputImageHeight);

            Graphics graphics = Graphics.FromImage(outputImage);
            graphics.DrawImage(bmp1, 0, 0,
                                bmp1.Width, bmp1.Height);
            graphics.DrawImage(bmp2, bmp1.Width - 7, 2);
            
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.Dispose();
            return outputImage;
        }

        /// <summary>
        /// Turns each % into a space, so 50%off becomes 50 off; null or empty text comes back
        /// unchanged. Stored message names are filtered this way before they are compared.
        /// </summary>
        public String FilterPercentage(string absentMessage)
        {
            if(!String.IsNullOrEmpty(absentMessage) && absentMessage.Contains("%"))
            {
                absentMessage = absentMessage.Replace("%", " ");
            }
            return absentMessage;
        }
        #endregion
    }
}
