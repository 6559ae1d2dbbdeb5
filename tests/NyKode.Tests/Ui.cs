using System;
using System.Reflection;
using System.Windows.Forms;

namespace NyKode.Tests
{
    /// <summary>Works the forms' controls as a user does: finds them by name and raises their events.</summary>
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Calls the control's protected On-method, e.g. "OnDropDown", which raises the event.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>Runs the action, closes the message box that it shows and returns its text (null if none).</summary>
        public static string AnswerMessageBox(Action action)
        {
            string message = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // Mono's message box keeps its text in this field.
                        message = (string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        timer.Stop();
                        form.Close();
                        return;
                    }
            };
            timer.Start();
            action();
            timer.Dispose();
            return message;
        }
    }
}
