/*
 * Wraps a RichTextBox in a user control that draws line numbers as Label controls in a gutter to
 * its left, and can copy its scroll position onto a paired control. Scroll, text, click, key and
 * load events on the inner box call RefreshLineNumber. That method measures one line's height,
 * works out how many lines fit, and places one reused label per visible line, marking the caret's
 * line with the highlight colours. When Child is set, scroll and key events read this box's scroll
 * position and send it as a scroll message to the child's inner box, and the ScrollLock flags on
 * both sides keep the two from echoing each other. Key-up and mouse-up from the inner box are
 * raised again as this control's own events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace testApp
{
    /// <summary>
    /// 扩展RichTextBox添加带行号的文本域
    /// </summary>
    public class RichTextBoxEx : UserControl
    {
        /// <summary>
        /// Win32 scroll message ids and scroll-bar selectors; SB_THUMBPOSITION in the low word of
        /// WM_VSCROLL or WM_HSCROLL makes the receiving window jump to the position given in the
        /// high word.
        /// </summary>
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;
        public const int SB_HORZ = 0;
        public const int SB_VERT = 1;
        public const int SB_THUMBPOSITION = 4;
        /// <summary>
        /// user32 SendMessage, used to push a scroll message straight into the child's inner box.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam,
            IntPtr lParam);
        /// <summary>
        /// Returns the current position of the given bar (SB_VERT or SB_HORZ) of a window handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetScrollPos", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);
        public delegate void TextChangedEventHandler(object sender, EventArgs e);

        private System.ComponentModel.IContainer components = null;
        private RichTextBox RTB;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner box is anchored on all four sides so it resizes with the control, and
        /// HideSelection false keeps the selection visible when focus leaves it.
        /// </summary>
        private void InitializeComponent()
        {
            this.RTB = new RichTextBox();
            this.SuspendLayout();
            // 
            // RTB
            // 
            this.RTB.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.RTB.BorderStyle = BorderStyle.None;
            this.RTB.HideSelection = false;
            this.RTB.Location = new Point(35, 0);
            this.RTB.Margin = new Padding(1, 0, 3, 3);
            this.RTB.Name = "RTB";
            this.RTB.Size = new Size(89, 57);
            this.RTB.TabIndex = 0;
            this.RTB.Text = "";
            this.RTB.HScroll += new EventHandler(this.RTB_HScroll);
            this.RTB.VScroll += new EventHandler(this.RTB_VScroll);
            this.RTB.MouseClick += new MouseEventHandler(this.RTB_MouseClick);
            this.RTB.TextChanged += new EventHandler(this.RTB_TextChanged);
            this.RTB.KeyDown += new KeyEventHandler(this.RTB_KeyDown);
            this.RTB.KeyUp += new KeyEventHandler(this.RTB_KeyUp);
            this.RTB.MouseUp += new MouseEventHandler(this.RTB_MouseUp);
            // 
            // RichTextBoxEx
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.RTB);
            this.Name = "RichTextBoxEx";
            this.Size = new Size(146, 74);
            this.Load += new EventHandler(this.RichTextBoxEx_Load);
            this.ResumeLayout(false);
        }

        public RichTextBoxEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 内部的TextBox
        /// </summary>
        public RichTextBox TextAera
        {
            // Gives callers the inner box itself, so text is read and written through it;
            // RefreshLineNumber also measures lines with it.
            get { return RTB; }
        }
        /// <summary>
        /// 绑定的姊妹TextBox
        /// </summary>
        public RichTextBoxEx Child { get; set; }
        /// <summary>
        /// 内部使用的锁定属性
        /// </summary>
        public bool ScrollLock { get; set; }
        /// <summary>
        /// 行号区域背景色
        /// </summary>
        public Color BackColorOfLineNumber { get; set; }
        /// <summary>
        /// 行号区域前景色（行号颜色）
        /// </summary>
        public Color ForeColorOfLineNumber { get; set; }
        /// <summary>
        /// 高亮行号背景色
        /// </summary>
        public Color BackColorOfHighlightLineNumber { get; set; }
        /// <summary>
        /// 高亮行号前景色（文字色）
        /// </summary>
        public Color ForeColorOfHighlightLineNumber { get; set; }
        /// <summary>
        /// 行号字体
        /// </summary>
        public Font FontLineNumber { get; set; }

        bool _ShowLineNumber;
        /// <summary>
        /// 显示或隐藏行号
        /// </summary>
        public bool ShowLineNumber
        {
            get
            {
                return _ShowLineNumber;
            }
            set
            {
                _ShowLineNumber = value;
                // Showing numbers moves the box right to X 30 to leave room for the gutter, and
                // new labels take their width from RTB.Left. For a client width of 200, the box is
                // 120 wide with numbers and 150 without.
                if (value)
                {
                    RTB.Width = ClientRectangle.Width - 80;
                    RTB.Height = ClientRectangle.Height - 26;
                    RTB.Left = 30;
                }
                else
                {
                    RTB.Width = ClientRectangle.Width - 50;
                    RTB.Height = ClientRectangle.Height - 26;
                    RTB.Left = 0;
                }
            }
        }

        /// <summary>
        /// Label pool indexed by position from the top of the visible area; it starts with 100
        /// slots, grows by 50 when needed, and fills slots only on first use.
        /// </summary>
        Label[] LineNumbers = new Label[100];
        /// <summary>
        /// 文字发生改变时发生
        /// </summary>
        public event TextChangedEventHandler TextAeraTextChanged;
        /// <summary>
        /// Raises TextAeraTextChanged with this control as sender, not the inner box.
        /// </summary>
        protected void OnTextAeraTextChanged(EventArgs e)
        {
            if (TextAeraTextChanged != null)
                TextAeraTextChanged(this, e);
        }

        /// <summary>
        /// 动态创建num标签
        /// </summary>
        /// <param name="pos">调用标签位置</param>
        /// <param name="Num">显示的文本</param>
        /// <returns>返回num文本框</returns>
        Label CreateLineNum(int pos, int Num)
        {
            // One growth of 50 is enough because RefreshLineNumber asks for indexes one at a time
            // from 0; pos 100 on a 100-slot array gives 150 slots. A null return makes
            // RefreshLineNumber stop.
            if (pos >= LineNumbers.Length)
                try
                {
                    Array.Resize(ref LineNumbers, LineNumbers.Length + 50);//数组扩容50
                }
                catch
                {
                    MessageBox.Show("扩展数组失败");
                    return null;
                }
            // A label is built once per slot and then reused, so its width and font are fixed from
            // RTB.Left and FontLineNumber at that moment.
            if (LineNumbers[pos] == null)
            {
                try
                {
                    LineNumbers[pos] = new Label();
                    LineNumbers[pos].AutoSize = false;
                    LineNumbers[pos].Width = RTB.Left;
                    LineNumbers[pos].TextAlign = ContentAlignment.TopRight;
                    LineNumbers[pos].Visible = true;
                    LineNumbers[pos].Font = FontLineNumber;
                }
                catch
                {
                    MessageBox.Show("创建标签失败");
                    return null;
                }
            }
            // The text is set on every call because the same slot shows a different number after
            // scrolling; Num is 1-based.
            LineNumbers[pos].Text = Num.ToString();
            return LineNumbers[pos];
        }
        /// <summary>
        /// 刷新行号
        /// </summary>
        void RefreshLineNumber()
        {
            if (!ShowLineNumber)
                return;
            //获取显示区域第一行的行数
            int FirstLine = TextAera.GetLineFromCharIndex(RTB.GetCharIndexFromPosition(new Point(0, 0)));
            //获取当前光标所在位置的行数
            int NowLine = TextAera.GetLineFromCharIndex(RTB.SelectionStart);
            Label CurLabel;
            Point pt = new Point();
            using (Graphics g = TextAera.CreateGraphics())
            {
                // With a measured height of 15 and a box 100 high, Lines is 6.67, so the loop runs
                // for i 0 to 6 and places seven labels, unless the text has fewer lines.
                float lineheight = g.MeasureString("test", TextAera.Font).Height;//测试高度
                float Lines = TextAera.Height / lineheight;//计算可视行数
                //若显示内容的总行数小于实际可视行数，则以总行数为基准
                if (Lines > TextAera.Lines.Length)
                    Lines = TextAera.Lines.Length;
                try
                {
                    // Lines is a count, so a partly visible last line is numbered too, and no
                    // line past the text's end. Labels are reused by their index from the top of
                    // the visible area.
                    int i = 0;
                    for (; i < Lines; i++)//画出行号
                    {
                        CurLabel = CreateLineNum(i, FirstLine + i + 1);
                        if (CurLabel == null)
                            return;
                        // The Y offset comes from the line's first character, which is relative to
                        // the box, so the box's Top is added. X puts the label's right edge on the
                        // box's left edge: 30 minus a width of 30 gives 0.
                        pt = TextAera.GetPositionFromCharIndex(RTB.GetFirstCharIndexFromLine(FirstLine + i));
                        pt.X = TextAera.Left - CurLabel.Width;//设置行号横坐标
                        pt.Y += TextAera.Top;//设置行号纵坐标
                        // Labels are the rounded line height plus 2 pixels tall.
                        CurLabel.Height = Convert.ToInt32(lineheight) + 2;//设置行高
                        CurLabel.Location = pt;
                        if (FirstLine + i == NowLine)               //判断是否高亮
                        {
                            CurLabel.ForeColor = ForeColorOfHighlightLineNumber;
                            CurLabel.BackColor = BackColorOfHighlightLineNumber;
                        }
                        else
                        {
                            CurLabel.ForeColor = ForeColorOfLineNumber;
                            CurLabel.BackColor = BackColorOfLineNumber;
                        }
                        CurLabel.Visible = true;
                        Controls.Add(CurLabel);
                    }
                    // Labels left over from a longer text are hidden.
                    for (; i < LineNumbers.Length && LineNumbers[i] != null; i++)
                        LineNumbers[i].Visible = false;
                }
                catch
                {
                    MessageBox.Show("未知错误");
                }
            }
        }
        /// <summary>
        /// Scrolling changes the first visible line, so the numbers are redrawn before the vertical
        /// position is copied to Child.
        /// </summary>
        void RTB_VScroll(object sender, EventArgs e)
        {
            RefreshLineNumber();//刷新行号
            if (Child != null)//同步滚动条
                VSynchronize();
        }
        /// <summary>
        /// The numbers are redrawn before outside subscribers hear of the change.
        /// </summary>
        void RTB_TextChanged(object sender, EventArgs e)
        {
            RefreshLineNumber();
            OnTextAeraTextChanged(e);
        }
        void RTB_MouseClick(object sender, MouseEventArgs e)
        {
            RefreshLineNumber();
        }
        /// <summary>
        /// Arrow and page keys can move the caret or the view, so they redraw. With a Child set,
        /// both axes are synced on every key, whichever it is.
        /// </summary>
        void RTB_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.PageUp) || (e.KeyCode == Keys.PageDown))
            {
                RefreshLineNumber();
            }
            if (Child != null)
            {
                VSynchronize();
                HSynchronize();
            }
        }
        /// <summary>
        /// Draws the first numbers once the control has loaded.
        /// </summary>
        private void RichTextBoxEx_Load(object sender, EventArgs e)
        {
            RefreshLineNumber();
        }
        /// <summary>
        /// 纵坐标滚动条同步
        /// </summary>
        void VSynchronize()
        {
            try
            {
                // If the child's flag is set, nothing is sent and that flag is cleared instead, so
                // one echoed scroll is absorbed. Otherwise this control sets its own flag before
                // sending, where a control whose Child is this one can see it.
                if (!Child.ScrollLock)             //是否已锁定？
                {
                    ScrollLock = true;            //锁定自身
                    int ScrollPos = GetScrollPos(RTB.Handle, SB_VERT);
                    // The low word carries SB_THUMBPOSITION and the high word the position to
                    // go to: ScrollPos 10 gives 4 + 0x10000 * 10 = 0x000A0004.
                    IntPtr wParam = (IntPtr)(SB_THUMBPOSITION + 0x10000 * ScrollPos);
                    SendMessage(Child.TextAera.Handle, WM_VSCROLL, wParam, IntPtr.Zero);
                }                           //发送同步消息
                else
                    Child.ScrollLock = false; //已锁定则解除姊妹控件的锁定
            }
            catch
            {
                // Failures are shown in a message box and not rethrown.
                MessageBox.Show("同步出错啦");
            }
        }
        /// <summary>
        /// 横坐标滚动条同步
        /// </summary>
        void HSynchronize()
        {
            try
            {
                // Same handshake as VSynchronize, using the same ScrollLock flag for both axes.
                if (!Child.ScrollLock)             //是否已锁定？
                {
                    ScrollLock = true;            //锁定自身
                    int ScrollPos = GetScrollPos(RTB.Handle, SB_HORZ);
                    // Packed the same way as the vertical message: ScrollPos 3 gives 4 + 0x10000 *
                    // 3 = 0x00030004.
                    IntPtr wParam = (IntPtr)(SB_THUMBPOSITION + 0x10000 * ScrollPos);
                    SendMessage(Child.TextAera.Handle, WM_HSCROLL, wParam, IntPtr.Zero);
                }                           //发送同步消息
                else
                    Child.ScrollLock = false; //已锁定则解除姊妹控件的锁定
            }
            catch
            {
                MessageBox.Show("同步出错啦");
            }
        }
        /// <summary>
        /// Horizontal scrolling leaves the visible lines unchanged, so it only syncs and does not
        /// redraw numbers.
        /// </summary>
        private void RTB_HScroll(object sender, EventArgs e)
        {
            if (Child != null)
            {
                HSynchronize();
            }
        }
        /// <summary>
        /// Repeats the key-down work on release, then raises this control's KeyUp so subscribers to
        /// RichTextBoxEx see keys released in the inner box.
        /// </summary>
        void RTB_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.PageUp) || (e.KeyCode == Keys.PageDown))
            {
                RefreshLineNumber();
            }
            if (Child != null)
            {
                VSynchronize();
                HSynchronize();
            }
            this.OnKeyUp(e);
        }
        /// <summary>
        /// Forwards mouse-up from the inner box as this control's own MouseUp event.
        /// </summary>
        void RTB_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }
    }
}
