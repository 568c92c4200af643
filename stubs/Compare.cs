// Stand-in for the host's comparison and synchronization engine (Devart.SytaTor.Compare): the comparison
// service with its own container, collation lookup, and a direct synchronization strategy that records
// every call that reaches it.
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DataGeneration;

namespace Devart.SytaTor
{
	public interface IScriptBuilder
	{
		string Script { get; }
	}
}

namespace Devart.SytaTor.Compare.Cache
{
	public interface IRecordsCache
	{
		string Name { get; }
	}

	public class RecordsCache : IRecordsCache
	{
		public RecordsCache(string name) { Name = name; }
		public string Name { get; }
	}
}

namespace Devart.SytaTor.Compare
{
	public enum SynchronizeType
	{
		Direct,
		Script
	}

	public enum StatementType
	{
		Insert,
		Update,
		Delete
	}

	public interface IComparisonObject { }
	public interface ISyncRecordsStorage { }
	public interface IDataSerializer { }

	public class OutputMessageEventArgs : EventArgs
	{
		public OutputMessageEventArgs(string message) { Message = message; }
		public string Message { get; }
	}

	public class ProgressEventArgs : EventArgs
	{
		public ProgressEventArgs(int percent) { Percent = percent; }
		public int Percent { get; }
	}

	public class ComparisonErrorEventArgs : EventArgs
	{
		public ComparisonErrorEventArgs(Exception error) { Error = error; }
		public Exception Error { get; }
	}

	public interface IComparisonService
	{
		IIocContainer Container { get; }
	}

	/// <summary>The comparison service: its container holds the engine's own services.</summary>
	public class ComparisonService : IComparisonService
	{
		private readonly IocContainer container = new IocContainer();

		public ComparisonService()
		{
			container.RegisterSingletone<CompareHelper, CompareHelper>();
			container.RegisterSingletone<DataDirectSynchronizationStrategy, DataDirectSynchronizationStrategy>();
		}

		public IIocContainer Container { get { return container; } }
	}

	/// <summary>Collations the server knows, by name (compared without case).</summary>
	public class CompareHelper
	{
		private readonly Dictionary<string, CollationInfo> collations = new Dictionary<string, CollationInfo>(StringComparer.OrdinalIgnoreCase);

		public CompareHelper()
		{
			foreach (string name in new[] { "utf8mb4_general_ci", "utf8mb4_bin", "utf8_general_ci", "latin1_swedish_ci", "binary" })
				collations[name] = new CollationInfo(name, name.Split('_')[0]);
		}

		public CollationInfo FindCollationInfo(string name)
		{
			CollationInfo info;
			return collations.TryGetValue(name, out info) ? info : null;
		}
	}

	public interface IDataDirectSynchronizationStrategy
	{
		event EventHandler<OutputMessageEventArgs> Output;
		event EventHandler<ProgressEventArgs> Progress;
		event EventHandler<ComparisonErrorEventArgs> Error;
		IDataConnectionSupport SourceConnectionSupport { get; set; }
		IDataConnectionSupport TargetConnectionSupport { get; set; }
		string Name { get; set; }
		string SourceSchema { get; set; }
		string TargetSchema { get; set; }
		bool CancelRequested { get; }
		bool IgnoreAllErrors { get; }
		string OperationStatus { get; set; }
		IOptionGroup Options { get; set; }
		bool Silent { get; }
		IScriptBuilder ScriptBuilder { get; }
		void PreProcessObjects();
		void PostProcessObjects();
		void PreProcessObject(IComparisonObject comparisonObject);
		void PostProcessObject(IComparisonObject comparisonObject);
		void Deinitialize();
		void Initialize(IDataSerializer dataSerializer);
		void DisableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap);
		void EnableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap);
		IRecordsCache OpenCacheForReading(string cacheName, Guid id);
		void OutputFinishMessage(bool success, int processedCount, int errorCount);
		void ProcessCustomAction(StatementType statementType);
		void ProcessObjectsBeforeTransaction(ICollection<IDbTable> processingObjects);
		void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables);
		void ProcessDdlTriggers(string connectionName, bool enable, IList<string> targetEnabledDdlTriggers, int count);
		void ProcessInserts(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage);
		void ProcessDeletes(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage, ISyncRecordsStorage otherStorage);
		void ProcessUpdates(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage storage);
		void SetSessionOptions();
		void RestoreSessionOptions();
		void Cancel();
		void GenerateScriptHeader(IProductInfo productInfo);
	}

	/// <summary>
	/// The engine's strategy that writes rows straight into the target. The stand-in writes nothing: it
	/// records each call by name, and raises its events through Raise.
	/// </summary>
	public class DataDirectSynchronizationStrategy : IDataDirectSynchronizationStrategy
	{
		public List<string> Calls { get; } = new List<string>();

		public event EventHandler<OutputMessageEventArgs> Output;
		public event EventHandler<ProgressEventArgs> Progress;
		public event EventHandler<ComparisonErrorEventArgs> Error;

		public void Raise(string message, int percent, Exception error)
		{
			Output?.Invoke(this, new OutputMessageEventArgs(message));
			Progress?.Invoke(this, new ProgressEventArgs(percent));
			Error?.Invoke(this, new ComparisonErrorEventArgs(error));
		}

		public IDataConnectionSupport SourceConnectionSupport { get; set; }
		public IDataConnectionSupport TargetConnectionSupport { get; set; }
		public string Name { get; set; }
		public string SourceSchema { get; set; }
		public string TargetSchema { get; set; }
		public bool CancelRequested { get; private set; }
		public bool IgnoreAllErrors { get; set; }
		public string OperationStatus { get; set; }
		public IOptionGroup Options { get; set; }
		public bool Silent { get; set; }
		public IScriptBuilder ScriptBuilder { get; set; }

		public void PreProcessObjects() { Calls.Add("PreProcessObjects"); }
		public void PostProcessObjects() { Calls.Add("PostProcessObjects"); }
		public void PreProcessObject(IComparisonObject comparisonObject) { Calls.Add("PreProcessObject"); }
		public void PostProcessObject(IComparisonObject comparisonObject) { Calls.Add("PostProcessObject"); }
		public void Deinitialize() { Calls.Add("Deinitialize"); }
		public void Initialize(IDataSerializer dataSerializer) { Calls.Add("Initialize"); }
		public void DisableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap) { Calls.Add("DisableObjects " + connectionName); }
		public void EnableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap) { Calls.Add("EnableObjects " + connectionName); }
		public IRecordsCache OpenCacheForReading(string cacheName, Guid id) { Calls.Add("OpenCacheForReading " + cacheName); return new RecordsCache(cacheName); }
		public void OutputFinishMessage(bool success, int processedCount, int errorCount) { Calls.Add("OutputFinishMessage " + processedCount); }
		public void ProcessCustomAction(StatementType statementType) { Calls.Add("ProcessCustomAction " + statementType); }
		public void ProcessObjectsBeforeTransaction(ICollection<IDbTable> processingObjects) { Calls.Add("ProcessObjectsBeforeTransaction"); }
		public void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables) { Calls.Add("ProcessObjectsAfterTransaction"); }
		public void ProcessDdlTriggers(string connectionName, bool enable, IList<string> targetEnabledDdlTriggers, int count) { Calls.Add("ProcessDdlTriggers " + enable); }
		public void ProcessInserts(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage) { Calls.Add("ProcessInserts " + connectionName); }
		public void ProcessDeletes(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage, ISyncRecordsStorage otherStorage) { Calls.Add("ProcessDeletes " + connectionName); }
		public void ProcessUpdates(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage storage) { Calls.Add("ProcessUpdates " + connectionName); }
		public void SetSessionOptions() { Calls.Add("SetSessionOptions"); }
		public void RestoreSessionOptions() { Calls.Add("RestoreSessionOptions"); }
		public void Cancel() { CancelRequested = true; Calls.Add("Cancel"); }
		public void GenerateScriptHeader(IProductInfo productInfo) { Calls.Add("GenerateScriptHeader"); }
	}

	/// <summary>Base of a provider's decorator around the direct strategy the container hands it.</summary>
	public abstract class DataSynchronizationStrategyDecorator
	{
		protected DataSynchronizationStrategyDecorator(IDataDirectSynchronizationStrategy strategy)
		{
			Strategy = strategy;
		}

		public IDataDirectSynchronizationStrategy Strategy { get; }
	}
}
