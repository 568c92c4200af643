/*
 * Tests the MySQL data population option group and the parts around it. These are the Module that
 * creates a DataSyncOptionGroup by name; the group's aliases, read-only names, supported names and
 * equality; and the helper that adjusts options to a connection. They also include the option
 * group controller that supplies labels, defaults, edit dialogs and linked changes, and the proxy
 * that forwards direct synchronization calls and events to the strategy held in the comparison
 * service's container. The controller is found through the attribute on the group's type and
 * created by reflection. The edit tests answer the CustomValueEditor dialog through its static
 * Opened event.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Module = Devart.SytaTor.DataGeneration.MySql.Module;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using SyncStrategyProxies;
using Xunit;

namespace Tests
{
	public class SyncTests
	{
		private readonly Host host = new Host();

		private static DataSyncOptionGroup Group()
		{
			// The cast requires that this name yields a DataSyncOptionGroup.
			return (DataSyncOptionGroup)new Module().CreateOptionGroup("MySqlDataGenerationSync");
		}

		private static IOptionGroupController Controller(IOptionGroup group)
		{
			// The controller type is read from OptionGroupControllerAttribute on the group's
			// class; nonPublic true allows a non-public constructor.
			Type type = group.GetType().GetCustomAttribute<OptionGroupControllerAttribute>().ControllerType;
			return (IOptionGroupController)Activator.CreateInstance(type, true);
		}

		[Fact]
		public void ModuleMakesThePopulationGroupWithItsDefaults()
		{
			// The name matches regardless of case, and the group resolved from the host's
			// container for DgDataSynchronizationOptions must be equal to the new one. An unknown
			// name gives null.
			var group = Assert.IsType<DataSyncOptionGroup>(new Module().CreateOptionGroup("mysqldatagenerationsync"));
			Assert.Equal(group, host.Container.Resolve<DgDataSynchronizationOptions>());
			Assert.Null(new Module().CreateOptionGroup("Other"));
			Assert.True(group.UseSchemaNamePrefix && group.LimitBulk);
			Assert.False(group.BulkInsert || group.DropKeys || group.UseCommitMode);
			Assert.Equal(200, group.CommitPageLength);
			Assert.Equal(300000, group.BulkMaxSize);
		}

		[Fact]
		public void NamesAliasAndDroppedOption()
		{
			DataSyncOptionGroup group = Group();
			// UseSubSchemaNamePrefix writes through to UseSchemaNamePrefix, and
			// IncludePrintComments accepts a write but still reads false. An unknown name throws
			// ArgumentException on read, and DisableDdlTriggers throws it on write.
			group.SetValue("UseSubSchemaNamePrefix", false);
			Assert.Equal(false, group.GetValue("UseSchemaNamePrefix"));
			group.SetValue("BulkMaxSize", 4000);
			Assert.Equal(4000, group.GetValue("BulkMaxSize"));
			group.SetValue("IncludePrintComments", true);
			Assert.Equal(false, group.GetValue("IncludePrintComments"));
			Assert.Throws<ArgumentException>(() => group.GetValue("Nothing"));
			Assert.Throws<ArgumentException>(() => group.SetValue("DisableDdlTriggers", true));
		}

		[Theory]
		[InlineData("ExecuteAsSingleTransaction")]
		[InlineData("SynchronizeViaFiles")]
		[InlineData("DropNotNullConstraints")]
		[InlineData("DropDefaultConstraints")]
		[InlineData("BackupDatabase")]
		[InlineData("DropCheckConstraints")]
		public void ReadOnlyNamesReadFalseAndRefuseWrites(string name)
		{
			DataSyncOptionGroup group = Group();
			// These names always read false, and any write, even of false, throws
			// NotSupportedException.
			Assert.Equal(false, group.GetValue(name));
			Assert.Throws<NotSupportedException>(() => group.SetValue(name, false));
		}

		[Theory]
		[InlineData("LimitBulk", true)]
		[InlineData("DisableDdlTriggers", true)]
		[InlineData("ExecuteAsSingleTransaction", true)]
		[InlineData("IncludePrintComments", false)]
		[InlineData("BackupDatabase", false)]
		[InlineData("Nothing", false)]
		public void SupportedOptions(string name, bool expected)
		{
			// Support differs from writability: ExecuteAsSingleTransaction is supported yet
			// read-only, while IncludePrintComments takes writes yet is unsupported.
			Assert.Equal(expected, Group().IsOptionSupported(name));
		}

		[Fact]
		public void GroupsAreEqualByTheirValues()
		{
			// Two new groups are equal; a changed SynchronizeType breaks equality; and null or a
			// plain DictionaryOptionGroup with the same id are never equal.
			DataSyncOptionGroup group = Group(), other = Group();
			Assert.True(group.Equals(other));
			other.SetValue("SynchronizeType", SynchronizeType.Script);
			Assert.False(group.Equals(other));
			Assert.False(group.Equals(null));
			Assert.False(group.Equals(new DictionaryOptionGroup(group.OptionsId)));
		}

		[Theory]
		[InlineData(true, false)]
		[InlineData(false, true)]
		public void BulkInsertIsTurnedOffWhereTheServerLacksIt(bool supported, bool turnedOff)
		{
			// Without "SupportsBulkInsert" in the connection's SupportedProperties,
			// InitializeSynchronizationOptions clears BulkInsert; with it, BulkInsert stays true.
			var connection = new DataConnectionSupport();
			if (supported)
				connection.SupportedProperties.Add("SupportsBulkInsert");
			DataSyncOptionGroup group = Group();
			group.BulkInsert = true;
			host.Helper.InitializeSynchronizationOptions(connection, group, group);
			Assert.Equal(!turnedOff, group.BulkInsert);
		}

		[Fact]
		public void ControllerLabelsAndDefaults()
		{
			DataSyncOptionGroup group = Group();
			IOptionGroupController controller = Controller(group);
			// BulkMaxSize 5500 is labelled as 5K, and the commit label uses the default page
			// length of 200. DropKeys has no label.
			group.BulkMaxSize = 5500;
			Assert.Equal("Limit bulk insert size to 5K records", controller.GetDisplayText(null, group, "LimitBulk"));
			Assert.Equal("Commit after every 200 records", controller.GetDisplayText(null, group, "UseCommitMode"));
			Assert.Null(controller.GetDisplayText(null, group, "DropKeys"));
			group.SynchronizeType = SynchronizeType.Script;
			group.LimitBulk = false;
			group.SynchronizationFileName = "sync.sql";
			// GetDefaultValue echoes the current SynchronizeType and file name, but gives true for
			// LimitBulk even after it was set false.
			Assert.Equal(SynchronizeType.Script, controller.GetDefaultValue(null, group, "SynchronizeType"));
			Assert.Equal("sync.sql", controller.GetDefaultValue(null, group, "SynchronizationFileName"));
			Assert.Equal(true, controller.GetDefaultValue(null, group, "LimitBulk"));
		}

		[Theory]
		[InlineData("LimitBulk", "7", DialogResult.OK, "BulkMaxSize", 7000, "300")]
		[InlineData("LimitBulk", "7", DialogResult.Cancel, "BulkMaxSize", 300000, "300")]
		[InlineData("UseCommitMode", "50", DialogResult.OK, "CommitPageLength", 50, "200")]
		[InlineData("UseCommitMode", "50", DialogResult.Cancel, "CommitPageLength", 200, "200")]
		public void EditDialogWritesBackOnlyOnOk(string name, string answer, DialogResult result, string option, int expected, string shown)
		{
			// The dialog shows BulkMaxSize in thousands: 300000 shows as 300, and an answer of 7
			// stores 7000. CommitPageLength is shown and stored as is. Cancel leaves the value
			// unchanged and makes Edit return false.
			DataSyncOptionGroup group = Group();
			var seen = new List<string>();
			EventHandler answerDialog = (s, e) =>
			{
				var editor = (CustomValueEditor)s;
				seen.Add(editor.Text);
				seen.Add(editor.ValueText);
				editor.ValueText = answer;
				editor.DialogResult = result;
			};
			// Opened is static, so the handler is removed in finally to keep it from answering
			// dialogs opened by other tests.
			CustomValueEditor.Opened += answerDialog;
			try
			{
				Assert.Equal(result == DialogResult.OK, Controller(group).Edit(null, group, name, new List<string>()));
			}
			finally
			{
				CustomValueEditor.Opened -= answerDialog;
			}
			Assert.Equal(name == "LimitBulk" ? "Bulk insert size, in thousands of rows" : "Rows per commit", seen[0]);
			Assert.Equal(shown, seen[1]);
			Assert.Equal(expected, group.GetValue(option));
			// DropKeys has no dialog, so Edit returns false for it.
			Assert.False(Controller(group).Edit(null, group, "DropKeys", new List<string>()));
		}

		[Theory]
		[InlineData("DropKeys", true, false, "DisableForeignKeys", true)]
		[InlineData("DropKeys", false, true, "DisableForeignKeys", true)]
		[InlineData("DisableForeignKeys", false, true, "DropKeys", false)]
		[InlineData("DisableForeignKeys", true, true, "DropKeys", true)]
		public void DropKeysAndDisableForeignKeysStayLinked(string name, bool newValue, bool linkedBefore, string linked, bool expected)
		{
			// Setting DropKeys true forces DisableForeignKeys true, while setting it false leaves
			// DisableForeignKeys alone. Setting DisableForeignKeys false clears DropKeys, while
			// setting it true leaves DropKeys as it was. In every case the change is allowed, and
			// the linked name is the only one listed for refresh.
			DataSyncOptionGroup group = Group();
			group.SetValue(linked, linkedBefore);
			var refresh = new List<string>();
			Assert.True(Controller(group).OnValueChanging(null, group, name, newValue, refresh));
			Assert.Equal(expected, group.GetValue(linked));
			Assert.Equal(new[] { linked }, refresh);
		}

		[Fact]
		public void DirectStrategyProxyForwardsToTheEnginesStrategy()
		{
			// The proxy resolved from the host wraps the strategy held in the comparison service's
			// own container, and the MySql decorator holds the proxy as its Strategy.
			var proxy = Assert.IsType<DataDirectSyncStrategyProxy>(host.Container.Resolve<IDataDirectSynchronizationStrategy>());
			var inner = host.Container.Resolve<IComparisonService>().Container.Resolve<DataDirectSynchronizationStrategy>();
			var decorator = Assert.IsType<MySqlDataSynchronizationStrategyDecorator>(host.Container.Resolve<DataSynchronizationStrategyDecorator>());
			Assert.IsType<DataDirectSyncStrategyProxy>(decorator.Strategy);

			// Name and Options set on the proxy appear on the inner strategy, and each forwarded
			// call is recorded in order in inner.Calls. Deletes and updates are not forwarded:
			// they throw NotSupportedException and leave no record.
			proxy.Name = "populate";
			proxy.Options = Group();
			proxy.PreProcessObjects();
			proxy.ProcessInserts("target", null, null, null, null);
			Assert.Equal("c1", proxy.OpenCacheForReading("c1", Guid.Empty).Name);
			proxy.Cancel();
			Assert.Equal("populate", inner.Name);
			Assert.Same(proxy.Options, inner.Options);
			Assert.True(proxy.CancelRequested);
			Assert.Throws<NotSupportedException>(() => proxy.ProcessDeletes("target", null, null, null, null, null));
			Assert.Throws<NotSupportedException>(() => proxy.ProcessUpdates("target", null, null, null));
			Assert.Equal(new[] { "PreProcessObjects", "ProcessInserts target", "OpenCacheForReading c1", "Cancel" }, inner.Calls);
		}

		[Fact]
		public void ProxyEventsAreTheEnginesEvents()
		{
			var proxy = host.Container.Resolve<IDataDirectSynchronizationStrategy>();
			var inner = host.Container.Resolve<IComparisonService>().Container.Resolve<DataDirectSynchronizationStrategy>();
			var seen = new List<string>();
			EventHandler<OutputMessageEventArgs> output = (s, e) => seen.Add(e.Message);
			EventHandler<ProgressEventArgs> progress = (s, e) => seen.Add(e.Percent.ToString());
			EventHandler<ComparisonErrorEventArgs> error = (s, e) => seen.Add(e.Error.Message);
			proxy.Output += output;
			proxy.Progress += progress;
			proxy.Error += error;
			// Handlers added on the proxy receive the inner strategy's output, progress and error.
			// After removal they receive nothing from the second Raise.
			inner.Raise("row", 50, new Exception("bad"));
			proxy.Output -= output;
			proxy.Progress -= progress;
			proxy.Error -= error;
			inner.Raise("again", 60, new Exception("worse"));
			Assert.Equal(new[] { "row", "50", "bad" }, seen);
		}
	}
}
