// The host's part and no more: loads the MySQL module into the provider's container, builds a table from a
// column spec, and prints the generated rows as the preview shows them; or, with --window, opens the shell
// pages (start page and text editor options).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.Preview;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Devart.SytaTor.StartPage;

static class Program
{
	/// <summary>
	/// AddColumn tests the upper-cased type name against these sets, and a name may sit in several:
	/// TEXT is in both Texts and Strings, so it gets both IsText and IsString.
	/// </summary>
	static readonly HashSet<string> Integers = new HashSet<string> { "TINYINT", "SMALLINT", "MEDIUMINT", "INT", "BIGINT", "YEAR", "BIT", "BOOL" };
	static readonly HashSet<string> Floats = new HashSet<string> { "FLOAT", "DOUBLE" };
	static readonly HashSet<string> Texts = new HashSet<string> { "TINYTEXT", "TEXT", "MEDIUMTEXT", "LONGTEXT" };
	static readonly HashSet<string> Strings = new HashSet<string> { "CHAR", "VARCHAR", "TINYTEXT", "TEXT", "MEDIUMTEXT", "LONGTEXT", "ENUM", "SET" };
	static readonly HashSet<string> Blobs = new HashSet<string> { "TINYBLOB", "BLOB", "MEDIUMBLOB", "LONGBLOB" };

	class ProductInfo : IProductInfo
	{
		public string Name { get { return "MySQL data generation example"; } }
	}

	[STAThread]
	static int Main(string[] args)
	{
		CallingAssemblyChecks.Check(typeof(Program).Assembly, new ProductInfo());
		// The flag counts only as the first argument; the arguments after it are project file
		// paths.
		if (args.Length > 0 && args[0] == "--window")
			return ShowWindow(args.Skip(1).ToArray());
		// Exit codes: 2 when no column spec is given, 1 when any column fails, 0 when all columns
		// succeed.
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: Example.exe \"<column spec>\" [rows] | --window [project files...]");
			return 2;
		}
		// int.Parse throws, uncaught, on a non-numeric row count; a negative count makes every
		// column fail, at the latest when its text array is created.
		int rows = args.Length > 1 ? int.Parse(args[1]) : 10;

		IIocContainer container = ServiceManager.GetContainer(Constants.MySqlProviderId);
		new IocModuleRegistration().Register((IIocContainerBuilder)container);
		new Module().Attach();

		var connection = new DataConnectionSupport();
		var table = new MySqlTable { Name = "example", ConnectionSupport = connection };
		// Keyed by column name and filled only for specs with an =Generator part.
		var generatorNames = new Dictionary<string, string>();
		var optionValues = new Dictionary<string, string[]>();
		// An unreadable spec throws here, outside the per-column try, and ends the program.
		foreach (string spec in SplitTopLevel(args[0]))
			AddColumn(table, spec.Trim(), generatorNames, optionValues);

		var helper = container.Resolve<IDgHelper>();
		var registrator = container.Resolve<IDgRegistrator>();
		var factory = container.Resolve<IDgFactory>();
		var converter = container.Resolve<IDgPreviewValueConverter>();
		var settings = new DgSettings { RowsCount = rows };
		DgTable dgTable = helper.CreateTable(table);

		// The two lists are kept parallel: a column and its texts are added together only after
		// all rows succeed, so a failing column leaves an entry in neither list.
		var columns = new List<DgColumn>();
		var values = new List<string[]>();
		foreach (DgColumn column in dgTable.Columns)
		{
			try
			{
				string generatorName;
				// A named generator is matched case-sensitively against GeneratorType.Name among
				// the generators registered for the column's type, and the first hit wins; without
				// a name, the registrator picks one for the column.
				GeneratorInfo info = generatorNames.TryGetValue(column.Name, out generatorName)
					? registrator.GetRegisteredGenerators(column.DataType).FirstOrDefault(g => g.GeneratorType.Name == generatorName)
					: registrator.GetGeneratorInfo(column);
				if (info == null)
					throw new InvalidOperationException(string.Format("no generator {0}registered for type {1}", generatorName == null ? string.Empty : generatorName + " ", column.DataType.Name));
				IGeneratorOptions options = factory.CreateOptions(info, column, settings);
				// User option settings are applied after this call, so they take precedence over
				// anything it sets.
				helper.InitializeGeneratorOptions(options, column, settings, GeneralSettingsProperties.All);
				string[] optionSettings;
				// Each token is split at its first '=' only, so a value may contain '='; the spec
				// regex ensures every token has one.
				if (optionValues.TryGetValue(column.Name, out optionSettings))
					foreach (string[] setting in optionSettings.Select(s => s.Split(new[] { '=' }, 2)))
					{
						var property = options.GetType().GetProperty(setting[0]);
						if (property == null)
							throw new InvalidOperationException("no option " + setting[0] + " in " + options.GetType().Name);
						// Invariant culture makes '.' the decimal separator on any locale; the
						// text is converted to the property's own type, e.g. MinVertexCount=4
						// becomes a short.
						property.SetValue(options, Convert.ChangeType(setting[1], property.PropertyType, CultureInfo.InvariantCulture));
					}
				ValidationSummary summary;
				if (!options.Validate(out summary))
					throw new InvalidOperationException(summary.Message);
				IGenerator generator = factory.CreateGenerator(info, options);
				// Passing true lets Activator also use a non-public parameterless constructor.
				var formatter = info.PreviewFormatterType == null ? null : (IDgPreviewFormatter)Activator.CreateInstance(info.PreviewFormatterType, true);
				var texts = new string[rows];
				for (int row = 0; row < rows; row++)
				{
					object value = generator.Generate(new DgContext { RowIndex = row });
					// Nulls, and every value from a column without a formatter, go through the
					// shared converter, so a formatter never sees null.
					texts[row] = value == null || formatter == null ? converter.Convert(value) : formatter.Format(value);
				}
				columns.Add(column);
				values.Add(texts);
			}
			catch (Exception ex)
			{
				Console.WriteLine("error: column {0}: {1}", column.Name, ex.Message);
			}
		}

		if (columns.Count == 0)
			return 1;
		Console.WriteLine(string.Join("\t", columns.Select(c => c.Name)));
		for (int row = 0; row < rows; row++)
			Console.WriteLine(string.Join("\t", values.Select(v => v[row])));
		// Returns 0 only when no column was dropped by an error.
		return columns.Count == dgTable.Columns.Count ? 0 : 1;
	}

	/// <summary>Splits at the commas that stand outside parentheses and quotes.</summary>
	static IEnumerable<string> SplitTopLevel(string text)
	{
		// quoted flips on every apostrophe, so a doubled '' leaves it unchanged; e.g. "a INT,b
		// ENUM('x,y','z')" splits into "a INT" and "b ENUM('x,y','z')".
		int depth = 0, start = 0;
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\'')
				quoted = !quoted;
			else if (!quoted && c == '(')
				depth++;
			else if (!quoted && c == ')')
				depth--;
			else if (!quoted && depth == 0 && c == ',')
			{
				yield return text.Substring(start, i - start);
				start = i + 1;
			}
		}
		// The remainder is always yielded, so empty input or a trailing comma gives an empty
		// piece, which AddColumn rejects.
		yield return text.Substring(start);
	}

	/// <summary>
	/// name TYPE[(args)] [UNSIGNED] [NOT NULL] [UNIQUE] [=GeneratorClassName [Option=value ...]], as the schema
	/// reader would describe it; the option values are set as a user sets them on the generator's options screen.
	/// </summary>
	static void AddColumn(MySqlTable table, string spec, Dictionary<string, string> generatorNames, Dictionary<string, string[]> optionValues)
	{
		// Groups: 1 name, 2 type, 3 the text in parentheses, 4 flag words, 5 generator name, 6 its
		// Option=value tokens; e.g. "price DECIMAL(8,2) NOT NULL" gives price, DECIMAL, 8,2 and
		// NOT NULL.
		Match match = Regex.Match(spec, @"^(\w+)\s+(\w+)\s*(?:\((.*)\))?\s*(.*?)\s*(?:=\s*(\w+)((?:\s+\w+=\S+)*))?$", RegexOptions.IgnoreCase);
		if (!match.Success)
			throw new ArgumentException("Cannot read the column spec: " + spec);
		string name = match.Groups[1].Value;
		string typeName = match.Groups[2].Value.ToUpperInvariant();
		string typeArgs = match.Groups[3].Value;
		// Padding with spaces lets Contains match whole words at either end of the flags.
		string flags = " " + match.Groups[4].Value.ToUpperInvariant() + " ";
		if (match.Groups[5].Success)
		{
			generatorNames[name] = match.Groups[5].Value;
			optionValues[name] = match.Groups[6].Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		var type = new MySqlColumnType
		{
			Name = typeName,
			IsUnsigned = flags.Contains(" UNSIGNED "),
			IsInteger = Integers.Contains(typeName),
			IsFloat = Floats.Contains(typeName),
			IsNumeric = typeName == "DECIMAL" || typeName == "NUMERIC",
			IsDateTime = typeName == "DATE" || typeName == "DATETIME" || typeName == "TIMESTAMP",
			IsTimeSpan = typeName == "TIME",
			IsString = Strings.Contains(typeName),
			IsText = Texts.Contains(typeName),
			IsBlob = Blobs.Contains(typeName),
			IsBinary = Blobs.Contains(typeName) || typeName == "BINARY" || typeName == "VARBINARY"
		};
		// Takes the quoted items and turns '' back into ', e.g. ('it''s','b') gives it's and b.
		if (typeName == "ENUM" || typeName == "SET")
			type.Values.AddRange(Regex.Matches(typeArgs, @"'((?:[^']|'')*)'").Cast<Match>().Select(m => m.Groups[1].Value.Replace("''", "'")));
		else if (typeArgs.Length > 0)
		{
			int[] numbers = typeArgs.Split(',').Select(a => int.Parse(a.Trim())).ToArray();
			// Strings and binaries keep only the first number, e.g. VARCHAR(40) gives Length 40.
			if (type.IsString || type.IsBinary)
				type.Length = numbers[0];
			else
			{
				// Other types read precision and scale: DECIMAL(8,2) gives 8 and 2, DECIMAL(8)
				// gives scale 0, and INT(11) sets precision 11 and leaves scale untouched.
				type.Precision = numbers[0];
				if (numbers.Length > 1)
					type.Scale = numbers[1];
				else if (type.IsNumeric)
					type.Scale = 0;
			}
		}
		else if (type.IsNumeric)
		{
			// A bare DECIMAL or NUMERIC gets precision 10 and scale 0.
			type.Precision = 10;
			type.Scale = 0;
		}

		var column = new MySqlColumn { Name = name, DataType = type, Nullable = !flags.Contains(" NOT NULL ") };
		table.Columns.Add(column);
		// UNIQUE becomes a one-column unique index named UQ_ plus the column name.
		if (flags.Contains(" UNIQUE "))
			table.Indexes.Add(new MySqlIndex { Name = "UQ_" + name, Unique = true, Columns = new DbColumnCollection { column } });
	}

	/// <summary>The shell window: the start page for the given project files and the text editor options page.</summary>
	static int ShowWindow(string[] files)
	{
		// Only the window path registers the MySQL provider with the service manager, and it does
		// so before taking the provider's container.
		var providers = new DatabaseProviderService();
		providers.Add(new MySqlDatabaseProvider());
		ServiceManager.AddService<IDatabaseProviderService>(providers);
		IIocContainer container = ServiceManager.GetContainer(Constants.MySqlProviderId);

		var form = new Form { Text = "MySQL data generation example", Width = 720, Height = 420 };
		var tabs = new TabControl { Dock = DockStyle.Fill };
		var startPage = new DataGeneratorRecentFilesControl(container, RecentCompareFilesControlAppearance.List) { Dock = DockStyle.Fill };
		startPage.LoadFiles(files.Select(System.IO.Path.GetFullPath));
		var startTab = new TabPage("Start Page");
		startTab.Controls.Add(startPage);

		var optionsPage = new TextEditorAdvancedOptions { Dock = DockStyle.Fill };
		optionsPage.LoadToControls();
		// Docked at the bottom after the fill page was added, the buttons are laid out first and
		// the page fills the rest; Cancel, added last, sits lowest.
		var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
		var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
		// After applying or discarding, the stored Language values are printed and the controls
		// are reloaded, so the page shows what is now stored.
		ok.Click += (s, e) => { optionsPage.ApplyChanges(); Console.WriteLine("Language: " + DescribeLanguage()); optionsPage.LoadToControls(); };
		cancel.Click += (s, e) => { optionsPage.DiscardChanges(); Console.WriteLine("Language: " + DescribeLanguage()); optionsPage.LoadToControls(); };
		var optionsTab = new TabPage("Text Editor > Advanced");
		optionsTab.Controls.Add(optionsPage);
		optionsTab.Controls.Add(ok);
		optionsTab.Controls.Add(cancel);

		tabs.TabPages.Add(startTab);
		tabs.TabPages.Add(optionsTab);
		form.Controls.Add(tabs);
		foreach (FileStruct file in startPage.Files)
			Console.WriteLine("{0}\t{1}\t{2}", file.FileName, file.ConnectionTo, file.TargetDatabase);
		// Blocks until the form closes; WinForms needs the STAThread attribute on Main.
		Application.Run(form);
		return 0;
	}

	static string DescribeLanguage()
	{
		IOptionGroup group = ServiceManager.Options.GetGroup("Language");
		return string.Join(", ", new[] { "OutliningOnFileOpen", "CollapseRegions", "HighlightSelects", "UnderlineSyntaxErrors" }.Select(n => n + "=" + group.GetValue(n)));
	}
}
