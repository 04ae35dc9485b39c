/*
 * IsValidExtNumber tests the number against the pattern it is given; the pattern is anchored at
 * both ends, so "10a" fails on its letter.
 */
using Xunit;

namespace CA.Tests
{
    public class LoginValidationTests
    {
        [Fact]
        public void ExtensionNumberMustMatchTheWholePattern()
        {
            var check = new LoginValidation();
            Assert.True(check.IsValidExtNumber("101", "^[0-9]{1,8}$"));
            Assert.False(check.IsValidExtNumber("10a", "^[0-9]{1,8}$"));
        }
    }
}
