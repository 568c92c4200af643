/*
 * Builds start-page entries for recent data generator project files by reading each file's XML.
 * LoadFileInfo fills default display values, finds the Settings element and hands its subtree to
 * LoadSettings. LoadSettings collects the category, database name, provider and connection string,
 * and fails when the provider or connection string is missing. ReadConnectionString then turns the
 * connection string into a "server:port" label. GetTitle and GetImage give projects of storage
 * type None an empty title and the data generator image.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Xml;

using Devart.Shell.Common;

namespace Devart.SytaTor.StartPage {
	internal class DataGeneratorRecentFilesControl : RecentCompareFilesControl {
		/// <summary>
		/// Connection string keys read by ReadConnectionString to find the server and port.
		/// </summary>
		private const string DataSourceString = "Data Source";
		private const string Server = "Server";
		private const string Host = "Host";
		private const string Port = "Port";

		public DataGeneratorRecentFilesControl(Devart.Shell.IIocContainer container, RecentCompareFilesControlAppearance appearance)
			: base(container, appearance) {
		}

		/// <summary>
		/// Returns null when the Settings section lacks a usable provider or connection string.
		/// Malformed XML still returns the struct, holding only the defaults set below.
		/// </summary>
		protected override FileStruct LoadFileInfo(string filePath) {
			FileStruct tempStruct = new FileStruct();

			tempStruct.Moniker = filePath;
			tempStruct.FileName = Path.GetFileName(filePath);
			tempStruct.FilePath = Path.GetDirectoryName(filePath);
			tempStruct.LastModifiedString = File.GetLastWriteTime(filePath).ToString();
			tempStruct.SourceDatabase = " ";
			tempStruct.ConnectionFrom = "            sytaTor";
			tempStruct.TargetType = StorageType.Database;
			tempStruct.SourceDatabaseTitle = " ";
			tempStruct.SourceDatabase = "Data Generator";

			XmlReader reader = null;
			XmlTextReader xmlReader = null;
			try {
				xmlReader = new XmlTextReader(new StreamReader(filePath));
				// With no resolver, external resources that the XML refers to are not fetched.
				xmlReader.XmlResolver = null;
				xmlReader.WhitespaceHandling = WhitespaceHandling.None;
				// Set xmlReader at first element node
				xmlReader.MoveToContent();
				while (xmlReader.Read()) {
					if (xmlReader.Name == XmlTags.Settings.ToString()) {
						reader = xmlReader.ReadSubtree();
						try {
							LoadSettings(reader, tempStruct);
							break;
						} catch (InvalidOperationException) {
							// LoadSettings signals an incomplete Settings section this way, so the
							// file gets no entry at all.
							return null;
						}
					}
				}
			} catch (Exception ex) {
				// Only XML and invalid-operation errors are absorbed. Any other error reaches the
				// caller.
				if (!(ex is XmlException) && !(ex is InvalidOperationException))
					throw;
			} finally {
				// The subtree reader is closed before the reader it was created from.
				if (reader != null)
					reader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}

			return tempStruct;
		}

		/// <summary>
		/// If a tag repeats, the last value read is kept.
		/// </summary>
		private void LoadSettings(XmlReader xmlReader, FileStruct fileStruct) {
			// Read XmlTags.Settings elements
			string connectionString = string.Empty;
			IDatabaseProvider provider = null;

			while (xmlReader.Read()) {
				if (xmlReader.Name == XmlTags.ConnectionString.ToString())
					connectionString = xmlReader.ReadString();
				else if (xmlReader.Name == XmlTags.Provider.ToString())
					provider = LoadProvider(xmlReader);
				else if (xmlReader.Name == XmlTags.CategoryId.ToString())
					fileStruct.TargetCategory = new Guid(xmlReader.ReadString());
				else if (xmlReader.Name == XmlTags.DatabaseName.ToString())
					fileStruct.TargetDatabase = xmlReader.ReadString();
			}

			if (provider == null || String.IsNullOrEmpty(connectionString))
				throw new InvalidOperationException();

			ReadConnectionString(connectionString, fileStruct, provider);
		}


		protected override string GetTitle(StorageType storageType) {
			if (storageType == StorageType.None)
				return string.Empty;

			return base.GetTitle(storageType);
		}

		protected override Image GetImage(StorageType storageType) {
			if (storageType == StorageType.None)
				return global::Devart.SytaTor.DataGeneration.MySql.Properties.Resource.data_generator;

			return base.GetImage(storageType);
		}

		/// <summary>
		/// Returns null for a name the provider service rejects, which makes LoadSettings throw.
		/// </summary>
		private static IDatabaseProvider LoadProvider(XmlReader reader) {
			try {
				return Devart.Shell.ServiceManager.GetService<IDatabaseProviderService>()[reader.ReadString()];
			} catch (Devart.Shell.MessageException) {
			}
			return null;
		}

		private static void ReadConnectionString(string connectionString, FileStruct tempStruct, IDatabaseProvider provider) {
			DbConnectionStringBuilder connectionSB = (DbConnectionStringBuilder)((IFactory)provider).CreateObject("ConnectionString");
			try {
				connectionSB.ConnectionString = connectionString;
				object server;
				// Keys are tried in the order Data Source, Server, Host. The first one present
				// wins; with none of them the server part is empty.
				if (!connectionSB.TryGetValue(DataSourceString, out server) && !connectionSB.TryGetValue(Server, out server))
					connectionSB.TryGetValue(Host, out server);
				object port;
				// Example: "Server=db1;Port=3306" gives "db1:3306". When no server key is present,
				// server is null and converts to an empty string, so the result is ":3306".
				string serverName = Convert.ToString(server);
				if (connectionSB.TryGetValue(Port, out port))
					serverName += String.Format(":{0}", port);

				tempStruct.ConnectionTo = serverName;
			} catch (ArgumentException ex) {
				// A connection string the builder rejects leaves ConnectionTo unchanged instead of
				// failing the entry.
				Tracer.WriteException(ex);
			} catch (NotSupportedException ex) {
				Tracer.WriteException(ex);
			}
		}
	}
}
