/*
 * Persists settings, registration and trial data as indented XML files in the user's roaming
 * application data folder, with one fixed file for each kind. Each Save method builds its path,
 * creates the parent directory if needed, then serializes. Each Load method returns null when the
 * file is absent and otherwise deserializes. All of them go through two shared generic helpers,
 * which rewrap any failure in an ApplicationException carrying only the original message.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FenreRix.ContinuousFormatting
{
	internal class Storage
	{
		public static void SaveRegistration(ProtectedRegistrationInformation info)
		{
			string file = GetRegistrationStorageFile();
			CreateDirectoryForFile(file);
			XmlSerialize(file, info);
		}

		public static ProtectedRegistrationInformation LoadRegistration()
		{
			string file = GetRegistrationStorageFile();
			if(!File.Exists(file))
				return null;

			return XmlDeserialize<ProtectedRegistrationInformation>(file);
		}

		public static void SaveTrial(TrialInfoSerializable info)
		{
			string file = GetTrialStorageFile();
			CreateDirectoryForFile(file);
			XmlSerialize(file, info);
		}

		public static TrialInfoSerializable LoadTrial()
		{
			string file = GetTrialStorageFile();
			if(!File.Exists(file))
				return null;

			return XmlDeserialize<TrialInfoSerializable>(file);
		}

		public static void Save(Settings settings)
		{
			string file = GetStorageFile();
			CreateDirectoryForFile(file);

			XmlSerialize(file, settings);
		}

		public static Settings Load()
		{
			string file = GetStorageFile();
			if(!File.Exists(file))
				return null;

			return XmlDeserialize<Settings>(file);
		}

		/// <summary>
		/// XmlWriter.Create replaces any existing file at this path, so each save is a full
		/// overwrite. Rewrapping drops the original exception type and stack, so callers see only
		/// ApplicationException.
		/// </summary>
		private static void XmlSerialize<T>(string file, T o)
		{
			try
			{
				using(XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
				{
					var serializer = new XmlSerializer(typeof(T));
					serializer.Serialize(writer, o);
				}
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// A malformed file or a root element that does not match T both surface as
		/// ApplicationException. The using block disposes the reader before the catch rethrows.
		/// </summary>
		private static T XmlDeserialize<T>(string file)
		{
			try
			{
				using(XmlReader reader = XmlReader.Create(file))
				{
					var serializer = new XmlSerializer(typeof(T));
					return (T)serializer.Deserialize(reader);
				}
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Directory.CreateDirectory also builds any missing parent folders, so a first run needs
		/// only this one call to create the versioned folder chain.
		/// </summary>
		private static void CreateDirectoryForFile(string file)
		{
			string directory = Path.GetDirectoryName(file);
			if(!Directory.Exists(directory))
				Directory.CreateDirectory(directory);
		}

		/// <summary>
		/// All three paths share the same versioned folder under application data and differ only
		/// in file name.
		/// </summary>
		private static string GetRegistrationStorageFile()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FenreRix\Continuous Formatting\1.0\registration.xml");
		}

		private static string GetStorageFile()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FenreRix\Continuous Formatting\1.0\settings.xml");
		}

		private static string GetTrialStorageFile()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FenreRix\Continuous Formatting\1.0\langcache.xml");
		}
	}
}
