/*
 * Checks hiding the script in the source and translation panes, where lines either disappear or
 * keep only their text after the keyword. It also checks merging an edited hidden translation back
 * into the full script, both when the script is shown again and when the translation is saved.
 * OpenScene writes a five-line scene and sets ; as the comment prefix and msg as the line keyword.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ScriTra.Tests
{
    public class ScriptHidingTests : WindowTest
    {
        string OpenScene()
        {
            string script = Script("scene.txt", "; comment line", "msg \"你好，世界\"", "", "jump label1", "msg \"再见\"");
            Open(script);
            Get<TextBox>("txtCommentLine").Text = ";";
            Get<TextBox>("txtLineFilter").Text = "msg";
            return script;
        }

        /// <summary>
        /// The scene with its first msg line translated, written with CRLF; the comment, empty and
        /// jump lines come back unchanged.
        /// </summary>
        const string Merged = "; comment line\r\nmsg \"Hello, world\"\r\n\r\njump label1\r\nmsg \"再见\"\r\n";

        [Fact]
        public void SourcePaneHidesAndShowsTheScript()
        {
            OpenScene();
            Click("btnSrcHide");
            // Hidden, the comment line is gone and each msg line shows only the text after its
            // opening quote, closing quote included.
            Assert.Equal("你好，世界\"\n\n再见\"\n", Src.Text);
            Assert.Equal("显示脚本", Get<Button>("btnSrcHide").Text);
            Click("btnSrcHide");
            Assert.Equal("; comment line\nmsg \"你好，世界\"\n\njump label1\nmsg \"再见\"\n", Src.Text);
            Assert.Equal("隐藏脚本", Get<Button>("btnSrcHide").Text);
        }

        [Fact]
        public void WithoutKeywordsEveryOtherLineShowsWholeAndWithoutAnyFilterNothingHides()
        {
            Open(Script("plain.txt", "; c", "line one 一", "", "", "two"));
            Get<TextBox>("txtCommentLine").Text = "";
            Click("btnSrcHide");
            // With neither a comment prefix nor a keyword nothing is hidden, and the button keeps
            // its label.
            Assert.Equal("; c\nline one 一\n\n\ntwo\n", Src.Text);
            Assert.Equal("隐藏脚本", Get<Button>("btnSrcHide").Text);

            Get<TextBox>("txtCommentLine").Text = ";";
            Click("btnSrcHide");
            // With ; as the prefix only the comment line goes, and the two empty lines show as
            // one.
            Assert.Equal("line one 一\n\ntwo\n", Src.Text);
        }

        [Fact]
        public void EditInTheHiddenTranslationGoesBackIntoItsLine()
        {
            string script = OpenScene();
            Click("btnDesHide");
            // The hidden translation carries one more empty line at its end than the hidden
            // source.
            Assert.Equal("你好，世界\"\n\n再见\"\n\n", Des.Text);
            Assert.Equal("插入脚本", Get<Button>("btnDesHide").Text);

            Des.Text = Des.Text.Replace("你好，世界", "Hello, world");
            // Showing the script again puts each edited text back after the prefix of the line it
            // came from.
            Click("btnDesHide");
            Assert.Equal("消去脚本", Get<Button>("btnDesHide").Text);
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            Click("btnDesSave");
            Assert.Equal(Merged, File.ReadAllText(output, Gb2312));

            // edited and saved in the full view, then hidden again
            Des.Text = Des.Text.Replace("再见", "Bye");
            Click("btnDesSave");
            // Hiding after a full-view edit and save picks up Bye, so the hidden view is rebuilt
            // from the current text.
            Click("btnDesHide");
            Assert.Equal("Hello, world\"\n\nBye\"\n\n", Des.Text);
        }

        [Fact]
        public void ALineEmptiedInTheHiddenTranslationStaysInItsPlace()
        {
            OpenScene();
            Click("btnDesHide");
            Des.Text = Des.Text.Replace("你好，世界\"", "");
            Click("btnDesHide");
            // The emptied text leaves msg " in its line instead of removing the line, so the lines
            // after it keep their places.
            Assert.Equal(new[] { "msg \"", "", "jump label1", "msg \"再见\"" }, Des.Lines.Skip(1).Take(4));
        }

        [Fact]
        public void MergeReadsTheScriptInTheReadCodePage()
        {
            Get<ToolStripMenuItem>("readjis").PerformClick();
            Get<ToolStripMenuItem>("writegb18030").PerformClick();
            Open(Script("jp.txt", Encoding.GetEncoding("shift_jis"), "; コメント", "msg \"こんにちは\""));
            Get<TextBox>("txtLineFilter").Text = "msg";
            Click("btnDesHide");
            Des.Text = "你好\"\n\n";
            Click("btnDesHide");
            // The Japanese comment and prefix come back intact, so the merge decodes the script
            // with Shift-JIS, the read code page.
            Assert.Equal("; コメント\nmsg \"你好\"\n", Des.Text);
        }

        [Fact]
        public void SaveWhileHiddenStopsWhenTheMergeFails()
        {
            string script = OpenScene();
            Click("btnDesHide");
            Des.Text = Des.Text.Replace("你好，世界", "Hello, world");
            // The script is deleted so that the merge before saving cannot read it.
            File.Delete(script);
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            using (var boxes = new Boxes(DialogResult.OK))
            {
                Click("btnDesSave");
                Assert.Equal(new[] { "保存临时文件出错！" }, boxes.Texts);
            }
            Assert.False(File.Exists(output));
            // A failed merge writes no output and leaves Save enabled.
            Assert.True(Get<Button>("btnDesSave").Enabled);
        }

        [Fact]
        public void SavingWhileHiddenMergesTheScriptBackIn()
        {
            OpenScene();
            Click("btnDesHide");
            Des.Text = Des.Text.Replace("你好，世界", "Hello, world");
            string output = Path.Combine(Dir, "out.txt");
            Get<TextBox>("txtDesFile").Text = output;
            Click("btnDesSave");
            Assert.Equal(Merged, File.ReadAllText(output, Gb2312));
            Click("btnDesHide");
            Assert.Equal(Merged.Replace("\r\n", "\n"), Des.Text);
        }
    }
}
