using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScriTra.Tests
{
    public class MainWindowTests : WindowTest
    {
        [Fact]
        public void StartShowsMenusPanesAndStatusWithTheStartStates()
        {
            Form.Activate();
            Ui.Pump();
            Assert.True(Form.Visible);
            Assert.Equal("ScriTra", Form.Text);
            Assert.True(Get<MenuStrip>("menuMain").Visible);
            Assert.True(Get<StatusStrip>("statusFrm").Visible);
            Assert.True(Src.Width > 0 && Des.Width > 0);

            foreach (string name in new[] { "btnSrcOpen", "btnSrcHide", "btnDesLoad", "btnDesSave", "btnDesHide",
                "btnExtract", "btnPrevious", "btnNextS", "btnInputSend", "btnClearHistory" })
            {
                Button button = Get<Button>(name);
                Assert.NotEqual("", button.Text);
                Assert.True(button.Width > 0 && button.Height > 0, name);
                Assert.True(button.Parent.ClientRectangle.Contains(button.Bounds), name + " lies outside its parent");
            }
            foreach (ToolStripMenuItem item in Get<MenuStrip>("menuMain").Items)
                Assert.NotEqual("", item.Text);
            Assert.Equal("隐藏脚本", Get<Button>("btnSrcHide").Text);
            Assert.Equal("消去脚本", Get<Button>("btnDesHide").Text);
            Assert.Equal("编辑模式: 逐词替换", Get<ToolStripSplitButton>("sbMode").Text);

            foreach (string name in new[] { "btnDesLoad", "btnDesSave", "btnSrcHide", "btnDesHide", "btnExtract",
                "btnPrevious", "btnNextS", "btnClearHistory", "btnInputSend" })
                Assert.False(Get<Button>(name).Enabled, name);
            foreach (string name in new[] { "menuLoad", "menuSave", "menuExtract", "menuPrevious", "menuNext", "menuClearHistory" })
                Assert.False(Get<ToolStripMenuItem>(name).Enabled, name);
            Assert.False(Get<CheckBox>("chkAutoSave").Enabled);
            Assert.False(Get<NumericUpDown>("numInterval").Enabled);
            Assert.Contains("」", Get<TextBox>("txtPuncFilter").Text);
            Assert.Contains(";", Get<ToolStripTextBox>("txtmenuCommentLine").Text);

            Form.Close();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void HelpShowsItsBox()
        {
            using (var boxes = new Boxes(DialogResult.OK))
            {
                Get<ToolStripMenuItem>("menuHelp").PerformClick();
                Assert.Equal(new[] { "你看到了一份详细的帮助手册，感到神清气爽，恍如转世重生" }, boxes.Texts);
            }
        }

        [Fact]
        public void LayoutMenuTurnsEachSplitter()
        {
            Get<ToolStripMenuItem>("frmLR").PerformClick();
            Get<ToolStripMenuItem>("fileUD").PerformClick();
            Get<ToolStripMenuItem>("transUD").PerformClick();
            Assert.Equal(Orientation.Vertical, Get<SplitContainer>("splitBottom").Orientation);
            Assert.Equal(Orientation.Horizontal, Get<SplitContainer>("splitFiles").Orientation);
            Assert.Equal(Orientation.Horizontal, Get<SplitContainer>("splitInput").Orientation);
            Assert.False(Get<ToolStripMenuItem>("frmUD").Checked);

            Get<ToolStripMenuItem>("frmUD").PerformClick();
            Assert.Equal(Orientation.Horizontal, Get<SplitContainer>("splitBottom").Orientation);
            Assert.False(Get<ToolStripMenuItem>("frmLR").Checked);
        }

        [Fact]
        public void WordWrapOfEachPane()
        {
            Get<CheckBox>("chkLink").Checked = true;
            Get<CheckBox>("chkSrcWrap").Checked = true;
            Assert.True(Src.WordWrap);
            Assert.False(Des.WordWrap);
            Assert.False(Get<CheckBox>("chkLink").Checked);
            Get<CheckBox>("chkDesWrap").Checked = true;
            Assert.True(Des.WordWrap);
        }

        [Fact]
        public void LinkedPanesScrollTogetherWithoutError()
        {
            Open(Script("a.txt", "msg \"一\"", "msg \"二\""));
            using (var boxes = new Boxes())
            {
                Get<CheckBox>("chkLink").Checked = true;
                Ui.KeyUp(Src, Keys.Down);
                Ui.KeyUp(Des, Keys.Down);
                Ui.Pump();
                Assert.Same(Get<testApp.RichTextBoxEx>("rtbDesFile"), Get<testApp.RichTextBoxEx>("rtbSrcFile").Child);
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void LineNumbersCountTheLinesOfAShortTextAndMarkTheCaretLine()
        {
            using (var boxes = new Boxes())
            {
                Open(Script("short.txt", "msg \"一\"", "msg \"二\"", "msg \"三\""));
                Src.SelectionStart = Src.GetFirstCharIndexFromLine(1);
                Ui.KeyUp(Src, Keys.Down);
                Ui.Pump();
                Assert.Empty(boxes.Texts);
            }
            var numbers = new System.Collections.Generic.List<string>();
            foreach (Control c in Get<testApp.RichTextBoxEx>("rtbSrcFile").Controls)
                if (c is Label)
                {
                    numbers.Add(c.Text);
                    Assert.Equal(c.Text == "2", c.BackColor == Color.ForestGreen);
                }
            numbers.Sort();
            // three lines and the empty one after the last line end
            Assert.Equal(new[] { "1", "2", "3", "4" }, numbers);
        }

        [Fact]
        public void CloseAsksToSaveThenRemovesTheWorkingFiles()
        {
            string script = Script("a.txt", "msg \"你好\"");
            Open(script);
            Des.Text = "msg \"Hello\"\n";
            using (var boxes = new Boxes(DialogResult.Cancel, DialogResult.No))
            {
                Form.Close();
                Assert.False(Form.IsDisposed);
                Form.Close();
                Assert.Equal(2, boxes.Texts.Count);
                Assert.StartsWith("文件尚未保存", boxes.Texts[0]);
            }
            Assert.True(Form.IsDisposed);
            Assert.Equal(new[] { script }, Directory.GetFiles(Dir));
        }

        [Fact]
        public void HotkeysReachTheirHandlersThroughWndProc()
        {
            Form.Activate();
            OpenDialogue();
            var hotkey = Message.Create(Form.Handle, 0x0312, (System.IntPtr)253880, System.IntPtr.Zero);
            Ui.Within(20, () => Ui.Call(Form, typeof(frmScriTra), "WndProc", hotkey));
            Assert.Equal("太郎", Unit);
        }
    }
}
