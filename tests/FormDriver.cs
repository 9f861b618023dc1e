using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives a form as a user would: calls its private handlers, pumps its message loop, and
    /// answers the message boxes it shows (recording their text).
    /// </summary>
    static class FormDriver
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = Array.Find(target.GetType().GetMethods(Any), x => x.Name == method && x.GetParameters().Length == args.Length);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Message boxes shown while this is active are answered with the button whose
        /// DialogResult is given, and their texts are recorded in Texts.
        /// </summary>
        public sealed class MessageBoxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 100 };
            public DialogResult Answer = DialogResult.OK;

            public MessageBoxes()
            {
                m_timer.Tick += (s, e) => AnswerOpenBoxes();
                m_timer.Start();
            }

            /// <summary>Called once for each other dialog that opens, with its window title.</summary>
            public Action<Form> OtherDialog = delegate { };
            public readonly List<string> Dialogs = new List<string>();
            readonly HashSet<Form> m_seen = new HashSet<Form>();

            public void AnswerOpenBoxes()
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    if (!f.Visible || !f.Modal) continue;
                    if (!f.GetType().FullName.Contains("MessageBox"))
                    {
                        // Run outside this tick: the timer does not tick again until its handler returns,
                        // and the dialog's own answer may open a message box.
                        if (m_seen.Add(f))
                        {
                            // A dialog that is shown again is answered again.
                            f.VisibleChanged += (s, e) => { if (!f.Visible) m_seen.Remove(f); };
                            Dialogs.Add(f.Text);
                            f.BeginInvoke((Action)(() => OtherDialog(f)));
                        }
                        continue;
                    }
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    lock (Texts) Texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    Action close = () => { f.DialogResult = Answer; f.Close(); };
                    if (f.InvokeRequired) f.BeginInvoke(close); else close();
                }
            }

            public void Dispose()
            {
                m_timer.Stop();
                m_timer.Dispose();
            }
        }
    }
}
