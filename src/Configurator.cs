/*
 * Loads the application list from a JSON file beside the executable, shows it in an editable grid,
 * and on closing asks whether to write the list back. The grid is bound through a BindingSource to
 * csApps.Applications, so row edits, additions and removals change that list directly. The
 * generated SpecificData column is replaced by an unbound combo box column, and the combo box
 * handlers keep each row's SpecificData list in step with what the user picks, types or deletes.
 * The editing handlers pass the value being edited between them through editingOriginalValue and
 * editingNewValue. The first table row is resized to the grid's preferred height whenever rows are
 * added or removed.
 */
using ZallaLor.Json;
using ZallaLor.Utils;
using System.Linq;
using static ZallaLor.Utils.Helper;

namespace ZallaLor;

public partial class Configurator : Form
{
    /// <summary>
    /// Alias for DgvApplications, assigned after InitializeComponent creates the control; the
    /// handlers that cast sender to a local dgv refer to the same grid.
    /// </summary>
    private readonly DataGridView dgv;
    /// <summary>
    /// The file sits next to the executable, in the application base directory.
    /// </summary>
    private readonly string jsonFile = Path.Combine(AppContext.BaseDirectory, "Applications.json");
    /// <summary>
    /// Holds the whole loaded document; its Applications list is the data behind the grid, and
    /// FormClosing serializes this object.
    /// </summary>
    private AppsList csApps = new();
    /// <summary>
    /// The SpecificData value the cell held when its combo editor opened, or the last value
    /// committed since; the handlers remove this entry from the row's list when it is replaced or
    /// cleared.
    /// </summary>
    private string? editingOriginalValue;
    /// <summary>
    /// Text typed into the combo box, captured on Leave or in DataError, read by Dgv_CellEndEdit
    /// and then cleared there.
    /// </summary>
    private string? editingNewValue;

    public Configurator()
    {
        InitializeComponent();

        dgv = DgvApplications;
        dgv.EnableDoubleBuffering();

        // Lets Configurator_KeyDown see keys before the focused control does, so Ctrl+Alt+A is
        // swallowed wherever the focus is.
        KeyPreview = true;
    }

    private void Configurator_Load(object sender, EventArgs e)
    {
        // A null result falls back to an empty list, so the grid always has an object to bind to.
        AppsList? csa = JsonUtilities.ReadJsonFile<AppsList>(jsonFile);
        csApps = csa ?? new AppsList();

        // Checked before anything is written, so the label says whether closing would create or
        // replace the file.
        string overwritedOrNot = File.Exists(jsonFile) ? "overwritten" : "created";
        Lb1.Text = $"Configuration File <Applications.json> will be {overwritedOrNot} by closing this window";

        // A document without an Applications list gets an empty one, so rows typed into the grid
        // are added to a real list.
        if (csApps?.Applications == null)
        {
            csApps!.Applications = [];
        }

        BindingSource bindingSource = new()
        {
            DataSource = csApps?.Applications
        };

        dgv.DataSource = bindingSource;

        // The generated column for SpecificData is swapped for a combo box column at the same
        // index. DataPropertyName is null, so the new column is unbound and its cells hold only
        // what the handlers write into them.
        DataGridViewColumn? specificDataColumn = dgv.Columns["SpecificData"];
        if (specificDataColumn != null)
        {
            int columnIndex = specificDataColumn.Index;
            dgv.Columns.RemoveAt(columnIndex);

            DataGridViewComboBoxColumn newComboBoxColumn = new()
            {
                Name = "SpecificData",
                HeaderText = "SpecificData",
                ValueType = typeof(string),
                DataPropertyName = null,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                FlatStyle = FlatStyle.Flat
            };
            dgv.Columns.Insert(columnIndex, newComboBoxColumn);

            // Every other column sizes to its content, and the SpecificData column takes the
            // remaining width.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Name != "SpecificData")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
                else
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        dgv.ClearSelection();

        UpdateDgvHeight();
    }

    /// <summary>
    /// Sets the first table row to the grid's preferred height at its current width, so the grid
    /// grows and shrinks with its rows. Row 1 keeps its percent style and gives the text box
    /// whatever is left above the 30-pixel label row.
    /// </summary>
    private void UpdateDgvHeight()
    {
        try
        {
            Tlp1.SuspendLayout();

            // A height of 0 in the proposed size leaves the height open while the width stays
            // fixed.
            int preferredHeight = dgv.GetPreferredSize(new Size(dgv.Width, 0)).Height;

            if (Tlp1.RowStyles.Count > 0)
            {
                RowStyle row = Tlp1.RowStyles[0];
                row.SizeType = SizeType.Absolute;
                row.Height = preferredHeight;
            }
            else
            {
                Tlp1.RowStyles.Add(new RowStyle(SizeType.Absolute, preferredHeight));
            }
        }
        catch (Exception eU)
        {
            LogException(eU, "Error updating DataGridView height");
        }
        finally
        {
            // Runs in finally so layout resumes even when measuring throws.
            Tlp1.ResumeLayout();
        }
    }

    private void Dgv_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) => UpdateDgvHeight();

    private void Dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) => UpdateDgvHeight();

    /// <summary>
    /// Commits a combo box choice as soon as the cell turns dirty instead of waiting for focus to
    /// leave; a value the column cannot accept then reaches Dgv_DataError in the Commit context.
    /// </summary>
    private void Dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        if (dgv.IsCurrentCellDirty && dgv.CurrentCell != null)
        {
            if (dgv.CurrentCell.OwningColumn?.Name == "SpecificData")
            {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }

    private void Dgv_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        // Negative indices are header cells, which have no editor.
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
        {
            return;
        }

        DataGridView dgv = (DataGridView)sender;
        if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
        {
            // Starting the edit and dropping the list down opens the choices on the first click or
            // keyboard move into the cell.
            dgv.BeginEdit(true);
            if (dgv.EditingControl is ComboBox cb)
            {
                cb.DroppedDown = true;
            }
        }
    }

    /// <summary>
    /// The grid can hand the same ComboBox to later edits, so each handler is removed before being
    /// added, and no handler runs twice per event.
    /// </summary>
    private void Dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        DataGridView dgv = (DataGridView)sender;
        if (e.Control is ComboBox comboBox)
        {
            if (dgv.CurrentCell?.OwningColumn?.Name == "SpecificData")
            {
#pragma warning disable IDE1005 // Delegate invocation can be simplified
                comboBox.SelectionChangeCommitted -= new EventHandler(ComboBox_SelectionChangeCommitted!);
                comboBox.KeyDown -= new KeyEventHandler(ComboBox_KeyDown!);
                comboBox.Leave -= new EventHandler(ComboBox_Leave!);
#pragma warning restore IDE1005

                editingOriginalValue = dgv.CurrentCell.Value?.ToString();
                editingNewValue = null;

                // DropDown style lets the user type a value that is not in the list, with
                // auto-complete drawn from the list items.
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;

                App? currentRow = dgv.CurrentRow?.DataBoundItem as App;
                if (currentRow != null)
                {
                    try
                    {
                        // The list starts with an empty string, so index 0 stands for no value;
                        // the row's own entries follow. For entries ["a","b"] the items are ["",
                        // "a", "b"].
                        List<string?>? items = [""];
                        if (currentRow.SpecificData != null)
                        {
                            items.AddRange(currentRow.SpecificData);
                        }
                        // Clearing DataSource first resets the binding before the new list is
                        // assigned.
                        comboBox.DataSource = null;
                        comboBox.DataSource = new BindingSource(items, "");

                        if (!string.IsNullOrEmpty(editingOriginalValue))
                        {
                            comboBox.Text = editingOriginalValue;
                        }
                        else
                        {
                            comboBox.SelectedIndex = 0;
                        }
                    }
                    catch (Exception exc)
                    {
                        LogException(exc, "Error populating ComboBox in Configurator");
                    }
                }

                comboBox.SelectionChangeCommitted += new EventHandler(ComboBox_SelectionChangeCommitted!);
                comboBox.KeyDown += new KeyEventHandler(ComboBox_KeyDown!);
                comboBox.Leave += new EventHandler(ComboBox_Leave!);

                // Gives the editor the grid's cell background instead of the default control
                // color.
                e.CellStyle!.BackColor = dgv.DefaultCellStyle.BackColor;
                comboBox.BackColor = dgv.DefaultCellStyle.BackColor;
            }
        }
    }

    /// <summary>
    /// Keeps the trimmed text for Dgv_CellEndEdit, which runs after the editor has lost focus.
    /// </summary>
    private void ComboBox_Leave(object sender, EventArgs e)
    {
        if (sender is ComboBox comboBox)
        {
            editingNewValue = comboBox.Text?.Trim();
        }
    }

    /// <summary>
    /// Delete removes the entry named by the text; Backspace removes the original entry when all
    /// text is selected or the caret is at the start with nothing selected; Ctrl+Alt+A is
    /// swallowed.
    /// </summary>
    private void ComboBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (sender is ComboBox comboBox)
        {
            App? currentRowApp = dgv.CurrentRow?.DataBoundItem as App;
            if (currentRowApp == null || dgv.CurrentCell == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                // With text "a" and entries ["a","b"], the entries become ["b"], the cell is
                // cleared and the items become ["", "b"] with the blank one selected.
                string? itemToDelete = comboBox.Text?.Trim();

                if (!string.IsNullOrEmpty(itemToDelete))
                {
                    bool removed = currentRowApp.SpecificData?.Remove(itemToDelete) == true;
                    if (removed)
                    {
                        dgv.CurrentCell.Value = null;
                        editingOriginalValue = null;

                        List<string?>? updatedItems = [""];
                        if (currentRowApp.SpecificData != null)
                        {
                            updatedItems.AddRange(currentRowApp.SpecificData);
                        }
                        comboBox.DataSource = null;
                        comboBox.DataSource = new BindingSource(updatedItems, "");
                        comboBox.SelectedIndex = 0;
                    }

                    // SuppressKeyPress keeps the key from also editing the ComboBox text after the
                    // entry is removed; text that names no entry is edited as usual.
                    e.Handled = removed;
                    e.SuppressKeyPress = removed;
                    return;
                }

                // Delete on empty text is marked handled, so nothing else acts on it.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Back)
            {
                bool allTextSelected = comboBox.SelectionLength == comboBox.Text.Length && comboBox.Text.Length > 0;
                bool emptyTextWithOriginal = comboBox.SelectionStart == 0 && comboBox.SelectionLength == 0 && !string.IsNullOrEmpty(editingOriginalValue);

                // In any other Backspace case the method returns and the key edits the text as
                // usual.
                if (allTextSelected || emptyTextWithOriginal)
                {
                    if (!string.IsNullOrEmpty(editingOriginalValue))
                    {
                        bool removed = currentRowApp.SpecificData?.Remove(editingOriginalValue) == true;
                        if (removed)
                        {
                            dgv.CurrentCell.Value = null;
                            editingOriginalValue = null;

                            List<string?>? updatedItems = [""];
                            if (currentRowApp.SpecificData != null)
                            {
                                updatedItems.AddRange(currentRowApp.SpecificData);
                            }
                            comboBox.DataSource = null;
                            comboBox.DataSource = new BindingSource(updatedItems, "");
                            comboBox.SelectedIndex = 0;
                            comboBox.Text = "";
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (e.Control && e.Alt && e.KeyCode == Keys.A)
            {
                // Ctrl+Alt+A is swallowed here as well as in Configurator_KeyDown.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// Picking the blank item removes the original entry and clears the cell. Picking another item
    /// puts it in place of the original: with original "a", entries ["a","b"] and a pick of "b",
    /// the entries become ["b"] and the cell shows "b".
    /// </summary>
    private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
        if (sender is ComboBox comboBox)
        {
            App? currentRowApp = dgv.CurrentRow?.DataBoundItem as App;
            if (currentRowApp == null || dgv.CurrentCell == null)
            {
                return;
            }

            string? selectedItem = comboBox.SelectedItem?.ToString();

            if (string.IsNullOrEmpty(selectedItem))
            {
                if (!string.IsNullOrEmpty(editingOriginalValue))
                {
                    currentRowApp.SpecificData?.Remove(editingOriginalValue);
                }
                dgv.CurrentCell.Value = null;
                editingOriginalValue = null;
            }
            else
            {
                if (selectedItem != editingOriginalValue)
                {
                    if (!string.IsNullOrEmpty(editingOriginalValue))
                    {
                        if (currentRowApp.SpecificData?.Contains(editingOriginalValue) == true)
                        {
                            currentRowApp.SpecificData.Remove(editingOriginalValue);
                        }
                    }

                    if (currentRowApp.SpecificData == null)
                    {
                        currentRowApp.SpecificData = [];
                    }

                    if (!currentRowApp.SpecificData.Contains(selectedItem))
                    {
                        currentRowApp.SpecificData.Add(selectedItem);
                    }

                    dgv.CurrentCell.Value = selectedItem;
                    editingOriginalValue = selectedItem;
                }
            }
        }
    }

    /// <summary>
    /// Values in the SpecificData column are checked against the column's Items, which stay empty
    /// here, so the grid raises DataError for them. For this column the handler writes the value
    /// back itself and turns off the exception.
    /// </summary>
    private void Dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        string colName = dgv.Columns[e.ColumnIndex].Name;
        int rowIndex = e.RowIndex;

        if (e.Context == DataGridViewDataErrorContexts.Commit || e.Context == DataGridViewDataErrorContexts.CurrentCellChange)
        {
            if (colName == "SpecificData")
            {
                string? itemToUpdate = null;
                // The open editor's text is preferred; without an editor, text captured earlier on
                // Leave is used.
                if (dgv.EditingControl is ComboBox currentCb)
                {
                    itemToUpdate = currentCb.Text?.Trim();
                    editingNewValue = itemToUpdate;
                }
                else if (!string.IsNullOrEmpty(editingNewValue))
                {
                    itemToUpdate = editingNewValue;
                }

                if (rowIndex >= 0 && e.ColumnIndex >= 0 && !string.IsNullOrEmpty(itemToUpdate))
                {
                    dgv.Rows[rowIndex].Cells[e.ColumnIndex].Value = itemToUpdate;
                }
                else if (string.IsNullOrEmpty(itemToUpdate))
                {
                    // No usable text leaves the cell empty.
                    dgv.Rows[rowIndex].Cells[e.ColumnIndex].Value = null;
                }

                e.ThrowException = false;
            }
            else
            {
                MessageBox.Show($"Error in column '{colName}':\n{e.Exception?.Message}", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.ThrowException = false;
            }
        }
        else if (e.Context == DataGridViewDataErrorContexts.Parsing)
        {
            // Parsing errors in the combo column are swallowed silently; other columns show a
            // message and keep the grid running.
            if (colName == "SpecificData")
            {
                e.ThrowException = false;
                return;
            }

            MessageBox.Show($"Invalid value for column '{colName}'.\nPlease enter a valid value.", "Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.ThrowException = false;
        }
        else
        {
            // Every other context, such as formatting or display, is ignored without a message.
            e.ThrowException = false;
        }
    }

    private void Dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
        {
            return;
        }

        _ = dgv.Columns[e.ColumnIndex].Name == "SpecificData";
    }

    private void Dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        if (e.ColumnIndex < 0 || dgv.Columns[e.ColumnIndex].Name != "SpecificData")
        {
            return;
        }

        if (dgv.EditingControl is ComboBox comboBox)
        {
            string? newValue = comboBox.Text?.Trim();
        }
    }

    private void Dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        // Mono's grid takes a typed-in new row as added when a cell edit ends but leaves its AddNew
        // pending, and cancelling it on the next move removes the row; ending the edit keeps it.
        (dgv.DataSource as BindingSource)?.EndEdit();

        if (e.RowIndex < 0 || e.ColumnIndex < 0)
        {
            return;
        }

        if (dgv.Columns[e.ColumnIndex].Name != "SpecificData")
        {
            return;
        }

        // Typed text wins over the cell value because the cell may still hold the value set before
        // the edit.
        App? currentRowApp = dgv.Rows[e.RowIndex].DataBoundItem as App;
        if (currentRowApp != null)
        {
            string? newValue = editingNewValue;
            if (string.IsNullOrEmpty(newValue))
            {
                newValue = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString()?.Trim();
            }

            // Empty text removes the original entry and clears the cell; new text takes the
            // original's place in the row's list, and is not added a second time if already
            // present.
            if (string.IsNullOrEmpty(newValue))
            {
                if (!string.IsNullOrEmpty(editingOriginalValue))
                {
                    _ = currentRowApp.SpecificData!.Remove(editingOriginalValue);
                }
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                editingOriginalValue = null;
            }
            else
            {
                if (newValue != editingOriginalValue)
                {
                    if (!string.IsNullOrEmpty(editingOriginalValue))
                    {
                        if (currentRowApp.SpecificData!.Contains(editingOriginalValue))
                        {
                            _ = currentRowApp.SpecificData.Remove(editingOriginalValue);
                        }
                    }

                    // A row added in the grid may have no list yet, so one is created before the
                    // value is added.
                    currentRowApp.SpecificData ??= [];
                    if (!currentRowApp.SpecificData.Contains(newValue))
                    {
                        currentRowApp.SpecificData.Add(newValue);
                    }

                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newValue;
                    editingOriginalValue = newValue;
                }
            }

            // Cleared so the next edit does not reuse this text.
            editingNewValue = null;
        }
    }

    private void Dgv_KeyDown(object sender, KeyEventArgs e)
    {
        // With no applications there is nothing to delete, and the key goes to the grid unchanged.
        if (csApps?.Applications == null || csApps.Applications.Count == 0)
        {
            return;
        }

        // Mono's grid keeps the focus while a cell is edited and also raises KeyDown for the keys
        // meant for the editing control, so Delete there is not taken as deleting rows.
        if (e.KeyCode == Keys.Delete && !((DataGridView)sender).IsCurrentCellInEditMode)
        {
            DataGridView dgv = (DataGridView)sender;
            if (MessageBox.Show(
                    $"Are you sure you want to delete this entry(s)?",
                    "Confirmation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) is DialogResult.Yes)
            {
                // Several selected cells can share a row, hence Distinct. Rows are removed from
                // the highest index down so earlier removals don't shift the indices still to
                // come. The new-row placeholder is skipped because it can't be removed. Rows go
                // through the binding, as Mono's grid removes only its own row, not the item.
                foreach (int rowIndex in dgv.SelectedCells
                    .Cast<DataGridViewCell>()
                    .Where(cell => !dgv.Rows[cell.RowIndex].IsNewRow)
                    .Select(cell => cell.RowIndex)
                    .Distinct()
                    .OrderByDescending(index => index)
                    .ToList())
                {
                    ((BindingSource)dgv.DataSource).RemoveAt(rowIndex);
                }
            }

            // Set whether or not the user confirmed, so the grid takes no further action on this
            // Delete.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Reached first for every key because KeyPreview is on; Ctrl+Alt+A is dropped before any
    /// control sees it.
    /// </summary>
    private void Configurator_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control && e.Alt && e.KeyCode == Keys.A)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// A failed validation keeps the form open. Yes writes the list, No closes without writing, and
    /// Cancel keeps the form open.
    /// </summary>
    private void Configurator_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (!Validate())
        {
            e.Cancel = true;
            return;
        }

        // Commits any cell still in edit, so its value is in the list before the save question.
        dgv.EndEdit();

        DialogResult result = MessageBox.Show(
            "Would you like to save the changes?",
            "Save Changes",
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question);

        if (result == DialogResult.Yes)
        {
            // Mono's grid leaves empty rows behind when rows are typed in; they are not written.
            csApps.Applications = csApps.Applications.Where(a => !string.IsNullOrWhiteSpace(a.DisplayName) || !string.IsNullOrWhiteSpace(a.ExeName)).ToList();

            // The file is written only when at least one application remains after filtering;
            // otherwise it is left as it was.
            if (csApps?.Applications != null && csApps.Applications.Count > 0)
            {
                JsonUtilities.WriteJsonFile(jsonFile, csApps, false);
            }
        }
        else if (result is DialogResult.Cancel)
        {
            e.Cancel = true;
        }
    }
}
