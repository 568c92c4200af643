/*
 * Maps MySQL data-generation contracts to their implementations on the container builder it is
 * given. Each call names the implementing type first and the service type second. The first six
 * mappings go through RegisterSingletone and the rest through Register. Module.Attach later
 * resolves IDgRegistrator and IDgHelper from the provider container, so it relies on both mappings
 * made here.
 */
using DatabaseValueConverters;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.Compare;
using Devart.Shell;
using MySqlColumnHelpers;
using MySqlDataGeneration;
using OptionsEditors;
using PreviewConversion;
using SyncStrategyProxies;
using UiHelpers;

namespace Devart.SytaTor.DataGeneration.MySql
{
    /// <summary>	
    /// Represents the registration of ioc module.	
    /// </summary>		
    public class IocModuleRegistration : IIocModuleRegistration
    {
        /// <summary>	
        /// Registers  the referred builder in the IOC.	
        /// </summary>	
        /// <param name="builder">The builder.</param>	
        public void Register(IIocContainerBuilder builder)
        {
            // Module.Attach hands this registrator the executing assembly and then the custom
            // generators directory.
            builder.RegisterSingletone<MySqlDataGeneratorRegistrator, IDgRegistrator>();
            builder.RegisterSingletone<MySqlColumnTypeHelper, IDgColumnTypeHelper>();
            builder.RegisterSingletone<DgFactory, IDgFactory>();
            builder.RegisterSingletone<DgDatabaseValueConverter, IDgDatabaseValueConverter>();
            builder.RegisterSingletone<MySqlPreviewValueConverter, IDgPreviewValueConverter>();
            builder.RegisterSingletone<GeneratorUiHelper, IDgUiHelper>();
            builder.Register<DataSyncOptionGroup, DgDataSynchronizationOptions>();
            builder.Register<MySqlDataGenHelper, IDgHelper>();
            // Requests for IDataDirectSynchronizationStrategy get the proxy. It forwards to the
            // comparison service's strategy but throws NotSupportedException for deletes and
            // updates.
            builder.Register<DataDirectSyncStrategyProxy, IDataDirectSynchronizationStrategy>();
            builder.Register<MySqlDataSynchronizationStrategyDecorator, DataSynchronizationStrategyDecorator>();
            builder.Register<WeightedListViewModel, WeightedListOptionsViewModel>();
            builder.Register<MySqlWeightedListGeneratorSingleValuesOptions, WeightedListGeneratorSingleValuesOptions>();
            builder.Register<MySqlIntegerGeneratorOptions, IntegerGeneratorOptions>();
            // Options for bit columns are served wherever NumericGeneratorOptions<long> is
            // requested.
            builder.Register<MySqlBitGeneratorOptions, NumericGeneratorOptions<long>>();
            builder.Register<MySqlDateTimeGeneratorOptions, DateGeneratorOptions>();
            builder.Register<MySqlFilesFolderGeneratorOptions, FilesFolderGeneratorOptions>();
            // Both wizards are registered under their own types, so they are resolved by class
            // rather than through an interface.
            builder.Register<PropertiesWizard, PropertiesWizard>();
            builder.Register<DataPopulationWizard, DataPopulationWizard>();
            builder.Register<MySqlCacheDataSource, CacheDataSource>();
            builder.Register<RowIndicesCache, IRowIndicesCache>();
        }
    }
}
