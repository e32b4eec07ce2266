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
    }
}
