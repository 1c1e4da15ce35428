/*
 * Pulls runs of non-ASCII text out of the text held in a RichTextBox, skipping comment lines,
 * lines lacking a required marker, leading punctuation and listed names as the filters direct.
 * SerifExtract scans forward to the next qualifying line, stores each run as a BackLog (absolute
 * start, length, line) in a 500-slot ring and records the line in a second 500-slot ring. Next and
 * Previous move through these rings by run or by line, extracting more when they pass the newest
 * run, and render the result in the viewer. Replace edits runs in the source and shifts later
 * offsets by the length change.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ScriTra
{
    /// <summary>
    /// One extracted run: StartIndex is an absolute character offset into TextSource's text, Length
    /// its character count, and LineNumber the logical (unwrapped) line it came from.
    /// </summary>
    public class BackLog
    {
        public int StartIndex { get; set; }
        public int Length { get; set; }
        public int LineNumber { get; set; }

        public BackLog()
        {
            StartIndex = 0;
            Length = 0;
            LineNumber = 0;
        }

        public BackLog(int start_index, int length, int line_number)
        {
            StartIndex = start_index;
            Length = length;
            LineNumber = line_number;
        }
    }

    public class WordExtracter
    {
        private String _NameFilter;
        private Boolean _ExistBacklog;

        /// <summary>
        /// Ring of 500 extracted runs; bkHead is the oldest entry, bkEnd the newest and bkIndex the
        /// current one. Once the ring is full, each new run overwrites the oldest and pushes bkHead
        /// forward.
        /// </summary>
        private BackLog[] BackLogs;
        private int bkIndex;
        private int bkHead;
        private int bkEnd;

        /// <summary>
        /// Ring of 500 line numbers in the order lines were extracted; LM_LinesHead is -1 while it
        /// is empty, and LM_CurrentLineIndex is the line the user is on in line mode.
        /// </summary>
        private int[] CurrentLines;
        private int LM_CurrentLineIndex;
        private int LM_LinesHead;
        private int LM_LinesEnd;
        /// <summary>
        /// First run and one-past-last run of the current line in BackLogs, set by
        /// GetBookmarksOfLine.
        /// </summary>
        private int LM_FirstBookMark;
        private int LM_LastBookMark;
        /// <summary>
        /// Absolute index in TextSource of the first non-ASCII char of the line ShowLine last drew.
        /// </summary>
        private int LM_FirstDCBCharIndex;

        public RichTextBox TextSource { get; set; }
        public RichTextBox TextViewer { get; set; }

        public bool FocusViewer { get; set; }
        public string CommentFilter { get; set; }
        public string LineFilter { get; set; }
        public string PuncFilter { get; set; }
        public string NameFilter
        {
            get { return _NameFilter; }
            // Strips newlines, full-width and ASCII spaces and tabs, so names compare against
            // lines that Filter_Name also strips of spaces.
            set { _NameFilter = value.Replace("\n", "").Replace("　", "").Replace(" ", "").Replace("\t", ""); }
        }

        public bool EnableLineFilter { get; set; }
        public bool EnablePuncFilter { get; set; }
        public bool EnableNameFilter { get; set; }
        public bool EnableInnerScriptFilter { get; set; }
        public bool LineMode { get; set; }
        public bool ViewAsLineMode { get; set; }
        public bool ExistBacklog
        {
            get { return _ExistBacklog; }
        }
        /// <summary>
        /// True only when the cursor sits on the newest entry and that slot is empty or points past
        /// the current last line; a newest entry on a valid line reports false.
        /// </summary>
        public bool IsEnd
        {
            get
            {
                return (bkIndex == bkEnd) &&
                    !((BackLogs[bkEnd] != null) && (BackLogs[bkEnd].LineNumber < TextSource.Lines.Length));
            }
        }
        public bool IsHead { get { return (bkIndex == bkHead); } }
        /// <summary>
        /// 1-based position of the cursor counted from the oldest entry, unwrapping the ring: with
        /// bkHead 498 and bkIndex 2, 2 - 498 + 500 = 4, shown as 5.
        /// </summary>
        public int CurrentLogIndex
        {
            get
            {
                if (!ExistBacklog)
                    return 0;
                int Index = bkIndex - bkHead;
                if (Index < 0)
                    Index += 500;
                return Index + 1;
            }
        }
        /// <summary>
        /// Number of stored entries from bkHead to bkEnd inclusive, with the same wrap: bkHead 10
        /// and bkEnd 9 give -1 + 500 + 1 = 500.
        /// </summary>
        public int CurrentLogNum
        {
            get
            {
                if (!ExistBacklog)
                    return 0;
                int Num = bkEnd - bkHead;
                if (Num < 0)
                    Num += 500;
                return Num + 1;
            }
        }

        public Color IgnoreColor { get; set; }
        public Color Highlight1 { get; set; }
        public Color Highlight2 { get; set; }

        /// <summary>
        /// Comment, line and name filters are comma-separated lists, while PuncFilter is read char
        /// by char. A filter is switched on only when its string is non-empty, and the line filter
        /// when either the comment or the line list is given.
        /// </summary>
        public WordExtracter(RichTextBox SourceRTB, RichTextBox OutputRTB,
            string Filter_Comment, string Filter_Line, string Filter_Punc, string Filter_Name, bool Filter_Inner)
        {
            TextSource = SourceRTB;
            TextViewer = OutputRTB;

            CommentFilter = Filter_Comment;
            LineFilter = Filter_Line;
            PuncFilter = Filter_Punc;
            NameFilter = Filter_Name;
            EnableInnerScriptFilter = Filter_Inner;

            if ((LineFilter != "") || (CommentFilter != ""))
                EnableLineFilter = true;
            else
                EnableLineFilter = false;
            if (PuncFilter != "")
                EnablePuncFilter = true;
            else
                EnablePuncFilter = false;
            if (NameFilter != "")
                EnableNameFilter = true;
            else
                EnableNameFilter = false;

            ViewAsLineMode = false;

            IgnoreColor = Color.DarkGray;
            Highlight1 = Color.ForestGreen;
            Highlight2 = Color.Red;

            // Both rings are fixed at 500 slots; IndexInc, IndexDec, CurrentLogIndex and
            // CurrentLogNum hard-code the same size.
            BackLogs = new BackLog[500];
            CurrentLines = new int[500];

            ClearHistory();
        }

        /// <summary>
        /// ASCII chars encode to one UTF-8 byte each, so the byte count equals the length only for
        /// pure ASCII; any non-ASCII char makes this return true.
        /// </summary>
        public static bool ContainWideChar(String testStr)
        {
            if (Encoding.UTF8.GetByteCount(testStr) == testStr.Length)
                return false;
            return true;
        }

        private void AdvScroll()
        {
            Graphics g = TextSource.CreateGraphics();
            float TextHeight = g.MeasureString("Test", TextSource.Font).Height;
            int LinePerPage = Convert.ToInt32(TextSource.Height / (TextHeight + 2));
            int CurrentLine = TextSource.GetLineFromCharIndex(TextSource.SelectionStart);
            int HeadLine = CurrentLine - Convert.ToInt32(LinePerPage / 2);
            if (HeadLine < 0)
                HeadLine = 0;
            int HeadCharIndex = TextSource.GetFirstCharIndexFromLine(HeadLine);
            TextSource.SelectionStart = HeadCharIndex;
            TextSource.ScrollToCaret();
        }

        /// <summary>
        /// Returns the first line at or after StartLine that passes the line filters and holds a
        /// non-ASCII char, or -1 if none does. A line is skipped when, after trimming and removing
        /// full-width spaces, it starts with any comment prefix, or when a marker list is given and
        /// the line contains none of its entries.
        /// </summary>
        private int Filter_Line(int StartLine)
        {
            int Index = StartLine;
            int LineNum = TextSource.Lines.Length;
            string Line = "";
            while (Index < LineNum)
            {
                Line = TextSource.Lines[Index].Trim().Replace("　", "");
                if (EnableLineFilter)
                {
                    if (CommentFilter != "")
                    {
                        // An empty entry, such as one from a trailing comma, matches every line at
                        // position 0, so every line would count as a comment.
                        string[] CommentFilterArray = CommentFilter.Split(',');
                        Boolean HasComment = false;
                        foreach (string filter in CommentFilterArray)
                        {
                            if (Line.IndexOf(filter) == 0)
                            {
                                HasComment = true;
                                break;
                            }
                        }

                        if (HasComment)
                        {
                            Index++;
                            continue;
                        }
                    }
                    if (LineFilter != "")
                    {
                        // Likewise, an empty marker entry is contained in every line, so it lets
                        // every line pass.
                        string[] LineFilterArray = LineFilter.Split(',');
                        Boolean ContainFilter = false;
                        foreach (string filter in LineFilterArray)
                        {
                            if (Line.Contains(filter))
                            {
                                ContainFilter = true;
                                break;
                            }
                        }
                        if (!ContainFilter)
                        {
                            Index++;
                            continue;
                        }
                    }
                }
                if (ContainWideChar(Line))
                    break;
                Index++;
            }
            if (Index >= LineNum)
                return -1;
            return Index;
        }

        /// <summary>
        /// Index of the first char that is neither ASCII nor a full-width space, or -1 when the
        /// string has none; for "ab「" it returns 2.
        /// </summary>
        private int Filter_DBC(String strRaw)
        {
            if (!ContainWideChar(strRaw))
                return -1;
            int Index = 0;
            while (Index < strRaw.Length)
            {
                if ((Encoding.UTF8.GetByteCount(strRaw[Index].ToString()) < 2) || (strRaw[Index] == '　'))
                    Index++;
                else
                    break;
            }
            if (Index >= strRaw.Length)
                return -1;
            return Index;
        }

        /// <summary>
        /// Counts the leading chars found in PuncFilter and returns that count, or -1 when what
        /// follows has no non-ASCII char left. With the filter off, the count is 0 and only the
        /// wide-char check applies; with PuncFilter "「」", "「はい」" gives 1.
        /// </summary>
        private int Filter_Punc(String strRaw)
        {
            int Index = 0;
            while (Index < strRaw.Length)
            {
                if (EnablePuncFilter && (PuncFilter != "") && (PuncFilter.IndexOf(strRaw[Index]) != -1))
                    Index++;
                else
                    break;
            }
            String strProcessed = strRaw.Substring(Index, strRaw.Length - Index);
            if (!ContainWideChar(strProcessed))
                return -1;
            return Index;
        }

        /// <summary>
        /// When the space-stripped string starts with a listed name, scans the raw string to the
        /// first occurrence of the name's last char and returns the index after it, but only if
        /// that next char is ASCII, a full-width space or '」'; otherwise it returns 0, so the name
        /// is kept. Returns -1 when the name ends the string. With name 太郎, "太郎 はい" gives 2 and
        /// "太郎「はい" gives 0.
        /// </summary>
        private int Filter_Name(String strRaw)
        {
            int Index = 0;
            string strNotSpace = strRaw.Replace(" ", "").Replace("\t", "").Replace("　", "");
            if (EnableNameFilter && !(NameFilter == ""))
            {
                string[] NameArray = NameFilter.Split(',');
                foreach (string NameTmp in NameArray)
                {
                    if (NameTmp == "")
                        continue;
                    if (strNotSpace.IndexOf(NameTmp) == 0)
                    {
                        while (Index < strRaw.Length)
                        {
                            if (strRaw[Index] != NameTmp[NameTmp.Length - 1])
                                Index++;
                            else
                                break;
                        }
                        Index++;
                        if (Index >= strRaw.Length)
                            return -1;
                        if ((Encoding.UTF8.GetByteCount(strRaw[Index].ToString()) < 2) || (strRaw[Index] == '　') || (strRaw[Index] == '」'))
                            return Index;
                        else
                            return 0;
                    }
                }
            }
            return 0;
        }
        
        /// <summary>
        /// With the inner-script filter on, returns the number of leading non-ASCII chars, so a run
        /// ends at the first ASCII char; with it off, returns the full length.
        /// </summary>
        private int Filter_InnerScript(String strRaw)
        {
            int Index = strRaw.Length;
            if (EnableInnerScriptFilter)
            {
                Index = 0;
                // non-DBC standing for chars embedded in dialogs.
                while (Index < strRaw.Length)
                {
                    if (Encoding.UTF8.GetByteCount(strRaw[Index].ToString()) >= 2)
                        Index++;
                    else
                        break;
                }
            }
            return Index;
        }

        /// <summary>
        /// Returns the index of the first PuncFilter char in strRaw, or its full length when it
        /// has none or the filter is off.
        /// </summary>
        private int Filter_PuncEnd(String strRaw)
        {
            int Index = strRaw.Length;
            if (EnablePuncFilter && (PuncFilter != ""))
            {
                Index = 0;
                while (Index < strRaw.Length)
                {
                    if (PuncFilter.IndexOf(strRaw[Index]) != -1)
                        break;
                    Index++;
                }
            }
            return Index;
        }

        private int FindFirstCharIndexOfLine(int LineNumber)
        {
            if (!TextSource.WordWrap)
                return (TextSource.GetFirstCharIndexFromLine(LineNumber));
            // In WordWrap mode, it doesn't count "\n" in original lines.
            // thus we have to calculate the index to locate CharIndex in TextSource.
            int ret = 0;
            for (int index = 0; index < LineNumber; index++)
                ret += TextSource.Lines[index].Length + 1;
            return ret;
        }

        /// <summary>
        /// Inverse of FindFirstCharIndexOfLine: with WordWrap on, it walks line starts until one
        /// passes CharIndex and returns the line before. For lines of length 3 and 2 (starts 0 and
        /// 4), CharIndex 5 gives 1 and CharIndex 2 gives 0.
        /// </summary>
        private int FindRealLineOfCharIndex(int CharIndex)
        {
            if (!TextSource.WordWrap)
                return (TextSource.GetLineFromCharIndex(CharIndex));
            int Line = 0;
            for (int Index = 0, LineNum = TextSource.Lines.Length;
                Line < LineNum && Index <= CharIndex;
                Index += TextSource.Lines[Line].Length + 1, Line++) ;
            return Line - 1;
        }

        /// <summary>
        /// Finds the first qualifying line at or after LineNum, registers each of its runs as
        /// entries starting at slot bkIndex, records the line in CurrentLines and returns its
        /// number. Returns -1 when no later line qualifies or LineNum is out of range. A line whose
        /// filters leave nothing (-1 from Filter_DBC, Filter_Punc or Filter_Name) is skipped, and
        /// the search resumes on the next line. Callers set bkIndex to the slot the new entries
        /// should fill.
        /// </summary>
        private int SerifExtract(int LineNum)
        {
            if ((LineNum >= TextSource.Lines.Length) || (LineNum < 0))
            {
                MessageBox.Show("坐标溢出");
                return -1;
            }
            // Starts one line early because the loop increments before each search.
            int Index = LineNum - 1;
            int DBCCharIndex = 0;
            string Line = "";
            string ProcessedLine = "";
            string LastProcessedLine = "";
            int LineStartIndex = 0;
            int CommaIndex = 0;
            int NameIndex = 0;

            // Slot the first new entry will occupy; the outer loop ends once it is filled.
            int InitialHead = bkIndex;
            while (true)
            {
                Index++;

                Index = Filter_Line(Index);
                if (Index < 0)
                    return -1;

                Line = TextSource.Lines[Index];
                LineStartIndex = FindFirstCharIndexOfLine(Index);
                DBCCharIndex = Filter_DBC(Line);
                if (DBCCharIndex < 0) // It means there's no wide char in this line.
                    continue;
                ProcessedLine = Line.Substring(DBCCharIndex, Line.Length - DBCCharIndex);
                CommaIndex = Filter_Punc(ProcessedLine);
                if (CommaIndex < 0)
                    continue;
                // DBCCharIndex accumulates offsets within Line: leading ASCII and full-width
                // spaces, then leading punctuation, then the name.
                DBCCharIndex += CommaIndex;

                LastProcessedLine = ProcessedLine.Substring(CommaIndex, ProcessedLine.Length - CommaIndex);
                NameIndex = Filter_Name(LastProcessedLine);
                if (NameIndex < 0)
                    continue;
                DBCCharIndex += NameIndex;

                string strPre = "";
                string strProc = "";
                string strNow = "";
                string strEnd = "";
                int len;
                int testint;
                int puncint;
                // Each pass skips to the next non-ASCII char and past punctuation, then takes the
                // run up to the first ASCII char (inner filter on) or the first punctuation char,
                // whichever is nearer. With PuncFilter "「」。" and the inner filter on, "「はい。いいえ」"
                // yields はい at 1 and いいえ at 4, then stops at the trailing 」.
                while (DBCCharIndex < Line.Length)
                {
                    strPre = Line.Substring(DBCCharIndex, Line.Length - DBCCharIndex);
                    testint = Filter_DBC(strPre);
                    if (testint < 0)
                        break;
                    strProc = strPre.Substring(testint, strPre.Length - testint);
                    puncint = Filter_Punc(strProc);
                    if (puncint < 0)
                        break;
                    strNow = strProc.Substring(puncint, strProc.Length - puncint);
                    testint += puncint;
                    DBCCharIndex += testint;

                    // from now on, we have reached the target: the valid sentence now
                    // we are going to set the length of this message.
                    len = Filter_InnerScript(strNow);
                    // strEnd is the same text as strNow cut to len, so Filter_PuncEnd can end the
                    // run at its first punctuation char.
                    strEnd = Line.Substring(DBCCharIndex, len);
                    testint = Filter_PuncEnd(strEnd);
                    if (testint < len)
                        len = testint;

                    // register the valid dialog.
                    if (len != 0)
                    {
                        // StartIndex is made absolute by adding the line's start offset, so it can
                        // go straight to TextSource.Select.
                        BackLogs[bkIndex] = new BackLog(DBCCharIndex + LineStartIndex, len, Index);
                        IndexInc();
                        DBCCharIndex += len;
                    }
                }
                // The search ends once the slot bkIndex held on entry holds an entry.
                if (BackLogs[InitialHead] != null)
                    break;
            }
            // Appends the line after LM_CurrentLineIndex and makes it the newest; on the first
            // call after ClearHistory (head -1) it fills the current slot instead. When the ring
            // is full, the oldest line is dropped by moving the head.
            if (LM_LinesHead >= 0)
            {
                LM_CurrentLineIndex = IndexInc(LM_CurrentLineIndex);
                CurrentLines[LM_CurrentLineIndex] = Index;
                LM_LinesEnd = LM_CurrentLineIndex;
                if (LM_LinesEnd == LM_LinesHead)
                    LM_LinesHead = IndexInc(LM_LinesHead);
            }
            else
            {
                CurrentLines[LM_CurrentLineIndex] = Index;
                LM_LinesHead = 0;
            }
            return Index;
        }

        /// <summary>
        /// Starts a fresh extraction at the logical line holding character StartPosition and puts
        /// the cursor on that line's first run; on failure it shows a message box and returns
        /// false.
        /// </summary>
        private bool SplitNewLine(int StartPosition)
        {
            // Extract starts the history afresh, so no line is stored twice in it.
            ClearHistory();
            int SerifLine = SerifExtract(FindRealLineOfCharIndex(StartPosition));
            if (SerifLine >= 0)
            {
                // SerifExtract leaves bkIndex past the new entries, so the cursor is moved back to
                // the line's first run.
                GetBookmarksOfLine(SerifLine);
                bkIndex = LM_FirstBookMark;
                return true;
            }
            MessageBox.Show("出错啦！てへ～有可能是过滤条件太多了哦～");
            return false;
        }

        private enum ExtractResult { NotFound, EmptyLine, FatalError, OK };

        /// <summary>
        /// Moves the cursor one entry forward. Stepping past bkEnd extracts the next qualifying
        /// line after the newest entry's line; the new runs start in the slot just reached
        /// (Origin), so the cursor returns there on success, and on failure it steps back onto
        /// bkEnd and returns false.
        /// </summary>
        private bool GetNextWord()
        {
            bkIndex = IndexInc(bkIndex);
            if (bkIndex == IndexInc(bkEnd))
            {
                int Origin = bkIndex;
                if (SerifExtract(BackLogs[IndexDec(bkIndex)].LineNumber + 1) >= 0)
                    bkIndex = Origin;
                else
                {
                    bkIndex = IndexDec(Origin);
                    return false;
                }
            }
            
            // Moves the line cursor forward to the new current entry's line, stopping at the
            // newest recorded line.
            while ((BackLogs[bkIndex].LineNumber != CurrentLines[LM_CurrentLineIndex])
                && (LM_CurrentLineIndex != LM_LinesEnd))
                LM_CurrentLineIndex = IndexInc(LM_CurrentLineIndex);
            return true;            
        }

        /// <summary>
        /// Moves the cursor one entry back unless it is on the oldest entry, then moves the line
        /// cursor back to that entry's line, stopping at the oldest recorded line.
        /// </summary>
        private bool GetPreWord()
        {
            if (IsHead)
                return false;
            bkIndex = IndexDec(bkIndex);
            while ((BackLogs[bkIndex].LineNumber != CurrentLines[LM_CurrentLineIndex])
                && (LM_CurrentLineIndex != LM_LinesHead))
                LM_CurrentLineIndex = IndexDec(LM_CurrentLineIndex);
            return true;
        }

        /// <summary>
        /// Moves line mode one recorded line back. If that line's runs have been overwritten in the
        /// ring, the line is extracted again with the new entries appended after bkEnd; any failure
        /// restores the cursor and returns false.
        /// </summary>
        private bool GetPreLine()
        {
            if (LM_CurrentLineIndex == LM_LinesHead)
                return false;
            LM_CurrentLineIndex = IndexDec(LM_CurrentLineIndex);

            int OriginalLine, OriginalBookmark = bkIndex;

            OriginalLine = CurrentLines[LM_CurrentLineIndex];
            if (!GetBookmarksOfLine(OriginalLine))
            {
                bkIndex = IndexInc(bkEnd);
                // SerifExtract also advances LM_CurrentLineIndex and writes the line number into
                // the slot after it.
                int extractline = SerifExtract(OriginalLine);
                if (extractline < 0)
                {
                    bkIndex = OriginalBookmark;
                    return false;
                }
                if (!GetBookmarksOfLine(extractline))
                {
                    bkIndex = OriginalBookmark;
                    return false;
                }
            }
            bkIndex = LM_FirstBookMark;
            return true;
        }

        /// <summary>
        /// Moves line mode one recorded line forward, or extracts the next qualifying line when
        /// already on the newest. A line still held in the ring just moves the line cursor, and an
        /// overwritten one is extracted again. In both extraction branches SerifExtract moves the
        /// line cursor itself, so it is not advanced here.
        /// </summary>
        private bool GetNextLine()
        {
            int OriginalLine, OriginalBookmark = bkIndex;

            if (LM_CurrentLineIndex == LM_LinesEnd)
            {
                // New entries are appended after the newest one.
                bkIndex = IndexInc(bkEnd);
                OriginalLine = SerifExtract(CurrentLines[LM_LinesEnd] + 1);
                if (OriginalLine < 0)
                {
                    bkIndex = OriginalBookmark;
                    return false;
                }
                if (!GetBookmarksOfLine(OriginalLine))
                {
                    bkIndex = OriginalBookmark;
                    return false;
                }
            }
            else
            {
                OriginalLine = CurrentLines[IndexInc(LM_CurrentLineIndex)];
                if (!GetBookmarksOfLine(OriginalLine))
                {
                    bkIndex = IndexInc(bkEnd);
                    int extractline = SerifExtract(OriginalLine);
                    if (extractline < 0)
                    {
                        bkIndex = OriginalBookmark;
                        return false;
                    }
                    if (!GetBookmarksOfLine(extractline))
                    {
                        bkIndex = OriginalBookmark;
                        return false;
                    }
                }
                else
                    LM_CurrentLineIndex = IndexInc(LM_CurrentLineIndex);
            }
            bkIndex = LM_FirstBookMark;
            return true;
        }
       
        /// <summary>
        /// Steps a ring index forward, wrapping 499 to 0.
        /// </summary>
        private int IndexInc(int OldIndex)
        {
            if (OldIndex == 499)
                return 0;
            return OldIndex + 1;
        }

        /// <summary>
        /// Commits the entry just written at bkIndex: it becomes bkEnd and the cursor moves to the
        /// next slot. If that slot is the head, the ring is full and the oldest entry is dropped by
        /// advancing bkHead, so after 500 writes from slot 0 bkHead becomes 1.
        /// </summary>
        private void IndexInc()
        {
            bkEnd = bkIndex;
            bkIndex = IndexInc(bkIndex);
            if (IsHead)
                bkHead = IndexInc(bkHead);
        }

        /// <summary>
        /// Steps a ring index back, wrapping 0 to 499.
        /// </summary>
        private int IndexDec(int OldIndex)
        {
            if (OldIndex == 0)
                return 499;
            return OldIndex - 1;
        }

        /// <summary>
        /// Linear search from the oldest to the newest entry for the first run on LineNumber;
        /// returns -1 when none is stored or the line is beyond the text.
        /// </summary>
        private int GetFirstBookmarkOfLine(int LineNumber)
        {
            if (LineNumber >= TextSource.Lines.Length)
                return -1;
            int Index = bkHead;
            while (Index != IndexInc(bkEnd))
            {
                if (BackLogs[Index].LineNumber == LineNumber)
                    break;
                Index = IndexInc(Index);
            }
            if (Index == IndexInc(bkEnd))
                return -1;
            return Index;
        }

        /// <summary>
        /// Sets LM_FirstBookMark to the line's first run and LM_LastBookMark to the slot after the
        /// block of runs that directly follows it on the same line, a half-open range. Returns
        /// false when the line has no stored run.
        /// </summary>
        private bool GetBookmarksOfLine(int LineNumber)
        {
            LM_FirstBookMark = GetFirstBookmarkOfLine(LineNumber);
            if (LM_FirstBookMark < 0)
                return false;

            int Index = LM_FirstBookMark;
            while (Index != IndexInc(bkEnd))
            {
                if (BackLogs[Index].LineNumber != LineNumber)
                    break;
                Index = IndexInc(Index);
            }
            LM_LastBookMark = Index;
            return true;
        }

        /// <summary>
        /// Shows the line from its first non-ASCII char in the viewer, with its runs coloured; does
        /// nothing when the line is past the text or has no stored run.
        /// </summary>
        private void ShowLine(int LineNum)
        {
            if (LineNum >= TextSource.Lines.Length)
                return;
            String Raw = TextSource.Lines[LineNum];
            int DBCIndex = Filter_DBC(Raw);
            Raw = Raw.Substring(DBCIndex, Raw.Length - DBCIndex);
            LM_FirstDCBCharIndex = FindFirstCharIndexOfLine(LineNum) + DBCIndex;
            if (!GetBookmarksOfLine(LineNum))
                return;
            ColorLine(Raw, LM_FirstDCBCharIndex);
        }

        /// <summary>
        /// Copies the current run's text into the viewer by selecting it in the source; with
        /// FocusViewer set, the viewer gets focus with its text selected.
        /// </summary>
        private void ShowWord()
        {
            if ((TextViewer != null) && (BackLogs[bkIndex] != null))
            {
                TextSource.Select(BackLogs[bkIndex].StartIndex, BackLogs[bkIndex].Length);
                TextViewer.Text = TextSource.SelectedText;
                if (FocusViewer)
                {
                    TextViewer.Focus();
                    TextViewer.SelectAll();
                }
            }
        }

        /// <summary>
        /// Colours the viewer text: the gap before the first run and the gaps between runs in
        /// IgnoreColor, each run in Highlight1 (word mode) or Highlight2 (line mode), then, in word
        /// mode, the current run again in Highlight2. Absolute indexes become viewer offsets by
        /// subtracting FirstCharIndex: a run at 105 with FirstCharIndex 100 is selected from 5.
        /// </summary>
        private void ColorLine(String Raw, int FirstCharIndex)
        {
            TextViewer.Text = Raw;
            int index = LM_FirstBookMark;
            TextViewer.Select(0, BackLogs[LM_FirstBookMark].StartIndex - FirstCharIndex);
            TextViewer.SelectionColor = IgnoreColor;
            int start, length;
            while (index != LM_LastBookMark)
            {
                start = BackLogs[index].StartIndex - FirstCharIndex;
                length = BackLogs[index].Length;
                TextViewer.Select(start, length);
                if (!LineMode)
                    TextViewer.SelectionColor = Highlight1;
                else
                    TextViewer.SelectionColor = Highlight2;
                start += length;
                // The gap runs to the next stored run's start; the newest entry has no next run,
                // so its gap runs to the end of Raw.
                if (index != bkEnd)
                    length = BackLogs[IndexInc(index)].StartIndex - BackLogs[index].StartIndex - BackLogs[index].Length;
                else
                    length = Raw.Length - start;
                TextViewer.Select(start, length);
                TextViewer.SelectionColor = IgnoreColor;
                index = IndexInc(index);
            }

            if (!LineMode)
            {
                start = BackLogs[bkIndex].StartIndex - FirstCharIndex;
                TextViewer.Select(start, BackLogs[bkIndex].Length);
                TextViewer.SelectionColor = Highlight2;
            }
            // Also selects the current run in the source, so both boxes point at it.
            TextSource.Select(BackLogs[bkIndex].StartIndex, BackLogs[bkIndex].Length);
        }        

        /// <summary>
        /// Adds offset to the StartIndex of every entry from startpoint through bkEnd, keeping
        /// later runs aligned after an edit changes the text length; replacing 3 chars with 5
        /// shifts them by +2. Does nothing for a zero offset or when startpoint is past bkEnd.
        /// </summary>
        private void ShiftIndexs(int startpoint, int offset)
        {
            if ((offset == 0) || (startpoint == IndexInc(bkEnd)))
                return;
            int index = startpoint;
            do
            {
                BackLogs[index].StartIndex += offset;
                index = IndexInc(index);
            } while (index != IndexInc(bkEnd));
        }

        /// <summary>
        /// Restarts the history at character index StartPoint and shows the first run as a line or
        /// as a word; ExistBacklog is set only when extraction succeeds.
        /// </summary>
        public void BeginExtract(int StartPoint)
        {
            if (SplitNewLine(StartPoint))
            {
                if (ViewAsLineMode)
                    ShowLine(BackLogs[bkIndex].LineNumber);
                else
                    ShowWord();
                _ExistBacklog = true;
            }
        }

        /// <summary>
        /// Resets all ring cursors while the arrays keep their old contents; LM_LinesHead -1 tells
        /// SerifExtract that the line ring is empty.
        /// </summary>
        public void ClearHistory()
        {
            bkIndex = 0;
            bkHead = 0;
            bkEnd = 0;
            _ExistBacklog = false;
            LM_CurrentLineIndex = 0;
            LM_LinesEnd = 0;
            LM_LinesHead = -1;
            LM_FirstBookMark = 0;
            LM_LastBookMark = 0;
            LM_FirstDCBCharIndex = 0;
        }

        /// <summary>
        /// LineMode picks navigation by line or by run, and ViewAsLineMode picks how the result is
        /// shown; the display stays unchanged when the move fails.
        /// </summary>
        public void Previous()
        {
            if (LineMode)
            {
                if (GetPreLine())
                {
                    if (ViewAsLineMode)
                        ShowLine(CurrentLines[LM_CurrentLineIndex]);
                    else
                        ShowWord();
                }
            }
            else
            {
                if (GetPreWord())
                {
                    if (ViewAsLineMode)
                        ShowLine(BackLogs[bkIndex].LineNumber);
                    else
                        ShowWord();
                }
            }
        }

        /// <summary>
        /// Forward counterpart of Previous; moving past the newest run extracts more text from the
        /// source.
        /// </summary>
        public void Next()
        {
            if (LineMode)
            {
                if (GetNextLine())
                {
                    if (ViewAsLineMode)
                        ShowLine(CurrentLines[LM_CurrentLineIndex]);
                    else
                        ShowWord();
                }
            }
            else
            {
                if (GetNextWord())
                {
                    if (ViewAsLineMode)
                        ShowLine(BackLogs[bkIndex].LineNumber);
                    else
                        ShowWord();
                }
            }
        }

        /// <summary>
        /// Writes new text into the source. In word mode it replaces the current run. In line mode
        /// the text is split on ASCII spaces and each piece replaces the current line's next run in
        /// order: an empty piece, as between two spaces, leaves that run unchanged, and pieces
        /// beyond the line's last run are dropped. After each write, later runs are shifted by the
        /// length change and the run's length is updated.
        /// </summary>
        public void Replace(string ReplacedText)
        {
            if (BackLogs[bkIndex] == null)
                return;
            int Offset;
            if (!LineMode)
            {
                TextSource.Select(BackLogs[bkIndex].StartIndex, BackLogs[bkIndex].Length);
                TextSource.SelectedText = ReplacedText;
                Offset = ReplacedText.Length - BackLogs[bkIndex].Length;
                ShiftIndexs(IndexInc(bkIndex), Offset);
                BackLogs[bkIndex].Length = ReplacedText.Length;
                return;
            }
            string[] SplitUpList = ReplacedText.Split(' ');
            int CurBookmark = LM_FirstBookMark;
            foreach (string text in SplitUpList)
            {
                if (text == "")
                {
                    CurBookmark = IndexInc(CurBookmark);
                    if (CurBookmark == LM_LastBookMark)
                        return;
                    continue;
                }
                TextSource.Select(BackLogs[CurBookmark].StartIndex, BackLogs[CurBookmark].Length);
                TextSource.SelectedText = text;
                Offset = text.Length - BackLogs[CurBookmark].Length;
                ShiftIndexs(IndexInc(CurBookmark), Offset);
                BackLogs[CurBookmark].Length = text.Length;

                CurBookmark = IndexInc(CurBookmark);
                if (CurBookmark == LM_LastBookMark)
                    return;
            }
        }
    }
}
