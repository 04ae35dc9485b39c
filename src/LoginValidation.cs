using System;

class LoginValidation
{
    /// <summary>
    /// To check the number is valid integer or not
    /// </summary>
    public bool IsNaturalNumber(String strNumber, String REGEXP_INTEGER)
    {
        // The caller's pattern decides what counts as valid; IsMatch succeeds on a match anywhere
        // in the text, so the pattern needs ^ and $ anchors to test the whole value.
        System.Text.RegularExpressions.Regex objNotNaturalPattern = new System.Text.RegularExpressions.Regex(REGEXP_INTEGER);
        return objNotNaturalPattern.IsMatch(strNumber);
    }

    /// <summary>
    /// To check valid Extension number
    /// </summary>
    public bool IsValidExtNumber(String ExtNumber,String REGEXP_EXTNO)
    {
        // A null value or pattern throws ArgumentNullException instead of returning false.
        if (System.Text.RegularExpressions.Regex.IsMatch(ExtNumber, REGEXP_EXTNO))
        {
            return true;
        }
        return false;
    } 

    /// <summary>
    /// To Check Password is Correct or Not
    /// </summary>
    public bool IsValidPassword(String loginPassword, String REGEXP_LOGINPASSWORD)
    {
        // A new pattern string is parsed on each call, and a malformed one throws
        // ArgumentException.
        if (System.Text.RegularExpressions.Regex.IsMatch(loginPassword, REGEXP_LOGINPASSWORD))
        {
            return true;
        }
        return false;
    }
}
