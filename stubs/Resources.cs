// Stand-in for the host's shared string resources (DataGeneratorSR, CompareSR, MySqlCompareSR): the
// texts the module reads, in plain English.
namespace Devart.SytaTor
{
	public static class DataGeneratorSR
	{
		public static string ValidationMinCannotBeLessThanMinAllowed { get { return "The minimum value cannot be less than the minimum allowed value."; } }
		public static string ValidationMaxCannotBeMoreThanMaxAllowed { get { return "The maximum value cannot be more than the maximum allowed value."; } }
		public static string ValidationMinMustBeLessOrEqualToTheMax { get { return "The minimum value must be less than or equal to the maximum value."; } }
		public static string ValidationMinDateMustBeLessOrEqualToTheMaxDate { get { return "The minimum date must be less than or equal to the maximum date."; } }
		public static string ValidationMaxLengthCannotBeMoreThan { get { return "The maximum length cannot be more than {0}."; } }
		public static string ValidationMinLengthMustBeLessOrEqualToTheMaxLength { get { return "The minimum length must be less than or equal to the maximum length."; } }
		public static string ValidationMinXCannotBeLessThan { get { return "Min X cannot be less than {0}."; } }
		public static string ValidationMaxXCannotBeMoreThan { get { return "Max X cannot be more than {0}."; } }
		public static string ValidationMinYCannotBeLessThan { get { return "Min Y cannot be less than {0}."; } }
		public static string ValidationMaxYCannotBeMoreThan { get { return "Max Y cannot be more than {0}."; } }
		public static string ValidationMinXMustBeLessOrEqualToTheMaxX { get { return "Min X must be less than or equal to Max X."; } }
		public static string ValidationMinYMustBeLessOrEqualToTheMaxY { get { return "Min Y must be less than or equal to Max Y."; } }
		public static string TableToPopulate { get { return "{0} table to populate"; } }
		public static string TablesToPopulate { get { return "{0} tables to populate"; } }
		public static string ProgressTitleDescribeDatabase { get { return "Describing database"; } }
		public static string ArrowButtonHint { get { return "Show the generator's options"; } }
		public static string DataGenerationOptionDesc_DisableDmlTriggers { get { return "Disables DML triggers while the data is populated."; } }
		public static string DataGenerationOptionDesc_DisableForeignKeys { get { return "Disables foreign keys while the data is populated."; } }
		public static string DataGenerationOptionDesc_DropKeys { get { return "Drops and restores keys while the data is populated."; } }
		public static string DataGenerationOptionDesc_ExcludeComments { get { return "Leaves comments out of the population script."; } }
	}

	public static class CompareSR
	{
		public static string TooltipProviderDatabase { get { return "Database"; } }
		public static string DataSynchronizationOptionDesc_CommitPageLength { get { return "Rows per commit"; } }
		public static string DataSynchronizationOptionDesc_UseCommitMode { get { return "Commits the rows in pages of the given length."; } }
		public static string DataSynchronizationOptions_DisableDmlTrigger { get { return "Disable DML triggers"; } }
		public static string DataSynchronizationOptions_DisableForeignKeys { get { return "Disable foreign keys"; } }
		public static string DataSynchronizationOptions_DropKeys { get { return "Drop and restore keys"; } }
		public static string DataSynchronizationOptions_ExcludeComments { get { return "Exclude comments"; } }
		public static string DataSynchronization_CategoryComparisonOptions { get { return "Synchronization options"; } }
		public static string DataSynchronization_CategoryComparisonOptionsDescription { get { return "Options of the data population."; } }
	}
}

namespace Devart.SytaTor.MySql
{
	public static class MySqlCompareSR
	{
		public static string DataSynchronizationOptionDesc_LimitBulkSize { get { return "Bulk insert size, in thousands of rows"; } }
	}
}
