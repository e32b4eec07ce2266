/*
 * Checks Utilities against the local machine: "localhost" should count as a valid host and null
 * should not, while the loopback address should resolve to "localhost" and non-address text should
 * give an empty string.
 */
using NetworkUtilities.BusinessObjects;
using Xunit;

namespace NetworkUtilities.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IsValidHostResolvesLocalhostAndRejectsNull()
        {
            Assert.True(Utilities.IsValidHost("localhost"));
            Assert.False(Utilities.IsValidHost(null));
        }

        [Fact]
        public void GetHostNameByIpAddressLooksUpLoopbackAndRejectsText()
        {
            Assert.Equal("localhost", new Utilities().GetHostNameByIpAddress("127.0.0.1"));
            Assert.Equal(string.Empty, new Utilities().GetHostNameByIpAddress("not-an-address"));
        }
    }
}
