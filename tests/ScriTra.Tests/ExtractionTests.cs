/*
 * Drives the main window's extraction through its buttons, menus and keys. The tests check which
 * unit of a line is offered, how Next and Previous walk the history, how sending a translation
 * rewrites the translation pane, and how the filter boxes, menus and setup dialog change what is
 * taken. Most tests open the dialogue script, click Extract, then read the unit, the pane
 * selections and the status strip.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScriTra.Tests
{
    public class ExtractionTests : WindowTest
    {
        void Extract()
        {
            Ui.Within(20, () => Click("btnExtract"));
        }

        /// <summary>Clicks the line in both panes, then extracts.</summary>
        void ExtractAt(int line)
        {
            // GetFirstCharIndexFromLine is zero-based, so ExtractAt(1) puts both carets at the
            // start of the second line, the first msg line of the dialogue.
            Src.SelectionStart = Src.GetFirstCharIndexFromLine(line);
            Des.SelectionStart = Des.GetFirstCharIndexFromLine(line);
            Extract();
        }

        [Fact]
        public void ExtractTakesTheUnitsOfALineAndNextWalksOn()
        {
            OpenDialogue();
            Extract();
            // The first unit is the name before 「, selected in place in the source pane; the text
            // box shows the rest of the line after the opening quote, closing quote included.
            Assert.Equal("太郎", Unit);
            Assert.Equal("太郎", Src.SelectedText);
            Assert.Equal("太郎「こんにちは、世界。」\"", Get<RichTextBox>("txtSrcText").Text);
            // 「、。」 end units, so the line yields 太郎, こんにちは and 世界, and the third Next crosses into
            // the following line.
            foreach (string unit in new[] { "こんにちは", "世界", "次の行です" })
            {
                Ui.Within(20, () => Click("btnNextS"));
                Assert.Equal(unit, Unit);
            }
        }

        [Fact]
        public void ExtractAgainOnALineInTheHistoryStartsThereOnce()
        {
            OpenDialogue();
            ExtractAt(1);
            Click("btnNextS");
            ExtractAt(1);
            Assert.Equal("太郎", Unit);
            Click("btnNextS");
            Assert.Equal("こんにちは", Unit);
            Click("btnNextS");
            Assert.Equal("世界", Unit);
        }

        [Fact]
        public void LineModeSendFillsTheExtractedLineOnly()
        {
            Get<ToolStripMenuItem>("extractLine").PerformClick();
            OpenDialogue();
            // a piece past the line's units is dropped
            ExtractAt(2);
            Get<RichTextBox>("txtTraText").Text = "A B";
            Click("btnInputSend");
            Assert.Equal(new[] { "; comment", "msg \"太郎「こんにちは、世界。」\"", "msg \"A。\"" }, Des.Lines.Take(3));

            // extracted again after the history walked on
            ExtractAt(1);
            Click("btnNextS");
            ExtractAt(1);
            Get<RichTextBox>("txtTraText").Text = "X Y Z";
            Click("btnInputSend");
            Assert.Equal(new[] { "msg \"X「Y、Z。」\"", "msg \"A。\"" }, Des.Lines.Skip(1).Take(2));
        }

        [Fact]
        public void PreviousWalksBackAndTheStatusStripCounts()
        {
            OpenDialogue();
            Extract();
            Click("btnNextS");
            Click("btnNextS");
            ToolStripStatusLabel status = Get<ToolStripStatusLabel>("statusLabel");
            Assert.Contains("3 / 3 分词", status.Text);
            Click("btnPrevious");
            Assert.Equal("こんにちは", Unit);
            Click("btnPrevious");
            Assert.Equal("太郎", Unit);
            Assert.Contains("当前位置：2 / 4 行", status.Text);
            Assert.Contains("1 / 3 分词", status.Text);
            Assert.False(Get<Button>("btnPrevious").Enabled);
        }

        [Fact]
        public void ExtractWithNoDialogueLeftSaysSo()
        {
            // A script of two code lines holds no dialogue, so extraction finds no unit; the test
            // expects two messages, each beginning with 出错啦.
            Open(Script("code.txt", "jump label1", "return"));
            using (var boxes = new Boxes(DialogResult.OK))
            {
                Click("btnExtract");
                Assert.Equal(2, boxes.Texts.Count);
                Assert.All(boxes.Texts, text => Assert.StartsWith("出错啦", text));
            }
            Assert.Equal("", Unit);
            Assert.False(Get<Button>("btnNextS").Enabled);
        }

        [Fact]
        public void SendReplacesTheUnitAndMovesOnAndEmptyInputDisablesIt()
        {
            OpenDialogue();
            Extract();
            Get<RichTextBox>("txtTraText").Text = "Taro";
            Click("btnInputSend");
            Assert.Equal("msg \"Taro「こんにちは、世界。」\"", Des.Lines[1]);
            Assert.Equal("こんにちは", Unit);

            // Input of only a line break counts as empty: the unit clears and Send turns off.
            Get<RichTextBox>("txtTraText").Text = "\n";
            Assert.Equal("", Unit);
            Assert.False(Get<Button>("btnInputSend").Enabled);
        }

        [Fact]
        public void ClearHistoryAsksThenForgetsTheUnits()
        {
            OpenDialogue();
            Extract();
            Click("btnNextS");
            using (var boxes = new Boxes(DialogResult.OK))
            {
                Click("btnClearHistory");
                Assert.Single(boxes.Texts);
            }
            // After clearing, Extract is the only one of these three buttons left enabled, and the
            // unit count reads 0 of 0.
            Assert.False(Get<Button>("btnClearHistory").Enabled);
            Assert.False(Get<Button>("btnNextS").Enabled);
            Assert.True(Get<Button>("btnExtract").Enabled);
            Assert.Contains("0 / 0 分词", Get<ToolStripStatusLabel>("statusLabel").Text);
        }

        [Fact]
        public void EditModesDirectEditAndExtractByLine()
        {
            SplitContainer bottom = Get<SplitContainer>("splitBottom");
            // Direct edit hides the input panel and makes the translation pane writable; line mode
            // shows the panel again and unchecks direct edit, so the modes act as one choice.
            Get<ToolStripMenuItem>("directEdit").PerformClick();
            Assert.Equal("编辑模式: 直接编辑", Get<ToolStripSplitButton>("sbMode").Text);
            Assert.False(bottom.Panel2.Visible);
            Assert.False(Des.ReadOnly);

            Get<ToolStripMenuItem>("extractLine").PerformClick();
            Assert.Equal("编辑模式: 逐行替换", Get<ToolStripSplitButton>("sbMode").Text);
            Assert.True(bottom.Panel2.Visible);
            Assert.False(Get<ToolStripMenuItem>("directEdit").Checked);

            // a line's units at once, split on spaces; an empty piece leaves its unit alone
            OpenDialogue();
            Extract();
            // Split on single spaces, the double space gives Taro, an empty piece and world; the
            // empty piece keeps こんにちは, 世界 becomes world, and with the line's units used up the
            // next line's unit becomes current.
            Get<RichTextBox>("txtTraText").Text = "Taro  world";
            Click("btnInputSend");
            Assert.Equal("msg \"Taro「こんにちは、world。」\"", Des.Lines[1]);
            Assert.Equal("次の行です", Unit);
        }

        [Fact]
        public void FiltersTurnOnAndOffFromTheirLabelsAndTheMenu()
        {
            Open(Script("scene.txt", "; 注释", "msg \"太郎 こんにちは[w]世界。\""));
            Src.SelectionStart = 0;
            // Going by the assertions, after these clicks and the menu click the name filter is on
            // and shown red, the punctuation filter is off and shown gray with its box disabled,
            // and the comment box is disabled along with the line filter.
            foreach (string label in new[] { "labelName", "labelPunc", "labelLine" })
                Ui.Call(Get<Label>(label), typeof(Control), "OnClick", System.EventArgs.Empty);
            Get<ToolStripMenuItem>("menuInnerFilter").PerformClick();
            // typed into the panel's box one character at a time
            foreach (char c in "太郎")
                Get<TextBox>("txtNameFilter").SelectedText = c.ToString();
            Assert.Equal("太郎", Get<ToolStripTextBox>("txtmenuNameFilter").Text);
            Assert.True(Get<ToolStripMenuItem>("menuNameFilter").Checked);
            Assert.Equal(Color.Red, Get<Label>("labelName").ForeColor);
            Assert.Equal(Color.Gray, Get<Label>("labelPunc").ForeColor);
            Assert.False(Get<TextBox>("txtPuncFilter").Enabled);
            Assert.False(Get<TextBox>("txtCommentLine").Enabled);

            // line filter off takes the comment, the name is skipped, the inline code cuts the
            // span and the punctuation stays in it
            Extract();
            Assert.Equal("注释", Unit);
            Click("btnNextS");
            Assert.Equal("こんにちは", Unit);
            Click("btnNextS");
            Assert.Equal("世界。", Unit);
        }

        [Fact]
        public void SelectionGoesIntoAFilterByKeyOrRightClick()
        {
            OpenDialogue();
            // msg " is five characters, so line1+5 selects 太郎 and line1+7 selects 「.
            int line1 = Src.GetFirstCharIndexFromLine(1);
            Src.Select(line1, 3);
            // Each shortcut toggles the selection in a filter: Ctrl+H for line keywords, Ctrl+N
            // for names, Ctrl+P for punctuation and Ctrl+M for comment prefixes.
            Ui.KeyUp(Src, Keys.Control | Keys.H);
            Assert.Equal("msg", Get<TextBox>("txtLineFilter").Text);
            Src.Select(line1 + 5, 2);
            Ui.KeyUp(Src, Keys.Control | Keys.N);
            Assert.Equal("太郎", Get<ToolStripTextBox>("txtmenuNameFilter").Text);
            Src.Select(line1 + 7, 1);
            Ui.KeyUp(Src, Keys.Control | Keys.P);
            Assert.DoesNotContain("「", Get<TextBox>("txtPuncFilter").Text);
            Src.Select(0, 1);
            Ui.KeyUp(Src, Keys.Control | Keys.M);
            // Index 0 is the ; of the comment line, so the default prefixes //,; lose ; and leave
            // //.
            Assert.Equal("//", Get<ToolStripTextBox>("txtmenuCommentLine").Text);

            // a second toggle takes an item out, whichever place it holds
            Get<TextBox>("txtLineFilter").Text = "msg,say";
            Src.Select(line1, 3);
            Ui.KeyUp(Src, Keys.Control | Keys.H);
            // Filters are comma-separated lists: msg,say without msg is say, and 花子,太郎 without 太郎
            // below is 花子.
            Assert.Equal("say", Get<TextBox>("txtLineFilter").Text);
            Get<TextBox>("txtNameFilter").Text = "花子,太郎";
            Src.Select(line1 + 5, 2);
            Ui.Call(Src, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Get<ToolStripMenuItem>("popName").PerformClick();
            Get<ContextMenuStrip>("popupMenu").Close();
            Assert.Equal("花子", Get<TextBox>("txtNameFilter").Text);
        }

        [Fact]
        public void FilterSetupDialogEditsTheOwnersFilters()
        {
            Open(Script("scene.txt", "# 注释", "msg \"你好\""));
            Src.SelectionStart = 0;
            Extract();
            Assert.Equal("注释", Unit);

            string shown = null;
            using (var boxes = new Boxes(DialogResult.OK))
            {
                boxes.OnDialog = f =>
                {
                    shown = Ui.Get<TextBox>(f, "txtCommentLine").Text;
                    Ui.Get<TextBox>(f, "txtCommentLine").Text = "#";
                    Ui.Get<Button>(f, "btnOK").PerformClick();
                };
                Get<ToolStripMenuItem>("menuFilterSetup").PerformClick();
                Assert.Equal("//,;", shown);
                Assert.Equal("#", Get<TextBox>("txtCommentLine").Text);

                // shown again it reads the owner anew, and Cancel changes nothing
                boxes.OnDialog = f =>
                {
                    shown = Ui.Get<TextBox>(f, "txtCommentLine").Text;
                    Ui.Get<TextBox>(f, "txtCommentLine").Text = "//";
                    Ui.Get<Button>(f, "btnCancel").PerformClick();
                };
                // Opened this time from the popup menu, the dialog shows # because it rereads the
                // owner whenever it becomes visible.
                Get<ToolStripMenuItem>("popFilters").PerformClick();
                Assert.Equal("#", shown);
                Assert.Equal("#", Get<ToolStripTextBox>("txtmenuCommentLine").Text);

                Click("btnClearHistory");
            }
            Src.SelectionStart = 0;
            Extract();
            // With # now a comment prefix, that line is skipped and the unit comes from the msg
            // line, closing quote included.
            Assert.Equal("你好\"", Unit);
        }
    }
}
