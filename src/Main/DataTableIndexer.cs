using System;
using System.Data;
using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;
using CA.Common;
using CA.Main;

namespace CA.Main
{
    /// <summary>
    /// This class is used to hold association between two
    /// columns of a dataTable and map one column to
    /// atleast one datarows in the dataTable.
    /// It uses a 2 level dictionary i.e.
    /// the first level key belongs to the
    /// parent key and second key belongs to 
    /// the child.
    /// </summary>
    /// <typeparam name="TRow"></typeparam>
    /// <typeparam name="TKey1"></typeparam>
    /// <typeparam name="TKey2"></typeparam>
    public class DataTableIndexer<TRow, TKey1, TKey2> where TRow : DataRow
    {
        #region Private Members

        private readonly object _tableSyncLock = new object();
        private DataTable _table = null;
        private DataColumn _keyColumn1 = null;
        private DataColumn _keyColumn2 = null;
        private TKey1 _key1 = default(TKey1);
        private readonly Dictionary<TKey1, Dictionary<TKey2, TRow>>
              _singleKeyRowMap = new Dictionary<TKey1, Dictionary<TKey2, TRow>>();
        private readonly Dictionary<TKey1, Dictionary<TKey2, List<TRow>>>
              _multiKeyRowMap = new Dictionary<TKey1, Dictionary<TKey2, List<TRow>>>();

        #endregion

        #region Ctor

        /// <summary>
        /// This constructor will map key column TKey1 and TKey2
        /// to a datatable
        /// </summary>
        public DataTableIndexer(DataTable table, string keyColumnName1, string keyColumnName2)
        {
            if (table == null)
                throw new ArgumentNullException("table",
                    "table parameter must not be null");

            if (string.IsNullOrEmpty(keyColumnName2) || string.IsNullOrEmpty(keyColumnName1))
                throw new ArgumentNullException("keyColumnName",
                    "keyColumnName must be specified and can't be null or emptpy");

            _table = table;
            _keyColumn1 = table.Columns[keyColumnName1];
            _keyColumn2 = table.Columns[keyColumnName2];

            SubscribeToTableChanges();
            AddExistingRows();
        }

        /// <summary>
        /// This constructor will map key column TKey1 and TKey2
        /// to a datatable
        /// </summary>
        public DataTableIndexer(DataTable table, TKey1 _key1, string keyColumnName2)
        {
            if (table == null)
                throw new ArgumentNullException("table",
                    "table parameter must not be null");

            if (string.IsNullOrEmpty(keyColumnName2) || (null == _key1))
                throw new ArgumentNullException("keyColumnName",
                    "keyColumnName must be specified and can't be null or emptpy");

            _table = table;
            this._key1 = _key1;
            _keyColumn2 = table.Columns[keyColumnName2];

            SubscribeToTableChanges();
            AddExistingRows();
        }

        /// <summary>
        /// This constructor will map key column TKey1 and TKey2
        /// to a datatable
        /// </summary>
        public DataTableIndexer(DataTable table, DataColumn keyColumn1, DataColumn keyColumn2)
        {
            if (table == null)
                throw new ArgumentNullException("table",
                    "table parameter must not be null");

            if (keyColumn1 == null || keyColumn2 == null)
                throw new ArgumentNullException("keyColumn",
                    "keyColumn must be specified and can't be null");

            if (keyColumn1.Table != table || keyColumn2.Table != table)
                throw new ArgumentException("keyColumn doesn't belong to the table");

            _table = table;
            _keyColumn1 = keyColumn1;
            _keyColumn2 = keyColumn2;

            SubscribeToTableChanges();
            AddExistingRows();
        }

        #endregion

        #region subscribe/un-subscribe table

        private void SubscribeToTableChanges()
        {
            _table.RowChanging += Table_RowChanging;
            _table.RowDeleting += TableRowDeleting; ;
            _table.ColumnChanging += TableColumnChanging;
            _table.Disposed += TableDisposed;
        }
        /// <summary>
        /// Invoked whenever a row of the dataTable changes; rows being added
        /// with valid key values are indexed.
        /// </summary>
        /// <param name="sender">this reference</param>
        /// <param name="e">Event related arguments</param>
        private void Table_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // RowChanging with Add fires before the row joins the table, so a row that is
                // later rejected can stay indexed.
                if (_keyColumn1 != null && e.Row[_keyColumn1] != System.DBNull.Value && System.DBNull.Value != e.Row[_keyColumn2] && e.Row[_keyColumn2] != null)
                {
                    AddRow((TKey1)e.Row[_keyColumn1], (TKey2)e.Row[_keyColumn2], (TRow)e.Row);
                }
                else if (_key1 != null && System.DBNull.Value != e.Row[_keyColumn2] && e.Row[_keyColumn2] != null)
                {
                    AddRow(_key1, (TKey2)e.Row[_keyColumn2], (TRow)e.Row);
                }
            }
        }

        #region Table_NewRow

        public void OnTableNewRow(TKey2 oldKey2, TRow dr)
        {
            // The pair stored under oldKey2 is removed from whichever map holds it before the row
            // is filed under its current key2.
            UpdateDataTableIndexer((TKey1)dr[_keyColumn1], oldKey2, (int)dr["contactID"], "contactID");
            // A DBNull key2 is replaced by an empty string so the row gets a usable key; this
            // write assumes TKey2 is string.
            if (dr[_keyColumn2] == System.DBNull.Value)
            {
                dr[_keyColumn2] = string.Empty;
            }
            AddRow((TKey1)dr[_keyColumn1], (TKey2)dr[_keyColumn2], dr);
        }
        private void UpdateDataTableIndexer(TKey1 key1, TKey2 key2,int id, string _keyColumn3)
        {
            if (_singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2))
            {
                _singleKeyRowMap[key1].Remove(key2);
            }
            else if (_multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2)
                && null != _multiKeyRowMap[key1][key2] && 0 < _multiKeyRowMap[key1][key2].Count)
            {
                _multiKeyRowMap[key1].Remove(key2);
            }
        }
        #endregion Table_NewRow

        private void UnSubscribeToTableChanges()
        {
            _table.RowChanging -= Table_RowChanging;
            _table.RowDeleting -= TableRowDeleting; ;
            _table.ColumnChanging -= TableColumnChanging;
            _table.Disposed -= TableDisposed;
        }
        #endregion

        #region AddExisting / AddNew

        /// <summary>
        /// Adds all existing key2 to _singleKeyRowMap
        /// </summary>
        private void AddExistingRows()
        {
            // Existing rows are indexed on a thread-pool thread, so lookups made right after
            // construction can miss rows that are not yet indexed.
            IndexTableEventHandler myAsync = new IndexTableEventHandler(IndexExistingRows);
            myAsync.BeginInvoke(null, null);
        }
        private delegate void IndexTableEventHandler();
        /// <summary>
        /// Add all "Dr"s that would be present in the 
        /// referencing dataTable at the instant the
        /// Indexer is constructed.
        /// Rows whose key values are DBNull are skipped.
        /// Lock Introduced to avoid a vulnerable scenario when the 
        /// indexer indexes rows in a separate thread
        /// </summary>
        private void IndexExistingRows()
        {
            // The table is captured before the lock so a later Table swap does not change which
            // table this pass walks.
            DataTable table = _table;
            lock (_tableSyncLock)
            {
                // The count is read once, so rows added while this pass runs are indexed through
                // RowChanging, not here.
                int count = table.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // When no key column 1 is set, every row is filed under the fixed _key1 value.
                    if (_keyColumn1 == null && _key1 != null && System.DBNull.Value != table.Rows[i][_keyColumn2])
                        AddRow(_key1, (TKey2)table.Rows[i][_keyColumn2], (TRow)table.Rows[i]);
                    else
                        if (_keyColumn1 != null && System.DBNull.Value != table.Rows[i][(_keyColumn1)] && System.DBNull.Value != table.Rows[i][_keyColumn2])
                            AddRow((TKey1)table.Rows[i][_keyColumn1], (TKey2)table.Rows[i][_keyColumn2], (TRow)table.Rows[i]);
                }
            }
        }

        /// <summary>
        /// key1 and key2 must be valid i.e not null
        /// This method guarantees that rowsMap is never empty,
        /// i.e either we have a total of 1 rows or >1 rows
        /// it's never 0 rows.
        /// Therefore rowsMap will never have a row count of 0 for any key
        /// Lock Introduced to avoid a vulnerable scenario when the 
        /// indexer indexes the rows in a separte thread.
        /// </summary>
        /// <param name="key1">key value in _keyColumn1</param>
        /// <param name="key2">key value in _keyColumn2</param>
        /// <param name="row">row containg the key1 and key2 values</param>
        private void AddRow(TKey1 key1, TKey2 key2, TRow row)
        {
            // Only the boxed DBNull sentinel is rejected here; a key cast from a column still has
            // to match TKey1 or TKey2 exactly or the caller's cast throws before this point.
            if (System.DBNull.Value == (object)key1 || System.DBNull.Value == (object)key2
                || null == row )
                return;
            try
            {
                lock (_tableSyncLock)
                {
                    bool keyInSingleKeyRowMap = _singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2);
                    bool keyInMultiKeyRowMap = _multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2);

                    // Three cases follow: pair unseen goes to the single map, pair in the single
                    // map is promoted with both rows, pair already in the multi map gets the row
                    // appended. A row already filed under the pair is not added again.
                    if (!keyInSingleKeyRowMap && !keyInMultiKeyRowMap)  // (case 4: new key in neither)
                    {
                        if (!_singleKeyRowMap.ContainsKey(key1))
                            _singleKeyRowMap[key1] = new Dictionary<TKey2, TRow>();
                        _singleKeyRowMap[key1][key2] = row;
                    }
                    else if (keyInSingleKeyRowMap && !object.ReferenceEquals(_singleKeyRowMap[key1][key2], row))	// (case 1: existing key in single key list , but not in the multikey list.)
                    {
                        if (!_multiKeyRowMap.ContainsKey(key1))
                            _multiKeyRowMap[key1] = new Dictionary<TKey2, List<TRow>>();

                        TRow existingRow = _singleKeyRowMap[key1][key2];
                        _singleKeyRowMap[key1].Remove(key2);
                        // An inner dictionary left empty is dropped so ContainsKey on key1 keeps
                        // meaning "key1 has at least one row".
                        if (_singleKeyRowMap[key1].Count == 0)
                            _singleKeyRowMap.Remove(key1);


                        if (!_multiKeyRowMap[key1].ContainsKey(key2))
                            _multiKeyRowMap[key1][key2] = new List<TRow>();
                        _multiKeyRowMap[key1][key2].Add(existingRow);
                        _multiKeyRowMap[key1][key2].Add(row);
                    }
                    else if ((keyInMultiKeyRowMap && !keyInSingleKeyRowMap)) // (case 2: existing key in the multikey list only.)
                    {
                        if (!_multiKeyRowMap[key1].ContainsKey(key2))
                            _multiKeyRowMap[key1][key2] = new List<TRow>();
                        if (!_multiKeyRowMap[key1][key2].Contains(row))
                            _multiKeyRowMap[key1][key2].Add(row);
                    }
                }
            }
            catch (InvalidCastException e)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[DataTableIndexer - AddRow] {0}", e.Message));
            }
        }

        #endregion

        #region TableRowDeleting

        private void TableRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            lock (_tableSyncLock)			// (1) Removing the element from the HashTable(s).
            {
                if (System.DBNull.Value != e.Row[_keyColumn2]
                    && (_keyColumn1 == null || System.DBNull.Value != e.Row[_keyColumn1]))
                {
                    TKey1 key1 = _key1;
                    if (_keyColumn1 != null)
                        key1 = (TKey1)e.Row[_keyColumn1];
                    TKey2 key2 = (TKey2)e.Row[_keyColumn2];
                    // (2.a) SINGLE ENTRY
                    if (_singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2)
                        && (e.Row == _singleKeyRowMap[key1][key2]))
                    {
                        _singleKeyRowMap[key1].Remove((TKey2)e.Row[_keyColumn2]);
                        if (_singleKeyRowMap[key1].Count == 0)
                            _singleKeyRowMap.Remove(key1);
                    }
                    // (2.b) MULTIPLE ENTRIES
                    else if (_multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2)
                        && _multiKeyRowMap[key1][key2].Contains((TRow)e.Row))
                    {
                        _multiKeyRowMap[key1][key2].Remove((TRow)e.Row);

                        // Multiple-to-single
                        if (_multiKeyRowMap[key1][key2].Count == 1)	// (case 1: RHS becomes empty)
                        {
                            if (!_singleKeyRowMap.ContainsKey(key1))
                                _singleKeyRowMap[key1] = new Dictionary<TKey2, TRow>();
                            _singleKeyRowMap[key1][key2] = _multiKeyRowMap[key1][key2][0];
                            _multiKeyRowMap[key1].Remove(key2);
                            if (_multiKeyRowMap[key1].Count == 0)
                                _multiKeyRowMap.Remove(key1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves a row whose key column changes; the entry is found by the values it has before the
        /// change, and a row of the table is filed again under the proposed values.
        /// </summary>
        private void TableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column == _keyColumn1 || e.Column == _keyColumn2)
            {
                lock (_tableSyncLock)
                {
                    if (System.DBNull.Value != e.Row[_keyColumn2]
                        && (_keyColumn1 == null || System.DBNull.Value != e.Row[_keyColumn1]))
                    {
                        TKey1 key1 = _key1;
                        if (_keyColumn1 != null)
                            key1 = (TKey1)e.Row[_keyColumn1];
                        TKey2 key2 = (TKey2)e.Row[_keyColumn2];
                        if (_singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2)
                            && object.ReferenceEquals(e.Row, _singleKeyRowMap[key1][key2]))
                        {
                            _singleKeyRowMap[key1].Remove(key2);
                            if (_singleKeyRowMap[key1].Count == 0)
                                _singleKeyRowMap.Remove(key1);
                        }
                        else if (_multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2))
                        {
                            _multiKeyRowMap[key1][key2].Remove((TRow)e.Row);
                            if (_multiKeyRowMap[key1][key2].Count == 1)
                            {		// (case 1: RHS becomes empty)
                                DataRow row = _multiKeyRowMap[key1][key2][0];
                                _multiKeyRowMap[key1].Remove(key2);
                                if (_multiKeyRowMap[key1].Count == 0)
                                    _multiKeyRowMap.Remove(key1);
                                AddRow((TKey1)row[_keyColumn1], (TKey2)row[_keyColumn2], (TRow)row);
                            }
                        }
                    }
                    object newKey1 = _keyColumn1 == null ? (object)_key1 : (e.Column == _keyColumn1 ? e.ProposedValue : e.Row[_keyColumn1]);
                    object newKey2 = e.Column == _keyColumn2 ? e.ProposedValue : e.Row[_keyColumn2];
                    if (e.Row.RowState != DataRowState.Detached && null != newKey1 && System.DBNull.Value != newKey1
                        && null != newKey2 && System.DBNull.Value != newKey2)
                        AddRow((TKey1)newKey1, (TKey2)newKey2, (TRow)e.Row);
                }
            }
        }
        #endregion

        #region TableDisposed

        /// <summary>
        /// Disposing the table empties the index but keeps the event handlers attached.
        /// </summary>
        private void TableDisposed(object sender, EventArgs e)
        {
            _singleKeyRowMap.Clear();
            _multiKeyRowMap.Clear();
        }
        #endregion

        #region Look Up

        /// <summary>
        /// This indexer looks up this DataTableIndexer; if the
        /// keyPair doesn't exist, null is returned.
        /// </summary>
        /// <param name="key1">key value in _keyColumn1</param>
        /// <param name="key2">key value in _keyColumn2</param>
        /// <returns>
        /// DataRow corresponding to the key pair in this DataTableIndexer.
        /// </returns>
        public TRow this[TKey1 key1, TKey2 key2]
        {
            get
            {
                lock (_tableSyncLock)
                {
                    // single
                    if (_singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2))
                    {
                        TRow temprow = _singleKeyRowMap[key1][key2];
                        // Rows detached or deleted without a RowDeleting event are pruned lazily
                        // when they are looked up.
                        if (temprow.RowState == DataRowState.Detached 
                            || _singleKeyRowMap[key1][key2].RowState == DataRowState.Deleted)
                        {
                            _singleKeyRowMap[key1].Remove(key2);
                            return null;
                        }
                        else
                            return _singleKeyRowMap[key1][key2];
                    }
                    // multi
                    else if (_multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2)
                        && null != _multiKeyRowMap[key1][key2] && 0 < _multiKeyRowMap[key1][key2].Count)
                    {
                        // A false result means the list was pruned or moved, so the lookup is
                        // repeated on the updated maps; the lock is re-entrant on the same thread.
                        if (ValidateRowStateForMuliKeyMapState(key1, key2))
                            return _multiKeyRowMap[key1][key2][0];    // we pick the first row if there are multiple rows
                        else
                            return this[key1, key2];
                    }
                    else
                        return null;
                }
            }
        }

        public TRow FindFirstRow(TKey1 key1, TKey2 key2)
        {
            return this[key1, key2];
        }
        public TRow[] FindAllRows(TKey1 key1, TKey2 key2)
        {
            lock (_tableSyncLock)
            {
                // single
                if (_singleKeyRowMap.ContainsKey(key1) && _singleKeyRowMap[key1].ContainsKey(key2))
                {
                    TRow temprow = _singleKeyRowMap[key1][key2];
                    if (temprow.RowState == DataRowState.Detached
                        || _singleKeyRowMap[key1][key2].RowState == DataRowState.Deleted)
                    {
                        _singleKeyRowMap[key1].Remove(key2);
                        return new TRow[] { };
                    }
                    else
                        return new TRow[] { _singleKeyRowMap[key1][key2] };
                }
                // multi
                else if (_multiKeyRowMap.ContainsKey(key1) && _multiKeyRowMap[key1].ContainsKey(key2)
                    && null != _multiKeyRowMap[key1][key2] && 0 < _multiKeyRowMap[key1][key2].Count)
                {
                    if (ValidateRowStateForMuliKeyMapState(key1, key2))
                        return _multiKeyRowMap[key1][key2].ToArray();
                    else
                        return FindAllRows(key1, key2);
                }
                else
                    return new TRow[] { };
            }
        }

        /// <summary>
        /// Rows are gathered under the lock so the list is a snapshot, and detached or deleted rows
        /// are not pruned here.
        /// </summary>
        public ArrayList FindAllRowsByAscId(TKey1 key1)
        {
            ArrayList arList = new ArrayList();
            lock (_tableSyncLock)
            {
                if (_singleKeyRowMap.ContainsKey(key1))
                {
                    foreach (TRow tr in _singleKeyRowMap[key1].Values)
                    {
                        arList.Add(tr);
                    }
                }
                if (_multiKeyRowMap.ContainsKey(key1))
                {
                    foreach (KeyValuePair<TKey2, List<TRow>> kvp in _multiKeyRowMap[key1])
                    {
                        arList.AddRange(kvp.Value);
                    }
                }
            }
            return arList;
        }
        #endregion

        #region Public Function
        /// <summary>
        /// To get all lookup rows for a key1
        /// </summary>
        /// <param name="key1"></param>
        /// <returns></returns>
        public List<TKey2> ExtKeys(TKey1 key1)
        {
            // Keys come from both maps; a pair lives in only one map, so no key2 repeats for the
            // same key1.
            List<TKey2> rel = new List<TKey2>();

            lock (_tableSyncLock)
            {
                if (_singleKeyRowMap.ContainsKey(key1))
                    rel.AddRange(_singleKeyRowMap[key1].Keys);
                if (_multiKeyRowMap.ContainsKey(key1))
                    rel.AddRange(_multiKeyRowMap[key1].Keys);
            }

            return rel;
        }
        
        /// <summary>
        /// A key1 that has pairs in both maps appears twice in this list.
        /// </summary>
        public List<TKey1> AssocKeys
        {
            get
            {
                List<TKey1> rel = new List<TKey1>();
                lock (_tableSyncLock)
                {
                    rel.AddRange(_singleKeyRowMap.Keys);
                    rel.AddRange(_multiKeyRowMap.Keys);
                }
                return rel;
            }
        }

        /// <summary>
        /// This function check is a key1 (ascID) exist or not. True if exist, false if not.
        /// </summary>
        /// <param name="ascId">ascID / key1</param>
        /// <returns></returns>
        public bool ContactAscKey(TKey1 ascId)
        {
            if (null == _singleKeyRowMap)
            {
                return false;
            }
            lock (_tableSyncLock)
            {
                if (_singleKeyRowMap.ContainsKey(ascId) || _multiKeyRowMap.ContainsKey(ascId))
                {
                    return true;
                }
            }
            return false;
        }

        public DataTable Table
        {
            get
            {
                return _table;
            }
            set
            {
                // Assigning the same table again does nothing, so its rows are not cleared and
                // indexed twice.
                if (!object.ReferenceEquals(_table, value))
                {
                    lock (_tableSyncLock)
                    {
                        // Both maps are cleared and events moved before the new table is set, so
                        // no row from the old table stays indexed.
                        _singleKeyRowMap.Clear();
                        _multiKeyRowMap.Clear();
                        UnSubscribeToTableChanges();
                        if (_keyColumn1 != null)
                        {
                            // Key columns are looked up by name in the new table, so it must have
                            // columns with the same names.
                            _keyColumn1 = value.Columns[_keyColumn1.ColumnName];
                        }
                        _keyColumn2 = value.Columns[_keyColumn2.ColumnName];
                        _table = value;
                        SubscribeToTableChanges();
                        AddExistingRows();
                    }
                }
            }
        }
        #endregion

        #region Singlekey Multikey Sorting

        /// <summary>
        /// This function validate MuliKey State (dictionary). Multikey state are
        /// used for some ascId and intId that has more than one contact
        /// </summary>
        /// <param name="key1">ASCID</param>
        /// <param name="key2">INTID</param>
        /// <returns></returns>
        private bool ValidateRowStateForMuliKeyMapState(TKey1 key1, TKey2 key2)
        {
            if (!_multiKeyRowMap.ContainsKey(key1) && !_multiKeyRowMap[key1].ContainsKey(key2))
                return false;

            List<TRow> rowsMap = _multiKeyRowMap[key1][key2];
            // The index only moves on a kept row; after RemoveAt the next row has shifted into
            // slot i and must be checked before moving on.
            for (int i = 0; i < rowsMap.Count; )
            {
                if (rowsMap[i].RowState == DataRowState.Detached 
                    || rowsMap[i].RowState == DataRowState.Deleted)
                {
                    rowsMap.RemoveAt(i);
                    continue;
                }
                i++;
            }

            // With no live rows left the pair is removed from both maps and the repeated lookup
            // returns null or an empty array.
            if (0 == rowsMap.Count)
            {
                _multiKeyRowMap[key1].Remove(key2);
                return false;
            }

            // One live row left is demoted back to the single map and false is returned, so the
            // caller repeats the lookup and finds it there.
            if (1 == rowsMap.Count)
            {
                _multiKeyRowMap[key1].Remove(key2);
                AddRow(key1, key2, rowsMap[0]);
                return false;
            }
            return true;
        }
        #endregion
    }
}
