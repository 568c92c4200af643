/*
 * Tests three shell parts against real files and the static ServiceManager. The first is the data
 * generator start page, which reads .dgen project XML from a temporary folder and lists each
 * project's server, database and category. The second is the text editor advanced options page,
 * which loads and stores four Language-group flags and depends on the shell's IDE type. The third
 * is CallingAssemblyChecks.Check. Before each test the constructor registers a provider service
 * holding the MySql provider and installs a new OptionsService. Dispose restores a standalone
 * shell and deletes the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.StartPage;
using Xunit;

namespace Tests
{
	/// <summary>The shell pieces: start page recent files, text editor options page, calling-assembly check.</summary>
	public class ShellTests : IDisposable
	{
		/// <summary>
		/// Written into every generated project and expected back as the listed file's
		/// TargetCategory.
		/// </summary>
		private const string Category = "7d8a3c2e-1f4b-4c5d-9e6f-0a1b2c3d4e5f";
		/// <summary>
		/// Each test instance gets its own folder, so project files from different cases never mix.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "shelltests-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// ServiceManager is static, so each test installs a new OptionsService and Language values
		/// set by an earlier test are not read through ServiceManager.Options.
		/// </summary>
		public ShellTests()
		{
			Directory.CreateDirectory(folder);
			var providers = new DatabaseProviderService();
			providers.Add(new MySqlDatabaseProvider());
			ServiceManager.AddService<IDatabaseProviderService>(providers);
			ServiceManager.Options = new OptionsService();
		}

		/// <summary>
		/// OptionsPage changes ServiceManager.Shell, so a standalone shell is put back for later
		/// tests, and the folder is removed together with its files.
		/// </summary>
		public void Dispose()
		{
			ServiceManager.Shell = new Shell(IdeType.Standalone);
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Minimal IShell that only reports the IDE type given to its constructor.
		/// </summary>
		private class Shell : IShell
		{
			public Shell(IdeType ideType) { IdeType = ideType; }
			public IdeType IdeType { get; }
		}

		/// <summary>
		/// Builds project XML by plain concatenation, with no escaping, so connection string and
		/// provider appear as given and an empty argument yields an empty element.
		/// </summary>
		private static string Project(string connectionString, string provider = "MySql")
		{
			return "<DataGenerator><Settings><ConnectionString>" + connectionString + "</ConnectionString><Provider>" + provider
				+ "</Provider><CategoryId>" + Category + "</CategoryId><DatabaseName>shop</DatabaseName></Settings></DataGenerator>";
		}

		/// <summary>Writes the project files (none for null) and lists them on the start page the way the shell does.</summary>
		private DataGeneratorRecentFilesControl StartPage(params string[] contents)
		{
			// A path is made for every entry, including null ones, so a null entry stands for a
			// listed path whose file is never written. The indices keep p0, p1 and so on aligned
			// with the argument order.
			var paths = contents.Select((text, i) => Path.Combine(folder, "p" + i + ".dgen")).ToArray();
			for (int i = 0; i < paths.Length; i++)
				if (contents[i] != null)
					File.WriteAllText(paths[i], contents[i]);
			// The page is built from the container of the MySql provider registered in the
			// constructor. Every path is then loaded, whether written or not.
			var page = new DataGeneratorRecentFilesControl(ServiceManager.GetContainer(Constants.MySqlProviderId), RecentCompareFilesControlAppearance.List);
			page.LoadFiles(paths);
			return page;
		}

		[Fact]
		public void StartPageListsAProjectWithItsServerAndDatabaseUnderTheDataGeneratorImage()
		{
			// The single project must list as p0.dgen in the test folder, with the file's
			// last-write time as text, host and port joined as srv:3306, database shop and the
			// category GUID. The page holds one label with no text and a 16x16 image.
			var page = StartPage(Project("Server=srv;Port=3306"));

			FileStruct file = page.Files.Single();
			Assert.Equal("p0.dgen", file.FileName);
			Assert.Equal(folder, file.FilePath);
			Assert.Equal(File.GetLastWriteTime(Path.Combine(folder, "p0.dgen")).ToString(), file.LastModifiedString);
			Assert.Equal("srv:3306", file.ConnectionTo);
			Assert.Equal("shop", file.TargetDatabase);
			Assert.Equal(new Guid(Category), file.TargetCategory);
			Label title = page.Controls.OfType<Label>().Single();
			Assert.Equal(string.Empty, title.Text);
			Assert.Equal(new Size(16, 16), title.Image.Size);
		}

		/// <summary>
		/// Server, Host or Data Source each supply the host, and a port is appended after a colon
		/// when present. Port alone gives ":1", and a string with neither key gives null.
		/// </summary>
		[Theory]
		[InlineData("Host=h", "h")]
		[InlineData("Data Source=ds;Port=3307", "ds:3307")]
		[InlineData("Colour=red", null)]
		[InlineData("Port=1", ":1")]
		public void ServerShownIsTheHostWithThePortWhenTheDriverReadsTheConnectionString(string connectionString, string expected)
		{
			Assert.Equal(expected, StartPage(Project(connectionString)).Files.Single().ConnectionTo);
		}

		/// <summary>
		/// The first project in each row has an unknown or empty provider or no connection string,
		/// so only the second project, p1.dgen, must be listed.
		/// </summary>
		[Theory]
		[InlineData("Server=srv", "Oracle")]
		[InlineData("", "MySql")]
		[InlineData("Server=srv", "")]
		public void ProjectWithoutAKnownProviderOrAConnectionStringIsLeftOut(string connectionString, string provider)
		{
			Assert.Equal(new[] { "p1.dgen" }, StartPage(Project(connectionString, provider), Project("Server=other")).Files.Select(f => f.FileName));
		}

		/// <summary>
		/// A missing file (null) or a project with an empty CategoryId must be skipped while the
		/// projects before and after it are still listed in order.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData("<DataGenerator><Settings><CategoryId></CategoryId></Settings></DataGenerator>")]
		public void UnreadableProjectIsTracedAndLeftOutAndTheRestAreListed(string content)
		{
			var trace = new StringWriter();
			TextWriter error = Console.Error;
			// Console.Error is redirected to capture the trace, and finally restores the original
			// writer even when the assertion fails.
			Console.SetError(trace);
			try
			{
				Assert.Equal(new[] { "a", "b" }, StartPage(Project("Server=a"), content, Project("Server=b")).Files.Select(f => f.ConnectionTo));
			}
			finally
			{
				Console.SetError(error);
			}
			// Exactly one non-empty line must have been traced for the one unreadable project.
			Assert.Single(trace.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// Truncated XML still lists the file with the database name read before the break but no
		/// connection. XML without Settings lists it with neither value.
		/// </summary>
		[Theory]
		[InlineData("<DataGenerator><Settings><DatabaseName>shop</DatabaseName><ConnectionString>Server=srv</Conn", "shop")]
		[InlineData("<DataGenerator><Other/></DataGenerator>", null)]
		public void ProjectWithMalformedXmlOrNoSettingsIsListedWithWhatWasRead(string content, string database)
		{
			FileStruct file = StartPage(content).Files.Single();
			Assert.Equal("p0.dgen", file.FileName);
			Assert.Equal(database, file.TargetDatabase);
			Assert.Null(file.ConnectionTo);
		}

		/// <summary>
		/// The shell type and the four Language values must be in place before LoadToControls
		/// copies the group into the check boxes.
		/// </summary>
		private static TextEditorAdvancedOptions OptionsPage(IdeType ideType, bool outlining, bool collapse, bool highlight, bool underline)
		{
			ServiceManager.Shell = new Shell(ideType);
			IOptionGroup group = ServiceManager.Options.GetGroup("Language");
			group.SetValue("OutliningOnFileOpen", outlining);
			group.SetValue("CollapseRegions", collapse);
			group.SetValue("HighlightSelects", highlight);
			group.SetValue("UnderlineSyntaxErrors", underline);
			var page = new TextEditorAdvancedOptions();
			page.LoadToControls();
			return page;
		}

		private static CheckBox Box(Control page, string name)
		{
			// Find searches nested containers as well, and Single requires exactly one control
			// with that name.
			return (CheckBox)page.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Boxes and Options are parallel: the check box at each index is stored under the Language
		/// option at the same index.
		/// </summary>
		private static readonly string[] Boxes = { "cbOuliningOnOpen", "cbCollapseRegionsOnOpen", "cbHighlightSelects", "cbUnderlineSyntaxErrors" };
		private static readonly string[] Options = { "OutliningOnFileOpen", "CollapseRegions", "HighlightSelects", "UnderlineSyntaxErrors" };

		[Theory]
		[InlineData(IdeType.Standalone, true)]
		[InlineData(IdeType.VisualStudio, false)]
		public void OptionsPageLoadsTheLanguageGroupAndUnderVisualStudioLeavesOutliningOut(IdeType ideType, bool outlining)
		{
			// Outlining and collapse are stored true and the other two false. Under Standalone the
			// two outlining boxes are enabled and checked, while under VisualStudio they are
			// disabled and unchecked despite the stored true.
			var page = OptionsPage(ideType, true, true, false, false);

			Assert.Equal(outlining, Box(page, "cbOuliningOnOpen").Enabled);
			Assert.Equal(outlining, Box(page, "cbCollapseRegionsOnOpen").Enabled);
			Assert.Equal(outlining, Box(page, "cbOuliningOnOpen").Checked);
			Assert.Equal(outlining, Box(page, "cbCollapseRegionsOnOpen").Checked);
			Assert.False(Box(page, "cbHighlightSelects").Checked);
			Assert.False(Box(page, "cbUnderlineSyntaxErrors").Checked);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OkStoresTheBoxesInTheLanguageGroupAndCancelLeavesIt(bool ok)
		{
			// The group starts at true, false, true, false and every box is flipped. ApplyChanges
			// must store false, true, false, true, while DiscardChanges must leave the group at
			// its starting values.
			var page = OptionsPage(IdeType.Standalone, true, false, true, false);
			foreach (string name in Boxes)
				Box(page, name).Checked = !Box(page, name).Checked;

			if (ok)
				page.ApplyChanges();
			else
				page.DiscardChanges();

			IOptionGroup group = ServiceManager.Options.GetGroup("Language");
			Assert.Equal(ok ? new object[] { false, true, false, true } : new object[] { true, false, true, false }, Options.Select(name => group.GetValue(name)).ToArray());
		}

		[Theory]
		[InlineData(typeof(ShellTests), false)]
		[InlineData(typeof(object), true)]
		[InlineData(typeof(XmlDocument), true)]
		public void OnlyACallerWithoutAPublicKeyTokenGetsTheTrialNoticeAndFalse(Type caller, bool expected)
		{
			TextWriter error = Console.Error;
			var notice = new StringWriter();
			// The notice may be written from another thread, so the writer is synchronized and
			// polled. A true result waits 200 ms to confirm no "Trial" notice appears, while a
			// false result waits up to 5000 ms for one.
			Console.SetError(TextWriter.Synchronized(notice));
			try
			{
				Assert.Equal(expected, CallingAssemblyChecks.Check(caller.Assembly, null));
				Assert.Equal(!expected, SpinWait.SpinUntil(() => notice.ToString().Contains("Trial"), expected ? 200 : 5000));
			}
			finally
			{
				Console.SetError(error);
			}
		}
	}
}
