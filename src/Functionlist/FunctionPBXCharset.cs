namespace CA.Functionlist
{
    /// <summary>
    /// Characters the phone system can store and show in a function name or absent message: the
    /// printable ASCII characters, space to '~'.
    /// </summary>
    public static class FunctionPBXCharset
    {
        public static bool IsValid(char character, string regionCode)
        {
            return character >= ' ' && character <= '~';
        }

        public static bool IsValid(string text, string regionCode)
        {
            foreach (char character in text)
            {
                if (!IsValid(character, regionCode))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
