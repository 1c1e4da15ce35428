/*
 * Checks the main window's start-up layout and enabled states, and runs recursive checks that
 * labels, buttons, group boxes and drop-down menus carry text and that nested controls fit inside
 * their parents. Further tests cover the layout, word-wrap and linked-scroll options, the
 * line-number labels, closing with unsaved text, and a hotkey message sent to WndProc.
 */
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

            SplitContainer panes = Get<SplitContainer>("splitBottom");
            // The panes must sit between the menu bar and the status strip.
            Assert.True(panes.Top >= Get<MenuStrip>("menuMain").Bottom && panes.Bottom <= Get<StatusStrip>("statusFrm").Top);
            AllSeenAndLabelled(Form.Controls);
            foreach (ToolStrip strip in new ToolStrip[] { Get<MenuStrip>("menuMain"), Get<StatusStrip>("statusFrm"), Get<ContextMenuStrip>("popupMenu") })
                AllLabelled(strip.Items);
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
            // The default punctuation filter already holds 」 and the default comment prefixes hold
            // ;.
            Assert.Contains("」", Get<TextBox>("txtPuncFilter").Text);
            Assert.Contains(";", Get<ToolStripTextBox>("txtmenuCommentLine").Text);

            Form.Close();
            Assert.True(Form.IsDisposed);
        }

        /// <summary>
        /// Walks the control tree depth-first: ButtonBase controls, labels and group boxes need a
        /// non-empty text, and each control not placed directly on the form must have a positive
        /// size and lie inside its parent's client area.
        /// </summary>
        static void AllSeenAndLabelled(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is ButtonBase || c is Label || c is GroupBox)
                    Assert.NotEqual("", c.Text);
                // Labels inside a RichTextBoxEx are left out of the size and bounds checks; they
                // are the pane's line numbers, which are tested on their own below.
                if (!(c.Parent is Form) && !(c is Label && c.Parent is testApp.RichTextBoxEx))
                {
                    Assert.True(c.Width > 0 && c.Height > 0, c.Name);
                    Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), c.Name + " lies outside its parent");
                }
                AllSeenAndLabelled(c.Controls);
            }
        }

        /// <summary>
        /// Only items with drop-downs need a text, and their sub-items are then checked in turn;
        /// items without drop-downs, such as separators and text boxes, are skipped.
        /// </summary>
        static void AllLabelled(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown == null)
                    continue;
                Assert.NotEqual("", item.Text);
                AllLabelled(dropDown.DropDownItems);
            }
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
            // frmLR sets splitBottom side by side (Vertical), while fileUD and transUD stack their
            // containers (Horizontal).
            Assert.Equal(Orientation.Vertical, Get<SplitContainer>("splitBottom").Orientation);
            Assert.Equal(Orientation.Horizontal, Get<SplitContainer>("splitFiles").Orientation);
            Assert.Equal(Orientation.Horizontal, Get<SplitContainer>("splitInput").Orientation);
            // Each splitter's two menu items act as a pair, so checking one unchecks the other.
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
            // Turning on source word wrap unchecks the scroll link and leaves the translation pane
            // unwrapped.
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
                // Linking makes the translation pane the source pane's Child, and no message box
                // may appear while both panes scroll.
                Assert.Same(Get<testApp.RichTextBoxEx>("rtbDesFile"), Get<testApp.RichTextBoxEx>("rtbSrcFile").Child);
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void LineNumbersCountTheLinesOfAShortTextAndMarkTheCaretLine()
        {
            using (var boxes = new Boxes())
            {
                // a longer text, then a shorter one in the same pane
                Open(Script("short.txt", "; 注释", "msg \"一\"", "msg \"二\"", "msg \"三\""));
                // Hiding the script drops the comment line, so the same pane goes from four text
                // lines to three, and the extra label left from the longer text must not stay
                // visible.
                Click("btnSrcHide");
                Src.SelectionStart = Src.GetFirstCharIndexFromLine(1);
                Ui.KeyUp(Src, Keys.Down);
                Ui.Pump();
                Assert.Empty(boxes.Texts);
            }
            var numbers = new System.Collections.Generic.List<string>();
            foreach (Control c in Get<testApp.RichTextBoxEx>("rtbSrcFile").Controls)
                if (c is Label && c.Visible)
                {
                    numbers.Add(c.Text);
                    Assert.Equal(c.Text == "2", c.BackColor == Color.ForestGreen);
                }
            // The labels' order in Controls is not relied on, so their texts are sorted before
            // comparing.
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
            // Each of the three closes asks once and takes the next answer: Cancel and Yes keep
            // the window, and No lets it close without saving.
            using (var boxes = new Boxes(DialogResult.Cancel, DialogResult.Yes, DialogResult.No))
            {
                Form.Close();
                Assert.False(Form.IsDisposed);
                // Yes, then the save dialog cancelled: nothing saved, so the window stays
                Form.Close();
                Assert.False(Form.IsDisposed);
                // Besides the script, one working file exists while the window is open, and
                // closing deletes it.
                Assert.Equal(2, Directory.GetFiles(Dir).Length);
                Form.Close();
                Assert.Equal(3, boxes.Texts.Count);
                Assert.StartsWith("文件尚未保存", boxes.Texts[0]);
            }
            Assert.True(Form.IsDisposed);
            Assert.Equal(new[] { script }, Directory.GetFiles(Dir));
        }

        [Fact]
        public void HotkeysReachTheirHandlersThroughWndProc()
        {
            // registered on activation, released on deactivation: here through the user32 stand-in
            Ui.Call(Form, typeof(Form), "OnActivated", System.EventArgs.Empty);
            Ui.Call(Form, typeof(Form), "OnDeactivate", System.EventArgs.Empty);
            OpenDialogue();
            // The message goes straight to WndProc, and the test expects it to run an extraction
            // that leaves 太郎 as the unit.
            var hotkey = Message.Create(Form.Handle, 0x0312, (System.IntPtr)253880, System.IntPtr.Zero);
            Ui.Within(20, () => Ui.Call(Form, typeof(frmScriTra), "WndProc", hotkey));
            Assert.Equal("太郎", Unit);
        }
    }
}
