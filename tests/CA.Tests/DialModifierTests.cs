/*
 * Checks how the dial modifier rewrites typed numbers, using lead-digit rules and settings held in
 * static CData fields. The test sets those fields before it takes the shared instance.
 */
using System.Data;
using CA.CallControl;
using GlobalData;
using Xunit;

namespace CA.Tests
{
    public class DialModifierTests
    {
        /// <summary>
        /// Arguments come in pairs, lead to remove then digits added, one row per pair with IDs
        /// from 1; Rules("", "", "0", "0") gives rows 1 ("", "") and 2 ("0", "0"). An odd count
        /// throws on the missing second half.
        /// </summary>
        private static DataTable Rules(params string[] leadAndAdded)
        {
            DataTable table = new DataTable("cadb_dialmodification");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("LeadNo_Remove", typeof(string));
            table.Columns.Add("No_Added", typeof(string));
            for (int i = 0; i < leadAndAdded.Length; i += 2)
            {
                table.Rows.Add(i / 2 + 1, leadAndAdded[i], leadAndAdded[i + 1]);
            }
            return table;
        }

        [Fact]
        public void PublicNumberGetsTheRuleOfItsLeadingDigitsOrTheOtherNumber()
        {
            CData.boIsServerMode = false;
            CData.strRemoveZero = true;
            CData.iDMMinLength = 7;
            CData.strDMOther = "1";
            CData.dtblDialModification = Rules("", "", "0", "0", "+44", "0", "+", "00");
            CDialModifier modifier = CDialModifier.GetInstance();

            // By the expected results: +44 becomes 0 and the (0) goes, + becomes 00, a leading 0
            // stays 0, and a number with no matching lead gets strDMOther "1" in front; spaces,
            // brackets, dashes and dots are dropped.
            Assert.Equal("02079460000", modifier.ModifyPhoneNumber("+44 (0)20 7946-0000", string.Empty, false));
            Assert.Equal("0012125551234", modifier.ModifyPhoneNumber("+1 (212) 555 1234", string.Empty, false));
            Assert.Equal("0311112222", modifier.ModifyPhoneNumber("03-1111-2222", string.Empty, false));
            Assert.Equal("12125551234", modifier.ModifyPhoneNumber("212.555.1234", string.Empty, false));

            bool bOutside = true;
            // The spaces are removed, and the three-digit number comes back as 102 with bOutside
            // set to false.
            Assert.Equal("102", modifier.ModifyPhoneNumber(" 1 0 2 ", string.Empty, false, CData.iOwnServerAscId, ref bOutside));
            Assert.False(bOutside);
            // A name with no digits yields an empty string.
            Assert.Equal(string.Empty, modifier.ModifyPhoneNumber("Reception", string.Empty, false));
        }
    }
}
