/*
 * Runs LoginForm the way the program does, inside Application.Run, fills its DevExpress database
 * and user name boxes and presses OK once it is shown, while a Ui timer records message boxes and
 * closes the windows a predicate picks. The tests check that a good log-on opens FieldBuilderForm
 * and that closing it ends the loop, and that an empty name, a locked file or a missing file leave
 * the login open with a message.
 */
using System.IO;
using System.Windows.Forms;
using Act.Framework;
using CalviVex.Schema;
using DevExpress.XtraEditors;
using Xunit;

namespace CalviVex.SchemaUtility.Tests
{
    public class LoginFormTests
    {
        private static void Fill(LoginForm login, string path, string user)
        {
            Ui.Get<TextEdit>(login, "databaseTextEdit").Text = path;
            Ui.Get<TextEdit>(login, "userNameTextEdit").Text = user;
            Ui.Get<SimpleButton>(login, "okButton").PerformClick();
        }

        // Runs the login window as the program does, presses Log On once it shows, and closes the windows close picks.
        private static string[] Run(LoginForm login, string path, System.Func<Form, Ui, bool> close)
        {
            // Hooked to Shown so the click happens inside the message loop, where the timer can
            // answer any box it raises.
            login.Shown += (s, e) => Fill(login, path, "Admin");
            // Declared before the using so the lambda can capture it; the lambda runs only on
            // timer ticks, after ui is assigned.
            Ui ui = null;
            using (ui = new Ui(f => close(f, ui)))
                Application.Run(login);
            return ui.Messages.ToArray();
        }

        [Fact]
        public void LogOnOpensTheImportWindowAndItsCloseEndsTheProgram()
        {
            var login = new LoginForm();
            FieldBuilderForm builder = null;
            // The predicate closes every FieldBuilderForm it meets and keeps the last one in
            // builder; closing it must end Application.Run, with login disposed and the session
            // logged off.
            string[] messages = Run(login, Ui.NewDatabase(), (f, ui) => (builder = f as FieldBuilderForm ?? builder) == f);

            Assert.Empty(messages);
            Assert.NotNull(builder);
            Assert.True(login.IsDisposed);
            Assert.False(Ui.Get<ActFramework>(login, "actFramework").IsLoggedOn);
            Assert.Equal("CalviVex Schema Utility - " + typeof(LoginForm).Assembly.GetName().Version, login.Text);
        }

        [Fact]
        public void AnEmptyUserNameIsRefusedAndTheLoginStaysOpen()
        {
            using (var login = new LoginForm())
            using (var ui = new Ui(f => false))
            {
                login.Show();
                Fill(login, Ui.NewDatabase(), "");

                Assert.Equal(Ui.Text(78), Assert.Single(ui.Messages));
                Assert.True(login.Visible && Ui.Get<PanelControl>(login, "contentPanel").Visible);
                // actFramework may still be null before any log-on; null counts as not logged on.
                Assert.False(Ui.Get<ActFramework>(login, "actFramework")?.IsLoggedOn ?? false);
            }
        }

        [Fact]
        public void ALockedOrMissingDatabaseIsReportedAndTheLoginStaysOpen()
        {
            string path = Ui.NewDatabase();
            var other = new ActFramework();
            other.LogOn(path, "Admin", "");
            // The second call retakes the lock the same session holds, so the single
            // UnlockDatabase below frees it.
            other.Database.LockDatabase(DatabaseLockReason.Scripting);
            other.Database.LockDatabase(DatabaseLockReason.Scripting);

            var login = new LoginForm();
            bool open = false;
            // The login is closed only after a message came and while it is still visible; open
            // records that this happened.
            Assert.Equal(new[] { Ui.Text(370) }, Run(login, path, (f, ui) => open = f == login && ui.Messages.Count > 0 && f.Visible));
            Assert.True(open);

            other.Database.UnlockDatabase();
            string missing = path + ".missing";
            login = new LoginForm();
            Assert.Contains(missing, Assert.Single(Run(login, missing, (f, ui) => f == login && ui.Messages.Count > 0)));
            other.LogOff();
            File.Delete(path);
        }
    }
}
