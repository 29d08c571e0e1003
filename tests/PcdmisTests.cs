using Microsoft.Win32;
using ZallaLor.Applications;
using ZallaLor.Pcdmis;
using ZallaLor.PCDMIS;
using ZallaLor.Utils;
using static ZallaLor.Tests.MainWindowTests;
using static ZallaLor.Tests.TestEnvironment;

namespace ZallaLor.Tests;

public class PcdmisTests
{
  const string Clsid13 = "{0D1B9A5E-0000-4000-8000-000000001301}";
  const string Clsid16 = "{0D1B9A5E-0000-4000-8000-000000001600}";

  static void RegisterVersions()
  {
    SetRegistryDefault(RegistryHive.ClassesRoot, @"PCDLRN.Application\CLSID", Clsid13);
    SetRegistryDefault(RegistryHive.ClassesRoot, @"PCDLRN.Application.13.1\CLSID", Clsid13);
    SetRegistryDefault(RegistryHive.ClassesRoot, @"PCDLRN.Application.16.0\CLSID", Clsid16);
    SetRegistryDefault(RegistryHive.ClassesRoot, $@"CLSID\{Clsid13}\LocalServer32", @"""C:\PC-DMIS 2018 R1\PCDLRN.exe""");
    SetRegistryDefault(RegistryHive.ClassesRoot, $@"CLSID\{Clsid16}\LocalServer32", @"""C:\PC-DMIS 2021.0\PCDLRN.exe""");
  }

  [Fact]
  public async Task AReportWithPcdmisHoldsItsVersionsSearchOrderAndProbeAndAlignmentFiles()
  {
    RegisterVersions();
    var settings = NewFolder("pcdmis");
    Environment.SetEnvironmentVariable("PCDMIS_SETTINGS_DIR", settings);
    var probes = NewFolder("probes");
    WriteFile(probes, "tip.prb");
    var aligns = NewFolder("aligns");
    WriteFile(aligns, "base.aln");
    WriteFile(Path.Combine(settings, "2018 R1"), "Settings.json",
      $"{{ \"1\": {{ \"Option\": {{ \"RecallAlignUserSearchDirectory\": \"{aligns}\", \"SearchOrder\": \"Probe dir, Part dir\" }} }}," +
      $" \"2\": {{ \"USER_Option\": {{ \"LoadProbeUserSearchDirectory\": \"{probes}\" }} }} }}");
    var bin = NewFolder("bin");
    WriteFile(bin, "PCDLRN.exe");
    SetPath(bin);
    WriteApps(Apps(App("PC-DMIS", "PCDLRN", NewFolder("work"))));
    var apps = new CSApplications();
    apps.Application[0].Selected = true;
    var stage = NewFolder("stage");

    await Helper.CopyAppsData(apps, stage, new Progress<string>(), CancellationToken.None);

    var text = File.ReadAllText(Path.Combine(stage, "PC-DMIS", "PC-DMIS.txt"));
    Assert.Contains($"Current PC-DMIS version: 2018 R1; {Clsid13}", text);
    Assert.Contains($@"2018 R1; {Clsid13}; 32-bit server: C:\PC-DMIS 2018 R1\PCDLRN.exe", text);
    Assert.Contains($@"2021.0; {Clsid16}; 32-bit server: C:\PC-DMIS 2021.0\PCDLRN.exe", text);
    Assert.Contains("SearchOrder: Probe dir, Part dir", text);
    Assert.True(File.Exists(Path.Combine(stage, "PC-DMIS", "ProbeDir", "tip.prb")));
    Assert.True(File.Exists(Path.Combine(stage, "PC-DMIS", "AlignDir", "base.aln")));
  }

  [Fact]
  public void WithoutASettingsFileProbeAndAlignmentFallBackToTheVersionsDocumentsFolder()
  {
    RegisterVersions();
    Environment.SetEnvironmentVariable("PCDMIS_SETTINGS_DIR", NewFolder("noSettings"));

    var pcdmis = new PcdApp();

    var fallback = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\Hexagon\PC-DMIS\2018 R1";
    Assert.Equal(fallback, pcdmis.ProbeDir);
    Assert.Equal(fallback, pcdmis.AlignDir);
    Assert.Equal(string.Empty, pcdmis.SearchOrder);
  }

  [Theory]
  [InlineData("PCDLRN.Application.3.2", "3.2")]
  [InlineData("PCDLRN.Application.5.7", "2010 MR2")]
  [InlineData("PCDLRN.Application.5.4", "2010.")]
  [InlineData("PCDLRN.Application.7.1", "2012 MR1")]
  [InlineData("PCDLRN.Application.10.0", "2015")]
  [InlineData("pcdlrn.application.13.1", "2018 R1")]
  [InlineData("PCDLRN.Application.16.0", "2021.0")]
  [InlineData("PCDLRN.Application.16", "PCDLRN.Application.16")]
  public void VersionNamesFollowTheReleaseScheme(string key, string name)
  {
    Assert.Equal(name, new RegInfo { Name = key }.PcdmisVersionName);
  }
}
