using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share clsVar's statics: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CounterCaller.Tests
{
    static class Modal
    {
        // Runs the action on this thread; a Timer firing inside each modal loop hands every window
        // that it opens to read, notes its text (a message box's message) and closes it.
        public static List<string> Run(Action action, Action<Form> read = null)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    read?.Invoke(form);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
