using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TALLEVIO.Tests
{
    /// <summary>
    /// Test helper: started as "mono Uty/TALLEVIO.Tests.exe [step ...]" beside TALLEVIO.exe, it runs
    /// TALLEVIO's own entry point and works its windows as a user would. A step is
    /// "FormType|text to wait for|action"; actions: click=control, button=text, toggle=checkbox,
    /// select=list index, close. Before each action every open window is printed.
    /// Started without arguments, as Restarter starts it, it closes the main window once shown.
    /// </summary>
    public static class Driver
    {
        public static int Main(string[] args)
        {
            var steps = new Queue<string>(args.Where(a => a.Contains("|")));
            if (args.Length == 0)
                steps.Enqueue("FormFirmwareUpdate||close");
            var started = DateTime.Now;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (DateTime.Now - started > TimeSpan.FromSeconds(60))
                {
                    Console.WriteLine("timeout " + (steps.Count > 0 ? steps.Peek() : "") + "\n" + (form == null ? "" : Describe(form)));
                    Environment.Exit(2);
                }
                if (form == null || steps.Count == 0)
                    return;
                string[] step = steps.Peek().Split(new[] { '|' }, 3);
                string state = Describe(form);
                if (form.GetType().Name != step[0] || !state.Contains(step[1]))
                    return;
                steps.Dequeue();
                Console.WriteLine(string.Join("\n", Application.OpenForms.Cast<Form>().Select(Describe)));
                form.BeginInvoke(new Action(() => Act(form, step[2])));
            };
            timer.Start();
            typeof(FormFirmwareUpdate).Assembly.EntryPoint.Invoke(null, null);
            Console.WriteLine("exit");
            return 0;
        }

        /// <summary>Acts on form; an exception ends the run, as it ends the program after a real click.</summary>
        private static void Act(Form form, string action)
        {
            string[] a = action.Split(new[] { '=' }, 2);
            IEnumerable<Control> controls = All(form);
            try
            {
                switch (a[0])
                {
                    case "click": ((Button)controls.First(c => c.Name == a[1])).PerformClick(); break;
                    case "button": ((Button)controls.First(c => c is Button && c.Text == a[1])).PerformClick(); break;
                    case "toggle": ((CheckBox)controls.First(c => c.Name == a[1])).Checked ^= true; break;
                    case "select": controls.OfType<ListView>().First().Items[int.Parse(a[1])].Selected = true; break;
                    case "close": form.Close(); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Environment.Exit(1);
            }
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>For a test in its own process: acts on the first window of type T once it is open.</summary>
        public static void WhenOpen<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>One line a window: its type and title, then "name=text" of each control in it.</summary>
        public static string Describe(Form form)
        {
            var lines = new List<string> { "[" + form.GetType().Name + "] " + form.Text };
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
                lines.Add("message=" + message.GetValue(form));
            foreach (Control c in All(form))
            {
                lines.Add(c.Name + "=" + c.Text + (c is CheckBox ? " checked=" + ((CheckBox)c).Checked : ""));
                if (c is StatusStrip)
                    lines.AddRange(((StatusStrip)c).Items.Cast<ToolStripItem>().Select(i => "status=" + i.Text));
                if (c is ListView)
                    lines.AddRange(((ListView)c).Items.Cast<ListViewItem>().Select(i => "item=" + string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            }
            return string.Join("\n", lines);
        }
    }
}
