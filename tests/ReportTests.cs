using System.Diagnostics;
using Microsoft.Win32;
using ZallaLor.Applications;
using ZallaLor.Utils;
using static ZallaLor.Tests.MainWindowTests;
using static ZallaLor.Tests.TestEnvironment;

namespace ZallaLor.Tests;

public class ReportTests
{
  static string[] FilesUnder(string folder) => Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
    .Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();

  [Fact]
  public void ExecutablesAreFoundThroughAppPathsThenPathWithAndWithoutExe()
  {
    var registered = WriteFile(NewFolder("registered"), "tool.exe");
    SetRegistryDefault(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\tool.exe", $"\"{registered}\"");
    var plain = NewFolder("plain");
    WriteFile(plain, "runner");
    var withExe = NewFolder("withExe");
    WriteFile(withExe, "worker.exe");
    SetPath(plain, withExe);

    Assert.Equal(Path.GetDirectoryName(registered), Helper.FullPathByExeName("tool"));
    Assert.Equal(plain, Helper.FullPathByExeName("runner"));
    Assert.Equal(withExe, Helper.FullPathByExeName("worker"));
    Assert.Null(Helper.FullPathByExeName("missing"));
  }

  [Fact]
  public void WorkingFoldersLieUnderCommonApplicationDataUnlessRootedOrBlank()
  {
    Assert.Equal(string.Empty, Helper.WorkingDirectory(" "));
    Assert.Equal("/opt/vendor", Helper.WorkingDirectory("/opt/vendor"));
    Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Vendor"), Helper.WorkingDirectory("Vendor"));
  }

  [Fact]
  public void TheLogHoldsOneLineAnEntryAndAnExceptionFallsBackToItsOwnMessage()
  {
    var log = Path.Combine(NewFolder("log"), "test.log");
    Helper.InitializeLogging(log);
    Helper.Log(TraceEventType.Warning, "careful", "Source1");
    Helper.LogException(new InvalidOperationException("broken"), null);
    Helper.CloseTraceListeners();

    var lines = File.ReadAllLines(log);
    Assert.EndsWith("[Warning] Source1: careful", lines[0]);
    Assert.Matches(@"\[Error\] .*: broken$", lines[1]);
    Assert.Contains("System.InvalidOperationException: broken", lines[2]);
  }

  [Fact]
  public async Task AnApplicationWithoutEntriesGivesItsWholeFolderAndMissingEntriesAreSkipped()
  {
    var bin = NewFolder("bin");
    WriteFile(bin, "one.exe");
    SetPath(bin);
    var work = NewFolder("work");
    WriteFile(work, "x.txt");
    WriteFile(work, "deep/y.txt");
    var elsewhere = WriteFile(NewFolder("elsewhere"), "z.cfg");
    WriteApps(Apps(App("Whole", "one", work), App("Picked", "one", work, elsewhere, "missing.txt")));
    var apps = new CSApplications();
    foreach (var app in apps.Application)
      app.Selected = true;
    var stage = NewFolder("stage");

    await Helper.CopyAppsData(apps, stage, new Progress<string>(), CancellationToken.None);

    var folder = Path.GetFileName(work);
    Assert.Equal(["Picked/Info.txt", "Picked/z.cfg", "Whole/Info.txt", $"Whole/{folder}/deep/y.txt", $"Whole/{folder}/x.txt"], FilesUnder(stage));
    Assert.True(File.Exists(stage + ".7z"));
  }

  [Fact]
  public async Task CancellingStopsTheReportAndA7ZipFailureCarriesItsOutput()
  {
    WriteApps(Apps());
    var apps = new CSApplications();
    apps.Additional.Add(new AdditionalData { Data = WriteFile(NewFolder("added"), "f.txt") });

    var cancelled = NewFolder("cancelled");
    await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Helper.CopyAppsData(apps, cancelled, new Progress<string>(), new CancellationToken(true)));
    Assert.False(File.Exists(cancelled + ".7z"));

    var broken = NewFolder("broken7z");
    WriteFile(broken, "7z", "#!/bin/sh\necho disk full\nexit 2\n");
    Process.Start("chmod", $"+x \"{Path.Combine(broken, "7z")}\"")!.WaitForExit();
    SetPath(broken);
    var error = await Assert.ThrowsAsync<InvalidOperationException>(() => Helper.CopyAppsData(apps, NewFolder("stage"), new Progress<string>(), CancellationToken.None));
    Assert.Contains("disk full", error.Message);
  }
}
