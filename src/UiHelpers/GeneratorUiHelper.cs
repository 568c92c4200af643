/*
 * Gives the host's data generator screens, through IDgUiHelper, this module's images, texts and
 * one feature flag. Images come from the module's resources; texts come partly from the host's
 * shared strings and partly from MySqlDataGeneratorSR. Apart from the two name formatters, every
 * member returns a fixed value.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace UiHelpers
{
    using MySqlResource = Devart.SytaTor.DataGeneration.MySql.Properties.Resource;
    using GeneratorSR = Devart.SytaTor.DataGeneratorSR;
    
    internal sealed class GeneratorUiHelper : IDgUiHelper
	{
	
		#region IDgUiHelper Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDestinationServerName(IDataConnection c)
		{
			return c.Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string DatabaseNameToString(DgDatabaseName c)
		{
			// The cast to object makes this a plain reference test that skips any == operator
			// DgDatabaseName may define. A null name shows as N/A; any other name goes through the
			// type's conversion to string.
			if ((object)c == null)
			{
				return "N/A";
			}
			return (string)c;
		}
		#region Common images

		public Bitmap DataGeneratorImage
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return MySqlResource.data_generator; }
		}

		public Bitmap DataGeneratorWizard
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return MySqlResource.GenerateDataProperties; }
		}

		public Bitmap DataPopulationWizard
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return MySqlResource.GenerateDataSync; }
		}

		#endregion

		#region Common localization

		public string TooltipProviderDatabase
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return CompareSR.TooltipProviderDatabase; }
		}

		public string OptionsPageDescription
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Devart.SytaTor.MySql.MySqlDataGeneratorSR.WizardPageOptionsDescription; }
		}

		public string DescribeDatabaseText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { return GeneratorSR.ProgressTitleDescribeDatabase; }
		}

		public string ArrowButtonHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { return GeneratorSR.ArrowButtonHint; }
		}

		public string SqlQueryWelcomeMessage
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Devart.SytaTor.MySql.MySqlDataGeneratorSR.SqlQueryWelcomeMessage; }
		}

		#endregion

		#region Common features

		/// <summary>
		/// Fixed at true for this module, whatever the connection or column.
		/// </summary>
		public bool IsEmptyStringSupported
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
		    get { return true; }
		}

	    #endregion

        #endregion
    }
}
