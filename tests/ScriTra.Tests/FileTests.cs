/*
 * Checks how the main window opens scripts, finds and loads a translation, saves it, autosaves and
 * applies the read and write code pages. Results are judged by the pane texts, by the messages
 * answered in order and by the bytes written to the test directory.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ScriTra.Tests
{
    public class FileTests : WindowTest
    {
        [Fact]
        public void OpenOffersTheTranslationBesideItAndAsksBeforeAnotherFile()
        {
            string script = Script("scene.txt", "msg \"你好\"");
            string translation = Script("scene_tra.txt", "msg \"Hello\"");
            // The three answers go in order: Yes loads scene_tra.txt found beside scene.txt, Yes
            // agrees to open another file, and No declines to save the unsaved translation first.
            using (var boxes = new Boxes(DialogResult.Yes, DialogResult.Yes, DialogResult.No))
            {
                Open(script);
                Assert.Equal("msg \"你好\"\n", Src.Text);
                Assert.Equal("msg \"Hello\"\n", Des.Text);
                Assert.Equal(translation, Get<TextBox>("txtDesFile").Text);
                Assert.True(Get<Button>("btnDesLoad").Enabled);

                Open(Script("other.txt", "msg \"再见\""));
                Assert.Equal("msg \"再见\"\n", Src.Text);
                // other.txt has no translation beside it, so the translation pane starts as a copy
                // of the source.
                Assert.Equal(Src.Text, Des.Text);
                Assert.Equal(3, boxes.Texts.Count);
                Assert.StartsWith("发现默认的翻译文件", boxes.Texts[0]);
                Assert.StartsWith("重新打开一个新文件", boxes.Texts[1]);
                Assert.StartsWith("译文未保存", boxes.Texts[2]);
            }
        }

        [Fact]
        public void LoadTranslationAsksThenShowsIt()
        {
            Open(Script("scene.txt", "msg \"你好\""));
            string translation = Script("mine.txt", "msg \"Hello\"");
            Get<TextBox>("txtDesFile").Text = translation;
            // Two questions come before loading, and answering Yes and then No still loads the
            // chosen file.
            using (var boxes = new Boxes(DialogResult.Yes, DialogResult.No))
            {
                Get<ToolStripMenuItem>("menuLoad").PerformClick();
                Assert.Equal(2, boxes.Texts.Count);
            }
            Assert.Equal("msg \"Hello\"\n", Des.Text);
            Assert.Equal(translation, Get<TextBox>("txtDesFile").Text);
            Assert.True(Get<Button>("btnDesLoad").Enabled);
        }

        [Fact]
        public void SaveWritesCrlfLinesAndAsksBeforeOverwritingAnotherFile()
        {
            Open(Script("scene.txt", "msg \"你好\"", "msg \"再见\""));
            Des.Text = "msg \"你好吗\"\nmsg \"再见\"\n";
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            Click("btnDesSave");
            // Lines are written with CRLF in GB2312, although the pane holds LF line ends.
            Assert.Equal(Gb2312.GetBytes("msg \"你好吗\"\r\nmsg \"再见\"\r\n"), File.ReadAllBytes(output));
            // A successful save disables Save and makes autosave available.
            Assert.False(Get<Button>("btnDesSave").Enabled);
            Assert.True(Get<CheckBox>("chkAutoSave").Enabled);

            string other = Script("other.txt", "keep");
            Des.Text = "changed\n";
            Get<TextBox>("txtDesFile").Text = other;
            string proposed = null;
            using (var boxes = new Boxes(DialogResult.No))
            {
                Click("btnDesSave");
                // Answering No to the overwrite question leaves other.txt as it was, which is
                // checked below.
                Assert.StartsWith("文件已存在", Assert.Single(boxes.Texts));

                // with no path the save dialog proposes <name>_tra.txt
                Get<TextBox>("txtDesFile").Text = "";
                // With the path box empty the save dialog opens and proposes the script name scene
                // with _tra.txt added; cancelling it leaves Save enabled, since nothing was
                // written.
                boxes.OnDialog = f => { proposed = Get<SaveFileDialog>("dlgFileSave").FileName; f.DialogResult = DialogResult.Cancel; };
                Click("btnDesSave");
            }
            Assert.Equal("keep\r\n", File.ReadAllText(other, Gb2312));
            Assert.Equal(Path.Combine(Dir, "scene_tra.txt"), proposed);
            Assert.True(Get<Button>("btnDesSave").Enabled);
        }

        [Fact]
        public void AutoSaveSavesChangedTextOnEachTick()
        {
            Open(Script("scene.txt", "msg \"你好\""));
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            Click("btnDesSave");
            Get<NumericUpDown>("numInterval").Value = 2;
            Get<CheckBox>("chkAutoSave").Checked = true;
            var timer = Get<Timer>("timerAutoSave");
            Assert.True(timer.Enabled);
            // The interval box counts minutes: 2 becomes 2 × 60 × 1000 = 120000 ms.
            Assert.Equal(2 * 60 * 1000, timer.Interval);
            // The path box is locked while autosave runs.
            Assert.False(Get<TextBox>("txtDesFile").Enabled);

            Des.Text = "msg \"早上好\"\n";
            // A tick with changed text saves it and turns Save off, as a manual save does.
            Ui.Call(timer, typeof(Timer), "OnTick", System.EventArgs.Empty);
            Assert.Equal("msg \"早上好\"\r\n", File.ReadAllText(output, Gb2312));
            Assert.False(Get<Button>("btnDesSave").Enabled);
        }

        [Fact]
        public void CodePagesFromTheStatusStripReadAndWrite()
        {
            Get<ToolStripMenuItem>("readjis").PerformClick();
            Get<ToolStripMenuItem>("writegb18030").PerformClick();
            // Each menu choice sets its split button's text to the chosen code page.
            Assert.Equal("原文: Shift-JIS", Get<ToolStripSplitButton>("cpRead").Text);
            Assert.Equal("输出: gb18030", Get<ToolStripSplitButton>("cpWrite").Text);

            Open(Script("jp.txt", Encoding.GetEncoding("shift_jis"), "msg \"こんにちは、世界\""));
            Assert.Equal("msg \"こんにちは、世界\"\n", Src.Text);
            // The Shift-JIS script decodes correctly, and the copied translation is written back
            // as gb18030 bytes below.
            Assert.Equal(Src.Text, Des.Text);
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            Click("btnDesSave");
            Assert.Equal(Encoding.GetEncoding("gb18030").GetBytes("msg \"こんにちは、世界\"\r\n"), File.ReadAllBytes(output));
        }

        [Fact]
        public void TheTranslationBesideTheScriptIsReadInTheOutputCodePage()
        {
            Get<ToolStripMenuItem>("readjis").PerformClick();
            Get<ToolStripMenuItem>("writegb18030").PerformClick();
            string script = Script("jp.txt", Encoding.GetEncoding("shift_jis"), "msg \"こんにちは\"");
            // The translation beside the script is gb18030, the output code page, and must be
            // decoded with it rather than with Shift-JIS.
            Script("jp_tra.txt", Encoding.GetEncoding("gb18030"), "msg \"你好\"");
            using (new Boxes(DialogResult.Yes))
                Open(script);
            Assert.Equal("msg \"你好\"\n", Des.Text);
        }

        [Fact]
        public void ReadCodePageChangedAfterOpeningReloadsTheSource()
        {
            Open(Script("tw.txt", Encoding.GetEncoding("big5"), "msg \"歡迎光臨\""));
            Get<TextBox>("txtCommentLine").Text = "";   // no line filter at all
            // Read in the starting code page, the Big5 text comes out garbled until readbig5
            // reloads the source.
            Assert.NotEqual("msg \"歡迎光臨\"\n", Src.Text);
            Get<ToolStripMenuItem>("readbig5").PerformClick();
            Assert.Equal("msg \"歡迎光臨\"\n", Src.Text);
            Assert.False(Get<ToolStripMenuItem>("readgb2312").Checked);
        }
    }
}
