using System.Text.Json;
using ZallaLor.Applications;
using static ZallaLor.Tests.MainWindowTests;
using static ZallaLor.Tests.TestEnvironment;

namespace ZallaLor.Tests;

public class ConfiguratorTests
{
  static Configurator Open()
  {
    var form = new Configurator();
    form.Show();
    Application.DoEvents();
    return form;
  }

  static DataGridView Grid(Configurator form) => Get<DataGridView>(form, "dgv");

  /// <summary>Types into the current cell and leaves it with the key, as the grid takes them.</summary>
  static void Type(DataGridView grid, string text, Keys key)
  {
    grid.BeginEdit(true);
    grid.EditingControl.Text = text;
    Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(key));
  }

  static void Close(Configurator form, string answer)
  {
    AnswerMessageBox(answer);
    form.Close();
  }

  static List<(string? Name, string? Exe, string[] Data)> Saved() =>
    JsonDocument.Parse(File.ReadAllText(AppsJsonPath)).RootElement.GetProperty("Applications").EnumerateArray()
      .Select(a => (a.TryGetProperty("DisplayName", out var n) ? n.GetString() : null, a.TryGetProperty("ExeName", out var x) ? x.GetString() : null,
                    a.GetProperty("SpecificData").EnumerateArray().Select(d => d.GetString()!).ToArray())).ToList();

  [Fact]
  public void ARowTypedInAndSavedLandsInApplicationsJsonWithItsEntries()
  {
    WriteApps(Apps(App("Alpha", "alpha")));

    OnUiThread(() =>
    {
      var form = Open();
      var grid = Grid(form);
      grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["DisplayName"];
      Type(grid, "Delta", Keys.Tab);
      Type(grid, "delta", Keys.Tab);
      Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Tab));
      Type(grid, "one.txt", Keys.Enter);
      Close(form, "Yes");
    });

    var saved = Saved();
    Assert.Equal(["Alpha", "Delta"], saved.Select(a => a.Name));
    Assert.Equal("delta", saved[1].Exe);
    Assert.Equal(["one.txt"], saved[1].Data);
  }

  [Fact]
  public void AnEntryTypedForARowWhoseSpecificDataIsNullIsSaved()
  {
    WriteApps("{ \"Applications\": [ { \"DisplayName\": \"Alpha\", \"ExeName\": \"alpha\", \"SpecificData\": null } ] }");

    OnUiThread(() =>
    {
      var form = Open();
      var grid = Grid(form);
      grid.CurrentCell = grid.Rows[0].Cells["SpecificData"];
      Type(grid, "one.txt", Keys.Shift | Keys.Tab);
      Close(form, "Yes");
    });

    Assert.Equal(["one.txt"], Saved()[0].Data);
  }

  [Fact]
  public void ADeletedRowIsGoneOnlyWhenSavedAndNoLeavesTheFileAsItWas()
  {
    WriteApps(Apps(App("Alpha", "alpha"), App("Beta", "beta", "", "sub/spec.ini")));
    var before = File.ReadAllText(AppsJsonPath);

    foreach (var answer in new[] { "No", "Yes" })
    {
      OnUiThread(() =>
      {
        var form = Open();
        var grid = Grid(form);
        grid.CurrentCell = grid.Rows[1].Cells["ExeName"];
        grid.Rows[1].Cells["DisplayName"].Selected = true;
        var confirmation = AnswerMessageBox("Yes");
        Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        PumpUntil(() => confirmation() != null);
        Assert.DoesNotContain("Beta", ((BindingSource)grid.DataSource).Cast<Json.App>().Select(a => a.DisplayName));
        Close(form, answer);
      });

      if (answer == "No")
        Assert.Equal(before, File.ReadAllText(AppsJsonPath));
    }
    Assert.Equal(["Alpha"], Saved().Select(a => a.Name));
  }

  [Fact]
  public void DeleteInASpecificDataCellRemovesTheEntryWithoutAskingToDeleteTheRow()
  {
    WriteApps(Apps(App("Beta", "beta", "", "sub/spec.ini", "other.ini")));

    OnUiThread(() =>
    {
      var form = Open();
      var grid = Grid(form);
      grid.CurrentCell = grid.Rows[0].Cells["SpecificData"];
      var combo = (ComboBox)grid.EditingControl;
      combo.SelectedIndex = 1;
      Call(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
      var rowPrompt = AnswerMessageBox("No");
      Call(combo, "OnKeyDown", new KeyEventArgs(Keys.Delete));
      Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
      Application.DoEvents();
      Assert.Null(rowPrompt());
      Close(form, "Yes");
    });

    Assert.Equal(["other.ini"], Saved()[0].Data);
  }

  [Fact]
  public void CtrlAltAOpensTheConfiguratorAndTheMainWindowReloadsKeepingWhatWasEntered()
  {
    var bin = NewFolder("bin");
    WriteFile(bin, "alpha.exe");
    WriteFile(bin, "beta.exe");
    SetPath(bin);
    WriteApps(Apps(App("Alpha", "alpha")));
    var added = WriteFile(NewFolder("added"), "added.txt");

    OnUiThread(() =>
    {
      using var main = OpenMainWindow();
      Get<TextBox>(main, "TbDescription").Text = "Slow start";
      Call(main, "UpdateDgvSource", new object[] { new[] { added } });
      WriteApps(Apps(App("Alpha", "alpha"), App("Beta", "beta")));

      bool? suppressed = null;
      var timer = new System.Windows.Forms.Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        var configurator = Application.OpenForms.OfType<Configurator>().FirstOrDefault();
        if (configurator == null)
          return;
        timer.Stop();
        var keys = new KeyEventArgs(Keys.Control | Keys.Alt | Keys.A);
        Call(configurator, "OnKeyDown", keys);
        suppressed = keys.SuppressKeyPress;
        Close(configurator, "No");
      };
      timer.Start();
      Call(main, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.A));

      PumpUntil(() => CheckBoxes(main).Count == 2);
      Assert.True(suppressed);
      Assert.True(main.Visible);
      var apps = Get<CSApplications>(main, "csApplications");
      Assert.Equal("Slow start", apps.ProblemDescription);
      Assert.Equal([added], apps.Additional.Select(a => a.Data));
    });
  }
}
