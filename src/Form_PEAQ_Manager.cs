/*
 * Keeps a list of PEAQ measurement jobs, each a reference wav path, a target wav path and a report
 * txt path. The jobs are shown as grid rows and mirrored in mGlobalSession. Typing, file drops,
 * row deletion, header double-clicks that rewrite a whole column, and the Load and Save buttons
 * keep the list and the cell colors in step. GreenYellow marks a path that exists and has the
 * expected extension; Orange marks anything else. Start checks every entry the same way, locks
 * editing and unhooks the grid handlers, then a worker thread runs one batch file per entry
 * through cmd.exe and reports progress with BeginInvoke. When the loop ends, StopProcessThreadLoop
 * unlocks the controls; Force Close kills processes instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using System.IO;
using System.Globalization;
using System.Diagnostics;

namespace PEAQ_Manager
{
    public partial class Form_PEAQ_Manager : Form
    {
        /// <summary>
        /// Positions of the three paths inside each mGlobalSession entry. The grid shows each path
        /// one column further right, because column 0 holds the Order number, so the reference path
        /// of entry i sits at dataGridView1[FILE_INDEX_REFERENCE + 1, i].
        /// </summary>
        private const int FILE_INDEX_REFERENCE = 0;
        private const int FILE_INDEX_TARGET = 1;
        private const int FILE_INDEX_REPORT = 2;

        /// <summary>
        /// Worker thread for a measurement run; btnStart_Click creates a new one for every run.
        /// </summary>
        private Thread mThreadLoop;
        /// <summary>
        /// Stop request flag. The worker reads it only after a batch process has exited, so a
        /// request made during a measurement takes effect when the current job ends.
        /// </summary>
        private bool mIsThreadStop;

        /// <summary>
        /// Find and replace text that EditReference and EditTarget read after the path dialog
        /// closes with OK; nothing in this class assigns them.
        /// </summary>
        public string SourceString { get; set; }
        public string TargetString { get; set; }


        /// <summary>
        /// One entry per job, each a list of exactly three paths in FILE_INDEX order. Entry i
        /// mirrors grid row i, and every handler below indexes both with the same number; the
        /// grid's empty new row has no entry.
        /// </summary>
        List<List<string>> mGlobalSession = new List<List<string>>();
        DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();

        public Form_PEAQ_Manager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the grid columns, makes sure today's report file exists, and seeds the session
        /// with one example job.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The release label is a literal in the title format.
            this.Text = string.Format("PEAQ_Manager (Released : {0})", "2019-04-19");

            mIsThreadStop = false;
            // Load runs on the UI thread, so the else branch is taken here. The same
            // InvokeRequired/BeginInvoke pattern repeats throughout so each UI update also works
            // when called from the worker thread.
            if (label_Progress.InvokeRequired)
            {
                label_Progress.BeginInvoke((MethodInvoker)delegate ()
                {
                    label_Progress.Text = string.Format("State : On preparing");
                });
            }
            else
            {
                label_Progress.Text = string.Format("State : On preparing");
            }
            
            // Index 0 is RunPeaqAdvanced in the designer's item list, and ProcessThreadLoop maps
            // the same index to its batch file.
            comboBox_SelectAlgo.SelectedIndex = 0;

            dataGridView1.AllowDrop = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ColumnCount = 4;

            dataGridView1.ColumnHeadersVisible = true;

            // Must be true before AddRow below, because AddRow derives the order number from
            // Rows.Count and counts on the empty new row being part of that count.
            dataGridView1.AllowUserToAddRows = true;
            dataGridView1.AllowUserToDeleteRows = true;

            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            headerStyle.BackColor = Color.Beige;
            headerStyle.Font = new Font("Verdana", 8, FontStyle.Bold);
            dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;

            // Column 0 shows the 1-based order and stays read-only; columns 1 to 3 hold the paths
            // at FILE_INDEX + 1.
            dataGridView1.Columns[0].Name = "Order";
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].Name = "Reference File (Double click this cell for edit)";
            dataGridView1.Columns[2].Name = "Target File (Double click this cell for edit)";
            dataGridView1.Columns[3].Name = "PEAQ-Report File (Double click this cell for edit)";

            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.ColumnHeadersHeight = 40;

            dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.PaleVioletRed;

            // Sorting would reorder the grid rows without reordering mGlobalSession, which would
            // break the rule that row i matches entry i.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Example files expected in the PEAQ_Utils folder under the startup path. If they are
            // absent the row still appears, but validation4Running refuses Start.
            string ref_path = Application.StartupPath + @"\PEAQ_Utils\example_Reference.wav";
            string tar_path = Application.StartupPath + @"\PEAQ_Utils\example_target.wav";


            string path_result_dir = Application.StartupPath + @"\PEAQ_Measurement_Report";

            // The report name carries the current date in yyyy-MM-dd form, so each day writes to
            // its own file named PEAQ-Report-, then that date, then .txt.
            string todayFileName = System.DateTime.Now.ToString("yyyy-MM-dd");
            // for Day Over issue
            string result_filename = path_result_dir + @"\PEAQ-Report-" + todayFileName + ".txt";

            DirectoryInfo dirInfo;
            FileInfo fileInfo;

            dirInfo = new DirectoryInfo(path_result_dir);
            // A failure here is only reported; loading goes on with the same report path.
            if (dirInfo.Exists == false)
            {
                try
                {
                    dirInfo.Create();
                }
                catch (Exception except)
                {
                    MessageBox.Show("Exception : " + except);
                }
            }

            fileInfo = new FileInfo(result_filename);
            if (fileInfo.Exists == false)
            {
                try
                {
                    // Creates an empty file and closes its handle at once, so the report path
                    // exists before any run.
                    File.Create(result_filename).Close();
                }
                catch (Exception except)
                {
                    MessageBox.Show("Exception : " + except);
                }
            }



            // The entry is added before the grid row, so both hold the job at index 0.
            mGlobalSession.Add(new List<string>());

            int index = mGlobalSession.Count;

            mGlobalSession[index - 1].Add(ref_path);
            mGlobalSession[index - 1].Add(tar_path);
            mGlobalSession[index - 1].Add(result_filename);

            // The grid holds only its empty new row here, so Rows.Count is 1; AddRow numbers this
            // row 1 and colors row 0.
            AddRow(ref_path, tar_path, result_filename);
            // These override the colors AddRow chose for row 0; validation4Running still checks
            // the files themselves before any run.
            dataGridView1.Rows[0].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.GreenYellow;
            dataGridView1.Rows[0].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
            dataGridView1.Rows[0].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.GreenYellow;

            AutoSizeUpdateColumn();

            dataGridView1.AllowDrop = true;

        }
        private void AutoSizeUpdateRow(int RowIndex)
        {
            dataGridView1.AutoResizeRow(RowIndex);
        }
        private void AutoSizeUpdateColumn(int ColumnIndex)
        {
            dataGridView1.AutoResizeColumn(ColumnIndex);
        }
        /// <summary>
        /// Resizes all four columns to fit their content.
        /// </summary>
        private void AutoSizeUpdateColumn()
        {
            dataGridView1.AutoResizeColumn(0);
            dataGridView1.AutoResizeColumn(1);
            dataGridView1.AutoResizeColumn(2);
            dataGridView1.AutoResizeColumn(3);
            
        }

        /// <summary>
        /// Returns true as soon as any character is in UnicodeCategory.OtherLetter. That category
        /// holds Hangul syllables but also other scripts such as CJK ideographs and kana, so those
        /// are refused as well; Latin letters, digits and punctuation are not in it.
        /// </summary>
        public bool IsContainHangul(string s)
        {
            var t = s.ToCharArray();
            foreach (var c in t)
                if (char.GetUnicodeCategory(c) == UnicodeCategory.OtherLetter)
                    return true;

            return false;
        }

        /// <summary>
        /// Sets the flag before killing processes, so the worker loop also ends at its next check.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            mIsThreadStop = true;
            StopProcessThreadLoop(true);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Start is refused unless every entry has existing files with the right extensions,
            // which is the same test that colors cells GreenYellow.
            if (validation4Running())
            {
                // Runs on the UI thread. It also unhooks the grid handlers, so edits and drops
                // cannot change mGlobalSession through this class while the worker reads it.
                setControls(false);
                // cnt becomes the progress bar maximum, so each finished job moves the bar one
                // step; with 3 jobs it reads 1, 2, then 3 of 3.
                int cnt = mGlobalSession.Count;
                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke((MethodInvoker)delegate ()
                    {
                        label_Progress.Text = string.Format("State : Started");
                    });
                }
                else
                {
                    label_Progress.Text = string.Format("State : Started");
                }

                if (progressBar1.InvokeRequired)
                {
                    progressBar1.BeginInvoke((MethodInvoker)delegate ()
                    {
                        progressBar1.Style = ProgressBarStyle.Continuous;
                        progressBar1.Minimum = 0;
                        progressBar1.Maximum = cnt;
                        progressBar1.Step = 1;
                        progressBar1.Value = 0;
                    });
                }
                else
                {
                    progressBar1.Style = ProgressBarStyle.Continuous;
                    progressBar1.Minimum = 0;
                    progressBar1.Maximum = cnt;
                    progressBar1.Step = 1;
                    progressBar1.Value = 0;
                }
                mIsThreadStop = false;

                // A new Thread is a foreground thread by default, so the process stays alive until
                // this loop returns.
                mThreadLoop = new Thread(new ThreadStart(() => ProcessThreadLoop()));
                mThreadLoop.Start();
            }
            else
            {
                MessageBox.Show("Can not Start measurement, Please Check if all cells are green.");
            }
        }

        /// <summary>
        /// Runs on a background thread and processes rows one at a time. Every UI change from here
        /// goes through BeginInvoke, and the algorithm is read through Invoke.
        /// </summary>
        private void ProcessThreadLoop()
        {
            // These settings are shared by every job; only Arguments changes per row.
            ProcessStartInfo psinfo = new ProcessStartInfo();
            psinfo.FileName = "cmd.exe";

            psinfo.CreateNoWindow = true; // To not display the window
            // Standard output is redirected so that ReadToEnd below blocks until the batch file's
            // output closes, which runs the jobs strictly one after another.
            psinfo.RedirectStandardOutput = true; // Let's get it
            psinfo.UseShellExecute = false;

            // Default kept when the index is neither 0 nor 1, for example -1 when nothing is
            // selected.
            string batName = @"C:\Programme\Opera\Batch\RunPeaqAdvanced.bat";
            // The combo box belongs to the UI thread, so its index is read with a synchronous
            // Invoke, which waits until the UI thread is free.
            switch ((int)comboBox_SelectAlgo.Invoke((Func<int>)delegate () { return comboBox_SelectAlgo.SelectedIndex; }))
            {
                case 0: batName = @"C:\Programme\Opera\Batch\RunPeaqAdvanced.bat"; break;
                case 1: batName = @"C:\Programme\Opera\Batch\RunPeaqBasic.bat"; break;
            }

            // The count is taken once. The Add Row and Load buttons are disabled and the grid
            // handlers unhooked for the whole run, so no entries are added through them meanwhile.
            int totalCnt = mGlobalSession.Count;
            for (int sequenceIndex = 0; sequenceIndex < totalCnt; sequenceIndex++)
            {

                // /C makes cmd.exe run the batch file and then exit. Each path is wrapped in
                // double quotes so that spaces survive, in the order reference, target, report,
                // which is the FILE_INDEX order.
                psinfo.Arguments = "/C " + batName + " \"" + mGlobalSession[sequenceIndex][FILE_INDEX_REFERENCE] + "\"  \"" + mGlobalSession[sequenceIndex][FILE_INDEX_TARGET] + "\"  \"" + mGlobalSession[sequenceIndex][FILE_INDEX_REPORT] + "\"" + Environment.NewLine;
                Process proc = Process.Start(psinfo);
                // The output is read only to wait for the job to finish; its text is discarded.
                proc.StandardOutput.ReadToEnd();
                proc.Dispose();

                // Checked only here, after the current job's process has exited, so a stop takes
                // effect between jobs.
                if (mIsThreadStop)
                {
                    StopProcessThreadLoop(true);
                    return;
                }

                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke((MethodInvoker)delegate ()
                    {
                        label_Progress.Text = string.Format("State : On working [ {0} / {1} ]", (sequenceIndex + 1), totalCnt);
                    });
                }
                else
                {
                    label_Progress.Text = string.Format("State : On working [ {0} / {1} ]", (sequenceIndex + 1), totalCnt);
                }

                // 1-based count of finished jobs, clamped to the bar maximum so that setting Value
                // stays inside the bar's range.
                int newVal = sequenceIndex + 1;
                if (newVal > progressBar1.Maximum)
                {
                    newVal = progressBar1.Maximum;
                }
                
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.BeginInvoke((MethodInvoker)delegate ()
                    {
                        progressBar1.Value = newVal;
                    });
                }
                else
                {
                    progressBar1.Value = newVal;
                }
               
                System.Threading.Thread.Sleep(5);
            }

            // Normal end: passing false shows the finished state and unlocks the controls without
            // killing anything.
            StopProcessThreadLoop(false);
        }

        /// <summary>
        /// Shared by both ways a run ends. With byUser true, it kills every running process with
        /// either of the two names below and waits for each to exit. With false, it leaves
        /// processes alone and returns the UI to edit mode.
        /// </summary>
        private void StopProcessThreadLoop(bool byUser)
        {
            mIsThreadStop = true;

            if (byUser)
            {
                // Matching is by process name alone, so every process with that name is killed,
                // whoever started it.
                Process[] opera = Process.GetProcessesByName("opera");
                foreach (Process proc in opera)
                {
                    proc.Kill();
                    proc.WaitForExit();
                }

                // The same for processes named PEAQ_Manager; WaitForExit blocks until each one is
                // gone.
                Process[] main = Process.GetProcessesByName("PEAQ_Manager");
                foreach (Process proc in main)
                {
                    proc.Kill();
                    proc.WaitForExit();
                }
            }
            else
            {
                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke((MethodInvoker)delegate ()
                    {
                        label_Progress.Text = string.Format("State : Finished all PEAQ measurements");
                    });
                }
                else
                {
                    label_Progress.Text = string.Format("State : Finished all PEAQ measurements");
                }
                // setControls changes the grid's handlers and columns, so from the worker it is
                // queued to the UI thread as a whole.
                if (dataGridView1.InvokeRequired)
                {
                    dataGridView1.BeginInvoke((MethodInvoker)delegate ()
                    {
                        setControls(true);
                    });
                }
                else
                {
                    setControls(true);
                }
            }
        }

        /// <summary>
        /// Switches between edit mode (true) and run mode (false). Each input control is enabled or
        /// disabled through its own thread check.
        /// </summary>
        private void setControls(bool onOff)
        {
            if (btnStart.InvokeRequired)
            {
                btnStart.BeginInvoke((MethodInvoker)delegate ()
                {
                    btnStart.Enabled = onOff;
                });
            }
            else
            {
                btnStart.Enabled = onOff;
            }
            
            
            if (btnLoad.InvokeRequired)
            {
                btnLoad.BeginInvoke((MethodInvoker)delegate ()
                {
                    btnLoad.Enabled = onOff;
                });
            }
            else
            {
                btnLoad.Enabled = onOff;
            }
            
            
            if (btnSave.InvokeRequired)
            {
                btnSave.BeginInvoke((MethodInvoker)delegate ()
                {
                    btnSave.Enabled = onOff;
                });
            }
            else
            {
                btnSave.Enabled = onOff;
            }
            

            if (btnAddRow.InvokeRequired)
            {
                btnAddRow.BeginInvoke((MethodInvoker)delegate ()
                {
                    btnAddRow.Enabled = onOff;
                });
            }
            else
            {
                btnAddRow.Enabled = onOff;
            }
            
            
            if (txtSessionName.InvokeRequired)
            {
                txtSessionName.BeginInvoke((MethodInvoker)delegate ()
                {
                    txtSessionName.Enabled = onOff;
                });
            }
            else
            {
                txtSessionName.Enabled = onOff;
            }
            
            
            if (comboBox_SelectAlgo.InvokeRequired)
            {
                comboBox_SelectAlgo.BeginInvoke((MethodInvoker)delegate ()
                {
                    comboBox_SelectAlgo.Enabled = onOff;
                });
            }
            else
            {
                comboBox_SelectAlgo.Enabled = onOff;
            }
            

            // This part runs on the calling thread. Both callers reach it on the UI thread:
            // btnStart_Click calls it directly, and StopProcessThreadLoop goes through
            // BeginInvoke.
            if (onOff == true)
            {
                dataGridView1.AllowUserToDeleteRows = true;
                // Re-subscribes the handlers removed in run mode. Calls must alternate false and
                // true; two true calls in a row would attach each handler twice and run it twice
                // per event.
                dataGridView1.CellMouseDoubleClick += CellMouseDoubleClicked;
                dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
                dataGridView1.RowsRemoved += CellRowsRemoved;
                dataGridView1.DragDrop += FileDragDrop;
                dataGridView1.DragEnter += FileDragEnter;
                // Column 0 stays read-only in both modes; only the three path columns change.
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[1].ReadOnly = false;
                dataGridView1.Columns[2].ReadOnly = false;
                dataGridView1.Columns[3].ReadOnly = false;
            }
            else
            {
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.CellMouseDoubleClick -= CellMouseDoubleClicked;
                dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
                dataGridView1.RowsRemoved -= CellRowsRemoved;
                dataGridView1.DragDrop -= FileDragDrop;
                dataGridView1.DragEnter -= FileDragEnter;
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[3].ReadOnly = true;
            }
        }
        /// <summary>
        /// Replaces the whole session with the jobs listed in a chosen .PEAQ file.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            string strName = Application.StartupPath + @"\PEAQ_Multi_Session";
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.InitialDirectory = strName;
            openDlg.Title = "PEAQ Manager Session file load";
            openDlg.Filter = "PEAQ 파일 (*.PEAQ) | *.PEAQ; | 모든 파일 (*.*) | *.*";


            DialogResult result = openDlg.ShowDialog();

            StreamReader sr = null;
            try
            {
                if (result == DialogResult.OK)
                {
                    string fileFullName = openDlg.FileName;

                    sr = new StreamReader(fileFullName);  //읽기모드
                    string readData = "";

                    // Both the grid and the list are emptied before reading, so row i and entry i
                    // both start again from zero.
                    dataGridView1.Rows.Clear();

                    mGlobalSession.Clear();

                    string[] fields;

                    int cnt = 0;
                    while (readData != null)
                    {
                        readData = sr.ReadLine();
                        if (readData != null)
                        {
                            // A line whose text contains one of the three header labels that Save
                            // writes is skipped. Any other line becomes a job only if it splits
                            // into exactly three fields, so a path containing a comma produces
                            // extra fields and its line is dropped. For example,
                            // C:\a\ref.wav,C:\a\tar.wav,C:\a\rep.txt yields one job.
                            fields = readData.Split(',');

                            //첫줄 줄바꾸기
                            if (readData.Contains("Reference file list"))
                            {
                                continue;
                            }
                            if (readData.Contains("Target file list"))
                            {
                                continue;
                            }
                            if (readData.Contains("PEAQ result file list"))
                            {
                                continue;
                            }

                            if (fields.Length == 3)
                            {
                                mGlobalSession.Add(new List<string>());

                                int index = mGlobalSession.Count;

                                mGlobalSession[index-1].Add(fields[FILE_INDEX_REFERENCE]);
                                mGlobalSession[index-1].Add(fields[FILE_INDEX_TARGET]);
                                mGlobalSession[index-1].Add(fields[FILE_INDEX_REPORT]);

                                AddRow(mGlobalSession[index - 1][FILE_INDEX_REFERENCE], mGlobalSession[index - 1][FILE_INDEX_TARGET], mGlobalSession[index - 1][FILE_INDEX_REPORT]);
                                // cnt counts accepted lines, which equals the grid index of the
                                // row just added.
                                AutoSizeUpdateRow(cnt);

                                // When read file form load
                                cnt++;
                            }
                        }
                    }
                    sr.Close();
                    if (txtSessionName.InvokeRequired)
                    {
                        txtSessionName.BeginInvoke((MethodInvoker)delegate ()
                        {
                            txtSessionName.Text = fileFullName;
                        });
                    }
                    else
                    {
                        txtSessionName.Text = fileFullName;
                    }

                    // A file with no accepted lines leaves the state label as it was.
                    if (mGlobalSession.Count > 0)
                    {
                        if (label_Progress.InvokeRequired)
                        {
                            label_Progress.BeginInvoke((MethodInvoker)delegate ()
                            {
                                label_Progress.Text = string.Format("State : Ready to run");
                            });
                        }
                        else
                        {
                            label_Progress.Text = string.Format("State : Ready to run");
                        }
                    }

                    // Clearing the current cell removes the selection highlight left on the grid.
                    dataGridView1.CurrentCell = null;
                    return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            catch (Exception except)
            {
                MessageBox.Show("File Open Error : " + except.Message);
            }
            finally
            {
                // Runs on every exit, including the early return and exceptions, so the reader is
                // closed whether or not reading succeeded.
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Writes a header line, then one comma-separated line per entry in the order reference,
        /// target, report; this is the layout btnLoad_Click reads back.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strName = Application.StartupPath + @"\PEAQ_Multi_Session";
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.InitialDirectory = strName;
            saveDlg.Title = "PEAQ Manager Session file save";
            saveDlg.OverwritePrompt = true;
            saveDlg.Filter = "PEAQ 파일 (*.PEAQ) | *.PEAQ; | 모든 파일 (*.*) | *.*";


            DialogResult result = saveDlg.ShowDialog();

            try
            {
                if (result == DialogResult.OK)
                {

                    string fileFullName = saveDlg.FileName;

                    txtSessionName.Text = fileFullName;

                    StreamWriter sw = File.CreateText(fileFullName);

                    sw.WriteLine(" [ Reference file list ] , [ Target file list ] , [ PEAQ result file list ] ");

                    int count = mGlobalSession.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Paths are written unquoted. An entry still holding the text null from
                        // Add Row is saved as that text and loads back the same way.
                        sw.WriteLine("{0},{1},{2}", mGlobalSession[i][FILE_INDEX_REFERENCE], mGlobalSession[i][FILE_INDEX_TARGET], mGlobalSession[i][FILE_INDEX_REPORT]);
                    }

                    sw.Close();

                    return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            catch (Exception except)
            {
                MessageBox.Show("File Open Error : " + except.Message);
            }
        }

        /// <summary>
        /// The order comes from Rows.Count, which includes the empty new row. With two data rows,
        /// Rows.Count is 3, so the row is inserted above the new row at index 2 and numbered 3.
        /// </summary>
        private void AddRow(string reference, string target, string report)
        {
            int index = dataGridView1.Rows.Count;

            AddRow(index, reference, target, report);
        }

        /// <summary>
        /// order is the 1-based number shown in column 0. The added row must land at index order -
        /// 1, which holds when order comes from the overload above.
        /// </summary>
        private void AddRow(int order, string reference, string target, string report)
        {
            // A one-element list, so the loop below runs once.
            List<String[]> rows = new List<string[]>()
    {
      new string[] {order.ToString(), reference, target, report},
    };

            foreach (string[] rowArray in rows)
            {
                dataGridView1.Rows.Add(rowArray);

                // Each path cell is colored on its own. It is GreenYellow when the file exists
                // with the expected extension (.wav for the two audio columns, .txt for the
                // report) and Orange otherwise.
                if (ExistFile(reference) && IsThisWavFile(reference))
                {
                    //Reference File
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REFERENCE+1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.Orange;
                }

                if (ExistFile(target) && IsThisWavFile(target))
                {
                    //Target File
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.Orange;
                }

                if (ExistFile(report) && IsThisTxtFile(report))
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.Orange;
                }
            }
        }

        /// <summary>
        /// Drops only apply to the path cell under the cursor. Dropping on the Order column, a header
        /// or the space below the rows does nothing.
        /// </summary>
        private void FileDragDrop(object sender, DragEventArgs e)
        {
            // The hit test uses the cursor position converted to grid coordinates.
            Point CursorPoint = dataGridView1.PointToClient(Cursor.Position);

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DataGridView.HitTestInfo hit = dataGridView1.HitTest(CursorPoint.X, CursorPoint.Y);
                // A column index of 0 is the Order column and -1 means outside any column; a
                // negative row index means the header or the empty space below the rows.
                if (hit.ColumnIndex <= 0 || hit.RowIndex < 0) return;

                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                // All dropped files go to the same cell, so with several files the last accepted
                // one stays in it. A refused file ends the loop, but values already written stay.
                foreach (string file in files)
                {
                    if (IsContainHangul(file))
                    {
                        MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                        return;
                    }

                    string strFile = Path.GetFileName(file);

                    if (hit.ColumnIndex == 1 || hit.ColumnIndex == 2)
                    {
                        // This only looks for the letters anywhere in the file name. The cell
                        // color that DataGridView1_CellValueChanged sets still checks the real
                        // extension and whether the file exists.
                        if (strFile.ToLower().Contains("wav"))
                        {
                            // Setting Value raises CellValueChanged, and that handler copies the
                            // path into mGlobalSession and colors the cell.
                            dataGridView1[hit.ColumnIndex, hit.RowIndex].Value = file;
                        }
                        else
                        {
                            MessageBox.Show("Sorry, We are only allow wav file");
                            return;
                        }
                    }
                    else if (hit.ColumnIndex == 3)
                    {
                        if (strFile.ToLower().Contains("txt"))
                        {
                            dataGridView1[hit.ColumnIndex, hit.RowIndex].Value = file;
                        }
                        else
                        {
                            MessageBox.Show("Sorry, We are only allow text file");
                            return;
                        }
                    }
                }

                AutoSizeUpdateRow(hit.RowIndex);

                dataGridView1.CurrentCell = null;
            }
        }

        /// <summary>
        /// DragDrop is raised only when this sets an effect other than None, so any non-file drag
        /// is refused here.
        /// </summary>
        private void FileDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
            else e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Rewrites the folder part of every reference path, using SourceString as the text to find
        /// and TargetString as the replacement. The dialog is pre-filled with the folder of row 0.
        /// </summary>
        private void EditReference()
        {

            // SendValue passes the current folder to the dialog as its starting text.
            Form_ChangeString dlg = new Form_ChangeString();
            dlg.Owner = this;
            dlg.Text = "PEAQ Manager - Path Editor(You can edit reference file's directory)";

            if (dataGridView1[FILE_INDEX_REFERENCE + 1, 0] != null)
            {
                // Pre-filled from row 0's reference cell; GetDirectoryName turns D:\audio\ref.wav
                // into D:\audio.
                string firstPath = (string)dataGridView1[FILE_INDEX_REFERENCE + 1, 0].Value;
                string dir_Path = System.IO.Path.GetDirectoryName(firstPath);
                dlg.SendValue = dir_Path;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    int cnt = mGlobalSession.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        string currentString = mGlobalSession[index][FILE_INDEX_REFERENCE];
                        
                        // Processing ends at the first entry whose path does not contain
                        // SourceString. Entries before it keep their rewrite, later entries are
                        // not visited, and the column resize below is skipped.
                        if (currentString.Contains(SourceString) == false)
                        {
                            return;
                        }
                        
                        // Replace swaps every occurrence in the path. With SourceString D:\old and
                        // TargetString E:\new, D:\old\ref.wav becomes E:\new\ref.wav.
                        string changedString = currentString.Replace(SourceString, TargetString);
                        mGlobalSession[index][FILE_INDEX_REFERENCE] = changedString;
                        // Setting the cell raises CellValueChanged, which stores the same value
                        // again and colors the cell with the same test used just below.
                        dataGridView1[FILE_INDEX_REFERENCE + 1, index].Value = changedString;

                        if (ExistFile(changedString) && IsThisWavFile(changedString))
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.Orange;
                        }

                    }

                    AutoSizeUpdateColumn(FILE_INDEX_REFERENCE + 1);
                    dataGridView1.CurrentCell = null;
                }
            }
        }

        /// <summary>
        /// Works like EditReference on the target column. The dialog is pre-filled with row 0's
        /// target folder, and the rewrite stops at the first entry that does not contain
        /// SourceString.
        /// </summary>
        private void EditTarget()
        {

            Form_ChangeString dlg = new Form_ChangeString();
            dlg.Owner = this;
            dlg.Text = "PEAQ Manager - Path Editor(You can edit target file's directory)";

            if (dataGridView1[FILE_INDEX_TARGET + 1, 0] != null)
            {
                string firstPath = (string)dataGridView1[FILE_INDEX_TARGET + 1, 0].Value;
                string dir_Path = System.IO.Path.GetDirectoryName(firstPath);
                dlg.SendValue = dir_Path;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    int cnt = mGlobalSession.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        string currentString = mGlobalSession[index][FILE_INDEX_TARGET];

                        if (currentString.Contains(SourceString) == false)
                        {
                            return;
                        }

                        string changedString = currentString.Replace(SourceString, TargetString);
                        mGlobalSession[index][FILE_INDEX_TARGET] = changedString;
                        dataGridView1[FILE_INDEX_TARGET + 1, index].Value = changedString;

                        if (ExistFile(changedString) && IsThisWavFile(changedString))
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.Orange;
                        }

                    }

                    AutoSizeUpdateColumn(FILE_INDEX_TARGET + 1);
                    dataGridView1.CurrentCell = null;
                }
            }
        }
        /// <summary>
        /// Points every entry's report at one chosen .txt file, creating its folder and an empty
        /// file when they are missing, so all jobs write to the same report.
        /// </summary>
        private void EditReport()
        {
            string strName = Application.StartupPath + @"\PEAQ_Measurement_Report";
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = strName;
            dlg.Title = "PEAQ_Manager Changing the PEAQ report file path(Select exist file to overwrite or Make new one and select)";
            dlg.OverwritePrompt = true;
            dlg.Filter = "txt 파일 (*.txt) | *.txt; | 모든 파일 (*.*) | *.*";


            DialogResult result = dlg.ShowDialog();

            try
            {
                if (result == DialogResult.OK)
                {

                    string newFilePath = dlg.FileName;
                    string dir_Path = System.IO.Path.GetDirectoryName(newFilePath);

                    // The check runs before any change, so a refused path leaves the table
                    // untouched.
                    if (IsContainHangul(newFilePath))
                    {
                        MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                        return;
                    }

                    // to check has directory?
                    DirectoryInfo dirInfo;
                    dirInfo = new DirectoryInfo(dir_Path);
                    if (dirInfo.Exists == false)
                    {
                        try
                        {
                            dirInfo.Create();
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Exception : " + e);
                        }
                    }

                    // to check has files?
                    FileInfo fileInfo = new FileInfo(newFilePath);
                    // Creating the file now lets the report cells turn GreenYellow below; if
                    // creation failed, the check below colors them Orange.
                    if (fileInfo.Exists == false)
                    {
                        try
                        {
                            File.Create(newFilePath).Close();
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Exception : " + e);
                        }
                    }


                    // modify table
                    int cnt = mGlobalSession.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        mGlobalSession[index][FILE_INDEX_REPORT] = newFilePath;
                        // Setting Value re-enters DataGridView1_CellValueChanged, which writes the
                        // same path into the entry.
                        dataGridView1[FILE_INDEX_REPORT + 1, index].Value = newFilePath;
                        if (ExistFile(newFilePath) && IsThisTxtFile(newFilePath))
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[index].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.Orange;
                        }

                    }

                    AutoSizeUpdateColumn(FILE_INDEX_REPORT + 1);
                    dataGridView1.CurrentCell = null;

                    return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            catch (Exception except)
            {
                MessageBox.Show("File Open Error : " + except.Message);
            }
        }


        /// <summary>
        /// Returns false for null, empty or whitespace-only text, and otherwise reports whether a
        /// file exists at that path.
        /// </summary>
        private bool ExistFile(string path)
        {
            bool ret = false;

            // A cleared cell names no file, and FileInfo throws on an empty path.
            if (string.IsNullOrWhiteSpace(path)) return ret;

            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// The extension compare is exact and case-sensitive: song.wav passes and song.WAV does
        /// not. FileInfo throws on an empty path, so every caller in this class checks ExistFile
        /// first and the &amp;&amp; stops before this runs.
        /// </summary>
        private bool IsThisWavFile(string path)
        {
            bool ret = false;

            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                if (Path.GetExtension(path).Equals(".wav"))
                {
                    ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// The same rule for the report: only a lowercase .txt extension passes.
        /// </summary>
        private bool IsThisTxtFile(string path)
        {
            bool ret = false;

            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                if (Path.GetExtension(path).Equals(".txt"))
                {
                    ret = true;
                }
            }

            return ret;
        }


        /// <summary>
        /// Keeps mGlobalSession in step with typed edits. The first edit in the placeholder row
        /// creates a new session entry: the other path fields get the text "null", and the report
        /// path, unless it is the typed one, is copied from row 0.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This is used when one of file missing and changed to something
            bool isAddNewRow = false;

            int rowIndex = e.RowIndex;
            int ColIndex = e.ColumnIndex;
            // A new row inherits the report path of row 0. A cleared cell, null or DBNull, is read
            // as an empty path.
            string resultFile = Convert.ToString(dataGridView1[FILE_INDEX_REPORT + 1, 0].Value);

            string first = (string)dataGridView1[0, rowIndex].Value;
            // Convert.ToString turns a null or DBNull cell into an empty string, which ExistFile
            // refuses, so a cleared cell turns Orange.
            string source = Convert.ToString(dataGridView1[ColIndex, rowIndex].Value);

            if (IsContainHangul(source))
            {
                MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                // Writing the message into the cell raises this handler again. The message has no
                // OtherLetter characters, so the nested call stores it as the path and colors the
                // cell Orange.
                dataGridView1[ColIndex, rowIndex].Value = "Sorry, We are not allow Hangul contains directory or file";
            }
            else
            {
                if (first == null)
                {
                    first = "null";
                }

                // RowCount minus the empty new row. Committing the first edit in the new row turns
                // it into a data row and adds another new row, so TotalRow becomes one more than
                // the entry count. Example: with two entries, typing in row 2 gives RowCount 4 and
                // TotalRow 3, which is greater than 2, so an entry is added for row 2.
                int TotalRow = dataGridView1.RowCount - 1;
                // Add row
                if (TotalRow > mGlobalSession.Count)
                {
                    isAddNewRow = true;
                    mGlobalSession.Add(new List<string>());

                    int temp = mGlobalSession.Count;

                    mGlobalSession[temp - 1].Add("null");
                    mGlobalSession[temp - 1].Add("null");
                    mGlobalSession[temp - 1].Add(resultFile);
                }

                // Column 0 has no slot in the entry; ColIndex - 1 maps columns 1 to 3 onto
                // FILE_INDEX 0 to 2. This check also covers the nested call raised when the Order
                // cell is set below.
                if (ColIndex > 0)
                {
                    mGlobalSession[rowIndex][ColIndex - 1] = source;
                }

                if (ColIndex == FILE_INDEX_REFERENCE + 1 || ColIndex == FILE_INDEX_TARGET + 1)
                {
                    if (ExistFile(source) && IsThisWavFile(source))
                    {
                        dataGridView1.Rows[rowIndex].Cells[ColIndex].Style.BackColor = Color.GreenYellow;
                    }
                    else
                    {
                        dataGridView1.Rows[rowIndex].Cells[ColIndex].Style.BackColor = Color.Orange;
                    }
                }
                else if (ColIndex == FILE_INDEX_REPORT+1)
                {
                    if (ExistFile(source) && IsThisTxtFile(source))
                    {
                        dataGridView1.Rows[rowIndex].Cells[ColIndex].Style.BackColor = Color.GreenYellow;
                    }
                    else
                    {
                        dataGridView1.Rows[rowIndex].Cells[ColIndex].Style.BackColor = Color.Orange;
                    }
                }

                if (isAddNewRow)
                {
                    // TotalRow is the new row's 1-based number, 3 in the example above. Each Value
                    // assignment in this block re-enters the handler; by then the entry exists, so
                    // the nested calls only copy the value into it and color the cell.
                    dataGridView1.Rows[rowIndex].Cells[0].Value = TotalRow.ToString();
                    // Covers columns 1 and 2 only. The typed column keeps its text and the other
                    // wav column gets the text null.
                    for (int i = FILE_INDEX_REFERENCE + 1; i < FILE_INDEX_REPORT + 1; i++)
                    {
                        if (i == ColIndex)
                        {

                        }
                        else
                            dataGridView1.Rows[rowIndex].Cells[i].Value = "null";
                    }
                    // The report cell gets row 0's report path unless the report cell is the one
                    // just typed.
                    if (ColIndex != FILE_INDEX_REPORT + 1)
                        dataGridView1.Rows[rowIndex].Cells[FILE_INDEX_REPORT + 1].Value = resultFile;
                }

                AutoSizeUpdateRow(e.RowIndex);
            }
        }
        /// <summary>
        /// Removes the matching entry and renumbers the rows, so the Order column stays 1-based and
        /// without gaps.
        /// </summary>
        private void CellRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // 마지막 하나 남아있을 때는 어차피 아무것도 못함.
            // A removed row with no session entry (the new-row placeholder) leaves the list as it is.
            if ((e.RowCount == 2 && e.RowIndex == 0 && dataGridView1.Rows.Count == 0) || e.RowIndex >= mGlobalSession.Count)
            {

            }
            else
            {
                mGlobalSession.RemoveAt(e.RowIndex);
                refreshOrder();
            }
        }

        private void refreshOrder()
        {

            // Rows.Count - 1 leaves out the empty new row, whose Order cell stays blank.
            int totalRow = dataGridView1.Rows.Count - 1;
            for (int index = 0; index < totalRow; index++)
            {
                dataGridView1.Rows[index].Cells[0].Value = string.Format("{0}", (index + 1));
                dataGridView1.Rows[index].Cells[0].ReadOnly = true;
            }

        }

        /// <summary>
        /// Returns false at the first missing file or wrong extension, and true when every path
        /// passes, including when the session is empty. The text null that Add Row puts in a new
        /// entry fails unless a file named null exists in the working directory.
        /// </summary>
        bool validation4Running()
        {
            bool ret = true;

            int cnt = mGlobalSession.Count;
            for (int index = 0; index < cnt; index++)
            {
                // i runs over the FILE_INDEX positions: 0 and 1 must be .wav, and 2
                // (FILE_INDEX_REPORT) must be .txt.
                for (int i = 0; i < 3; i++)
                {
                    string path = mGlobalSession[index][i];
                    if (ExistFile(path) == false)
                    {
                        ret = false;
                        return ret;
                    }
                    else
                    {
                        if (i < FILE_INDEX_REPORT)
                        {
                            if (IsThisWavFile(path) == false)
                            {
                                ret = false;
                                return ret;
                            }
                        }
                        else
                        {
                            if (IsThisTxtFile(path) == false)
                            {
                                ret = false;
                                return ret;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds an entry and a grid row together, which keeps row i and entry i aligned. Both wav
        /// paths start as the text null and show Orange, and the report path is copied from row 0.
        /// With no data rows, row 0 is the empty new row and the report path starts empty.
        /// </summary>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            string resultFile = Convert.ToString(dataGridView1[FILE_INDEX_REPORT + 1, 0].Value);
            mGlobalSession.Add(new List<string>());

            int temp = mGlobalSession.Count;

            mGlobalSession[temp - 1].Add("null");
            mGlobalSession[temp - 1].Add("null");
            mGlobalSession[temp - 1].Add(resultFile);

            AddRow("null", "null", resultFile);

        }
        /// <summary>
        /// Only header double-clicks (RowIndex -1) act here, opening the bulk editor for that
        /// column. Double-clicks on body cells get the grid's normal editing, and a double-click on
        /// the Order header does nothing.
        /// </summary>
        private void CellMouseDoubleClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == FILE_INDEX_REFERENCE + 1)
                {
                    EditReference();
                }
                else if (e.ColumnIndex == FILE_INDEX_TARGET + 1)
                {
                    EditTarget();
                }
                else if (e.ColumnIndex == FILE_INDEX_REPORT + 1)
                {
                    EditReport();
                }
            }
        }


    }
}
