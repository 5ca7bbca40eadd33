using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AdamOPC.Tests
{
    /// <summary>
    /// While it lives, answers every modal dialog (message boxes included) that Which accepts with
    /// Answer and keeps the dialogs' captions, so a test can reach code that asks or reports.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Timer timer = new Timer();
        public readonly List<string> Captions = new List<string>();
        public DialogResult Answer;
        public Func<Form, bool> Which;
        /// <summary>
        /// Called first for each modal dialog, to fill or drive it as a user would.
        /// </summary>
        public Action<Form> Act;

        public DialogCloser(DialogResult answer = DialogResult.No, Func<Form, bool> which = null)
        {
            Answer = answer;
            Which = which ?? (f => true);
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Open())
                    if (f.Modal && f.Visible)
                    {
                        if (Act != null)
                            Act(f);
                        if (f.Visible && f.DialogResult == DialogResult.None && Which(f))
                        {
                            Captions.Add(f.Text);
                            f.DialogResult = Answer;
                        }
                    }
            };
            timer.Start();
        }

        private static List<Form> Open()
        {
            List<Form> list = new List<Form>();
            foreach (Form f in Application.OpenForms) list.Add(f);
            return list;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
