using System;
using System.IO;
using System.Linq;

namespace DradaRex.Terminal.Controllers
{
	/// <summary>
	/// Контроллер конфигурации иерминала.
	/// </summary>
	class ConfigurationController
	{
		// Экземпляр класса для Singleton.
		private static ConfigurationController _instance = new ConfigurationController();

		/// <summary>
		/// Экземпляр класса.
		/// </summary>
		public static ConfigurationController Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Закрытый конструктор класса.
		/// </summary>
		private ConfigurationController()
		{
			// The folder is created only once, on first use; if it is removed later, writes fail
			// silently.
			Initialize();
		}

		/// <summary>
		/// Инициализация класса.
		/// </summary>
		private void Initialize()
		{
			// Создадим каталог, если необходимо.
			string path = GetConfigPath();
			if (!Directory.Exists(path))
			{ 
				Directory.CreateDirectory(path);
			}
		}

		/// <summary>
		/// Возвращает путь к каталогу, который будет использоваться
		/// как каталог, в котором хранятся файлы конфигурации.
		/// </summary>
		private string GetConfigPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				BrandingController.CurrentBrand.TerminalName);
		}

		/// <summary>
		/// Путь к каталогу с файлами конфигурации.
		/// </summary>
		public string ConfigFilesPath
		{
			get
			{
				return this.GetConfigPath();
			}
		}

		/// <summary>
		/// Очищает настройки в каталоге с настройками.
		/// </summary>
		public void Clear()
		{
			// Only top-level files are deleted; subfolders remain.
			foreach (string filename in Directory.GetFiles(GetConfigPath()))
			{
				File.Delete(filename);
			}
		}

		/// <summary>
		/// Очищает настройки в каталоге с настройками, кроме указанных ключей.
		/// </summary>
		public void Clear(string[] exceptkeys)
		{
			foreach (string filename in Directory.GetFiles(GetConfigPath()))
			{
				// Keys are matched against bare file names with case-sensitive string equality, so
				// they must be spelled exactly as saved; a null array throws here.
				if (exceptkeys.Contains(Path.GetFileName(filename)))
					continue;

				File.Delete(filename);
			}
		}

		/// <summary>
		/// Возвращает значение конфигурационного параметра по указанному ключу.
		/// Если значение с таким ключом не задано, то будет возвращен null.
		/// </summary>
		/// <param name="key">Ключ параметра.</param>
		/// <returns>Значение параметра.</returns>
		public string GetValue(string key)
		{
			string filename = Path.Combine(GetConfigPath(), key);

			if (File.Exists(filename))
			{
				// Any read failure also returns null, so callers cannot tell it from a missing
				// key.
				try
				{
					using (StreamReader reader = new StreamReader(filename))
					{
						return reader.ReadToEnd();
					}
				}
				catch
				{
				}
			}

			return null;
		}

		/// <summary>
		/// Выполнен ли вход в терминал и сохранены ли данные о аккаунте.
		/// </summary>
		public bool LoginSaved
		{
			get
			{
				// An existing but empty "logins" file still counts as saved, since an empty string
				// is not null.
				return this.GetValue("logins") != null;
			}
		}

		/// <summary>
		/// Сохраняет значение конфигурационного параметра с заданным ключом key.
		/// </summary>
		/// <param name="key">Ключ параметра.</param>
		/// <param name="value">Записываемое значение конфигурационного параметра.</param>
		public void SetValue(string key, string value)
		{
			string filename = Path.Combine(GetConfigPath(), key);

			try
			{
				// Overwrites the file, so it holds only the latest value; write failures are
				// silently ignored.
				using (StreamWriter writer = new StreamWriter(filename, false))
				{
					writer.Write(value);
				}
			}
			catch
			{
			}
		}
	}
}
