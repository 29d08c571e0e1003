using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ZallaLor.Json
{
  /// <summary>
  /// Provides utility methods for reading and writing JSON files.
  /// </summary>
  public static class JsonUtilities
  {
    /// <summary>
    /// Lenient when reading: property names are case-insensitive, and trailing commas and comments
    /// are accepted. When writing, null properties are left out.
    /// </summary>
    private static readonly JsonSerializerOptions DefaultOptions = new JsonSerializerOptions
    {
      WriteIndented = true,
      AllowTrailingCommas = true,
      PropertyNameCaseInsensitive = true,
      DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
      ReadCommentHandling = JsonCommentHandling.Skip
    };

    /// <summary>
    /// Generic Read Json Function
    /// </summary>
    /// <typeparam name="T">Type of Object to populate/create</typeparam>
    /// <param name="sFile">Full path and file name of json file to read</param>
    /// <returns>Object populated by json model</returns>
    public static T ReadJsonFile<T>(string sFile) where T : new()
    {
      try
      {
        if (File.Exists(sFile))
        {
          string jsonData = File.ReadAllText(sFile);
          // An empty file would make Deserialize throw, so it is treated as an empty object
          // instead.
          if (jsonData.Length == 0)
            return new T();

          var jsonObj = JsonSerializer.Deserialize<T>(jsonData, DefaultOptions);
          return jsonObj ?? new T();
        }
      }
      catch (JsonException ex)
      {
        Utils.Helper.LogException(ex, $"JSON deserialization error in file: {sFile}", true);
      }
      catch (Exception ex)
      {
        Utils.Helper.LogException(ex, null, true);
      }
      
      return new T();
    }

    /// <summary>
    ///  Generic write json function
    /// </summary>
    /// <typeparam name="T">Type of Object to write</typeparam>
    /// <param name="sFile">Full path and json file name to write to</param>
    /// <param name="objToWrite">Object data to write</param>
    public static void WriteJsonFile<T>(string sFile, T objToWrite, bool append = false) where T : new()
    {
      try
      {
        if (!string.IsNullOrEmpty(sFile))
        {
          string jsonData = JsonSerializer.Serialize(objToWrite, DefaultOptions);
          
          if (append)
            File.AppendAllText(sFile, jsonData);
          else
            File.WriteAllText(sFile, jsonData);
        }
      }
      catch (Exception ex)
      {
        var exceptionMessage = $"{ex.GetType().Name}:{Environment.NewLine}{Environment.NewLine}{ex.Message}";
        Utils.Helper.LogException(ex, exceptionMessage, true);
      }
    }
  }
}
