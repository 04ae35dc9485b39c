namespace CA.Main
{
    /// <summary>
    /// A method without arguments, run on the thread of a window through BeginInvoke.
    /// </summary>
    public delegate void GenericEventHandler();
}
