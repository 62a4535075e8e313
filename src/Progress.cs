using UnityEngine;
using System;

using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Holds which levels are open as one shared instance, read through the static Levels and stored
/// as XML, one element a level.
/// </summary>
[Serializable]
public class Progress
{
	public const int LEVEL_COUNT = 10;

	[Serializable]
	public class Level
	{
		[XmlAttribute("locked")]
		public bool locked;
	}

	[XmlElement("level")]
	public Level[] levels;
	static Progress instance;

	public Progress () {
	}

	public static Level[] Levels
	{
		get
		{
			return instance.levels;
		}
	}

	/// <summary>
	/// Reads the progress from the file under the persistent data folder; with no file or a damaged
	/// one the first level is open and the others locked.
	/// </summary>
	public static void Load (string fileName)
	{
		instance = null;
		if (File.Exists (Application.persistentDataPath + "/" + fileName)) {
			XmlSerializer xmlsr = new XmlSerializer (typeof(Progress));
			Stream iostream = new FileStream (Application.persistentDataPath + "/" + fileName, FileMode.Open);
			try {
				instance = xmlsr.Deserialize (iostream) as Progress;
			} catch (InvalidOperationException) {
			}
			iostream.Close ();
		}
		if (instance == null) {
			instance = new Progress ();
			instance.levels = new Level[LEVEL_COUNT];
			for (int i = 0; i < LEVEL_COUNT; i++) {
				instance.levels [i] = new Level ();
				instance.levels [i].locked = i > 0;
			}
		}
	}
}
