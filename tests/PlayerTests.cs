using System.IO;
using System.Windows.Forms;
using DBUtil;
using UserControlEx;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        [Fact]
        public void MainWindowLoadsPlaylistVolumeAndMute()
        {
            using (var p = new ProgramHarness(folder =>
            {
                SysXml.SetAudio(folder, 30);
                SysXml.SetMute(folder);
                VideXml.Insert(folder, new Video { Name = "a.mp4", Path = folder + "a.mp4", RootNode = true });
            }))
            {
                Assert.True(p.WaitFor(() => p.Get<UserTreeView>("UserTv").Controls["PanelButton"].Controls.Count == 1));
                Assert.Equal(30, p.Get<UserTrackBar>("UserSilderSound").CurrentValue);
                Assert.Equal("音量(静音)", p.Get<ToolTip>("TtpVideo").GetToolTip(p.Get<PictureBox>("btnSound")));
                Assert.Empty(p.Boxes);
            }
        }
    }
}
