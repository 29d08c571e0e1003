/*
 * Discovers registered PC-DMIS COM versions in the 32-bit and 64-bit views of HKEY_CLASSES_ROOT
 * and turns their key names into display names. Versions reads the 32-bit view first, creating one
 * RegInfo per versioned prog ID key and marking as current those whose class ID equals that of the
 * version-independent key. The 64-bit pass then fills in each entry's 64-bit server path. RegInfo
 * parses major and minor numbers lazily from its Name, and PcdmisVersionName maps them to
 * release-style names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using ZallaLor.Utils;

namespace ZallaLor.Pcdmis
{
  /// <summary>
  /// Interface for PC-DMIS registry version information.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IRegInfo
  {
    /// <summary>
    /// Gets or sets the registry name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the COM class ID.
    /// </summary>
    string ClassId { get; set; }

    /// <summary>
    /// Gets or sets the 32-bit local server path.
    /// </summary>
    string LocalServerPath_x32 { get; set; }

    /// <summary>
    /// Gets or sets the 64-bit local server path.
    /// </summary>
    string LocalServerPath_x64 { get; set; }

    /// <summary>
    /// Gets or sets whether this is the current version.
    /// </summary>
    bool IsCurrent { get; set; }

    /// <summary>
    /// Gets whether a 32-bit server is available.
    /// </summary>
    bool Has32BitServer { get; }

    /// <summary>
    /// Gets whether a 64-bit server is available.
    /// </summary>
    bool Has64BitServer { get; }

    /// <summary>
    /// Gets the major version number.
    /// </summary>
    int MajorVersion { get; }

    /// <summary>
    /// Gets the minor version number.
    /// </summary>
    int MinorVersion { get; }

    /// <summary>
    /// Gets the PC-DMIS version display name.
    /// </summary>
    string PcdmisVersionName { get; }
  }

  /// <summary>
  /// Represents PC-DMIS version information from the Windows Registry.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class RegInfo : IRegInfo
  {
    /// <summary>
    /// -1 means not yet parsed or not parseable; the version getters re-run ReadVersionNumbers as
    /// long as the value stays negative.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int _majorNumber = -1;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int _minorNumber = -1;

    public string Name { get; set; } = string.Empty;
    public string ClassId { get; set; } = string.Empty;
    public string LocalServerPath_x32 { get; set; } = string.Empty;
    public string LocalServerPath_x64 { get; set; } = string.Empty;
    public bool IsCurrent { get; set; } = false;

    /// <summary>
    /// An empty path, left when the LocalServer32 lookup finds nothing, means no server for that
    /// bitness.
    /// </summary>
    public bool Has32BitServer => LocalServerPath_x32.Length > 0;
    public bool Has64BitServer => LocalServerPath_x64.Length > 0;

    public int MajorVersion
    {
      get
      {
        if (_majorNumber < 0)
          ReadVersionNumbers();
        return _majorNumber;
      }
    }

    public int MinorVersion
    {
      get
      {
        if (_minorNumber < 0)
          ReadVersionNumbers();
        return _minorNumber;
      }
    }

    public string PcdmisVersionName
    {
      get
      {
        // Without both numbers, e.g. a Name with fewer than four dot-separated parts, the raw
        // registry key name is shown.
        if (MajorVersion == -1 || MinorVersion == -1)
          return Name;

        // These defaults apply to any minor number not listed in an inner switch below.
        string name, separator = ".", minor = "";

        switch (MajorVersion)
        {
          case 3:
          case 4:
            // Reading the fields directly works because the MajorVersion and MinorVersion calls
            // above have already parsed them; e.g. major 4, minor 2 gives "4.2".
            name = _majorNumber.ToString();
            minor = _minorNumber.ToString();
            break;
          case 5:
            // Worked examples: minor 2 gives "2010", minor 3 gives "2010 MR1TP2", minor 7 gives
            // "2010 MR2".
            name = "2010";
            switch (_minorNumber)
            {
              case 1: separator = " TP"; minor = "1"; break;
              case 2: separator = ""; minor = ""; break;
              case 3: separator = " MR1TP"; minor = "2"; break;
              case 5: separator = " MR"; minor = "1"; break;
              case 6: separator = " MR2TP"; minor = "1"; break;
              case 7: separator = " MR"; minor = "2"; break;
              case 9: separator = " MR"; minor = "3"; break;
            }
            break;
          case 6:
          case 7:
          case 8:
            // The year is major plus 2005: major 6 minor 0 gives "2011", major 7 minor 1 gives
            // "2012 MR1".
            name = (_majorNumber + 2005).ToString();
            switch (_minorNumber)
            {
              case 0: separator = ""; minor = ""; break;
              case 1:
              case 2: separator = " MR"; minor = _minorNumber.ToString(); break;
            }
            break;
          case 9:
          case 10:
          case 11:
            // Same year rule joined with a dot: major 10 minor 2 gives "2015.2".
            name = (_majorNumber + 2005).ToString();
            switch (_minorNumber)
            {
              case 0: separator = ""; minor = ""; break;
              case 1:
              case 2: separator = "."; minor = _minorNumber.ToString(); break;
            }
            break;
          case 12:
          case 13:
          case 14:
          case 15:
            // Major 13 minor 1 gives "2018 R1".
            name = (_majorNumber + 2005).ToString();
            separator = " R";
            minor = _minorNumber.ToString();
            break;
          default:
            // Any later major uses year and dot, e.g. major 17 minor 2 gives "2022.2".
            name = (_majorNumber + 2005).ToString();
            separator = ".";
            minor = _minorNumber.ToString();
            break;
        }
        // string.Join places the separator between year and minor, so an empty separator and empty
        // minor leave only the year.
        return string.Join(separator, name, minor);
      }
    }

    private void ReadVersionNumbers()
    {
      if (Name != null && Name.Length > 0)
      {
        try
        {
          // The third and fourth dot-separated parts hold the numbers: "PCDLRN.Application.13.1"
          // yields major 13, minor 1; a three-part name sets only the major and leaves minor at
          // -1.
          string[] lSplit = Name.Split('.');
          if (lSplit.Length > 3)
          {
            // TryParse writes 0 on failure, so the field is reset to -1 to keep the not-parsed
            // marker.
            if (!int.TryParse(lSplit[2], out _majorNumber))
              _majorNumber = -1;
            if (!int.TryParse(lSplit[3], out _minorNumber))
              _minorNumber = -1;
          }
          else if (lSplit.Length > 2)
          {
            if (!int.TryParse(lSplit[2], out _majorNumber))
              _majorNumber = -1;
          }
        }
        catch (Exception ex)
        {
          Helper.LogException(ex, $"Error parsing version numbers from Name: {Name}");
        }
      }
    }

    public override string ToString()
    {
      return $"{PcdmisVersionName}; {ClassId}";
    }
  }

  /// <summary>
  /// Interface for PC-DMIS versions management.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IVersions
  {
    /// <summary>
    /// Gets the list of all registered PC-DMIS versions.
    /// </summary>
    List<IRegInfo> RegisteredVersions { get; }

    /// <summary>
    /// Gets the current active PC-DMIS version.
    /// </summary>
    IRegInfo? CurrentVersion { get; }

    /// <summary>
    /// Gets whether multiple PC-DMIS versions are installed.
    /// </summary>
    bool HasMoreThanOnePcdmis { get; }

    /// <summary>
    /// Refreshes the version information from registry.
    /// </summary>
    void Refresh();
  }

  /// <summary>
  /// Manages PC-DMIS version discovery and information from the Windows Registry.
  /// </summary>
  public class Versions : IVersions
  {
    /// <summary>
    /// Assigned a fresh list on construction and on every Refresh, replacing rather than merging
    /// earlier results.
    /// </summary>
    private List<IRegInfo> _RegisterdVersions = new List<IRegInfo>();

    public List<IRegInfo> RegisteredVersions
    {
      get => _RegisterdVersions;
      private set => _RegisterdVersions = value;
    }

    public IRegInfo? CurrentVersion
    {
      get
      {
        if (RegisteredVersions == null)
          RegisteredVersions = ReadPcdmisApplicationInfoList();

        // FirstOrDefault returns the first entry flagged current, or null when none shares the
        // version-independent key's class ID.
        return RegisteredVersions?.FirstOrDefault(i_Info => i_Info.IsCurrent);
      }
    }

    public bool HasMoreThanOnePcdmis
    {
      get
      {
        if (RegisteredVersions == null)
          RegisteredVersions = ReadPcdmisApplicationInfoList();

        // A single registration also counts as more than one when it has both a 32-bit and a
        // 64-bit server path.
        if (RegisteredVersions.Count > 1)
          return true;
        else if (RegisteredVersions.Count == 1 && (RegisteredVersions[0].Has32BitServer && RegisteredVersions[0].Has64BitServer))
          return true;
        else
          return false;
      }
    }

    public Versions()
    {
      RegisteredVersions = ReadPcdmisApplicationInfoList();
    }

    public static IVersions CreateRegisteredPcdmisVersions()
    {
      return new Versions();
    }

    public void Refresh()
    {
      RegisteredVersions = ReadPcdmisApplicationInfoList();
    }

    private List<IRegInfo> ReadPcdmisApplicationInfoList()
    {
      // The 32-bit pass builds the entries and the 64-bit pass only adds server paths to them, so
      // the two calls must run in this order.
      return UpdatePcdmisApplicationInfoList64Bit(ReadPcdmisApplicationInfoList32Bit()) ?? new List<IRegInfo>();
    }

    private RegInfo? FindRegistryInfo(string i_S, ref RegistryKey? i_TheRootKey, string i_CurrentClassId)
    {
      RegInfo? lPcdmisInfo = null;

      RegistryKey? lVersionKey = i_TheRootKey?.OpenSubKey(i_S);
      if (lVersionKey != null)
      {
        RegistryKey? lCLSID = lVersionKey.OpenSubKey("CLSID");
        if (lCLSID != null)
        {
          // The key's default value is the class ID; a missing value becomes "Unknown" and is
          // looked up as a class ID like any other, and the current flag compares class IDs
          // ignoring case.
          string lPcdmisVersion = lCLSID.GetValue("")?.ToString() ?? "Unknown";
          if (lPcdmisVersion != null)
          {
            lPcdmisInfo = CreateRegInfo32(i_S, lPcdmisVersion, lPcdmisVersion.Equals(i_CurrentClassId, StringComparison.InvariantCultureIgnoreCase), i_TheRootKey);
          }
          lCLSID.Close();
        }
        lVersionKey.Close();
      }

      return lPcdmisInfo;
    }

    private List<IRegInfo> ReadPcdmisApplicationInfoList32Bit()
    {
      // The 32-bit view fixes which prog ID keys and class IDs are listed; the 64-bit view is
      // consulted only for server paths later.
      RegistryKey? lTheRootKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
      List<IRegInfo> lThrVersionList = new List<IRegInfo>();

#pragma warning disable CA1416 // Validate platform compatibility
      string[] lPcdmisAppList = lTheRootKey.GetSubKeyNames();

      string lCurrentClassId = "";

      // Matches every key containing the prog ID, ignoring case as registry key names do, e.g.
      // "PCDLRN.Application.13.1" alongside the version-independent "PCDLRN.Application".
      IEnumerable<string> lSubKeys = lPcdmisAppList.Where(x => x.IndexOf("PCDLRN.Application", StringComparison.OrdinalIgnoreCase) >= 0);

      // Called with an empty current class ID, so this entry is never marked current; only its
      // ClassId is kept, as the reference for flagging the versioned keys below.
      RegInfo? lPcdmisInfo = FindRegistryInfo("PCDLRN.Application", ref lTheRootKey, lCurrentClassId);
      if (lPcdmisInfo != null)
        lCurrentClassId = lPcdmisInfo.ClassId;

      // The version-independent key itself is skipped, so it never appears in the list; several
      // versioned keys sharing its class ID would all be flagged current.
      foreach (var lSubKey in lSubKeys.Where(x => !x.Equals("PCDLRN.Application", StringComparison.OrdinalIgnoreCase)))
      {
        lPcdmisInfo = FindRegistryInfo(lSubKey, ref lTheRootKey, lCurrentClassId);
        if (lPcdmisInfo != null)
          lThrVersionList.Add(lPcdmisInfo);
      }

      lTheRootKey.Close();
      return lThrVersionList;
    }
#pragma warning restore CA1416 // Validate platform compatibility

    /// <summary>
    /// Reads the default value of CLSID\{classId}\LocalServer32 under the given root; any missing
    /// key or empty value gives an empty string.
    /// </summary>
    private static string GetLocalServerPath(RegistryKey i_TheRootKey, string i_ClassId)
    {
      string lFileName = "";

#pragma warning disable CA1416 // Validate platform compatibility
      RegistryKey? lCLSID = i_TheRootKey.OpenSubKey("CLSID");
      if (lCLSID != null)
      {
        RegistryKey? lCurrentClsIdKey = lCLSID.OpenSubKey(i_ClassId);
        if (lCurrentClsIdKey != null)
        {
          RegistryKey? lLocalServer32Key = lCurrentClsIdKey.OpenSubKey("LocalServer32");
          if (lLocalServer32Key != null)
          {
            var lServerPath = lLocalServer32Key.GetValue("") as string;
            if (!string.IsNullOrEmpty(lServerPath))
            {
              // Trim removes quote characters only at the start and end of the value, so a quoted
              // path loses its enclosing quotes.
              lFileName = lServerPath.Trim('\"');
            }

            lLocalServer32Key.Close();
          }

          lCurrentClsIdKey.Close();
        }

        lCLSID.Close();
      }
#pragma warning restore CA1416 // Validate platform compatibility

      return lFileName;
    }

    private static RegInfo CreateRegInfo32(string i_Name, string i_ClassId, bool i_IsCurrent, RegistryKey i_TheRootKey)
    {
      string lServerPath = GetLocalServerPath(i_TheRootKey, i_ClassId);

      // Only the 32-bit path is set here; LocalServerPath_x64 stays empty until the 64-bit pass.
      return new RegInfo
      {
        Name = i_Name,
        ClassId = i_ClassId,
        IsCurrent = i_IsCurrent,
        LocalServerPath_x32 = lServerPath
      };
    }

    private static List<IRegInfo> UpdatePcdmisApplicationInfoList64Bit(List<IRegInfo>? i_TheList)
    {
      if (i_TheList == null)
        return null;

#pragma warning disable CA1416 // Validate platform compatibility
      RegistryKey? lTheRootKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
      if (lTheRootKey == null)
        return null;

      // Entries are updated in place, so the list passed in is the same one returned.
      foreach (var lPcdmisInfo in i_TheList)
      {
        string lServerPath = GetLocalServerPath(lTheRootKey, lPcdmisInfo.ClassId);
        lPcdmisInfo.LocalServerPath_x64 = lServerPath;
      }

      lTheRootKey.Close();
#pragma warning restore CA1416 // Validate platform compatibility
      return i_TheList;
    }

    public override string ToString()
    {
      IRegInfo? lCurrentVersion = CurrentVersion;
      string result = lCurrentVersion != null 
        ? $"Current PC-DMIS version: {lCurrentVersion.PcdmisVersionName}; {lCurrentVersion.ClassId}"
        : "Current PC-DMIS version: None (PC-DMIS not installed)";
      
      // Each call also writes the text to the log.
      Helper.LogInformation(result);
      return result;
    }
  }
}
