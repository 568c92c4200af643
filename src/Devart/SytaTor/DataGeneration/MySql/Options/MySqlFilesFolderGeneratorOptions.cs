/*
 * Adapts folder-of-files generation to MySQL columns. After the base Assign, a blob column is
 * marked binary. A column length of 0 is replaced with -1.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using System;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlFilesFolderGeneratorOptions : FilesFolderGeneratorOptions
	{
		public MySqlFilesFolderGeneratorOptions()
		{
		}

		public MySqlFilesFolderGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
		{
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			if (base.Container.Resolve<IDgColumnTypeHelper>(new object[0]).IsBlob(column.DataType))
			{
				base.ColumnIsBinary = true;
				if (base.ColumnLength == 0)
				{
					base.ColumnLength = -1;
				}
			}
		}
	}
}
