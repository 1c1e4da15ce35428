/*
 * A fixed dialog with four labelled boxes that copies the owner window's comment-prefix,
 * line-keyword, punctuation and name filter texts in each time it becomes visible, and writes them
 * back to the owner only when OK is clicked, so Cancel leaves the owner unchanged. The owner must
 * be a frmScriTra, because both handlers cast Owner to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScriTra
{
    /// <summary>
    /// 过滤器设置：编辑主窗口的四个过滤器文本
    /// </summary>
    public class frmFilterSetup : Form
    {
        private Label lblCommentLine;
        private Label lblLineFilter;
        private Label lblPuncFilter;
        private Label lblNameFilter;
        private TextBox txtCommentLine;
        private TextBox txtLineFilter;
        private TextBox txtPuncFilter;
        private TextBox txtNameFilter;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Rows are 30 pixels apart, with boxes starting at y 12 and labels at y 15, so the fourth
        /// box sits at y 102 and the buttons at y 135 fall below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCommentLine = new Label();
            this.lblLineFilter = new Label();
            this.lblPuncFilter = new Label();
            this.lblNameFilter = new Label();
            this.txtCommentLine = new TextBox();
            this.txtLineFilter = new TextBox();
            this.txtPuncFilter = new TextBox();
            this.txtNameFilter = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labels and boxes, one row each
            // 
            Label[] labels = { lblCommentLine, lblLineFilter, lblPuncFilter, lblNameFilter };
            TextBox[] boxes = { txtCommentLine, txtLineFilter, txtPuncFilter, txtNameFilter };
            string[] texts = { "注释前缀：", "行关键字：", "标点符号：", "人名：" };
            for (int i = 0; i < 4; i++)
            {
                labels[i].Location = new Point(12, 15 + 30 * i);
                labels[i].Size = new Size(80, 20);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(95, 12 + 30 * i);
                boxes[i].Size = new Size(280, 21);
                boxes[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(219, 135);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(300, 135);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            // 
            // frmFilterSetup
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, 170);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "过滤器设置";
            this.VisibleChanged += new EventHandler(this.frmFilterSetup_VisibleChanged);
            this.ResumeLayout(false);
        }

        public frmFilterSetup()
        {
            InitializeComponent();
        }

        void frmFilterSetup_VisibleChanged(object sender, EventArgs e)
        {
            // The main window reuses this dialog, so the owner's texts are read on every showing.
            if (!this.Visible)
                return;
            frmScriTra owner = (frmScriTra)this.Owner;
            txtCommentLine.Text = owner.txtmenuCommentLine.Text;
            txtLineFilter.Text = owner.txtmenuLineFilter.Text;
            txtPuncFilter.Text = owner.txtmenuPuncFilter.Text;
            txtNameFilter.Text = owner.txtmenuNameFilter.Text;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The owner's TextChanged handlers pass each text on to the panel and the extractors.
            frmScriTra owner = (frmScriTra)this.Owner;
            owner.txtmenuCommentLine.Text = txtCommentLine.Text;
            owner.txtmenuLineFilter.Text = txtLineFilter.Text;
            owner.txtmenuPuncFilter.Text = txtPuncFilter.Text;
            owner.txtmenuNameFilter.Text = txtNameFilter.Text;
        }
    }
}
