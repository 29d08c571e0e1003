/*
 * Runs the report window. On load it creates a CSApplications instance on a worker thread, binds
 * the problem description box to it and adds one check box for each installed application. Extra
 * file and folder paths come from drag and drop or from the browse icons; they are collected in
 * its Additional list and shown in the grid. Each check box finds its application by the list
 * index in its name, so the Application order must not change between building the boxes and
 * clicking them. Create data asks once for an output folder, runs CopyAppsData on a worker thread
 * into a timestamped subfolder, looks for the archive and then deletes the subfolder. While that
 * runs, the same button cancels through a shared CancellationTokenSource. The configurator causes
 * the whole model to be rebuilt, with the description and additional paths carried over.
 */
using System.Globalization;
using System.ComponentModel;
using ZallaLor.Applications;
using ZallaLor.Utils;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static System.Diagnostics.Trace;
using static ZallaLor.Utils.Helper;

namespace ZallaLor;

public partial class Form1 : Form
{
    #region Declarations

    /// <summary>
    /// Alias for the designer's grid; most grid code here works through it.
    /// </summary>
    readonly DataGridView dgv;
    /// <summary>
    /// Null until the worker task in LoadApplicationsAsync finishes, and replaced entirely by
    /// RefreshCheckBoxesAsync, so handlers read it again and check it for null each time.
    /// </summary>
    CSApplications? csApplications;
    /// <summary>
    /// Output folder chosen in BtCreate_Click. It is kept between runs, so the dialog appears only
    /// once. It is reset to null after an invalid choice, a cancel or an error, so the next run
    /// asks again.
    /// </summary>
    string? outputFolder;
    readonly ToolTip toolTip1 = new ToolTip();
    readonly string userName = Environment.UserName;
    /// <summary>
    /// Lower-case account names that may see the Config button; Form1_Load compares them with the
    /// lower-cased Environment.UserName.
    /// </summary>
    readonly List<string> members = ["john.doe", "jane.doe", "max.mustermann", "erika.mustermann"];
    /// <summary>
    /// Created for each copy run in BtCreate_Click and disposed and nulled in its finally block; a
    /// second click during a run cancels through it.
    /// </summary>
    CancellationTokenSource? cancellationTokenSource;
    /// <summary>
    /// True only from the start of a copy to its finally block; while true, BtCreate acts as a
    /// cancel button.
    /// </summary>
    bool isCopyInProgress;

    #endregion

    #region Constructor

    public Form1()
    {
        InitializeComponent();
        // Set after InitializeComponent because the grid is created there; as a readonly field it
        // can only be assigned in the constructor.
        dgv = DgvAdditionalData;
    }

    #endregion Constructor

    #region Form and control events

    void SetToolTips()
    {
        // AutomaticDelay goes first because setting it also resets the other delays: 5000 gives
        // AutoPopDelay 50000, InitialDelay 5000 and ReshowDelay 1000. The next two lines then
        // lower InitialDelay to 300 and ReshowDelay to 100, while AutoPopDelay stays at 50000 ms.
        toolTip1.AutomaticDelay = 5000;
        toolTip1.InitialDelay = 300;
        toolTip1.ReshowDelay = 100;
        toolTip1.IsBalloon = true;
        toolTip1.ShowAlways = true;

        toolTip1.SetToolTip(LbDescription, "Please describe the problem so that support can analyse it better.");
        toolTip1.SetToolTip(LbSelectOptions, "Select the applications you want to report on.");
        toolTip1.SetToolTip(BtConfig, "Configure possible applications");
        toolTip1.SetToolTip(LbAdditional, "You can add the data by drag & drop or by clicking on the icons on the right.");
        toolTip1.SetToolTip(PbAddFolders, "Add folders by browsing");
        toolTip1.SetToolTip(PbAddFiles, "Add files by browsing");
        toolTip1.SetToolTip(BtCreate, "Create the report package");

    }

    async void Form1_Load(object sender, EventArgs e)
    {
        dgv.AllowDrop = true;
        // Lets the grid build its columns from AdditionalData's properties when UpdateDgvSource
        // assigns a BindingSource.
        dgv.AutoGenerateColumns = true;
        dgv.EnableDoubleBuffering();

        // The file version from the executable's version resource is added to the title after a
        // space; if the path or version is blank, the title stays as the designer set it.
        var processPath = Application.ExecutablePath;
        if (!string.IsNullOrWhiteSpace(processPath))
        {
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(processPath);
            var version = fileVersionInfo.FileVersion;
            if (!string.IsNullOrWhiteSpace(version))
            {
                Text += " " + version;
            }
        }

        #region Validations

        LbStatus.Text = "Loading...";
        // Create stays disabled until the finally block of LoadApplicationsAsync enables it again,
        // whether loading succeeded, found nothing or failed.
        BtCreate.Enabled = false;
        // When LogFilePath is null, the log goes to ZallaLor.log in the temp folder.
        InitializeLogging(LogFilePath ?? Path.Combine(Path.GetTempPath(), "ZallaLor.log"));
        _ = Task.Run(() => Invoke(SetToolTips));

        var isAdmin = IsRunningAsAdmin();
        if (isAdmin)
        {
            Text += " (Administrator)";
        }

        // Both conditions must hold: the process is elevated, and the lower-cased account name is
        // in members.
        BtConfig.Visible = isAdmin && members.Contains(userName.ToLower());

        #endregion

        // Not awaited, so Form1_Load returns while the applications load; LoadApplicationsAsync
        // catches its own exceptions.
        _ = LoadApplicationsAsync();
    }

    async Task LoadApplicationsAsync()
    {
        try
        {
            // The constructor runs on a worker thread. The await resumes on the UI thread, so the
            // labels and bindings below are updated from there.
            await Task.Run(() => { csApplications = new CSApplications(); });

            if (csApplications == null)
            {
                LbStatus.Text = "Failed to initialize applications.";
                Log(TraceEventType.Error, LbStatus.Text, nameof(LoadApplicationsAsync));
                return;
            }

            // With OnPropertyChanged, each edit in the text box is written to ProblemDescription
            // straight away; the true argument turns on formatting.
            TbDescription.DataBindings.Add("Text", csApplications, nameof(csApplications.ProblemDescription), true, DataSourceUpdateMode.OnPropertyChanged);
            var filteredApps = csApplications.Application;


            //About the condition .Any : we want to know if we really find an app that is installed, it this isn't the case we don't want to show checkboxes and so on.
            if (filteredApps.Count == 0 || !filteredApps.Any(x => x.IsInstalled))
            {
                LbStatus.Text = "No installed applications found.";
                Log(TraceEventType.Information, LbStatus.Text, nameof(LoadApplicationsAsync));
                return;
            }

            // Only installed applications get a box, but each box keeps that application's index
            // in the full list.
            await CreateApplicationCheckBoxesAsync(filteredApps);
            LbStatus.Text = string.Empty; // Clear loading message
        }
        catch (Exception ex)
        {
            LbStatus.Text = "Error loading applications.";
            LogException(ex, "Error in Form1_Load");
        }
        finally
        {
            // Also runs after the early returns, so Create still works with no applications;
            // BtCreate_Click then accepts additional data on its own.
            BtCreate.Enabled = true;
        }
    }

    async Task CreateApplicationCheckBoxesAsync(BindingList<CSApplication> apps)
    {
        // Collect checkbox data on background thread
        var checkBoxData = await Task.Run(() =>
        {
            // Each tuple keeps the application's position in apps, not its position among the
            // installed ones. For example, with A not installed and B and C installed, the result
            // is (1, "Ch_1", B) and (2, "Ch_2", C).
            var data = new List<(int index, string name, string displayName)>();
            for (var i = 0; i < apps.Count; i++)
            {
                if (apps[i].IsInstalled)
                {
                    data.Add((i, $"Ch_{i}", apps[i].DisplayName));
                }
            }

            return data;
        });

        // Create UI elements on UI thread
        if (checkBoxData.Count > 0)
        {
            // Layout is suspended while the boxes are added, so Flp1 lays them out once, at
            // ResumeLayout(true).
            Flp1.SuspendLayout();
            try
            {
                // All the new boxes share this one Font instance.
                var font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point);

                foreach (var data in checkBoxData)
                {
                    var name = data.name;
                    var displayName = data.displayName;
                var ch = new CheckBox
                {
                    Name = name,
                    Text = displayName,
                    AutoSize = true,
                    UseMnemonic = false,
                    Enabled = true,
                    Font = font
                };
                ch.CheckedChanged += CheckBox_CheckedChanged;
                Flp1.Controls.Add(ch);
            }
            }
            finally
            {
                Flp1.ResumeLayout(true);
            }
        }
    }

    void CheckBox_CheckedChanged(object? sender, EventArgs e)
    {
        if (sender is not CheckBox cb || string.IsNullOrEmpty(cb.Name))
        {
            return; // Exit early for invalid sender
        }

        // Parse index from checkbox name (Ch_0, Ch_1, etc.)
        if (!int.TryParse(cb.Name.Substring(3), out var index))
        {
            // Reached when the text after the first three characters of the name is not an
            // integer; "Ch_2" gives "2", which parses to index 2.
            return; // Exit early for invalid index
        }

        // Validate context and index bounds
        if (csApplications?.Application == null ||
            index < 0 || index >= csApplications.Application.Count)
        {
            // Also catches a box whose index falls outside a list that has been reloaded.
            return; // Exit early for invalid context
        }

        // Update application selection state
        var application = csApplications.Application[index];
        // BtCreate_Click reads Selected to decide whether there is anything to copy.
        application.Selected = cb.Checked;
    }

        void Dgv1_DragEnter(object? sender, DragEventArgs e)
    {
        // Check if the drag data contains file drop data
        if (e.Data is not null && e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // Only file-drop data gets the Copy effect; any other data keeps the default effect,
            // so the drop is refused.
            e.Effect = DragDropEffects.Copy; // Accept the drop effect
        }
    }

    void Dgv1_DragDrop(object? sender, DragEventArgs e)
    {
        // Check if the drag data contains file drop data
        if (e.Data is not null && e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // Retrieve the dropped file names
            if (e.Data.GetData(DataFormats.FileDrop) is string[] file)
            {
                // Dropped paths can be files or folders; both are added exactly as given.
                UpdateDgvSource(file);
            }
        }
    }

    void Dgv1_KeyDown(object? sender, KeyEventArgs e)
    {
        // Check if data exists before starting
        if (csApplications?.Additional == null || csApplications.Additional.Count == 0)
        {
            // With no additional entries, Delete does nothing and the key is not marked handled.
            return; // Exit early
        }

        if (e.KeyCode == Keys.Delete)
        {
            // This local dgv hides the field; it is the grid that raised the event.
            var dgv = (DataGridView)sender!;
            var rez = MessageBox.Show("Are you sure you want to delete this entry(s)?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rez == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // Check if the row is a new row placeholder (not committed to DataSource)
                    if (!row.IsNewRow)
                    {
                        // Removed through the binding, so its item also leaves Additional; Mono's
                        // grid would remove only its own row.
                        ((BindingSource)dgv.DataSource).Remove(row.DataBoundItem);
                    }
                }

                // Mono's grid keeps its scroll offset when rows go, so once all rows fit it hid
                // the first ones with no scroll bar left; making the first row current scrolls
                // back to the top.
                if (dgv.Rows.Count > 0)
                {
                    dgv.CurrentCell = dgv.Rows[0].Cells[0];
                }

                // Marked handled only after a Yes, so a No leaves the key to the grid's normal
                // handling.
                e.Handled = true;
            }
        }
    }

    void Dgv1_CellContentClick([NotNull] object? sender, DataGridViewCellEventArgs e)
    {
        // Check if the row index is valid before accessing properties
        if (e.RowIndex >= 0)
        {
            // The tooltip is set on the clicked cell: the Delete hint while its row is selected,
            // empty text otherwise.
            var row = dgv.Rows[e.RowIndex];
            var cell = row.Cells[e.ColumnIndex];
            if (row.Selected)
            {
                cell.ToolTipText = "Press DEL to remove selected item (s)";
            }
            else
            {
                cell.ToolTipText = string.Empty;
            }
        }
    }

    void Dgv1_DataError(object? sender, DataGridViewDataErrorEventArgs e)
    {
        // Formatting and parsing errors in the grid are ignored, so they raise neither the default
        // error dialog nor an exception.
        e.ThrowException = false; // Prevent throwing exception on error
    }

    void UpdateDgvSource(string[]? data)
    {
        // Paths are quietly ignored while csApplications or its Additional list is null, for
        // example during loading.
        if (csApplications?.Additional != null)
        {
            // Duplicates are found by exact, case-sensitive match on Data, so "C:\a.txt" and
            // "c:\a.txt" are both added.
            foreach (var item in data!)
            {
                // Check if item already exists to avoid duplicates
                if (!csApplications.Additional.Any(x => x.Data == item))
                {
                    csApplications.Additional.Add(new AdditionalData { Data = item });
                }
            }

            // A new BindingSource is assigned on every update, so the grid reads the whole list
            // again; Dgv1_KeyDown removes items through this BindingSource.
            var bindingSource = new BindingSource { DataSource = csApplications.Additional };
            dgv.DataSource = bindingSource;
        }
    }

    void PbAddFiles_MouseDown(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // With Multiselect on, all the chosen files come back in FileNames.
            using var ofd = new OpenFileDialog { Multiselect = true };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                var addresses = ofd.FileNames; // Capture selected file names
                UpdateDgvSource(addresses);
            }
        }
    }

    void PbAddFolders_MouseDown([NotNull] object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            using var fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // net48's dialog picks a single folder.
                UpdateDgvSource([fbd.SelectedPath]);
            }
        }
    }

    async void BtConfig_Click([NotNull] object? sender, EventArgs e)
    {
        // The main window is hidden while the configurator is open as a modal dialog, then
        // RefreshCheckBoxesAsync rebuilds the model and the check boxes.
        using var frm = new Configurator();
        Hide();
        frm.ShowDialog();
        Show();
        await RefreshCheckBoxesAsync();
    }

    async Task RefreshCheckBoxesAsync()
    {
        // Preserve existing Additional data and problem description before reloading
        var previousAdditional = csApplications?.Additional?.ToList() ?? [];
        var previousDescription = csApplications?.ProblemDescription ?? string.Empty;

        // The old description and entries were saved above because the new instance replaces the
        // old one entirely.
        try
        {
            await Task.Run(() => { csApplications = new CSApplications(); });
        }
        catch (Exception ex)
        {
            // Reported as in LoadApplicationsAsync; the previous applications stay in place.
            LbStatus.Text = "Error loading applications.";
            LogException(ex, "Error reloading applications");
            return;
        }

        if (csApplications == null)
        {
            return;
        }

        // Restore preserved data into the new instance
        csApplications.ProblemDescription = previousDescription;
        foreach (var item in previousAdditional)
        {
            // The saved entries are added to the new Additional list one at a time, in their old
            // order.
            csApplications.Additional.Add(item);
        }

        // Re-bind data to UI controls
        TbDescription.DataBindings.Clear();
        TbDescription.DataBindings.Add("Text", csApplications, nameof(csApplications.ProblemDescription),
            true, DataSourceUpdateMode.OnPropertyChanged);

        // Restore DataGridView binding
        if (csApplications.Additional.Count > 0)
        {
            dgv.DataSource = new BindingSource { DataSource = csApplications.Additional };
        }

        // Refresh checkboxes; the removed ones are disposed to release their handles
        var oldCheckBoxes = Flp1.Controls.Cast<Control>().ToList();
        Flp1.Controls.Clear();
        oldCheckBoxes.ForEach(c => c.Dispose());
        var apps = csApplications.Application;
        // Uses the same test as LoadApplicationsAsync; with no installed application the panel
        // stays empty.
        if (apps.Any(x => x.IsInstalled))
        {
            await CreateApplicationCheckBoxesAsync(apps);
        }
    }

    async void BtCreate_Click(object? sender, EventArgs e)
    {
        // If copy is already in progress, cancel it
        if (isCopyInProgress)
        {
            // A click during a copy only asks for cancellation; the running call's catch and
            // finally blocks restore the button and the status text.
            cancellationTokenSource?.Cancel();
            LbStatus.Text = "Cancelling...";
            Log(TraceEventType.Warning, "Copy operation cancelled by user", nameof(BtCreate_Click));
            return;
        }

        // Initialize the label with empty text
        LbStatus.Text = string.Empty;

        // Check if there are selected applications or additional data before proceeding
        if (csApplications == null ||
            (!csApplications.Application.Any(x => x.Selected) &&
             !csApplications.Additional.Any()))
        {
            LbStatus.Text = "No data to copy!";
            Log(TraceEventType.Warning, LbStatus.Text, nameof(BtCreate_Click));
            return;
        }

        #region Output folder selection (UI thread - dialog must run on UI thread)

        // The dialog appears only when no folder is remembered; later runs reuse outputFolder
        // without asking.
        if (string.IsNullOrEmpty(outputFolder))
        {
            using var fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            outputFolder = fbd.SelectedPath;
            LbStatus.Text = "Please wait, data is being copied...";
            Log(TraceEventType.Information, $"Selected output folder: {outputFolder}", nameof(BtCreate_Click));
        }

        // Also catches a remembered folder that has since been deleted; resetting outputFolder
        // makes the next click ask again.
        if (string.IsNullOrEmpty(outputFolder) || !Directory.Exists(outputFolder))
        {
            LbStatus.Text = "⚠️ Invalid output folder!";
            Log(TraceEventType.Error, LbStatus.Text, nameof(BtCreate_Click));
            outputFolder = null;
            return;
        }

        // Prevent setting an additional data path as output folder
        if (csApplications.Additional?.Any(x =>
                string.Equals(x.Data, outputFolder, StringComparison.OrdinalIgnoreCase)) == true)
        {
            LbStatus.Text = "⚠️ Output folder cannot be one of the additional data paths!";
            Log(TraceEventType.Error, LbStatus.Text, nameof(BtCreate_Click));
            // Reset so the next click shows the folder dialog again.
            outputFolder = null;
            return;
        }

        // Prepare output subfolder and archive filename
        var outputSubFolder = Path.Combine(outputFolder, "ZallaLor_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        // The archive sits beside the subfolder, named as the subfolder plus an extension: .7z
        // when Is7zAvailable returns true, else .zip. For example, Out\ZallaLor_<timestamp>
        // becomes Out\ZallaLor_<timestamp>.7z.
        var zipPath = Is7zAvailable() ? outputSubFolder + ".7z" : outputSubFolder + ".zip";

        #endregion

        #region Set up for copy operation

        // Disposes any leftover source before making a new one; normally the previous finally
        // block has already set it to null.
        cancellationTokenSource?.Dispose();
        cancellationTokenSource = new CancellationTokenSource();
        isCopyInProgress = true;

        // Store original button text and update button for cancellation
        var originalButtonText = BtCreate.Text;
        BtCreate.Text = "Cancel";
        Pbar1.Visible = true;

        Pbar1.Style = ProgressBarStyle.Marquee;
        Pbar1.Refresh();
        Application.DoEvents(); // aggressive: pump the message queue

        #endregion

        try
        {
            // Progress<T> captures the UI synchronization context when it is created here, so
            // reports from the worker are posted back to the UI thread.
            var progress = new Progress<string>(status =>
            {
                // Update UI on the UI thread
                LbStatus.Text = status;
            });

            await Task.Run(async () =>
            {
                // The subfolder is created on the worker thread, and CopyAppsData gets the token
                // of the source made above.
                Directory.CreateDirectory(outputSubFolder);
                await CopyAppsData(csApplications, outputSubFolder, progress, cancellationTokenSource.Token);
            });

            // CopyAppsData creates the archive itself, so check for it here
            var resultFile = File.Exists(zipPath)
                ? zipPath
                : (File.Exists(outputSubFolder + ".zip") ? outputSubFolder + ".zip" : string.Empty);

            // resultFile is zipPath if it exists, otherwise the .zip name; without 7z both are the
            // same path. Empty means neither file exists.
            if (!string.IsNullOrEmpty(resultFile))
            {
                LbStatus.Text = "Data successfully copied!";
                Log(TraceEventType.Information, LbStatus.Text + " Archive: " + resultFile, nameof(BtCreate_Click));
                // Opens Explorer with the archive selected; /select takes the quoted path after
                // the comma.
                Process.Start(new ProcessStartInfo { FileName = "explorer.exe", Arguments = $"/select,\"{resultFile}\"", UseShellExecute = true });
            }
            else
            {
                LbStatus.Text = "⚠️ Copy finished but no archive was created. See log for details.";
                Log(TraceEventType.Error, LbStatus.Text, nameof(BtCreate_Click));
        }

        #region catch

        }
        catch (OperationCanceledException)
        {
            // A cancel forgets the output folder, so the next run asks for one; the error path
            // below does the same.
            outputFolder = null;
            LbStatus.Text = "Copy operation cancelled.";
            Log(TraceEventType.Warning, "Copy operation was cancelled", nameof(BtCreate_Click));
        }
        catch (Exception ex)
        {
            outputFolder = null;

            LbStatus.Text = "⚠️ Error: " + ex.Message;
            LogException(ex, "Error copying data");
        }

        #endregion

        finally
        {
            // Runs on every outcome once setup has finished, including cancel and error.
            isCopyInProgress = false;
            BtCreate.Text = originalButtonText;

            // Clean up temporary output folder (report has been zipped)
            try
            {
                if (Directory.Exists(outputSubFolder))
                {
                    Directory.Delete(outputSubFolder, true);
                }
            }
            catch (Exception cleanupEx)
            {
                // A failed delete is only logged, so it does not replace the result message
                // already shown.
                LogException(cleanupEx, "Could not delete temporary folder");
            }

            Pbar1.Style = ProgressBarStyle.Blocks;
            Pbar1.Visible = false;
            cancellationTokenSource?.Dispose();
            cancellationTokenSource = null;
        }
    }

    async void Form1_KeyDown(object? sender, KeyEventArgs e)
    {
        // Ctrl+Alt+A opens the configurator as BtConfig_Click does, without the admin or members
        // check; because KeyPreview is on, the form gets the key whichever control has focus.
        if (e.Control && e.Alt && e.KeyCode == Keys.A)
        {
            using var frm = new Configurator();
            Hide();
            frm.ShowDialog();
            Show();
            await RefreshCheckBoxesAsync();
        }
        else if (e.KeyCode == Keys.F1)
        {
            // F1 opens the quick guide PDF, as the help link does.
            await OpenQuickGuide();
        }
    }

    async void LbHelp_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            await Task.Run(() => OpenQuickGuide());
        }
    }

    static async Task OpenQuickGuide()
    {
        // The guides sit next to the executable, in the application base directory.
        var dir = AppContext.BaseDirectory;
        // Prefer the localized quick guide when the UI is German, otherwise the English one
        var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        // A German UI culture gives "de" and Kurzanleitung.pdf; any other culture gives Quick
        // guide.pdf.
        var fileName = lang.Equals("de", StringComparison.OrdinalIgnoreCase) ? "Kurzanleitung.pdf" : "Quick guide.pdf";
        var quickGuide = Path.Combine(dir, fileName);
        try
        {
            if (File.Exists(quickGuide))
            {
                // UseShellExecute opens the PDF in the program registered for it.
                await Task.Run(() => Process.Start(new ProcessStartInfo { FileName = quickGuide, UseShellExecute = true }));
            }
            else
            {
                // When the chosen file is missing, the English guide is tried instead; for a
                // non-German UI this repeats the same check. If neither file exists, nothing opens
                // and nothing is logged.
                var fallbackPath = Path.Combine(dir, "Quick guide.pdf");
                if (File.Exists(fallbackPath))
                {
                    await Task.Run(() => Process.Start(new ProcessStartInfo { FileName = fallbackPath, UseShellExecute = true }));
                }
            }
        }
        catch (Exception ex)
        {
            // Logs the first path tried, even when the error came from opening the fallback.
            LogException(ex, $"Error opening {quickGuide}");
        }
    }

    void Form1_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Closes the trace listeners as the window closes.
        CloseTraceListeners();
    }

    #endregion events
}
