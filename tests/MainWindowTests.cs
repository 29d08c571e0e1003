using System.IO.Compression;
using System.Diagnostics;
using Microsoft.Win32;
using ZallaLor.Applications;
using ZallaLor.Utils;
using static ZallaLor.Tests.TestEnvironment;

namespace ZallaLor.Tests;

public class MainWindowTests
{
  internal static Form1 OpenMainWindow()
  {
    var form = new Form1();
    form.Show();
    PumpUntil(() => Get<Button>(form, "BtCreate").Enabled);
    return form;
  }

  internal static string Status(Form1 form) => Get<Label>(form, "LbStatus").Text;

  internal static List<CheckBox> CheckBoxes(Form1 form) => Get<FlowLayoutPanel>(form, "Flp1").Controls.OfType<CheckBox>().ToList();

  internal static string App(string name, string exe, string workingSubPath = "", params string[] specificData) =>
    $"{{ \"DisplayName\": \"{name}\", \"ExeName\": \"{exe}\", \"WorkingSubPath\": \"{workingSubPath}\", " +
    $"\"SpecificData\": [{string.Join(", ", specificData.Select(s => $"\"{s}\""))}] }}";

  internal static string Apps(params string[] apps) => $"{{ \"Applications\": [ {string.Join(", ", apps)} ] }}";

  [Fact]
  public void StartShowsACheckBoxForEachApplicationWhoseExecutableIsFound()
  {
    var onPath = NewFolder("bin");
    WriteFile(onPath, "alpha.exe");
    var betaExe = WriteFile(NewFolder("beta"), "beta.exe");
    SetRegistryDefault(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\beta.exe", betaExe);
    SetPath(onPath);
    WriteApps(Apps(App("Gamma", "gamma"), App("Alpha", "alpha"), App("Beta", "beta.exe")));

    OnUiThread(() =>
    {
      using var form = OpenMainWindow();
      var boxes = CheckBoxes(form);
      Assert.Equal(["Alpha", "Beta"], boxes.Select(b => b.Text));
      Assert.Equal(string.Empty, Status(form));

      // The check box names carry the index into the whole list, so ticking Beta selects entry 2.
      boxes[1].Checked = true;
      var apps = Get<CSApplications>(form, "csApplications").Application;
      Assert.Equal([false, false, true], apps.Select(a => a.Selected));
    });
  }

  [Fact]
  public void StartWithoutApplicationsJsonSaysSoAndLogsIt()
  {
    File.Delete(AppsJsonPath);

    OnUiThread(() =>
    {
      using var form = OpenMainWindow();
      Assert.Equal("No installed applications found.", Status(form));
      Assert.Empty(CheckBoxes(form));
      using var log = new StreamReader(new FileStream(Helper.LogFilePath!, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
      Assert.EndsWith("[Information] LoadApplicationsAsync: No installed applications found.", log.ReadToEnd().TrimEnd());
    });
  }

  [Theory]
  [InlineData(true, ".7z")]
  [InlineData(false, ".zip")]
  public void CreateDataPacksTheDescriptionTheTickedApplicationAndTheAddedItems(bool with7z, string extension)
  {
    var bin = NewFolder("bin");
    WriteFile(bin, "alpha.exe");
    if (with7z) SetPath(bin); else SetPathWithout7z(bin);
    var work = NewFolder("work");
    WriteFile(work, "a.txt", "first");
    WriteFile(work, "b.log", "not listed");
    WriteFile(work, "sub/c.ini", "listed folder");
    WriteApps(Apps(App("Alpha", "alpha", work, "a.txt", "sub"), App("Beta", "alpha")));
    var extra = NewFolder("extra");
    var addedFile = WriteFile(extra, "picture.png");
    var addedFolder = Path.Combine(extra, "logs");
    WriteFile(addedFolder, "inner/deep.txt");
    var output = NewFolder("out");

    OnUiThread(() =>
    {
      using var form = OpenMainWindow();
      Get<TextBox>(form, "TbDescription").Text = "It crashes on start";
      CheckBoxes(form)[0].Checked = true;
      Call(form, "UpdateDgvSource", new object[] { new[] { addedFile, addedFolder } });
      Set(form, "outputFolder", output);

      Get<Button>(form, "BtCreate").PerformClick();
      PumpUntil(() => Status(form) != "Please wait, data is being copied..." && !Get<bool>(form, "isCopyInProgress"));
      Assert.Equal("Data successfully copied!", Status(form));
    });

    Assert.Empty(Directory.GetDirectories(output));
    var archive = Assert.Single(Directory.GetFiles(output));
    Assert.Equal(extension, Path.GetExtension(archive));
    var unpacked = NewFolder("unpacked");
    if (with7z)
      Process.Start(new ProcessStartInfo("7z", $"x -o\"{unpacked}\" \"{archive}\"") { UseShellExecute = false, RedirectStandardOutput = true })!.WaitForExit();
    else
      ZipFile.ExtractToDirectory(archive, unpacked);
    var files = Directory.GetFiles(unpacked, "*", SearchOption.AllDirectories)
      .Select(f => f.Substring(unpacked.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal);
    Assert.Equal(["Additional/logs/inner/deep.txt", "Additional/picture.png", "Alpha/Info.txt", "Alpha/a.txt", "Alpha/sub/c.ini", "ProblemDescription.txt"], files);
    Assert.Equal("It crashes on start", File.ReadAllText(Path.Combine(unpacked, "ProblemDescription.txt")));
    Assert.Contains("WorkingPath: " + work, File.ReadAllText(Path.Combine(unpacked, "Alpha", "Info.txt")));
  }

  [Fact]
  public void CreateDataRefusesNothingToCopyAndAnOutputFolderThatIsAnAddedItem()
  {
    WriteApps(Apps());
    var added = NewFolder("added");

    OnUiThread(() =>
    {
      using var form = OpenMainWindow();
      var create = Get<Button>(form, "BtCreate");
      create.PerformClick();
      Assert.Equal("No data to copy!", Status(form));

      Call(form, "UpdateDgvSource", new object[] { new[] { added } });
      Set(form, "outputFolder", added);
      create.PerformClick();
      Assert.Equal("⚠️ Output folder cannot be one of the additional data paths!", Status(form));
      Assert.Null(Get<string?>(form, "outputFolder"));
    });
    Assert.Empty(Directory.GetFileSystemEntries(added));
  }

  [Fact]
  public void DeletingAnAddedItemTakesItOutOfTheReport()
  {
    WriteApps(Apps());
    var folder = NewFolder("added");
    var files = new[] { WriteFile(folder, "shot.png"), WriteFile(folder, "note.txt"), WriteFile(folder, "a.log") };

    OnUiThread(() =>
    {
      using var form = OpenMainWindow();
      var grid = Get<DataGridView>(form, "DgvAdditionalData");
      // The icons add one item per call.
      foreach (var file in files)
      {
        Call(form, "UpdateDgvSource", new object[] { new[] { file } });
      }

      // Making the last row current scrolls the grid down, as clicking it does.
      grid.CurrentCell = grid.Rows[2].Cells[0];
      AnswerMessageBox("Yes");
      Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
      grid.Refresh();

      var left = new[] { files[0], files[1] };
      Assert.Equal(left, Get<CSApplications>(form, "csApplications").Additional.Select(a => a.Data));
      Assert.Equal(left, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Displayed).Select(r => r.Cells[0].Value));
    });
  }
}
