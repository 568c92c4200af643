/*
 * Each property returns a fixed English literal; nothing is looked up in resources. Texts holding
 * {0} are composite format strings that the caller fills through string.Format: for example,
 * ValidationMinVertexCannotBeLessThanMinAllowed with 3 gives "The minimum vertex count cannot be
 * less than 3.". The validation texts come in groups of three for points, lines, vertices and
 * polygons: a lower limit, an upper limit, and the order of the two bounds. Only the first two
 * texts of each group take an argument.
 */
namespace Devart.SytaTor.MySql
{
	/// <summary>
	/// The module's own texts: wizard captions, option labels and validation messages.
	/// </summary>
	public static class MySqlDataGeneratorSR
	{
		public static string WizardPageOptionsDescription { get { return "Specify the options of the MySQL data generation."; } }
		public static string SqlQueryWelcomeMessage { get { return "Type a SELECT statement whose results become the column's values."; } }
		/// <summary>
		/// The placeholder sits just before a literal K, so the argument is printed as given: 10
		/// reads "10K records".
		/// </summary>
		public static string DataGenerationOptionName_LimitBulk { get { return "Limit bulk insert size to {0}K records"; } }
		public static string DataGenerationOptionName_UseCommitMode { get { return "Commit after every {0} records"; } }
		public static string ValidationMinPointCannotBeLessThanMinAllowed { get { return "The minimum count cannot be less than {0}."; } }
		public static string ValidationMaxPointCannotBeMoreThanMaxAllowed { get { return "The maximum count cannot be more than {0}."; } }
		public static string ValidationMinPointLessOrEqualToMaxPoint { get { return "The minimum count must be less than or equal to the maximum count."; } }
		public static string ValidationMinLineCannotBeLessThanMinAllowed { get { return "The minimum line count cannot be less than {0}."; } }
		public static string ValidationMaxLineCannotBeMoreThanMaxAllowed { get { return "The maximum line count cannot be more than {0}."; } }
		public static string ValidationMinLineLessOrEqualToMaxLine { get { return "The minimum line count must be less than or equal to the maximum line count."; } }
		public static string ValidationMinVertexCannotBeLessThanMinAllowed { get { return "The minimum vertex count cannot be less than {0}."; } }
		public static string ValidationMaxVertexCannotBeMoreThanMaxAllowed { get { return "The maximum vertex count cannot be more than {0}."; } }
		public static string ValidationMinVertexLessOrEqualToMaxVertex { get { return "The minimum vertex count must be less than or equal to the maximum vertex count."; } }
		public static string ValidationMinPolygonCannotBeLessThanMinAllowed { get { return "The minimum polygon count cannot be less than {0}."; } }
		public static string ValidationMaxPolygonCannotBeMoreThanMaxAllowed { get { return "The maximum polygon count cannot be more than {0}."; } }
		public static string ValidationMinPolygonLessOrEqualToMaxPolygon { get { return "The minimum polygon count must be less than or equal to the maximum polygon count."; } }
	}
}
