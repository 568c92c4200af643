using Devart.SytaTor.Compare;

namespace SyncStrategyProxies {
	/// <summary>
	/// The MySQL decorator over the host's decorator base, around the direct strategy the container hands it.
	/// </summary>
	internal class MySqlDataSynchronizationStrategyDecorator : DataSynchronizationStrategyDecorator {
		public MySqlDataSynchronizationStrategyDecorator(IDataDirectSynchronizationStrategy strategy)
			: base(strategy) {
		}
	}
}
