using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccessPROcloud.Tests
{
    static class Dialogs
    {
        /// <summary>
        /// Runs action while a timer hands each modal form that opens (a message box or a dialog) to
        /// answer, or closes it; returns the captions of those forms, so no test waits on one.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> captions = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        captions.Add(form.Text);
                        (answer ?? (f => f.Close()))(form);
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
