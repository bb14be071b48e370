/*
 * Drives the SELDAZO.UserInfo windows the way a user would. UserActions arms a Forms timer that
 * finds a newly opened form by name and acts on it while the modal call under test blocks the test
 * thread. The tests then check the progress window, the error memo and the input box through their
 * controls. The progress window runs on a thread of its own, so its controls are read through
 * Invoke on that form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELDAZO.UserInfo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Finds and drives forms the way a user would, from a timer on the test's own thread, which
    /// ticks while a modal dialog runs there.
    /// </summary>
    internal static class UserActions
    {
        /// <summary>
        /// Forms already acted on are remembered, so a dialog still listed as open after its button
        /// click is not picked up again by a later handler.
        /// </summary>
        private static readonly HashSet<Form> handled = new HashSet<Form>();

        /// <summary>
        /// Acts once on the first visible form of that name (or, for the platform's message box,
        /// that type name) not acted on before.
        /// </summary>
        internal static void WhenOpen(string formName, Action<Form> act)
        {
            // A Forms timer ticks through the message loop of the thread that started it, and a
            // modal dialog keeps that loop running, so the handler runs while the call under test
            // waits.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f.Name == formName || f.GetType().Name == formName) && f.Visible && !handled.Contains(f));
                if (form != null)
                {
                    // The timer is disposed before acting, so it ticks no more and the handler
                    // runs only once.
                    timer.Dispose();
                    handled.Add(form);
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the platform's file dialog with the path, as a user typing it would.
        /// </summary>
        internal static void ChooseFile(string path)
        {
            WhenOpen("DialogForm", dialog =>
            {
                var controls = new List<Control>();
                Action<Control> collect = null;
                // The dialog's controls are gathered at every depth, because the edit box and the
                // buttons sit inside nested containers.
                collect = parent => { foreach (Control child in parent.Controls) { controls.Add(child); collect(child); } };
                collect(dialog);
                // The editable combo box takes the path, and the Open or Save button then confirms
                // it.
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        internal static Control Find(Control form, string name)
        {
            // Searches all child controls and throws unless exactly one of them carries that name.
            return form.Controls.Find(name, true).Single();
        }

        internal static void Click(Control form, string button)
        {
            ((Button)Find(form, button)).PerformClick();
        }
    }

    public class UserInfoTests
    {
        /// <summary>
        /// The progress window, once its own thread has listed it among the open forms.
        /// </summary>
        private static Form ProgressForm()
        {
            // Polls every 10 ms for at most 500 tries, about five seconds; if the form never
            // appears, Single throws.
            for (int i = 0; i < 500 && !Application.OpenForms.Cast<Form>().Any(f => f.Name == "fProgress"); i++)
            {
                Thread.Sleep(10);
            }
            return Application.OpenForms.Cast<Form>().Single(f => f.Name == "fProgress");
        }

        private static T OnFormThread<T>(Form form, Func<T> read)
        {
            // The progress form's controls belong to its own thread, so each read is marshalled
            // there through Invoke.
            return (T)form.Invoke(read);
        }

        [Fact]
        public void ProgressWindowRunsOnItsOwnThreadAndStartsAfreshAfterClose()
        {
            ProgressInfo.Show("Import", "Starting");
            var form = ProgressForm();
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, OnFormThread(form, () => Thread.CurrentThread.ManagedThreadId));
            Assert.Equal("Starting", OnFormThread(form, () => UserActions.Find(form, "labText").Text));

            ProgressInfo.Info = "Working";
            ProgressInfo.Maximum = 10;
            ProgressInfo.Value = 4;
            // Next advances the value by one, from 4 to 5.
            ProgressInfo.Next();
            Assert.Equal("Working", OnFormThread(form, () => UserActions.Find(form, "labText").Text));
            Assert.Equal("Import", OnFormThread(form, () => form.Text));
            Assert.Equal(5, OnFormThread(form, () => ((ProgressBar)UserActions.Find(form, "progress")).Value));
            // A value above the maximum of 10 is shown as 10.
            ProgressInfo.Value = 25;
            Assert.Equal(10, OnFormThread(form, () => ((ProgressBar)UserActions.Find(form, "progress")).Value));

            ProgressInfo.Close();
            Assert.DoesNotContain(form, Application.OpenForms.Cast<Form>());
            // Setting the text after Close must not throw, even though no window exists.
            ProgressInfo.Info = "lost";

            // Show without arguments opens a new form whose text reads "Ready".
            ProgressInfo.Show();
            var second = ProgressForm();
            Assert.NotSame(form, second);
            Assert.Equal("Ready", OnFormThread(second, () => UserActions.Find(second, "labText").Text));
            ProgressInfo.Close();
        }

        [Fact]
        public void ErrorMemoShowsTheMessagesOfTheExceptionChainAndItsDetail()
        {
            var ex = new Exception("outer", new InvalidOperationException("inner"));
            string caption = null, error = null, detail = null;
            UserActions.WhenOpen("fErrorMessage", form =>
            {
                caption = form.Text;
                error = UserActions.Find(form, "textError").Text;
                detail = UserActions.Find(form, "textDetail").Text;
                UserActions.Click(form, "btnOK");
            });

            Assert.Equal(DialogResult.Cancel, Messages.ErrorMemo(ex));
            Assert.Equal("Error", caption);
            // Each message of the exception chain, outer first, is followed by a line break.
            Assert.Equal("outer" + Environment.NewLine + "inner" + Environment.NewLine, error);
            Assert.Equal(ex.ToString(), detail);
            // No handler is armed for this call, so the test only finishes if a null exception
            // gives OK without leaving a dialog open.
            Assert.Equal(DialogResult.OK, Messages.ErrorMemo("no exception", (Exception)null));
        }

        [Fact]
        public void InputBoxHandsBackTheTypedTextOnOkAndLeavesItOnCancel()
        {
            var text = "old";
            string label = null, shown = null;
            UserActions.WhenOpen("fInputBox", form =>
            {
                label = UserActions.Find(form, "labInput").Text;
                shown = UserActions.Find(form, "textInput").Text;
                UserActions.Find(form, "textInput").Text = "typed";
                UserActions.Click(form, "btnOK");
            });
            Assert.Equal(DialogResult.OK, Messages.InputBox("Name", ref text));
            // The prompt gets a colon appended, and the box starts out holding the current value.
            Assert.Equal("Name:", label);
            Assert.Equal("old", shown);
            Assert.Equal("typed", text);

            char mask = '\0';
            UserActions.WhenOpen("fInputBox", form =>
            {
                mask = ((TextBox)UserActions.Find(form, "textInput")).PasswordChar;
                UserActions.Find(form, "textInput").Text = "discarded";
                UserActions.Click(form, "btnCancel");
            });
            // This overload takes a caption, a label and a password mask; Cancel leaves the ref
            // value at "typed", so the discarded text is not copied back.
            Assert.Equal(DialogResult.Cancel, Messages.InputBox("Secret", "Password:", ref text, '*'));
            Assert.Equal('*', mask);
            Assert.Equal("typed", text);
        }
    }
}
