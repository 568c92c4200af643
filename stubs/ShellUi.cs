// Stand-in for the host shell's UI pieces: start page list, options page base, value editor dialog, trial
// window, database provider service, and the DevExpress editors (as plain WinForms controls).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType
	{
		None,
		RegEx
	}
}

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { None, Horizontal, Vertical }
	public enum LineLocation { Default, Top, Bottom, Center }

	public class LabelControl : Label
	{
		public LabelAutoSizeMode AutoSizeMode { get; set; }
		public bool LineVisible { get; set; }
		public LineLocation LineLocation { get; set; }

		/// <summary>Draws the text from the top even where the box is lower than a line (Mono's Label then draws nothing).</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.Top);
		}
	}

	public class CheckEditProperties
	{
		public bool AutoWidth { get; set; }
	}

	public class CheckEdit : CheckBox
	{
		public CheckEdit()
		{
			AutoSize = true;
		}

		public CheckEditProperties Properties { get; } = new CheckEditProperties();
	}
}

namespace Devart.Shell
{
	/// <summary>The trial window. The stand-in never blocks a run: it prints the notice and returns.</summary>
	public static class TrialForm
	{
		public static void Show(IProductInfo productInfo, int daysLeft, int daysUsed)
		{
			Console.Error.WriteLine("Trial: {0} is not activated for this caller.", productInfo == null ? "The product" : productInfo.Name);
		}
	}
}

namespace Devart.Shell.Common.Utils
{
	/// <summary>Reads the custom generators folder; the stand-in keeps it beside the running program.</summary>
	public static class RegUtils
	{
		public static string GetDirectoryFromRegistry(string key, string name, bool create)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
		}
	}
}

namespace Devart.Shell.Common
{
	public static class CommonHelpKeywords
	{
		public const string OptionsTextEditorAdvanced = "options_text_editor_advanced";
	}

	public static class Tracer
	{
		public static void WriteException(Exception ex)
		{
			Console.Error.WriteLine(ex.Message);
		}
	}

	public interface IFactory
	{
		object CreateObject(string name);
	}

	public interface IDatabaseProvider
	{
		string Name { get; }
	}

	public interface IDatabaseProviderService
	{
		IDatabaseProvider this[string name] { get; }
	}

	/// <summary>The providers the shell knows, by name; an unknown name is a MessageException.</summary>
	public class DatabaseProviderService : IDatabaseProviderService
	{
		private readonly Dictionary<string, IDatabaseProvider> providers = new Dictionary<string, IDatabaseProvider>(StringComparer.OrdinalIgnoreCase);

		public void Add(IDatabaseProvider provider)
		{
			providers[provider.Name] = provider;
		}

		public IDatabaseProvider this[string name]
		{
			get
			{
				IDatabaseProvider provider;
				if (!providers.TryGetValue(name, out provider))
					throw new MessageException("Unknown provider " + name);
				return provider;
			}
		}
	}

	/// <summary>The MySQL provider: its connection strings are read by the MySQL driver's builder.</summary>
	public class MySqlDatabaseProvider : IDatabaseProvider, IFactory
	{
		public string Name { get { return "MySql"; } }

		public object CreateObject(string name)
		{
			return name == "ConnectionString" ? new Devart.Data.MySql.MySqlConnectionStringBuilder() : null;
		}
	}

	public enum StorageType
	{
		None,
		Database,
		ScriptsFolder
	}

	public enum XmlTags
	{
		Settings,
		ConnectionString,
		Provider,
		CategoryId,
		DatabaseName
	}

	public enum RecentCompareFilesControlAppearance
	{
		List,
		Tiles
	}

	/// <summary>What the start page shows of one recent project file.</summary>
	public class FileStruct
	{
		public string Moniker { get; set; }
		public string FileName { get; set; }
		public string FilePath { get; set; }
		public string LastModifiedString { get; set; }
		public string SourceDatabase { get; set; }
		public string SourceDatabaseTitle { get; set; }
		public string ConnectionFrom { get; set; }
		public string ConnectionTo { get; set; }
		public StorageType TargetType { get; set; }
		public Guid TargetCategory { get; set; }
		public string TargetDatabase { get; set; }
	}

	/// <summary>
	/// The start page's list of recent project files: one row per file that LoadFileInfo reads, under a
	/// heading made of GetTitle and GetImage.
	/// </summary>
	public class RecentCompareFilesControl : UserControl
	{
		private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, SmallImageList = new ImageList() };
		private readonly Label title = new Label { Dock = DockStyle.Top, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter, Height = 24 };

		public RecentCompareFilesControl(IIocContainer container, RecentCompareFilesControlAppearance appearance)
		{
			foreach (string column in new[] { "Name", "Folder", "Modified", "Server", "Database" })
				list.Columns.Add(column, 120);
			Controls.Add(list);
			Controls.Add(title);
		}

		public List<FileStruct> Files { get; } = new List<FileStruct>();

		public void LoadFiles(IEnumerable<string> filePaths)
		{
			title.Text = GetTitle(StorageType.None);
			title.Image = GetImage(StorageType.None);
			Files.Clear();
			list.Items.Clear();
			foreach (string path in filePaths)
			{
				FileStruct file;
				try
				{
					file = LoadFileInfo(path);
				}
				catch (Exception ex)
				{
					// A file that can't be read is traced and left out; the rest are listed.
					Tracer.WriteException(ex);
					continue;
				}
				if (file == null)
					continue;
				Files.Add(file);
				list.Items.Add(new ListViewItem(new[] { file.FileName, file.FilePath, file.LastModifiedString, file.ConnectionTo, file.TargetDatabase }));
			}
		}

		protected virtual FileStruct LoadFileInfo(string filePath)
		{
			return null;
		}

		protected virtual string GetTitle(StorageType storageType)
		{
			return storageType.ToString();
		}

		protected virtual Image GetImage(StorageType storageType)
		{
			return null;
		}
	}
}

namespace Devart.Shell.Controls
{
	/// <summary>An options page: LoadToControls fills it, ApplyChanges or DiscardChanges ends the edit.</summary>
	public class BaseOptionsControl : UserControl
	{
		protected TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill };

		public virtual string HelpKeyword { get { return null; } }
		public virtual void LoadToControls() { }
		public virtual void ApplyChanges() { }
		public virtual void DiscardChanges() { }
	}

	/// <summary>
	/// A dialog that edits one number under a caption; OK is accepted only for text matching the mask.
	/// Opened is raised when the dialog shows, so a caller without a user may answer it.
	/// </summary>
	public class CustomValueEditor : Form
	{
		private readonly TextBox valueBox = new TextBox { Dock = DockStyle.Top };
		private string mask;

		public static event EventHandler Opened;

		public CustomValueEditor(object value, string caption)
		{
			Text = caption;
			valueBox.Text = Convert.ToString(value);
			var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
			ok.Click += (s, e) => { if (IsValid) DialogResult = DialogResult.OK; };
			var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
			Controls.Add(valueBox);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(260, 90);
		}

		public bool AllowZeroValue { get; set; }

		public string ValueText
		{
			get { return valueBox.Text; }
			set { valueBox.Text = value; }
		}

		public bool IsValid
		{
			get
			{
				int number;
				return (mask == null || Regex.IsMatch(valueBox.Text, "^(" + mask + ")$")) && int.TryParse(valueBox.Text, out number) && (AllowZeroValue || number != 0);
			}
		}

		public object Result { get { return int.Parse(valueBox.Text); } }

		public void SetEditorMask(string editMask, MaskType maskType)
		{
			mask = maskType == MaskType.RegEx ? editMask : null;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Opened?.Invoke(this, EventArgs.Empty);
		}
	}
}
