/*
 * Gives the whole test run one shared machine: a fresh temp root, with the registry and a settings
 * folder redirected beneath it. PATH puts the repository's stubs folder first. One background STA
 * thread runs queued actions in order, so every form lives on that thread. Tests send window work
 * through OnUiThread and then drive the forms with PumpUntil, AnswerMessageBox and the reflection
 * helpers.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Win32;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZallaLor.Tests;

/// <summary>
/// One machine for all tests: a registry folder, stubs/ on PATH, a settings folder for the
/// PC-DMIS stand-in, and one thread that owns every window.
/// </summary>
static class TestEnvironment
{
  /// <summary>
  /// A new GUID per run keeps runs from sharing files.
  /// </summary>
  public static readonly string Root = Path.Combine(Path.GetTempPath(), "ZallaLorTests_" + Guid.NewGuid().ToString("N"));
  public static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", ".."));
  /// <summary>
  /// Captured before SetPath first runs, so each later call rebuilds PATH from the original instead
  /// of stacking prefixes.
  /// </summary>
  public static readonly string BasePath = Environment.GetEnvironmentVariable("PATH") ?? "";
  static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

  static TestEnvironment()
  {
    Directory.CreateDirectory(Root);
    Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
    Environment.SetEnvironmentVariable("PCDMIS_SETTINGS_DIR", Path.Combine(Root, "pcdmis"));
    SetPath();
    // GetConsumingEnumerable blocks while the queue is empty, so the thread waits for work for the
    // life of the process; IsBackground lets the process exit anyway.
    var thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); });
    thread.SetApartmentState(ApartmentState.STA);
    thread.IsBackground = true;
    thread.Start();
  }

  /// <summary>stubs/ and the given folders in front of the machine's PATH.</summary>
  public static void SetPath(params string[] folders) =>
    Environment.SetEnvironmentVariable("PATH", string.Join(Path.PathSeparator.ToString(), [.. folders, Path.Combine(RepoRoot, "stubs"), BasePath]));

  /// <summary>PATH without the folder that holds 7z, so the report falls back to a .zip.</summary>
  public static void SetPathWithout7z(params string[] folders) =>
    Environment.SetEnvironmentVariable("PATH", string.Join(Path.PathSeparator.ToString(),
      [.. folders, Path.Combine(RepoRoot, "stubs"), .. BasePath.Split(Path.PathSeparator).Where(d => !File.Exists(Path.Combine(d, "7z")))]));

  public static string NewFolder(string name)
  {
    // Eight hex digits of a GUID let tests reuse a name, such as out_ plus the suffix.
    string path = Path.Combine(Root, name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
    Directory.CreateDirectory(path);
    return path;
  }

  public static string WriteFile(string folder, string name, string text = "data")
  {
    string path = Path.Combine(folder, name);
    // Creates any subfolders named in name, so "a/b.txt" works.
    Directory.CreateDirectory(Path.GetDirectoryName(path)!);
    File.WriteAllText(path, text);
    return path;
  }

  public static string AppsJsonPath => Path.Combine(AppContext.BaseDirectory, "Applications.json");

  public static void WriteApps(string json) => File.WriteAllText(AppsJsonPath, json);

  public static void SetRegistryDefault(RegistryHive hive, string key, string value)
  {
    using var root = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
    using var k = root.CreateSubKey(key);
    // The empty value name sets the key's default value.
    k.SetValue("", value);
  }

  /// <summary>Runs the action on the window thread and waits for it.</summary>
  public static void OnUiThread(Action action)
  {
    ExceptionDispatchInfo? error = null;
    using var done = new ManualResetEventSlim();
    work.Add(() =>
    {
      // The exception is captured instead of escaping, so only this action fails and the window
      // thread keeps running.
      try { action(); }
      catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
      finally { done.Set(); }
    });
    // Blocks until the action has run, so calling this from the window thread itself would wait
    // forever.
    done.Wait();
    // Rethrows on the caller with the original stack trace.
    error?.Throw();
  }

  /// <summary>Pumps the window thread's messages until the condition holds.</summary>
  public static void PumpUntil(Func<bool> condition, int timeoutMs = 30000)
  {
    var end = DateTime.Now.AddMilliseconds(timeoutMs);
    while (!condition())
    {
      if (DateTime.Now > end)
        throw new TimeoutException("Condition not met in time");
      // DoEvents pumps only the calling thread's messages.
      Application.DoEvents();
      Thread.Sleep(10);
    }
  }

  /// <summary>
  /// Only one answering timer is live; each new call stops the previous one.
  /// </summary>
  static System.Windows.Forms.Timer? answering;

  /// <summary>
  /// Answers the next message box with the button of that text, instead of any answer still
  /// waiting; returns its message once answered.
  /// </summary>
  public static Func<string?> AnswerMessageBox(string button)
  {
    string? message = null;
    answering?.Stop();
    // A Windows Forms timer ticks through its thread's message loop, so it fires only while that
    // thread pumps messages.
    var timer = answering = new System.Windows.Forms.Timer { Interval = 50 };
    timer.Tick += (s, e) =>
    {
      var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
      var target = box?.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
      // Keeps ticking every 50 ms until a box with that button appears.
      if (box == null || target == null)
        return;
      timer.Stop();
      // The text is read before the click, while the box is still open.
      message = Get<string>(box, "msgbox_text");
      target.PerformClick();
    };
    timer.Start();
    return () => message;
  }

  public static T Get<T>(object target, string name)
  {
    // Walks the base types because GetField does not return private fields declared on a base
    // class.
    for (var type = target.GetType(); type != null; type = type.BaseType)
    {
      var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
      if (field != null)
        return (T)field.GetValue(target)!;
    }
    throw new MissingFieldException(target.GetType().Name, name);
  }

  /// <summary>
  /// Unlike Get, this searches only the object's own type and only non-public fields.
  /// </summary>
  public static void Set(object target, string name, object? value) =>
    target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

  public static object? Call(object target, string name, params object?[] args) =>
    target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(target, args);
}
