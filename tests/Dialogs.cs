using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the library's dialogs as a person would, from a Windows Forms timer that ticks
    /// inside their modal loops: Mono's file dialog (DialogForm) gets the next path and its
    /// Save/Open button, frmPass gets the school and password and OK, and a message box
    /// (MessageBoxForm) has its caption noted and its OK button pressed.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Queue<string> _files;
        /// <summary>What frmPass is given.</summary>
        public string School, Pass;
        /// <summary>
        /// The timer ticks on the UI thread, so it also runs inside a modal dialog's message loop.
        /// </summary>
        readonly Timer _timer = new Timer { Interval = 50 };
        public readonly List<string> Captions = new List<string>();
        public readonly HashSet<string> Seen = new HashSet<string>();
        /// <summary>
        /// A form is answered once. It can still be visible on later ticks before the click is
        /// processed.
        /// </summary>
        readonly HashSet<Form> _answered = new HashSet<Form>();

        public Dialogs(params string[] files)
        {
            _files = new Queue<string>(files);
            _timer.Tick += OnTick;
            _timer.Start();
        }

        /// <summary>
        /// Walks every control depth-first, including the nested ones.
        /// </summary>
        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        void OnTick(object sender, EventArgs e)
        {
            var forms = Application.OpenForms.Cast<Form>().ToList();
            Seen.UnionWith(forms.Select(f => f.GetType().Name));
            // The last visible open form is taken as the dialog in front.
            Form top = forms.LastOrDefault(f => f.Visible);
            if (top == null || _answered.Contains(top)) return;
            var controls = All(top).ToList();
            // Mono's file dialog lists its folder on a thread that fails if the dialog is gone first: wait for it.
            if (controls.Any(Listing)) return;
            // The form is marked before the switch, so a form of an unknown type is also never
            // retried. Its type name is still recorded in Seen.
            _answered.Add(top);
            Button ok;
            switch (top.GetType().Name)
            {
                case "DialogForm":
                    // The path goes into the focused combo box. Dequeue throws when no path is
                    // left, so each file dialog needs one queued path.
                    controls.OfType<ComboBox>().First(c => c.Focused).Text = _files.Dequeue();
                    ok = controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
                    break;
                case "MessageBoxForm":
                    Captions.Add(top.Text);
                    ok = controls.OfType<Button>().First(b => b.Text == "OK");
                    break;
                case "frmPass":
                    controls.First(c => c.Name == "txtSchool").Text = School;
                    controls.First(c => c.Name == "txtPass").Text = Pass;
                    ok = (Button)controls.First(c => c.Name == "btnOK");
                    break;
                default:
                    return;
            }
            // Pressed after this tick returns, so that a dialog the press opens is answered by a later tick.
            top.BeginInvoke((Action)ok.PerformClick);
        }

        static bool Listing(Control c)
        {
            // Reads Mono's private fields vfs and worker by name. A rename in Mono makes GetField
            // return null.
            if (c.GetType().Name != "MWFFileView") return false;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            object vfs = c.GetType().GetField("vfs", Private).GetValue(c);
            var worker = (System.Threading.Thread)vfs.GetType().GetField("worker", Private).GetValue(vfs);
            return worker != null && worker.IsAlive;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
