using System.Collections.Generic;

namespace ZallaLor.Interfaces
{
  /// <summary>
  /// Interface for application objects in the reporting system.
  /// </summary>
  public interface IApplication
  {
    /// <summary>
    /// Gets the display name of the application.
    /// </summary>
    string DisplayName { get; }

    /// <summary>
    /// Gets the executable name of the application.
    /// </summary>
    string ExeName { get; }

    /// <summary>
    /// Gets the working subdirectory path.
    /// </summary>
    string WorkingSubPath { get; }

    /// <summary>
    /// Gets or sets the specific data for the application configuration.
    /// </summary>
    IList<string> SpecificData { get; set; }
  };
}
