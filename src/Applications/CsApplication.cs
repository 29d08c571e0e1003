using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using ZallaLor.Utils;
using ZallaLor.Pcdmis;
using ZallaLor.Interfaces;
using System.Collections.Generic;
using System.Collections;

namespace ZallaLor.Applications
{
  /// <summary>
  /// Additional data entry for supplemental information.
  /// </summary>
  public class AdditionalData
  {
    public string Data { get; set; } = string.Empty;
  }

  /// <summary>
  /// Represents an external application and its installation details.
  /// </summary>
  public class CSApplication : IApplication
  {
    public string DisplayName { get; set; } = string.Empty;
    public string ExeName { get; set; } = string.Empty;
    public string WorkingSubPath { get; set; } = string.Empty;
    public string InstallPath { get; set; } = string.Empty;
    public string WorkingPath { get; set; } = string.Empty;
    public bool Selected { get; set; }
    public IList<string> SpecificData { get; set; }
    public string Version { get; set; } = string.Empty;

    /// <summary>
    /// False when ExeName is empty, because the combined path then points at the folder itself, not
    /// at a file.
    /// </summary>
    public bool IsInstalled
    {
      get
      {
        return !string.IsNullOrEmpty(InstallPath) && File.Exists(Path.Combine(InstallPath, ExeName));
      }
    }

    public string FullExePath
    {
      get
      {
        if (!string.IsNullOrEmpty(InstallPath) && !string.IsNullOrEmpty(ExeName))
        {
          return Path.Combine(InstallPath, ExeName);
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// Initializes a new instance of the CSApplication class.
    /// </summary>
    public CSApplication()
    {
      SpecificData = new List<string>();
    }

    /// <summary>
    /// Initializes a new instance of the CSApplication class with specified parameters.
    /// </summary>
    public CSApplication(string name, string exeName, string workingSubPath, IList<string> specificData)
    {
      DisplayName = name;
      // For example, "Foo" becomes "Foo.exe"; names that already have any extension are kept.
      ExeName = GetExeName(exeName);
      WorkingSubPath = workingSubPath;
      // The lookup uses the raw name from the configuration, not the name with ".exe" appended.
      InstallPath = Helper.FullPathByExeName(exeName) ?? string.Empty;
      WorkingPath = Helper.WorkingDirectory(workingSubPath);
      SpecificData = specificData ?? new List<string>();
      Version = GetVersionFromExe();
    }

    /// <summary>
    /// Blank or whitespace-only input gives an empty string, not ".exe".
    /// </summary>
    private static string GetExeName(string exeName)
    {
      if (string.IsNullOrWhiteSpace(exeName))
        return string.Empty;

      if (!Path.HasExtension(exeName))
        return exeName + ".exe";

      return exeName;
    }

    /// <summary>
    /// Returns an empty string when the file is missing, has no version resource, or cannot be
    /// read.
    /// </summary>
    private string GetVersionFromExe()
    {
      try
      {
        if (File.Exists(FullExePath))
        {
          var versionInfo = FileVersionInfo.GetVersionInfo(FullExePath);
          return versionInfo.FileVersion ?? string.Empty;
        }
      }
      catch (Exception ex)
      {
        Helper.LogException(ex, $"Failed to get version from {FullExePath}");
      }
      return string.Empty;
    }

    public override string ToString()
    {
      return DisplayName ?? "";
    }
  }

  /// <summary>
  /// Manages the collection of ZallaLor applications and their configurations.
  /// </summary>
  public class CSApplications
  {
    private PCDMIS.PcdApp _pcdmis;

    /// <summary>
    /// Gets or sets the list of applications.
    /// </summary>
    public BindingList<CSApplication> Application { get; set; }

    /// <summary>
    /// Gets the PC-DMIS application information.
    /// </summary>
    public PCDMIS.PcdApp Pcdmis 
    { 
      // Created on first access, so the registry and settings are not read until PC-DMIS
      // information is actually needed.
      get
      {
        if (_pcdmis == null)
          _pcdmis = new PCDMIS.PcdApp();
        return _pcdmis;
      }
      private set
      {
        _pcdmis = value;
      }
    }

    /// <summary>
    /// Gets or sets additional data for context.
    /// </summary>
    public BindingList<AdditionalData> Additional { get; set; } = new BindingList<AdditionalData>();

    /// <summary>
    /// Gets or sets the problem description provided by the user.
    /// </summary>
    public string ProblemDescription { get; set; } = string.Empty;

    /// <summary>
    /// Initializes a new instance of the CSApplications class.
    /// </summary>
    public CSApplications()
    {
      Application = LoadApplications();
    }

    private static BindingList<CSApplication> LoadApplications()
    {
      BindingList<CSApplication> applications = new BindingList<CSApplication>();

      // The configuration file is looked up next to the running executable, in the application base
      // directory.
      string baseDir = AppContext.BaseDirectory;
      string appsListPath = Path.Combine(baseDir, "Applications.json");

      if (File.Exists(appsListPath))
      {
        var appsList = Json.JsonUtilities.ReadJsonFile<Json.AppsList>(appsListPath);
        if (appsList?.Applications != null)
        {
          foreach (var app in appsList.Applications)
          {
            // Missing JSON fields become empty strings, so every configured entry still yields an
            // application, even one with no executable name.
            string displayName = app.DisplayName ?? string.Empty;
            string exeName = app.ExeName ?? string.Empty;
            string workingSubPath = app.WorkingSubPath ?? string.Empty;
            applications.Add(new CSApplication(displayName, exeName, workingSubPath, app.SpecificData));
          }
        }
      }

      return applications;
    }
  }
}
