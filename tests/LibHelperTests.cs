using Common;
using Xunit;

namespace Tests
{
    public class LibHelperTests
    {
        [Fact]
        public void ProtocolKeyRoundTrip()
        {
            string xml = "<body><user><account>张三</account></user></body>";
            string wrapped = LibHelper.Encryption(xml, "843756C6");
            Assert.NotEqual(xml, wrapped);
            Assert.Equal(xml, LibHelper.Decryption(wrapped, "843756C6"));
        }
    }
}
