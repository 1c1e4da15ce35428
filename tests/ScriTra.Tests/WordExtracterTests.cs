/*
 * Tests WordExtracter by giving it a RichTextBox whose text is the given lines joined with "\n",
 * then reading dialogue units from its TextViewer: BeginExtract(0) shows the first unit and each
 * Next shows the one after it. The extracter is built with a comment marker, keywords, punctuation
 * and names as plain strings, and the expected units show how each of these filters or splits the
 * lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScriTra.Tests
{
    public class WordExtracterTests
    {
        static WordExtracter Extracter(string comment, string keywords, string punctuation, string names, params string[] lines)
        {
            var source = new RichTextBox();
            source.Text = string.Join("\n", lines);
            return new WordExtracter(source, new RichTextBox(), comment, keywords, punctuation, names, false);
        }

        static List<string> Units(WordExtracter extracter, int count)
        {
            var units = new List<string>();
            // Within runs the stepping on a background thread, so an extraction that never reaches
            // count fails the test after 60 seconds instead of hanging it.
            Ui.Within(60, () =>
            {
                extracter.BeginExtract(0);
                units.Add(extracter.TextViewer.Text);
                // count includes the unit from BeginExtract, so Next is called count - 1 times.
                while (units.Count < count)
                {
                    extracter.Next();
                    units.Add(extracter.TextViewer.Text);
                }
            });
            return units;
        }

        [Fact]
        public void LineFilterSkipsCommentsEvenIndentedAndLinesWithoutAKeyword()
        {
            // The "say" line has no msg keyword and is dropped, and the expected units come back
            // without their quote marks.
            var extracter = Extracter(";", "msg", "\"", "", "　 ; 注释", "say \"不要\"", "msg \"要这个\"", "msg \"还有\"");
            Assert.Equal(new[] { "要这个", "还有" }, Units(extracter, 2));
        }

        [Fact]
        public void NameIsSkippedOnlyBeforeASpaceAndANameAloneIsNoDialogue()
        {
            var extracter = Extracter("", "", "", "太郎", "太郎", "太郎 走った", "太郎です");
            Assert.Equal(new[] { "走った", "太郎です" }, Units(extracter, 2));
        }

        [Fact]
        public void HistoryIsARingThatDropsTheOldestUnits()
        {
            // 60 lines of 10 units each: 600 units, more than the ring of 500 holds
            string[] lines = Enumerable.Range(0, 60).Select(i => "第" + i + "行、丑、寅、卯、辰、巳、午、未、申、酉").ToArray();
            var extracter = Extracter("", "", "、", "", lines);
            Units(extracter, 600);
            Assert.Equal(499, extracter.CurrentLogNum);
            Assert.Equal(499, extracter.CurrentLogIndex);
            // Walking back 499 times from index 499 reaches index 1, which the test then expects
            // to be the head.
            for (int i = 0; i < 499; i++)
                extracter.Previous();
            Assert.True(extracter.IsHead);
            Assert.Equal(1, extracter.CurrentLogIndex);
            // units 101 to 599 are kept: the oldest is the second unit of line 10
            Assert.Equal("丑", extracter.TextViewer.Text);
            Assert.Equal(10, extracter.TextSource.GetLineFromCharIndex(extracter.TextSource.SelectionStart));
        }
    }
}
