// Plain stand-in for PC-DMIS's settings library (namespace PcdmisSettings), which only ships with
// PC-DMIS on Windows. It reads a version's settings from one JSON file,
// <root>\<version name>\Settings.json, shaped as { "<category>": { "<section>": { "<entry>": "value" } } }.
// The root is the common application data folder's Hexagon\PC-DMIS, or the folder that the
// PCDMIS_SETTINGS_DIR environment variable names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PcdmisSettings
{
  public class SettingsHandler
  {
    private readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> _settings =
      new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

    public SettingsHandler(string pcdmisVersionName)
    {
      string root = Environment.GetEnvironmentVariable("PCDMIS_SETTINGS_DIR") ??
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Hexagon", "PC-DMIS");
      string file = Path.Combine(root, pcdmisVersionName, "Settings.json");
      if (File.Exists(file))
        _settings = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>(File.ReadAllText(file)) ?? _settings;
    }

    /// <summary>
    /// True with the entry's value when the version's settings hold it; false, leaving value as it
    /// was, when they do not.
    /// </summary>
    public bool GetValue(int category, string section, string entryName, ref string value)
    {
      if (_settings.TryGetValue(category.ToString(), out var sections) &&
          sections.TryGetValue(section, out var entries) &&
          entries.TryGetValue(entryName, out var found))
      {
        value = found;
        return true;
      }
      return false;
    }
  }
}
