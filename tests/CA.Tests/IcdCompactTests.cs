using System.Drawing;
using CA.ICDGroup;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The compact ICD group window with the user database of a fresh data folder. Needs xvfb-run.
    /// </summary>
    public class IcdCompactTests
    {
        [Fact]
        public void CompactWindowOpensWhereItsPositionWasSaved()
        {
            using (new TestDataBase())
            {
                TestDataBase.Start();
                using (ICD_Group_Compact window = new ICD_Group_Compact())
                {
                    window.Show();
                    window.Location = new Point(210, 140);
                    // As CScreen.ICDGSavePosition does at the program's end.
                    window.SavePosition();
                    window.Close();
                }
                using (ICD_Group_Compact window = new ICD_Group_Compact())
                {
                    window.Show();
                    Assert.Equal(new Point(210, 140), window.Location);
                    window.Close();
                }
            }
        }
    }
}
