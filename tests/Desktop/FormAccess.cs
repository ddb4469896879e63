using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Desktop
{
    /// <summary>Reaches the desktop program's controls and answers its modal dialogs, for the desktop tests.</summary>
    internal static class FormAccess
    {
        internal static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        internal static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Runs act once on the first visible open form that match accepts, while a modal loop runs.</summary>
        internal static void OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        internal static void OK(Form form)
        {
            All(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }
    }
}
