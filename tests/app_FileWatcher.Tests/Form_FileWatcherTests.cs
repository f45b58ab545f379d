/*
 * Drives Form_FileWatcher as a user would: it finds controls by name and clicks buttons with
 * PerformClick. Each test gets a new temporary directory holding a one-line test.log and a form
 * that is already shown. Dispose clicks Stop, disposes the form and deletes the directory. For
 * changes the form picks up later, WaitFor pumps the message loop until a condition holds or ten
 * seconds pass. Message boxes, which would block a click, are closed by a polling timer from
 * CloseNextMessageBox.
 */
namespace app_FileWatcher.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Xunit;

    // One class, so that xunit runs the form tests one after another.
    public class Form_FileWatcherTests : IDisposable
    {
        /// <summary>
        /// A random name per test instance, so no test sees files left by another.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string path;
        private readonly Form_FileWatcher form;

        public Form_FileWatcherTests()
        {
            Directory.CreateDirectory(this.directory);
            this.path = Path.Combine(this.directory, "test.log");
            File.WriteAllText(this.path, "Zeile 1\n");
            this.form = new Form_FileWatcher();
            this.form.Show();
        }

        public void Dispose()
        {
            // Runs after every test, including those that never started watching, such as the
            // clipboard test.
            this.Click("buttonStop");
            this.form.Dispose();
            Directory.Delete(this.directory, true);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; a name that is not found makes the index throw, and a
            // wrong T makes the cast throw.
            return (T) this.form.Controls.Find(name, true)[0];
        }

        private void Click(string name)
        {
            this.Find<Button>(name).PerformClick();
        }

        private string Log
        {
            get { return this.Find<TextBox>("textBoxLog").Text; }
        }

        private bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                // Lets the form handle queued messages and timer ticks on this thread while the
                // test waits; without it they would not run until the test returns.
                Application.DoEvents();
                // Task.Delay, not Thread.Sleep: it starts Mono's timer thread now, so that the
                // runner's own Task.Delay at exit need not start it while Mono shuts down, which
                // aborted the process now and then.
                Task.Delay(20).Wait();
            }
            // After ten seconds this last check is false, so the caller's Assert.True fails with
            // the message it passes.
            return condition();
        }

        private void Start()
        {
            this.Find<TextBox>("textBoxPath").Text = this.path;
            this.Click("buttonStart");
        }

        // Closes the next MessageBox and tells whether one came up.
        private Func<bool> CloseNextMessageBox()
        {
            bool shown = false;
            // A WinForms timer ticks through the message loop, which the modal message box keeps
            // running, so it can close the box while the click is still blocked inside it.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // Finds the message box among the open forms by its type name.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    shown = true;
                    closer.Stop();
                    box.Close();
                }
            };
            closer.Start();
            // The lambda reads the flag when called, so the caller checks it after the click or
            // inside WaitFor.
            return () => shown;
        }

        [Fact]
        public void Start_ShowsTheFileAndThenWhatIsAppended()
        {
            TextBox log = this.Find<TextBox>("textBoxLog");
            // Before any start, the log's colors must equal those shown on the two color buttons.
            Assert.Equal(this.Find<Button>("buttonColorBackground").BackColor, log.BackColor);
            Assert.Equal(this.Find<Button>("buttonColorText").BackColor, log.ForeColor);

            this.Start();

            // Start reads the file at once, without waiting for a change.
            Assert.Equal("Zeile 1\n", this.Log);
            Assert.False(this.Find<TextBox>("textBoxPath").Enabled);
            Assert.False(this.Find<Button>("buttonOeffnen").Enabled);
            Assert.NotNull(this.Find<PictureBox>("pictureBoxRun").Image);
            File.AppendAllText(this.path, "Zeile 2\n");
            // The appended line reaches the log only through the form's watching, so the test
            // pumps messages until it shows; the log text is the failure message.
            Assert.True(this.WaitFor(() => this.Log == "Zeile 1\nZeile 2\n"), this.Log);
        }

        [Fact]
        public void Start_WithAFileNameInTheWorkingDirectory_WatchesIt()
        {
            string workingDirectory = Environment.CurrentDirectory;
            // The form must resolve a bare file name against the working directory; finally
            // restores it so later tests are not affected.
            Environment.CurrentDirectory = this.directory;
            try
            {
                this.Find<TextBox>("textBoxPath").Text = "test.log";
                this.Click("buttonStart");
                File.AppendAllText(this.path, "Zeile 2\n");
                Assert.True(this.WaitFor(() => this.Log == "Zeile 1\nZeile 2\n"), this.Log);
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
            }
        }

        [Fact]
        public void Aktualisieren_ShowsWhatWasAppended()
        {
            this.Start();
            File.AppendAllText(this.path, "Zeile 2\n");
            this.Click("buttonAktualisieren");
            // Aktualisieren reads right away, so no WaitFor is needed here.
            Assert.Equal("Zeile 1\nZeile 2\n", this.Log);
        }

        [Fact]
        public void Stop_EndsWatching()
        {
            this.Start();
            this.Click("buttonStop");

            Assert.True(this.Find<TextBox>("textBoxPath").Enabled);
            Assert.True(this.Find<Button>("buttonOeffnen").Enabled);
            Assert.Null(this.Find<PictureBox>("pictureBoxRun").Image);
            File.AppendAllText(this.path, "Zeile 2\n");
            this.Click("buttonAktualisieren");
            // After Stop, Aktualisieren reads nothing, so the appended line stays out of the log.
            Assert.Equal("Zeile 1\n", this.Log);
        }

        [Fact]
        public void Timer_ReadsEverySecondUntilClickedAgain()
        {
            NumericUpDown seconds = this.Find<NumericUpDown>("numericUpDown1");
            Label lastRead = this.Find<Label>("labelLese");
            // One second keeps the timer's read well inside WaitFor's ten-second limit.
            seconds.Value = 1;
            this.Start();
            string startRead = lastRead.Text;

            this.Click("buttonTimer");
            Assert.True(lastRead.Visible);
            Assert.False(seconds.Enabled);
            // Nothing in the directory changes, so only the timer can read again.
            Assert.True(this.WaitFor(() => lastRead.Text != startRead), lastRead.Text);

            // A second click turns the timer off and gives the interval back to the user.
            this.Click("buttonTimer");
            Assert.False(lastRead.Visible);
            Assert.True(seconds.Enabled);
        }

        [Fact]
        public void Leeren_EmptiesTheLog()
        {
            this.Start();
            this.Click("buttonClear");
            Assert.Equal("", this.Log);
        }

        [Fact]
        public void CopyAndPaste_CarryThePathOverTheClipboard()
        {
            TextBox pathBox = this.Find<TextBox>("textBoxPath");
            pathBox.Text = this.path;
            this.Click("buttonCopy");
            pathBox.Text = "";
            this.Click("buttonPaste");
            // This goes through the system clipboard, so it fails if something else changes the
            // clipboard in between.
            Assert.Equal(this.path, pathBox.Text);
        }

        [Fact]
        public void ImmerImVordergrund_KeepsTheWindowOnTop()
        {
            CheckBox onTop = this.Find<CheckBox>("checkBoxVordergrund");
            onTop.Checked = true;
            Assert.True(this.form.TopMost);
            onTop.Checked = false;
            Assert.False(this.form.TopMost);
        }

        [Fact]
        public void MissingFile_ShowsAMessage()
        {
            TextBox pathBox = this.Find<TextBox>("textBoxPath");
            pathBox.Text = Path.Combine(this.directory, "fehlt.log");
            // The closer must be armed before the click, since the message box blocks inside the
            // click until it is closed.
            Func<bool> shown = this.CloseNextMessageBox();
            this.Click("buttonStart");
            Assert.True(shown());
            // The failed start leaves the path box enabled, so the form did not switch to
            // watching.
            Assert.True(pathBox.Enabled);

            this.Start();
            shown = this.CloseNextMessageBox();
            // Deleting the watched file while it is watched must bring up the message and end
            // watching, which enables the path box again.
            File.Delete(this.path);
            Assert.True(this.WaitFor(() => pathBox.Enabled));
            Assert.True(shown());
        }
    }
}
