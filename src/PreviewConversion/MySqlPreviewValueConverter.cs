/*
 * Adds nothing to BasePreviewValueConverter beyond a public parameterless constructor, which calls
 * the base one.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration;

namespace PreviewConversion
{
    internal class MySqlPreviewValueConverter : BasePreviewValueConverter
	{
		
	#region Constructors

	[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlPreviewValueConverter()
	{ }
	#endregion
	}
}
