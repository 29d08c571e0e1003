using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace ZallaLor.Json
{
  /// <summary>
  /// Represents a list of applications loaded from JSON configuration files.
  /// </summary>
  public class AppsList
  {
    /// <summary>
    /// Null when the file has no Applications array; callers check for this.
    /// </summary>
    public IList<App> Applications { get; set; }
  }

  /// <summary>
  /// Represents an application configuration from the Applications.json file.
  /// </summary>
  public class App
  {
    public string DisplayName { get; set; }
    public string ExeName { get; set; }
    public string WorkingSubPath { get; set; }
    /// <summary>
    /// Defaults to an empty list when the JSON omits the property.
    /// </summary>
    public IList<string> SpecificData { get; set; } = new List<string>();
  }
}
