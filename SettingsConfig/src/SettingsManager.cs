using System;
using System.IO;
using System.Xml.Serialization;
using log4net;

namespace SettingsConfig
{
  /// <summary>
  /// Loads the settings file on creation and writes it back on Save. The file lives in the
  /// Dispatcher\Config folder at the root of the system drive; until it exists there, the copy
  /// shipped beside the program is read.
  /// </summary>
  public class SettingsManager
  {
    private static readonly ILog Logger = LogManager.GetLogger(typeof(SettingsManager));
    private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Settings));

    public const string FileName = "garvifen.config";

    public static string SettingsPath { get; set; } = Path.Combine(
      Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory),
      "Dispatcher", "Config", FileName);

    public SettingsManager()
    {
      var path = File.Exists(SettingsPath) ? SettingsPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
      if (!File.Exists(path))
      {
        Logger.Warn($"Файл настроек {SettingsPath} не найден, используются настройки по умолчанию");
        Settings = new Settings();
        return;
      }

      using (var stream = File.OpenRead(path))
      {
        Settings = (Settings)Serializer.Deserialize(stream);
      }
      Logger.Info($"Настройки загружены из {path}");
    }

    public Settings Settings { get; }

    public void Save()
    {
      lock (Serializer)
      {
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
        var temporary = SettingsPath + ".tmp";
        using (var stream = File.Create(temporary))
        {
          Serializer.Serialize(stream, Settings);
        }
        if (File.Exists(SettingsPath))
          File.Delete(SettingsPath);
        File.Move(temporary, SettingsPath);
      }
      Logger.Info($"Настройки сохранены в {SettingsPath}");
    }
  }
}
