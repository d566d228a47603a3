using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FileCom.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the forms open, in the order given, as a user would: each answer
    /// runs on its dialog's own thread. Every message box is read: a notice is closed with OK, and a
    /// question takes the next answer if it is Says, else No. A form that no answer waits for (the
    /// progress bar) is left alone.
    /// </summary>
    sealed class User : IDisposable
    {
        private const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Dictionary<Form, DateTime> shown = new Dictionary<Form, DateTime>();
        private readonly Thread watcher;
        private volatile bool stopped;
        private readonly List<Exception> errors = new List<Exception>();
        public readonly List<string> Messages = new List<string>();

        public User()
        {
            seen.UnionWith(OpenForms());
            watcher = new Thread(Watch) { IsBackground = true };
            watcher.Start();
        }

        public User Answers<T>(Action<T> act) where T : Form
        {
            return Then(form => form is T, form => act((T)form));
        }

        /// <summary>
        /// Replies to a question.
        /// </summary>
        public User Says(DialogResult reply)
        {
            return Then(form => IsMessage(form) && Buttons(form) != MessageBoxButtons.OK, form => Reply(form, reply));
        }

        /// <summary>
        /// Types a file's path into a file picker and presses Open, or picks a folder in a folder
        /// picker.
        /// </summary>
        public User Picks(string path)
        {
            return Then(form => form.GetType().Name == "DialogForm", form =>
            {
                object dialog = form.GetType().GetField("owner", Hidden | BindingFlags.DeclaredOnly).GetValue(form);
                if (dialog is FileDialog)
                {
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dialog)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dialog)).PerformClick();
                }
                else
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = path;
                    form.DialogResult = DialogResult.OK;
                }
            });
        }

        /// <summary>
        /// Fills in Query_Form, checking its box for an exact match, and presses 查询.
        /// </summary>
        public User Queries(string text, bool exact)
        {
            return Answers<Query_Form>(form =>
            {
                FormTest.Find<TextBox>(form, "txt_QueryContent").Text = text;
                FormTest.Find<CheckBox>(form, "chk_QueryType").Checked = exact;
                FormTest.Click(form, "btn_Ok");
            });
        }

        private User Then(Func<Form, bool> fits, Action<Form> act)
        {
            lock (answers)
            {
                answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(fits, act));
            }
            return this;
        }

        private void Watch()
        {
            while (!stopped)
            {
                foreach (Form form in OpenForms().Where(f => !seen.Contains(f) && f.IsHandleCreated && f.Visible))
                {
                    // A user looks at a dialog before answering; the file picker is still
                    // filling its view meanwhile.
                    if (!shown.ContainsKey(form))
                    {
                        shown[form] = DateTime.Now;
                    }
                    if (DateTime.Now - shown[form] < TimeSpan.FromMilliseconds(300))
                    {
                        continue;
                    }
                    seen.Add(form);
                    Action<Form> act = null;
                    lock (answers)
                    {
                        if (answers.Count > 0 && answers.Peek().Key(form))
                        {
                            act = answers.Dequeue().Value;
                        }
                    }
                    if (act == null && IsMessage(form))
                    {
                        act = f => Reply(f, Buttons(f) == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.No);
                    }
                    if (act != null)
                    {
                        Form dialog = form;
                        dialog.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                act(dialog);
                            }
                            catch (Exception e)
                            {
                                errors.Add(e);
                                dialog.Close();
                            }
                        });
                    }
                }
                Thread.Sleep(50);
            }
        }

        private void Reply(Form box, DialogResult reply)
        {
            lock (Messages)
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box));
            }
            box.DialogResult = reply;
            box.Close();
        }

        private static bool IsMessage(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        private static MessageBoxButtons Buttons(Form box)
        {
            return (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", Hidden).GetValue(box);
        }

        private static List<Form> OpenForms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToList();
            }
            catch (InvalidOperationException)
            {
                return new List<Form>();
            }
        }

        public void Dispose()
        {
            stopped = true;
            watcher.Join();
            Assert.Empty(errors);
            Assert.Empty(answers);
        }
    }
}
