using System.Drawing;
using System.Windows.Forms;
using UserControlEx;
using Xunit;

namespace Tests
{
    public class UserControlExTests
    {
        static Button Row(UserTreeView tv, int id)
        {
            return (Button)((Panel)tv.Controls["PanelButton"]).Controls["button" + id];
        }

        [Fact]
        public void PlaylistTreeAsMainFrmDrivesIt()
        {
            var tv = new UserTreeView();
            UserControlEx.TreeViewEventArgs raised = null;
            tv.TreeViewEvent += new TreeViewOnEvent((s, e) => raised = e);
            tv.initialize(new UserTreeNode { ID = 1, Name = "a.mp4", RootNode = true }, 0);
            tv.initialize(new UserTreeNode { ID = 2, Name = "b.mp4", RootNode = true }, 1);
            // a folder and its two files go under the last row
            tv.Insert(new UserTreeNode { ID = 3, Name = "课程", RootNode = true, ChildNode = true });
            tv.Insert(new UserTreeNode { ID = 4, Name = "c.mp4", ParentID = 3 });
            tv.Insert(new UserTreeNode { ID = 5, Name = "d.mp4", ParentID = 3 });
            Assert.Equal(new[] { 48, 72, 96 }, new[] { Row(tv, 3).Top, Row(tv, 4).Top, Row(tv, 5).Top });

            Color green = Color.FromArgb(106, 170, 18);
            tv.Modify(4);
            tv.Modify(5);
            Assert.Equal(Color.FromArgb(79, 79, 79).ToArgb(), Row(tv, 4).ForeColor.ToArgb());
            Assert.Equal(green.ToArgb(), Row(tv, 5).ForeColor.ToArgb());
            Assert.Equal(green.ToArgb(), Row(tv, 3).ForeColor.ToArgb());

            // two quick clicks on a file make a double-click that plays it
            Row(tv, 2).PerformClick();
            Row(tv, 2).PerformClick();
            Assert.Equal("DoubleClick", raised.Name);
            Assert.Equal(2, raised.ID);
            Assert.Equal(2, raised.BackID);
            Assert.Equal(green.ToArgb(), Row(tv, 2).ForeColor.ToArgb());

            tv.Delete(2);
            Assert.Null(Row(tv, 2));
            Assert.Equal(24, Row(tv, 3).Top);
            tv.Delete(3);
            Assert.Single(((Panel)tv.Controls["PanelButton"]).Controls);
        }

        [Fact]
        public void PlaylistTreeDeletesAGroupWithItsChildren()
        {
            var tv = new UserTreeView();
            tv.initialize(new UserTreeNode { ID = 1, Name = "a.mp4", RootNode = true }, 0);
            tv.Insert(new UserTreeNode { ID = 2, Name = "课程", RootNode = true, ChildNode = true });
            tv.Insert(new UserTreeNode { ID = 3, Name = "c.mp4", ParentID = 2 });
            tv.Insert(new UserTreeNode { ID = 4, Name = "d.mp4", ParentID = 2 });
            tv.Insert(new UserTreeNode { ID = 5, Name = "收起", RootNode = true, ChildNode = true });
            tv.Insert(new UserTreeNode { ID = 6, Name = "e.mp4", ParentID = 5 });
            tv.Insert(new UserTreeNode { ID = 7, Name = "f.mp4", ParentID = 5 });
            tv.Insert(new UserTreeNode { ID = 8, Name = "g.mp4", RootNode = true });
            Row(tv, 5).PerformClick();   // folds group 5, so row 8 moves up to 120
            tv.Modify(3);                // child 3 plays, child 4 is selected
            Row(tv, 4).PerformClick();

            // an open group takes its three rows with it, a folded one only its own
            tv.Delete(2);
            Assert.Equal(new[] { 24, 48 }, new[] { Row(tv, 5).Top, Row(tv, 8).Top });
            tv.Delete(5);
            Assert.Equal(24, Row(tv, 8).Top);
            // the selected and the playing child went with the group
            Row(tv, 1).PerformClick();
            tv.Modify(8);

            Button gone = Row(tv, 8);
            tv.Delete();
            Assert.True(gone.IsDisposed);
        }

        [Fact]
        public void SliderBarShowsItsHandleWhereTheValueIs()
        {
            var form = new Form { ClientSize = new Size(640, 40) };
            // sizes set again, as Mono's font scaling widens these bars when they are made
            var bar = new UserSliderBar { SliderColor = Color.Red, Size = new Size(620, 10) };
            form.Controls.Add(bar);
            form.Show();
            bar.SlierImage = new Bitmap(13, 10);   // 620 wide less the 13 px handle: a 607 px track
            Control handle = bar.Controls["btnMobile"];
            Assert.True(handle.Visible);
            bar.CurrentValue = 10;
            Assert.Equal(607, handle.Left);
            bar.Width = 320;
            Assert.Equal(307, handle.Left);
            Application.DoEvents();

            // a lower value leaves no part of the wider fill
            bar.CurrentValue = 2;
            Application.DoEvents();
            var shot = new Bitmap(1, 1);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(bar.PointToScreen(new Point(200, 4)), Point.Empty, shot.Size);
            Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(0, 0).ToArgb());

            bar.CurrentSetRange(5, 10);
            bar.CurrentValue = 5;
            Assert.Equal(0, handle.Left);
            form.Dispose();
        }

        class Track : UserTrackBar
        {
            public void Press(int x)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
            }
        }

        [Fact]
        public void TrackBarKeepsToItsRange()
        {
            // 106 wide less the 13 px thumb: a 93 px track, a pixel a step from 10 to 103
            var bar = new Track { Width = 106 };
            bar.CurrentSetRange(10, 103);
            bar.Press(0);
            Assert.Equal(10, bar.CurrentValue);
            bar.Press(46);
            Assert.Equal(56, bar.CurrentValue);
            bar.CurrentValue = 10;
            Assert.Equal(0, bar.Controls["btnMobile"].Left);
        }

        [Fact]
        public void LabelShowsNothingForAnEmptyText()
        {
            var label = new UserLabel();
            label.OnText("");
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
                Assert.True(label.Region.IsEmpty(g));
        }

        class Bar : UserScrollBar
        {
            public void Mouse(int down, int move, int up)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, down, 0));
                if (move >= 0) OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 5, move, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, up, 0));
            }
        }

        [Fact]
        public void ScrollBarKeepsValueInRangeAndRaisesScroll()
        {
            // 10 px arrows leave a 180 px channel; a tenth of the range gives an 18 px thumb
            var bar = new Bar { Size = new Size(15, 200), UpArrowImage = new Bitmap(15, 10), DownArrowImage = new Bitmap(15, 10),
                ThumbTopImage = new Bitmap(15, 2), ThumbMiddleImage = new Bitmap(15, 2), ThumbBottomImage = new Bitmap(15, 2),
                Minimum = 0, Maximum = 1000, SmallChange = 5, LargeChange = 100 };
            int scrolls = 0;
            bar.Scroll += new System.EventHandler((s, e) => scrolls++);

            bar.Mouse(5, -1, 5);        // up arrow at 0 stays at Minimum
            Assert.Equal(0, bar.Value);
            bar.Mouse(195, -1, 195);    // down arrow
            Assert.Equal(5, bar.Value);
            bar.Mouse(150, -1, 150);    // channel below the thumb
            Assert.Equal(105, bar.Value);
            bar.Mouse(30, 500, 500);    // drag the thumb (now 27..45) past the bottom
            Assert.Equal(1000, bar.Value);
            Assert.Equal(4, scrolls);

            bar.Maximum = 400;
            Assert.Equal(400, bar.Value);
            bar.Value = -3;
            Assert.Equal(0, bar.Value);
            Assert.Equal(4, scrolls);
        }
    }
}
