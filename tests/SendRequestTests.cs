/*
 * Checks that SendRequest gives an empty string rather than throwing when nothing answers at the
 * address. The test relies on nothing listening on loopback port 1.
 */
using System.Collections.Generic;
using Xunit;

namespace U.Tool.Tests
{
    public class SendRequestTests
    {
        [Fact]
        public void UnreachableAddressGivesEmptyString()
        {
            var pairs = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("action", "getHardware") };
            Assert.Equal("", WebServiceProvider.SendRequest(pairs, "http://127.0.0.1:1/clientData.php"));
        }
    }
}
