/*
 * Collects settings for the current PC-DMIS registration found in the registry. The constructor
 * builds a Versions list, and when one entry is marked current it reads three values through
 * SettingsHandler using that entry's version name. When no entry is current, ProbeDir, AlignDir
 * and SearchOrder stay null.
 */
using System;
using ZallaLor.Pcdmis;
using ZallaLor.Utils;
using PcdmisSettings;

namespace ZallaLor.PCDMIS
{
  /// <summary>
  /// Represents PC-DMIS application information and configuration.
  /// Handles reading PC-DMIS settings from JSON files and registry.
  /// </summary>
  public class PcdApp
  {
    public Versions Versions { get; private set; }
    public string ProbeDir { get; private set; }
    public string AlignDir { get; private set; }
    public string SearchOrder { get; private set; }

    public PcdApp()
    {
      Versions = new Versions();

      if (Versions.CurrentVersion != null)
      {
        // Fallback for both directory settings, e.g. the public documents folder plus
        // Hexagon\PC-DMIS\2018 R1 when the version name is "2018 R1".
        string userFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\Hexagon\PC-DMIS\" + Versions.CurrentVersion.PcdmisVersionName;

        ProbeDir = PcdJsonValue(Versions.CurrentVersion.PcdmisVersionName, 2, "USER_Option", "LoadProbeUserSearchDirectory", userFolder);
        AlignDir = PcdJsonValue(Versions.CurrentVersion.PcdmisVersionName, 1, "Option", "RecallAlignUserSearchDirectory", userFolder);
        SearchOrder = PcdJsonValue(Versions.CurrentVersion.PcdmisVersionName, 1, "Option", "SearchOrder", "");
      }
    }

    private static string PcdJsonValue(string pcdVersion, int category, string section, string entryName, string defaultValue)
    {
      try
      {
        string value = string.Empty;
        SettingsHandler settings = new SettingsHandler(pcdVersion);
        
        // GetValue fills value and reports success; a false result or any exception yields the
        // given default instead.
        return settings.GetValue(category, section, entryName, ref value) ? value : defaultValue;
      }
      catch (Exception ex)
      {
        Helper.LogException(ex, $"Error retrieving JSON value for {pcdVersion} - {section}:{entryName}");
        return defaultValue;
      }
    }
  }
}
