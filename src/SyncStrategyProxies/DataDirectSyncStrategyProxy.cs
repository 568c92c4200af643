/*
 * Presents a DataDirectSynchronizationStrategy taken from the comparison service's container as an
 * IDataDirectSynchronizationStrategy, forwarding nearly every property and call to it unchanged.
 * The inner strategy is resolved once in the constructor, and every later member depends on it.
 * Event subscriptions are recorded in local delegate fields and also attached to the inner
 * strategy, so handlers receive the strategy's own events directly. Inserts are passed through,
 * while ProcessDeletes and ProcessUpdates throw NotSupportedException, so only the insert path of
 * synchronization works through this proxy. Initialize hands the serializer on, and Deinitialize
 * clears local handlers before deinitializing the strategy.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Cache;
using Devart.Shell;
using Devart.SytaTor;

namespace SyncStrategyProxies {
	internal class DataDirectSyncStrategyProxy : IDataDirectSynchronizationStrategy {
        private DataDirectSynchronizationStrategy strategy;
        private IDataSerializer serializer;

        /// <summary>
        /// The strategy is resolved from the container exposed by IComparisonService, not from the
        /// container passed in. That container therefore only needs to resolve IComparisonService.
        /// </summary>
        public DataDirectSyncStrategyProxy(IIocContainer container) {
			Devart.Guard.ArgumentNotNull(container, "container");
			IIocContainer comparisonContainer = container.Resolve<IComparisonService>().Container;
			this.strategy = comparisonContainer.Resolve<DataDirectSynchronizationStrategy>();
		}
		
		private EventHandler<OutputMessageEventArgs> output;
		/// <summary>
		/// Adding a handler stores it locally and subscribes it to the inner strategy, and removal
		/// undoes both. The same delegate must be passed to add and remove for the inner
		/// subscription to go away.
		/// </summary>
		public event EventHandler<OutputMessageEventArgs> Output {
			add {
				this.output += value;
				this.strategy.Output += value;
			}
			remove {
				this.output -= value;
				this.strategy.Output -= value;
			}
		}
		
		private EventHandler<ProgressEventArgs> progress;
		public event EventHandler<ProgressEventArgs> Progress {
			add {
				this.progress += value;
				this.strategy.Progress += value;
			}
			remove {
				this.progress -= value;
				this.strategy.Progress -= value;
			}
		}
		
		private EventHandler<ComparisonErrorEventArgs> error;
		public event EventHandler<ComparisonErrorEventArgs> Error {
			add {
				this.error += value;
				this.strategy.Error += value;
			}
			remove {
				this.error -= value;
				this.strategy.Error -= value;
			}
		}
		
		public Devart.SytaTor.IDataConnectionSupport SourceConnectionSupport {
			get {
				return this.strategy.SourceConnectionSupport;
			}
			set {
				this.strategy.SourceConnectionSupport = value;
			}
		}
		
		public Devart.SytaTor.IDataConnectionSupport TargetConnectionSupport {
			get {
				return this.strategy.TargetConnectionSupport;
			}
			set {
				this.strategy.TargetConnectionSupport = value;
			}
		}
		
		public string Name {
			get {
				return this.strategy.Name;
			}
			set {
				this.strategy.Name = value;
			}
		}
		
		public string SourceSchema {
			get {
				return this.strategy.SourceSchema;
			}
			set {
				this.strategy.SourceSchema = value;
			}
		}
		
		public string TargetSchema {
			get {
				return this.strategy.TargetSchema;
			}
			set {
				this.strategy.TargetSchema = value;
			}
		}
		
		/// <summary>
		/// CancelRequested, IgnoreAllErrors, Silent and ScriptBuilder forward only getters, so
		/// their values are controlled entirely by the inner strategy.
		/// </summary>
		public bool CancelRequested {
			get {
				return this.strategy.CancelRequested;
			}
		}
		
		public bool IgnoreAllErrors {
			get {
				return this.strategy.IgnoreAllErrors;
			}
		}
		
		public string OperationStatus {
			get {
				return this.strategy.OperationStatus;
			}
			set {
				this.strategy.OperationStatus = value;
			}
		}
		
		public Devart.Shell.IOptionGroup Options {
			get {
				return this.strategy.Options;
			}
			set {
				this.strategy.Options = value;
			}
		}
		
		public bool Silent {
			get {
				return this.strategy.Silent;
			}
		}
		
		public Devart.SytaTor.IScriptBuilder ScriptBuilder {
			get {
				return this.strategy.ScriptBuilder;
			}
		}
		
		public void PreProcessObjects() {
			this.strategy.PreProcessObjects();
		}
		
		public void PostProcessObjects() {
			this.strategy.PostProcessObjects();
		}
		
		public void PreProcessObject(IComparisonObject comparisonObject) {
			this.strategy.PreProcessObject(comparisonObject);
		}
		
		public void PostProcessObject(IComparisonObject comparisonObject) {
			this.strategy.PostProcessObject(comparisonObject);
		}
		
		/// <summary>
		/// Drops the local progress and error handler lists first, then deinitializes the inner
		/// strategy.
		/// </summary>
		public void Deinitialize() {
			this.progress = null;
			this.error = null;
			this.strategy.Deinitialize();
		}
		
		/// <summary>
		/// Keeps the serializer in a field and passes the same instance to the inner strategy.
		/// </summary>
		public void Initialize(IDataSerializer dataSerializer) {
			this.serializer = dataSerializer;
			this.strategy.Initialize(dataSerializer);
		}
		
		public void DisableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap) {
			this.strategy.DisableObjects(connectionName, tableKeyColumnsMap);
		}
		
		public void EnableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap) {
			this.strategy.EnableObjects(connectionName, tableKeyColumnsMap);
		}
		
		public IRecordsCache OpenCacheForReading(string cacheName, Guid id) {
			return this.strategy.OpenCacheForReading(cacheName, id);
		}
		
		public void OutputFinishMessage(bool success, int processedCount, int errorCount) {
			this.strategy.OutputFinishMessage(success, processedCount, errorCount);
		}
		
		public void ProcessCustomAction(StatementType statementType) {
			this.strategy.ProcessCustomAction(statementType);
		}
		
		public void ProcessObjectsBeforeTransaction(ICollection<IDbTable> processingObjects) {
			this.strategy.ProcessObjectsBeforeTransaction(processingObjects);
		}
		
		public void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables) {
			this.strategy.ProcessObjectsAfterTransaction(tables);
		}
		
		public void ProcessDdlTriggers(string connectionName, bool enable, IList<string> targetEnabledDdlTriggers, int count) {
			this.strategy.ProcessDdlTriggers(connectionName, enable, targetEnabledDdlTriggers, count);
		}
		
		public void ProcessInserts(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage) {
			this.strategy.ProcessInserts(connectionName, comparisonObject, recordsCache, sourceStorage, targetStorage);
		}
		
		/// <summary>
		/// Deletes are not forwarded: any call throws NotSupportedException, whatever the
		/// arguments.
		/// </summary>
		public void ProcessDeletes(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage, ISyncRecordsStorage otherStorage) {
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Updates also throw NotSupportedException, which leaves ProcessInserts as the only
		/// row-processing call that reaches the strategy.
		/// </summary>
		public void ProcessUpdates(string connectionName, IComparisonObject comparisonObject, IRecordsCache recordsCache, ISyncRecordsStorage storage) {
			throw new NotSupportedException();
		}
		
		public void SetSessionOptions() {
			this.strategy.SetSessionOptions();
		}
		
		public void RestoreSessionOptions() {
			this.strategy.RestoreSessionOptions();
		}
		
		/// <summary>
		/// The cancel request goes to the strategy, whose CancelRequested value this proxy reports
		/// back.
		/// </summary>
		public void Cancel() {
			this.strategy.Cancel();
		}
		
		public void GenerateScriptHeader(IProductInfo productInfo) {
			this.strategy.GenerateScriptHeader(productInfo);
		}
	}
}
