/*
 * Shows the growing text of a chosen file in a text box. Start checks the path and creates a
 * FileWatcherReader and a FileSystemWatcher on the file's directory. Watcher events, the refresh
 * button and the optional timer all call watcher_Do, which appends the reader's new text to a
 * StringBuilder and shows the whole buffer. Stop switches the watcher off and clears the watcher
 * field, so watcher_Do ignores later calls. A missing file raises the reader's event, which shows
 * a message and stops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using libimagelibary;
using libimagelibary.Forms;

namespace app_FileWatcher
{
    public class Form_FileWatcher : Form
    {
        private Button buttonAbout;
        private Button buttonAktualisieren;
        private Button buttonClear;
        private Button buttonColorBackground;
        private Button buttonColorText;
        private Button buttonCopy;
        private Button buttonOeffnen;
        private Button buttonPaste;
        private Button buttonStart;
        private Button buttonStop;
        private Button buttonText;
        private Button buttonTimer;
        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBoxVordergrund;
        private GroupBox groupBox;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label labelLese;
        private NumericUpDown numericUpDown1;
        private PictureBox pictureBox;
        private PictureBox pictureBoxRun;
        /// <summary>
        /// Holds every piece of text read since the last Start or Clear. The log box is always set
        /// to its full content, not just the newest part.
        /// </summary>
        private StringBuilder stringbuild = new StringBuilder();
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private TextBox textBoxLog;
        private TextBox textBoxPath;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. Its handler is attached only in
        /// Start, so ticks before the first Start do nothing.
        /// </summary>
        private Timer tim = new Timer();
        private FileWatcherReader reader;
        private FileSystemWatcher watcher;

        public Form_FileWatcher()
        {
            this.InitializeComponent();
            ImageLibary.SetFormDefaults(this);
            this.pictureBox.Image = libimagelibary.WEISS.banner_00;
            this.buttonOeffnen.Image = TangoIcons.document_open_16x16;
            this.buttonStop.Image = TangoIcons.media_playback_stop_16x16;
            this.buttonStart.Image = TangoIcons.media_playback_start_16x16;
            this.buttonAktualisieren.Image = TangoIcons.view_refresh_16x16;
            this.buttonTimer.Image = TangoIcons2.awaiting_16x16;
            this.buttonClear.Image = TangoIcons.edit_clear_16x16;
            this.buttonPaste.Image = TangoIcons.edit_paste_16x16;
            this.buttonCopy.Image = TangoIcons.edit_copy_16x16;
            this.buttonText.Image = TangoIcons.format_text_bold_16x16;
            this.buttonColorText.Image = TangoIcons.applications_graphics_16x16;
            this.buttonColorBackground.Image = TangoIcons.applications_graphics_16x16;
            this.buttonAbout.Image = TangoIcons.help_browser;
            this.labelLese.Visible = false;
            // The two colour buttons' BackColor values store the chosen colours. Their designer
            // values are black for the background and lime for the text.
            this.textBoxLog.BackColor = this.buttonColorBackground.BackColor;
            this.textBoxLog.ForeColor = this.buttonColorText.BackColor;
            // Element 0 of GetCommandLineArgs is the program itself, so a length above 1 means a
            // path was passed. That path is started as if Start had been clicked.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                string path = Environment.GetCommandLineArgs()[1];
                if (path != "")
                {
                    this.textBoxPath.Text = path;
                    this.buttonStart_Click(null, null);
                }
            }
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            Form_About about = new Form_About();
            about.ShowDialog();
            about.Dispose();
        }

        private void buttonAktualisieren_Click(object sender, EventArgs e)
        {
            // Reads on demand. watcher_Do ignores the call while nothing is started.
            this.watcher_Do(null, null);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.stringbuild.Clear();
            this.textBoxLog.Text = this.stringbuild.ToString();
        }

        private void buttonColorBackground_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog
            {
                Color = this.textBoxLog.BackColor
            };
            // The result is not checked. On Cancel the dialog keeps the preset current colour, so
            // the reassignment changes nothing.
            dialog.ShowDialog();
            this.textBoxLog.BackColor = dialog.Color;
            this.buttonColorBackground.BackColor = dialog.Color;
        }

        private void buttonColorText_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog
            {
                Color = this.textBoxLog.ForeColor
            };
            dialog.ShowDialog();
            this.textBoxLog.ForeColor = dialog.Color;
            this.buttonColorText.BackColor = dialog.Color;
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textBoxPath.Text);
        }

        private void buttonPaste_Click(object sender, EventArgs e)
        {
            this.textBoxPath.Text = Clipboard.GetText();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // With an existing file, the log is reset and the path box and Open button are locked
            // until Stop. A spinning icon marks the running state.
            if (File.Exists(this.textBoxPath.Text))
            {
                this.textBoxLog.Text = "";
                this.stringbuild.Clear();
                this.textBoxPath.Enabled = false;
                this.buttonOeffnen.Enabled = false;
                this.pictureBoxRun.Image = TangoIcons.spinning_wheel_throbber;
                // The full path gives a bare file name in the working directory a directory to
                // watch.
                string directoryName = Path.GetDirectoryName(Path.GetFullPath(this.textBoxPath.Text));
                this.reader = new FileWatcherReader(this.textBoxPath.Text);
                this.reader.FileNotFound += new FileWatcherReader.FileNotAvailableEventHandler(this.reader_FileNotFound);
                // The watcher covers the whole directory with no filter, so changes to any file
                // there trigger a reread of this one. A watcher left from a Start without Stop is
                // released first.
                if (this.watcher != null)
                {
                    this.watcher.Dispose();
                }
                this.watcher = new FileSystemWatcher(directoryName);
                // Raises the watcher events on the form's thread, so watcher_Do can update
                // controls directly.
                this.watcher.SynchronizingObject = this;
                this.watcher.Changed += new FileSystemEventHandler(this.watcher_Do);
                this.watcher.Deleted += new FileSystemEventHandler(this.watcher_Do);
                this.watcher.Created += new FileSystemEventHandler(this.watcher_Do);
                this.watcher.EnableRaisingEvents = true;
                // Removed before it is added, so that after several Starts one tick reads once.
                this.tim.Tick -= new EventHandler(this.tim_Tick);
                this.tim.Tick += new EventHandler(this.tim_Tick);
                // The first read shows the file's current content, because a new reader starts at
                // position 0.
                this.watcher_Do(null, null);
            }
            else
            {
                MessageBox.Show("Geben sie eine Datei an!");
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (this.watcher != null)
            {
                // The watcher is switched off and its field set to null. Timer ticks or refresh
                // clicks after this reach watcher_Do and read nothing.
                this.watcher.EnableRaisingEvents = false;
                this.StopTimer();
                this.watcher = null;
                this.reader = null;
                this.textBoxPath.Enabled = true;
                this.buttonOeffnen.Enabled = true;
                this.pictureBoxRun.Image = null;
            }
        }

        private void buttonTimer_Click(object sender, EventArgs e)
        {
            // The button toggles the timer. Starting it is allowed even before Start, but then
            // ticks do nothing.
            if (this.tim.Enabled)
            {
                this.StopTimer();
            }
            else
            {
                this.StartTimer();
            }
        }

        private void buttonText_Click(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog
            {
                Font = this.textBoxLog.Font
            };
            dialog.ShowDialog();
            this.textBoxLog.Font = dialog.Font;
        }

        private void checkBoxVordergrund_CheckedChanged(object sender, EventArgs e)
        {
            base.TopMost = this.checkBoxVordergrund.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.pictureBoxRun = new PictureBox();
            this.pictureBox = new PictureBox();
            this.splitContainer2 = new SplitContainer();
            this.groupBox = new GroupBox();
            this.textBoxPath = new TextBox();
            this.buttonCopy = new Button();
            this.buttonPaste = new Button();
            this.buttonOeffnen = new Button();
            this.label1 = new Label();
            this.splitContainer3 = new SplitContainer();
            this.textBoxLog = new TextBox();
            this.groupBox1 = new GroupBox();
            this.checkBoxVordergrund = new CheckBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.buttonColorText = new Button();
            this.buttonColorBackground = new Button();
            this.buttonText = new Button();
            this.labelLese = new Label();
            this.label2 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.buttonStart = new Button();
            this.buttonClear = new Button();
            this.buttonTimer = new Button();
            this.buttonAktualisieren = new Button();
            this.buttonStop = new Button();
            this.buttonAbout = new Button();
            ((ISupportInitialize) this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize) this.pictureBoxRun).BeginInit();
            ((ISupportInitialize) this.pictureBox).BeginInit();
            ((ISupportInitialize) this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((ISupportInitialize) this.splitContainer3).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.numericUpDown1).BeginInit();
            base.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.BackColor = Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.buttonAbout);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBoxRun);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(0x260, 0x1b4);
            this.splitContainer1.TabIndex = 0;
            this.pictureBoxRun.Location = new Point(0x1cd, 3);
            this.pictureBoxRun.Name = "pictureBoxRun";
            this.pictureBoxRun.Size = new Size(0x20, 0x20);
            this.pictureBoxRun.TabIndex = 5;
            this.pictureBoxRun.TabStop = false;
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(500, 50);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.groupBox);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new Size(0x260, 0x17e);
            this.splitContainer2.SplitterDistance = 40;
            this.splitContainer2.TabIndex = 0;
            this.groupBox.Controls.Add(this.textBoxPath);
            this.groupBox.Controls.Add(this.buttonCopy);
            this.groupBox.Controls.Add(this.buttonPaste);
            this.groupBox.Controls.Add(this.buttonOeffnen);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(0x260, 40);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.textBoxPath.Location = new Point(0x35, 13);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new Size(0x160, 20);
            this.textBoxPath.TabIndex = 0;
            this.buttonCopy.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCopy.Location = new Point(0x19b, 11);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(0x17, 0x17);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            this.buttonPaste.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonPaste.Location = new Point(440, 11);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new Size(0x17, 0x17);
            this.buttonPaste.TabIndex = 1;
            this.buttonPaste.UseVisualStyleBackColor = true;
            this.buttonPaste.Click += new EventHandler(this.buttonPaste_Click);
            this.buttonOeffnen.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonOeffnen.Location = new Point(0x1d5, 11);
            this.buttonOeffnen.Name = "buttonOeffnen";
            this.buttonOeffnen.Size = new Size(0x55, 0x17);
            this.buttonOeffnen.TabIndex = 3;
            this.buttonOeffnen.Text = "Öffnen";
            this.buttonOeffnen.UseVisualStyleBackColor = true;
            this.buttonOeffnen.Click += new EventHandler(this.buttonOeffnen_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x23, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Datei:";
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.FixedPanel = FixedPanel.Panel2;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.textBoxLog);
            this.splitContainer3.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer3.Panel2.Controls.Add(this.labelLese);
            this.splitContainer3.Panel2.Controls.Add(this.label2);
            this.splitContainer3.Panel2.Controls.Add(this.numericUpDown1);
            this.splitContainer3.Panel2.Controls.Add(this.buttonStart);
            this.splitContainer3.Panel2.Controls.Add(this.buttonClear);
            this.splitContainer3.Panel2.Controls.Add(this.buttonTimer);
            this.splitContainer3.Panel2.Controls.Add(this.buttonAktualisieren);
            this.splitContainer3.Panel2.Controls.Add(this.buttonStop);
            this.splitContainer3.Size = new Size(0x260, 0x152);
            this.splitContainer3.SplitterDistance = 440;
            this.splitContainer3.TabIndex = 1;
            this.textBoxLog.Dock = DockStyle.Fill;
            this.textBoxLog.Location = new Point(0, 0);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ScrollBars = ScrollBars.Both;
            this.textBoxLog.Size = new Size(440, 0x152);
            this.textBoxLog.TabIndex = 0;
            this.textBoxLog.WordWrap = false;
            this.groupBox1.Controls.Add(this.checkBoxVordergrund);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.buttonColorText);
            this.groupBox1.Controls.Add(this.buttonColorBackground);
            this.groupBox1.Controls.Add(this.buttonText);
            this.groupBox1.Location = new Point(9, 0xad);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x8f, 100);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ansicht";
            this.checkBoxVordergrund.AutoSize = true;
            this.checkBoxVordergrund.Location = new Point(6, 0x13);
            this.checkBoxVordergrund.Name = "checkBoxVordergrund";
            this.checkBoxVordergrund.Size = new Size(0x80, 0x11);
            this.checkBoxVordergrund.TabIndex = 6;
            this.checkBoxVordergrund.Text = "Immer im Vordergrund";
            this.checkBoxVordergrund.UseVisualStyleBackColor = true;
            this.checkBoxVordergrund.CheckedChanged += new EventHandler(this.checkBoxVordergrund_CheckedChanged);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 0x48);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x5f, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Hintergrund Farbe:";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(5, 0x2b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x1f, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Text:";
            this.buttonColorText.BackColor = Color.Lime;
            this.buttonColorText.FlatStyle = FlatStyle.Flat;
            this.buttonColorText.Location = new Point(0x71, 0x26);
            this.buttonColorText.Name = "buttonColorText";
            this.buttonColorText.Size = new Size(0x17, 0x17);
            this.buttonColorText.TabIndex = 8;
            this.buttonColorText.UseVisualStyleBackColor = false;
            this.buttonColorText.Click += new EventHandler(this.buttonColorText_Click);
            this.buttonColorBackground.BackColor = Color.Black;
            this.buttonColorBackground.FlatStyle = FlatStyle.Flat;
            this.buttonColorBackground.Location = new Point(0x71, 0x43);
            this.buttonColorBackground.Name = "buttonColorBackground";
            this.buttonColorBackground.Size = new Size(0x17, 0x17);
            this.buttonColorBackground.TabIndex = 8;
            this.buttonColorBackground.UseVisualStyleBackColor = false;
            this.buttonColorBackground.Click += new EventHandler(this.buttonColorBackground_Click);
            this.buttonText.FlatStyle = FlatStyle.Flat;
            this.buttonText.Location = new Point(0x54, 0x26);
            this.buttonText.Name = "buttonText";
            this.buttonText.Size = new Size(0x17, 0x17);
            this.buttonText.TabIndex = 8;
            this.buttonText.UseVisualStyleBackColor = false;
            this.buttonText.Click += new EventHandler(this.buttonText_Click);
            this.labelLese.AutoSize = true;
            this.labelLese.Dock = DockStyle.Bottom;
            this.labelLese.Location = new Point(0, 0x145);
            this.labelLese.Name = "labelLese";
            this.labelLese.Size = new Size(0x5d, 13);
            this.labelLese.TabIndex = 7;
            this.labelLese.Text = "Letzer Leszugriff...";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(100, 120);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x18, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "sec";
            this.numericUpDown1.Location = new Point(9, 0x76);
            this.numericUpDown1.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(0x55, 20);
            this.numericUpDown1.TabIndex = 4;
            this.numericUpDown1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.buttonStart.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonStart.Location = new Point(9, 3);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(0x8f, 0x17);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            this.buttonClear.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonClear.Location = new Point(9, 0x90);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(0x8f, 0x17);
            this.buttonClear.TabIndex = 5;
            this.buttonClear.Text = "Leeren";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            this.buttonTimer.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonTimer.Location = new Point(9, 0x59);
            this.buttonTimer.Name = "buttonTimer";
            this.buttonTimer.Size = new Size(0x8f, 0x17);
            this.buttonTimer.TabIndex = 3;
            this.buttonTimer.Text = "Timer";
            this.buttonTimer.UseVisualStyleBackColor = true;
            this.buttonTimer.Click += new EventHandler(this.buttonTimer_Click);
            this.buttonAktualisieren.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonAktualisieren.Location = new Point(9, 0x3d);
            this.buttonAktualisieren.Name = "buttonAktualisieren";
            this.buttonAktualisieren.Size = new Size(0x8f, 0x17);
            this.buttonAktualisieren.TabIndex = 2;
            this.buttonAktualisieren.Text = "Aktualisieren";
            this.buttonAktualisieren.UseVisualStyleBackColor = true;
            this.buttonAktualisieren.Click += new EventHandler(this.buttonAktualisieren_Click);
            this.buttonStop.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonStop.Location = new Point(9, 0x20);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(0x8f, 0x17);
            this.buttonStop.TabIndex = 1;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            this.buttonAbout.FlatStyle = FlatStyle.Flat;
            this.buttonAbout.Location = new Point(0x23d, 3);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new Size(0x20, 0x20);
            this.buttonAbout.TabIndex = 6;
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new EventHandler(this.buttonAbout_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x260, 0x1b4);
            base.Controls.Add(this.splitContainer1);
            base.Name = "Form_FileWatcher";
            this.Text = "FileWatcher";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBoxRun).EndInit();
            ((ISupportInitialize) this.pictureBox).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((ISupportInitialize) this.splitContainer3).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.numericUpDown1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reached from reader.Read inside watcher_Do, for example after a Deleted event. Stopping
        /// makes all further events and ticks do nothing.
        /// </summary>
        private void reader_FileNotFound(string filepath)
        {
            MessageBox.Show("Datei: " + filepath + " ist nicht mehr vorhanden");
            this.buttonStop_Click(null, null);
        }

        private void StartTimer()
        {
            this.buttonTimer.Image = TangoIcons2.available_16x16;
            // NumericUpDown is in seconds and Interval is in milliseconds. The designer default of
            // 10 (range 1 to 500) gives 10000.
            this.tim.Interval = int.Parse(this.numericUpDown1.Value.ToString()) * 1000;
            // The spinner stays disabled while the timer runs, so the shown value matches the
            // interval in use.
            this.numericUpDown1.Enabled = false;
            this.tim.Start();
            // labelLese shows the time of the last read and is visible only while the timer runs.
            this.labelLese.Visible = true;
        }

        private void StopTimer()
        {
            this.tim.Stop();
            this.buttonTimer.Image = TangoIcons2.awaiting_16x16;
            this.numericUpDown1.Enabled = true;
            this.labelLese.Visible = false;
        }

        private void tim_Tick(object sender, EventArgs e)
        {
            this.watcher_Do(null, null);
        }

        private void buttonOeffnen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "log files (*.log)|*.log|All files (*.*)|*.*",
                Title = "Bitte Datei auswählen..."
            };
            // Cancel leaves the path unchanged. A chosen file is not started until Start is
            // clicked.
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                this.textBoxPath.Text = dialog.FileName;
            }
            dialog.Dispose();
        }

        private void watcher_Do(object sender, FileSystemEventArgs e)
        {
            if (this.watcher != null)
            {
                // Read returns only the new part of the file, or "" when the file is gone.
                this.stringbuild.Append(this.reader.Read());
                this.textBoxLog.Text = this.stringbuild.ToString();
                // Focusing the box and moving the caret to the end before ScrollToCaret keeps the
                // newest lines in view.
                this.textBoxLog.Focus();
                this.textBoxLog.SelectionStart = this.textBoxLog.TextLength;
                this.textBoxLog.ScrollToCaret();
                // Stamps the time of this read, whichever of the watcher, the timer or the button
                // caused it.
                this.labelLese.Text = DateTime.Now.ToLongTimeString();
            }
        }
    }
}
