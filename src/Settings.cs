using UnityEngine;
using System;

using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Holds the sound and music switches as one shared instance, read and written through the static
/// properties and stored as XML attributes.
/// </summary>
[Serializable]
public class Settings
{
	[XmlAttribute("sound")]
	public bool SoundEnable = true;
	[XmlAttribute("music")]
	public bool MusicEnable = true;
	const string DEFAULT_SETTINGS_FILE_NAME = "settings.xml";
	static Settings instance;
	
	/// <summary>
	/// The first use of any static member loads the saved file, so instance is set before Sound or
	/// Music is read.
	/// </summary>
	static Settings () {
		Load (DEFAULT_SETTINGS_FILE_NAME);
	}
	
	public Settings () {
	}

	public static bool Sound
		{
		get
		{
			return instance.SoundEnable;
		}
		set
		{
			instance.SoundEnable = value;
		}
		}

	public static bool Music
	{
		get
		{
			return instance.MusicEnable;
		}
		set
		{
			instance.MusicEnable = value;
		}
	}

	/// <summary>
	/// Загружает настроек из файла
	/// </summary>
	/// <param name="fileName"> абсолютный или относительный путь к файлу </param>

	public static void Load (string fileName = DEFAULT_SETTINGS_FILE_NAME)
	{
		// Relative names resolve under the persistent data folder; with no file or a damaged one the
		// defaults are used, both switches on.
		if (File.Exists (Application.persistentDataPath + "/" + fileName)) {
			XmlSerializer xmlsr = new XmlSerializer (typeof(Settings));
			Stream iostream = new FileStream (Application.persistentDataPath + "/" + fileName, FileMode.Open);
			try {
				instance = xmlsr.Deserialize (iostream) as Settings;
			} catch (InvalidOperationException) {
				instance = new Settings ();
			}
			iostream.Close ();
		} else {
			instance = new Settings ();
		}
	}
	
	/// <summary>
	/// Загружает настроек в файл
	/// </summary>
	/// <param name="fileName"> абсолютный или относительный путь к файлу </param>
	public static void Save (string fileName = DEFAULT_SETTINGS_FILE_NAME)
	{
		XmlSerializer xmlsr = new XmlSerializer (typeof(Settings));
		// FileMode.Create truncates an existing file, so each save replaces the whole previous
		// content.
		Stream iostream = new FileStream (Application.persistentDataPath + "/" + fileName, FileMode.Create);
		xmlsr.Serialize (iostream, instance);
		iostream.Close ();
	}
}
