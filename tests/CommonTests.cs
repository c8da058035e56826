using Common;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void ProtocolKeyRoundTrip()
        {
            string xml = "<jcxml><input><loginname>张三</loginname></input></jcxml>";
            string wrapped = LibHelper.Encryption(xml, "843756C6");
            Assert.Matches("^[0-9A-F]+$", wrapped);
            Assert.Equal(xml, LibHelper.Decryption(wrapped, "843756C6"));
        }

        [Fact]
        public void TimeByStringFoldsHoursIntoMinutes()
        {
            Assert.Equal("00:59", BaseHelper.TimeByString(59));
            Assert.Equal("61:01", BaseHelper.TimeByString(3661));
        }

        [Fact]
        public void PlayableAndProtectedFileNames()
        {
            Assert.True(BaseHelper.FileByName(@"c:\v\a.mp4"));
            Assert.True(BaseHelper.FileByName("lesson.jc"));
            Assert.False(BaseHelper.FileByName("notes.txt"));
            // FileByJc is true for a file that is not protected
            Assert.True(BaseHelper.FileByJc("/v/a.mp4"));
            Assert.False(BaseHelper.FileByJc("/v/lesson.jc"));
            Assert.False(BaseHelper.FileByJc(""));
        }

        [Fact]
        public void CompetenceReadsTheRightsFlagAtItsIndex()
        {
            Assert.True(BaseHelper.Competence("0-1-0", 1));
            Assert.False(BaseHelper.Competence("0-1-0", 2));
        }
    }
}
