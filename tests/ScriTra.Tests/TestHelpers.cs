using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using testApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScriTra.Tests
{
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, All).GetValue(owner);
        }

        public static object Call(object owner, Type type, string method, params object[] args)
        {
            return type.GetMethod(method, All).Invoke(owner, args);
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        /// <summary>A key as it reaches a control's KeyUp handlers.</summary>
        public static void KeyUp(Control control, Keys keys)
        {
            Call(control, typeof(Control), "OnKeyUp", new KeyEventArgs(keys));
        }

        /// <summary>Runs the action on its own thread and fails, rather than hangs, past the time.</summary>
        public static void Within(int seconds, Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(seconds * 1000), "did not return within " + seconds + " s");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>
    /// While alive, and until a newer one is made, closes every modal form the code shows: message
    /// boxes get the given answers in order (Cancel once they run out) and their texts are kept;
    /// other dialogs go to OnDialog.
    /// </summary>
    sealed class Boxes : IDisposable
    {
        static Boxes active;
        public readonly List<string> Texts = new List<string>();
        public Action<Form> OnDialog;
        readonly Boxes outer;
        readonly Queue<DialogResult> answers;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Boxes(params DialogResult[] answers)
        {
            outer = active;
            active = this;
            this.answers = new Queue<DialogResult>(answers);
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            if (active != this)
                return;
            var forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            foreach (Form f in forms)
            {
                if (!f.Visible || !f.Modal)
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Texts.Add(Ui.Get<string>(f, "msgbox_text"));
                    f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
                }
                else if (OnDialog != null)
                    OnDialog(f);
                else
                    f.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            active = outer;
        }
    }

    /// <summary>
    /// A shown main window with a folder of its own as the current directory, where it keeps its
    /// working files. A box that the test doesn't expect is closed and fails the test.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected static readonly Encoding Gb2312 = Encoding.GetEncoding("gb2312");
        protected readonly string Dir;
        protected readonly frmScriTra Form;
        readonly string oldDir;
        readonly Boxes unexpected = new Boxes();

        protected WindowTest()
        {
            oldDir = Environment.CurrentDirectory;
            Dir = Path.Combine(Path.GetTempPath(), "scritra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Form = new frmScriTra();
            Form.Show();
            Ui.Pump();
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
                using (new Boxes(DialogResult.No))
                    Form.Close();
            Form.Dispose();
            unexpected.Dispose();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(Dir, true);
            Assert.Empty(unexpected.Texts);
        }

        protected T Get<T>(string field)
        {
            return Ui.Get<T>(Form, field);
        }

        protected void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Ui.Pump();
        }

        protected RichTextBox Src { get { return Get<RichTextBoxEx>("rtbSrcFile").TextAera; } }
        protected RichTextBox Des { get { return Get<RichTextBoxEx>("rtbDesFile").TextAera; } }

        /// <summary>Writes a script with CRLF line ends, as scripts come from Windows.</summary>
        protected string Script(string name, Encoding encoding, params string[] lines)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", encoding);
            return path;
        }

        protected string Script(string name, params string[] lines)
        {
            return Script(name, Gb2312, lines);
        }

        protected void Open(string path)
        {
            Get<TextBox>("txtSrcFileName").Text = path;
            Click("btnSrcOpen");
        }

        /// <summary>The dialogue sample: a comment, a speaker with three units, one more line.</summary>
        protected string OpenDialogue()
        {
            string path = Script("scene.txt", "; comment", "msg \"太郎「こんにちは、世界。」\"", "msg \"次の行です。\"");
            Open(path);
            Src.SelectionStart = 0;
            return path;
        }

        protected string Unit { get { return Get<RichTextBox>("txtTraText").Text; } }
    }
}
