namespace CA.Function_Key
{
    /// <summary>
    /// What one function key does: its key id (the row ID in dtblFunctionKey), its type, its
    /// parameter ("number: name" for an extension call, the group number for paging and group
    /// calls) and its label.
    /// </summary>
    public struct StFunctionKeyParam
    {
        public int m_keyId;
        public FunctionKeyType m_FunctionKeyType;
        public string m_Parameter;
        public string m_Label;
    }
}
