/*
 * Drives Form_PEAQ_Manager the way a user would. Each test gets a fresh shown form through
 * WithForm, writes grid cells, clicks buttons with PerformClick, and reads private fields such as
 * the grid, the session list and the worker thread by reflection. A click that opens a modal
 * dialog does not return until the dialog closes, so Answer must be armed first; its timer then
 * finds the dialog and closes it from inside that dialog's message loop. Each test creates its
 * files under a new temporary folder from NewFolder and NewFile, so tests share no paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PEAQ_Manager.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, each through a shown Form_PEAQ_Manager on a UI thread of
    /// its own. Modal dialogs are answered from a Windows Forms Timer started before the click.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The form puts this text into a cell in place of a path containing Hangul; the edit test
        /// compares both the cell and the session entry with it.
        /// </summary>
        const string HangulMessage = "Sorry, We are not allow Hangul contains directory or file";

        /// <summary>
        /// Runs body against a new shown form on a thread of its own and rethrows whatever body
        /// threw, so a failed Assert inside body fails the calling test.
        /// </summary>
        static void WithForm(Action<Form_PEAQ_Manager> body)
        {
            // Written only on the UI thread and read only after Join has returned, which orders
            // the write before the read.
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    // The using block disposes the form whether body returns or throws, so no form
                    // outlives its test.
                    using (Form_PEAQ_Manager form = new Form_PEAQ_Manager())
                    {
                        form.Show();
                        // Processes the messages queued by Show before body starts touching the
                        // grid.
                        Application.DoEvents();
                        body(form);
                    }
                }
                catch (Exception e)
                {
                    // Catching here keeps a failure from becoming an unhandled exception on a
                    // background thread; it is rethrown on the test thread below.
                    error = e;
                }
            });
            // Windows Forms controls, drag data and modal dialogs need a single-threaded
            // apartment, just as Main's STAThread gives the program.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A dialog that no Answer closes would block forever; the 60 second limit turns that
            // into a failed test instead of a hung run.
            Assert.True(ui.Join(60000), "the form's thread hung");
            // Capture keeps the stack trace from the UI thread, which a plain throw of error would
            // replace with this line.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// A misspelled name makes GetField return null, so the call fails with a
        /// NullReferenceException rather than an assertion.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The grid, the session list and the buttons are private fields, so these helpers reach
        /// them by name.
        /// </summary>
        static DataGridView Grid(Form_PEAQ_Manager form) { return Field<DataGridView>(form, "dataGridView1"); }

        /// <summary>
        /// The session holds one list per grid row with three entries: reference path, target path,
        /// report path; the row number column is not in it.
        /// </summary>
        static List<List<string>> Session(Form_PEAQ_Manager form) { return Field<List<List<string>>>(form, "mGlobalSession"); }

        /// <summary>
        /// PerformClick returns only after the handler, and any modal dialog it opens, has
        /// finished.
        /// </summary>
        static void Click(Form_PEAQ_Manager form, string button) { Field<Button>(form, button).PerformClick(); }

        /// <summary>
        /// Raises the grid's CellMouseDoubleClick with RowIndex -1, as Windows does for a header.
        /// Mono never does, and its OnCellMouseDoubleClick needs a cell, so the event's handlers
        /// are called from the grid's event list.
        /// </summary>
        static void DoubleClickHeader(DataGridView grid, int column)
        {
            // The static key under which DataGridView keeps its CellMouseDoubleClick handlers in
            // the component's event list.
            object key = typeof(DataGridView).GetField("CellMouseDoubleClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Events is protected on Component, so it is read by reflection; the handler stored
            // under the key is then called with the column, row -1 and a left-button double click,
            // and fails with a NullReferenceException if none is attached.
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
            ((DataGridViewCellMouseEventHandler)events[key])(grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        }

        /// <summary>Hands the next modal dialog to answer, which must close it.</summary>
        static void Answer(Action<Form> answer)
        {
            // The timer ticks on the form's UI thread every 100 ms, so its ticks run inside the
            // modal dialog's own loop while the click that opened the dialog is still waiting.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Until a modal form is open, ticks find none and keep polling.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                // Stopping before answering means each call handles exactly one dialog; a second
                // dialog needs a second Answer.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with OK; the check returned tells whether it came.</summary>
        static Func<bool> AnswerMessage()
        {
            // The tick sets shown on the UI thread before the click that opened the box returns,
            // so a check made after the click sees the final value.
            bool shown = false;
            Answer(dialog => { shown = true; Press(dialog, "OK"); });
            // If no box came, shown stays false and the caller's Assert fails.
            return () => shown;
        }

        static void Press(Form dialog, string text)
        {
            // Only the dialog's direct child buttons are searched; First throws when none has
            // exactly this text.
            dialog.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types a file name into Mono's file dialog and presses its Save or Open button.</summary>
        static void ChooseFile(Form dialog, string path, string button)
        {
            // The file name box is the only editable, DropDown style combo box among the dialog's
            // direct children.
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Press(dialog, button);
        }

        static string NewFolder()
        {
            // A GUID-named folder under the temp path gives each test a folder of its own.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "peaq-" + Guid.NewGuid())).FullName;
        }

        /// <summary>
        /// Writes content as the whole file, replacing any file of that name, and returns the full
        /// path; the colour checks only need the file to exist.
        /// </summary>
        static string NewFile(string folder, string name, string content = "RIFF")
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void Start_ShowsTheExampleRowAndCreatesTodaysReport()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                // The report path is built from StartupPath with backslashes and today's date in
                // yyyy-MM-dd, matching the way the form names the day's report.
                string report = Application.StartupPath + @"\PEAQ_Measurement_Report\PEAQ-Report-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

                Assert.Equal("PEAQ_Manager (Released : 2019-04-19)", form.Text);
                Assert.Equal(Application.StartupPath + @"\PEAQ_Utils\example_Reference.wav", grid[1, 0].Value);
                Assert.Equal(Application.StartupPath + @"\PEAQ_Utils\example_target.wav", grid[2, 0].Value);
                Assert.Equal(report, grid[3, 0].Value);
                Assert.True(File.Exists(report));
                // GreenYellow marks the path cells whose files exist.
                Assert.All(new[] { 1, 2, 3 }, column => Assert.Equal(Color.GreenYellow, grid[column, 0].Style.BackColor));
                Assert.Equal("RunPeaqAdvanced", Field<ComboBox>(form, "comboBox_SelectAlgo").Text);
                Assert.Equal("State : On preparing", Field<Label>(form, "label_Progress").Text);
            });
        }

        [Fact]
        public void AddRow_AddsANullRowWithRowOnesReport()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                Click(form, "btnAddRow");

                // A new row is numbered "2", holds "null" for both wav paths and copies row one's
                // report path; every cell value is a string.
                Assert.Equal(new[] { "2", "null", "null", (string)grid[3, 0].Value }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(Color.Orange, grid[1, 1].Style.BackColor);
                Assert.Equal(Color.Orange, grid[2, 1].Style.BackColor);
                // The session entry mirrors the grid row without its number column.
                Assert.Equal(new[] { "null", "null", (string)grid[3, 0].Value }, Session(form)[1]);

                // Row 1's report cleared by the user (DBNull on Windows): the next row gets "".
                grid[3, 0].Value = DBNull.Value;
                Click(form, "btnAddRow");
                Assert.Equal("", Session(form)[2][2]);
            });
        }

        [Fact]
        public void EditPath_SessionFollowsTheCellColouredFromDiskAndHangulIsRefused()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                string folder = NewFolder();
                string wav = NewFile(folder, "a.wav");
                string missing = Path.Combine(folder, "missing.wav");
                string report = (string)grid[3, 0].Value;

                // Each assignment updates that row's session entry and colours the cell by whether
                // the file exists; wav exists and missing does not.
                grid[1, 0].Value = wav;
                grid[2, 0].Value = missing;
                Assert.Equal(new[] { wav, missing, report }, Session(form)[0]);
                Assert.Equal(Color.GreenYellow, grid[1, 0].Style.BackColor);
                Assert.Equal(Color.Orange, grid[2, 0].Style.BackColor);

                // Typing into the empty last row: Windows adds the grid row before the value.
                int row = grid.Rows.Add();
                // A value typed into a row that has no session entry yet creates one, with "null"
                // for the reference and row one's report, the same defaults as btnAddRow.
                grid[2, row].Value = wav;
                Assert.Equal(new[] { "null", wav, report }, Session(form)[1]);
                Assert.Equal(new[] { "2", "null", wav, report }, grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                // Armed before the assignment, because the refusal box is modal and the assignment
                // returns only after it closes.
                Func<bool> refused = AnswerMessage();
                // This path is never created, so only its Hangul name is under test.
                grid[1, 0].Value = Path.Combine(folder, "한국어.wav");
                Assert.True(refused());
                Assert.Equal(HangulMessage, grid[1, 0].Value);
                Assert.Equal(HangulMessage, Session(form)[0][0]);
                Assert.Equal(Color.Orange, grid[1, 0].Style.BackColor);

                // A cell cleared by the user holds DBNull on Windows (Mono stores "").
                grid[3, 0].Value = DBNull.Value;
                // The form stores DBNull as an empty string in the session, and an empty path
                // counts as missing, hence orange.
                Assert.Equal("", Session(form)[0][2]);
                Assert.Equal(Color.Orange, grid[3, 0].Style.BackColor);
            });
        }

        [Fact]
        public void DropFiles_TakesAWavOnATargetCellAndRefusesAText()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                string folder = NewFolder();
                string wav = NewFile(folder, "dropped.wav");
                // The DragEventArgs below carries the point 0,0, so only the cursor, moved to the
                // centre of row 0's target cell, tells the form where the drop landed.
                Rectangle cell = grid.GetCellDisplayRectangle(2, 0, false);
                Cursor.Position = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                // OnDragDrop is protected; invoking it raises DragDrop with the file list as
                // FileDrop data, without a real drag.
                MethodInfo onDragDrop = typeof(DataGridView).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
                Action<string> drop = file => onDragDrop.Invoke(grid, new object[] {
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });

                drop(wav);
                Assert.Equal(wav, grid[2, 0].Value);
                Assert.Equal(wav, Session(form)[0][1]);
                Assert.Equal(Color.GreenYellow, grid[2, 0].Style.BackColor);

                Func<bool> refused = AnswerMessage();
                // A .txt file is refused with a message box, and the cell keeps the wav dropped
                // before.
                drop(NewFile(folder, "notes.txt"));
                Assert.True(refused());
                Assert.Equal(wav, grid[2, 0].Value);

                // Onto the column header: no row, nothing changes.
                Cursor.Position = grid.PointToScreen(new Point(cell.X + cell.Width / 2, grid.ColumnHeadersHeight / 2));
                // The wav exists, so only the header position keeps it out of the grid.
                drop(NewFile(folder, "header.wav"));
                Assert.Equal(wav, grid[2, 0].Value);
            });
        }

        [Fact]
        public void DeleteRow_RemovesItsSessionEntryAndRenumbers()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                Click(form, "btnAddRow");
                Click(form, "btnAddRow");
                // Row index 2 is the third row; its reference need not be a real path for this
                // test.
                grid[1, 2].Value = "third";

                // Removing row 1 must take session entry 1 with it, so the third row's entry moves
                // to index 1 and the row numbers close up.
                grid.Rows.RemoveAt(1);

                Assert.Equal(2, Session(form).Count);
                Assert.Equal("third", Session(form)[1][0]);
                Assert.Equal(new object[] { "1", "2" }, new[] { grid[0, 0].Value, grid[0, 1].Value });
            });
        }

        [Fact]
        public void ReferenceHeader_PathEditorMovesEveryReferenceToTheNewFolder()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                // Both folders hold the same file names, so every moved path exists and its cell
                // turns green.
                string from = NewFolder(), to = NewFolder();
                string[] names = { "r1.wav", "r2.wav" };
                foreach (string name in names)
                {
                    NewFile(from, name);
                    NewFile(to, name);
                }
                Click(form, "btnAddRow");
                grid[1, 0].Value = Path.Combine(from, names[0]);
                grid[1, 1].Value = Path.Combine(from, names[1]);

                string shown = null;
                // Cancel comes first: the dialog must show the folder of the reference paths, and
                // cancelling must leave the session unchanged.
                Answer(dialog => { shown = dialog.Controls["txtSourceString"].Text; Press(dialog, "Cancel"); });
                // Double-clicking the Reference header, column 1, opens the path editor modally.
                DoubleClickHeader(grid, 1);
                Assert.Equal(from, shown);
                Assert.Equal(Path.Combine(from, names[1]), Session(form)[1][0]);

                // Only the new folder box changes, so in every reference path the folder from is
                // replaced by to while file names stay the same.
                Answer(dialog => { dialog.Controls["txtTargetString"].Text = to; Press(dialog, "OK"); });
                DoubleClickHeader(grid, 1);
                for (int row = 0; row < names.Length; row++)
                {
                    Assert.Equal(Path.Combine(to, names[row]), grid[1, row].Value);
                    Assert.Equal(Path.Combine(to, names[row]), Session(form)[row][0]);
                    Assert.Equal(Color.GreenYellow, grid[1, row].Style.BackColor);
                }
            });
        }

        [Fact]
        public void ReportHeader_CreatesTheChosenReportAndPointsEveryRowAtIt()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                // The folder "new" does not exist yet, so the form must create the folder as well
                // as the file.
                string report = Path.Combine(NewFolder(), "new", "all.txt");
                Click(form, "btnAddRow");

                // The Report header, column 3, opens a save dialog; the chosen file is created and
                // written into every row, including the added one.
                Answer(dialog => ChooseFile(dialog, report, "Save"));
                DoubleClickHeader(grid, 3);

                Assert.True(File.Exists(report));
                for (int row = 0; row < 2; row++)
                {
                    Assert.Equal(report, grid[3, row].Value);
                    Assert.Equal(report, Session(form)[row][2]);
                    Assert.Equal(Color.GreenYellow, grid[3, row].Style.BackColor);
                }
            });
        }

        [Fact]
        public void SaveThenLoad_WritesTheSessionAndReadsBackOnlyThreeFieldLines()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                string folder = NewFolder();
                string wav = NewFile(folder, "a.wav");
                string report = NewFile(folder, "report.txt");
                string missing = Path.Combine(folder, "missing.wav");
                // The exact header line the form writes first, spaces and brackets included.
                string header = " [ Reference file list ] , [ Target file list ] , [ PEAQ result file list ] ";
                TextBox pathBox = Field<TextBox>(form, "txtSessionName");
                grid[1, 0].Value = wav;
                grid[2, 0].Value = wav;
                grid[3, 0].Value = report;
                // The added row takes row one's report at the moment it is added.
                Click(form, "btnAddRow");

                string saved = Path.Combine(folder, "saved.PEAQ");
                // The save dialog receives the path saved, which then also shows in
                // txtSessionName.
                Answer(dialog => ChooseFile(dialog, saved, "Save"));
                Click(form, "btnSave");
                // Each row is written as its three session entries joined by commas, with no row
                // number.
                Assert.Equal(new[] { header, wav + "," + wav + "," + report, "null,null," + report }, File.ReadAllLines(saved));
                Assert.Equal(saved, pathBox.Text);

                // After every row is deleted, the load must still read the file.
                grid.Rows.RemoveAt(0);
                grid.Rows.RemoveAt(0);
                string loaded = Path.Combine(folder, "loaded.PEAQ");
                // Of these three lines, only the last reaches the session: the header is not
                // loaded and the two-field line is dropped.
                File.WriteAllLines(loaded, new[] { header, "two,fields", wav + "," + missing + "," + report });
                Answer(dialog => ChooseFile(dialog, loaded, "Open"));
                Click(form, "btnLoad");
                Assert.Equal(new[] { new List<string> { wav, missing, report } }, Session(form));
                // The loaded row plus the grid's empty row for new entries.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(Color.GreenYellow, grid[1, 0].Style.BackColor);
                Assert.Equal(Color.Orange, grid[2, 0].Style.BackColor);
                Assert.Equal(loaded, pathBox.Text);
                Assert.Equal("State : Ready to run", Field<Label>(form, "label_Progress").Text);
            });
        }

        [Fact]
        public void Start_RefusesAMissingFileElseMeasuresEveryRowInOrder()
        {
            WithForm(form =>
            {
                DataGridView grid = Grid(form);
                string folder = NewFolder();
                // The report starts empty, so any line found later was written by the run.
                string report = NewFile(folder, "report.txt", "");
                // Row one's reference and target share content and row two's differ; each report
                // line is matched to its row by these paths.
                string[] reference = { NewFile(folder, "r1.wav", "same"), NewFile(folder, "r2.wav", "one") };
                string[] target = { NewFile(folder, "t1.wav", "same"), NewFile(folder, "t2.wav", "other") };
                grid[3, 0].Value = report;
                Click(form, "btnAddRow");
                for (int row = 0; row < 2; row++)
                {
                    grid[1, row].Value = reference[row];
                    grid[2, row].Value = target[row];
                }
                // Index 1 selects RunPeaqBasic, the name expected in each report line below.
                Field<ComboBox>(form, "comboBox_SelectAlgo").SelectedIndex = 1;

                Func<bool> refused = AnswerMessage();
                // With target[1] gone, Start refuses before measuring anything, so the report
                // stays empty.
                File.Delete(target[1]);
                Click(form, "btnStart");
                Assert.True(refused());
                Assert.Equal("", File.ReadAllText(report));

                File.WriteAllText(target[1], "other");
                bool gridChangedOffItsThread = false;
                // The form locks and unlocks the grid around the run; InvokeRequired true inside
                // this handler would mean that change came from the worker thread.
                grid.AllowUserToDeleteRowsChanged += (s, e) => gridChangedOffItsThread |= grid.InvokeRequired;
                Click(form, "btnStart");
                // mThreadLoop is the worker that the second Start launches.
                Thread worker = Field<Thread>(form, "mThreadLoop");
                while (worker.IsAlive) Application.DoEvents();
                // One more pass runs the messages still queued when the worker ended, such as the
                // final label and progress updates.
                Application.DoEvents();

                string[] lines = File.ReadAllLines(report);
                // One line per row, in row order.
                Assert.Equal(2, lines.Length);
                for (int row = 0; row < 2; row++)
                {
                    Assert.Contains("RunPeaqBasic", lines[row]);
                    Assert.Contains(reference[row], lines[row]);
                    Assert.Contains(target[row], lines[row]);
                }
                Assert.Equal("State : Finished all PEAQ measurements", Field<Label>(form, "label_Progress").Text);
                // The progress bar ends at the number of rows measured.
                Assert.Equal(2, Field<ProgressBar>(form, "progressBar1").Value);
                Assert.True(Field<Button>(form, "btnStart").Enabled);
                Assert.False(grid.Columns[1].ReadOnly);
                Assert.False(gridChangedOffItsThread);
            });
        }

        [Fact]
        public void ForceClose_KillsTheMeasurementProgramAndEveryPeaqManager()
        {
            // A copy of sleep named opera runs for 60 seconds; Stop must end it by that name.
            string opera = Path.Combine(NewFolder(), "opera");
            File.Copy("/bin/sleep", opera);
            Process measurement = Process.Start(opera, "60");
            // Mono names another process after its executable, so a copy of mono named
            // PEAQ_Manager runs the built program under the name Windows gives it.
            string mono = Path.Combine(Path.GetDirectoryName(opera), "PEAQ_Manager");
            File.Copy("/usr/bin/mono-sgen", mono);
            Process manager = Process.Start(mono, "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PEAQ_Manager.exe") + "\"");
            // Waits up to ten seconds, 100 tries of 100 ms, for the process to be listed under the
            // name PEAQ_Manager.
            for (int i = 0; i < 100 && !Process.GetProcessesByName("PEAQ_Manager").Any(p => p.Id == manager.Id); i++) Thread.Sleep(100);

            // Clicking Stop on the test's own form must end both other processes, each within ten
            // seconds.
            WithForm(form => Click(form, "btnStop"));

            Assert.True(measurement.WaitForExit(10000));
            Assert.True(manager.WaitForExit(10000));
        }
    }
}
