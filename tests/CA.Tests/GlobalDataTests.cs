/*
 * Checks CGlobalDialModifier and other GlobalData helpers against lists and flags that each test
 * assigns. The dial modifier is reached through GetInstance and reads the CData statics, so each
 * test sets those before calling it; of these, only the server-mode flag is set back afterwards.
 * The last two tests cover the stored time text and the key-mapping table lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ClientEngine.DataStructure;
using GlobalData;
using GlobalData.DataAccess;
using GlobalData.DataStructure;
using Xunit;

namespace CA.Tests
{
    public class GlobalDataTests
    {
        [Fact]
        public void FeatureNumberComesFromThePhoneSystemFeatureList()
        {
            // Feature digits are looked up by featureNo: 6 gives "*3", and a number not in the
            // list (22) gives an empty string, not null.
            CData.lstFeatureList = new List<CDataStructGetListMember.FeatureList>
            {
                new CDataStructGetListMember.FeatureList { featureNo = 4, featureDigits = "*7" },
                new CDataStructGetListMember.FeatureList { featureNo = 6, featureDigits = "*3" }
            };
            Assert.Equal("*3", CGlobalDialModifier.GetInstance().GetFeatureNum(6));
            Assert.Equal(string.Empty, CGlobalDialModifier.GetInstance().GetFeatureNum(22));
        }

        [Fact]
        public void AccessCodeIsDialledOnlyForAnotherPbxThatHasOne()
        {
            // AscId 1 is the program's own server, so its code 81 is not returned even though its
            // flag is set; AscId 3 has a code but a false flag, so it gives empty too. Only AscId
            // 2 gives "82".
            CData.iOwnServerAscId = 1;
            CData.g_lstOtherCAServersInfoList = new List<CDataStrucServerInfor.OtherCAServersInfo>
            {
                new CDataStrucServerInfor.OtherCAServersInfo { AscId = 1, bCAServerFeatureNo = true, CAServerFeatureNo = "81" },
                new CDataStrucServerInfor.OtherCAServersInfo { AscId = 2, bCAServerFeatureNo = true, CAServerFeatureNo = "82" },
                new CDataStrucServerInfor.OtherCAServersInfo { AscId = 3, bCAServerFeatureNo = false, CAServerFeatureNo = "83" }
            };
            CGlobalDialModifier dialModifier = CGlobalDialModifier.GetInstance();
            Assert.Equal("82", dialModifier.GetPBXAccessCode(2));
            Assert.Equal(string.Empty, dialModifier.GetPBXAccessCode(1));
            Assert.Equal(string.Empty, dialModifier.GetPBXAccessCode(3));
        }

        [Fact]
        public void OutsideNumberLengthFollowsTheServerInServerMode()
        {
            // The local value 5 and the server's 8 differ, so each assertion shows which source
            // DMMinLength read.
            CData.iDMMinLength = 5;
            CData.LstServerDialModification = new CDataStrucServerInfor.ServerDialMod { minimumDigits = 8 };
            try
            {
                CData.boIsServerMode = false;
                Assert.Equal(5, CGlobalDialModifier.GetInstance().DMMinLength());
                CData.boIsServerMode = true;
                Assert.Equal(8, CGlobalDialModifier.GetInstance().DMMinLength());
            }
            finally
            {
                // The flag is set back to false, so later tests that read it do not run in server
                // mode.
                CData.boIsServerMode = false;
            }
        }

        [Fact]
        public void StoredTimeReadsBackToTheSecond()
        {
            // The stored text keeps whole seconds only: 14:02:03.456 reads back as 14:02:03.000,
            // hence the expected value drops the 456 ms. Writing and parsing both use the current
            // culture.
            DateTime now = new DateTime(2024, 3, 5, 14, 2, 3, 456);
            string text = DateTimeFormatConvertor.ConvertDateTimeToString(now);
            Assert.Equal(now.AddMilliseconds(-456), DateTime.Parse(text, CultureInfo.CurrentCulture));
        }

        [Fact]
        public void PressedKeyFindsItsActionAndAKeyIsAssignedOnce()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Keyname", typeof(string));
            table.Columns.Add("AssignedKey", typeof(string));
            table.Columns.Add("KeyID", typeof(string));
            // Lookup is by the KeyID text: "C, Control" finds the first row, while "Up" matches no
            // row (the second row's KeyID is empty), so false.
            table.Rows.Add(1, "Copy & Call <Global Key>", "Ctrl+C", "C, Control");
            table.Rows.Add(2, "Move Call focus(up)", "", "");

            clsKeyMappingData data = new clsKeyMappingData();
            data.PopulateTable(false, table);
            clsKeyMapping found = new clsKeyMapping();
            Assert.True(data.GetKeyMappingByKeyID("C, Control", found));
            Assert.Equal("Copy & Call <Global Key>", found.KeyName);
            Assert.False(data.GetKeyMappingByKeyID("Up", new clsKeyMapping()));

            clsKeyMappings v1 = data.GetKeyMappingV1();
            // A row checked against itself counts as no clash; another ID with "Ctrl+C" clashes;
            // an empty key is never reported as taken.
            Assert.False(v1.IsAssignKeyExist(v1[0], true));
            Assert.True(v1.IsAssignKeyExist(new clsKeyMapping { ID = 7, AssignKey = "Ctrl+C" }, false));
            Assert.False(v1.IsAssignKeyExist(new clsKeyMapping { ID = 8, AssignKey = "" }, false));
        }
    }
}
