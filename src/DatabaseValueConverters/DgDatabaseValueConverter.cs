using System;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace DatabaseValueConverters
{
    /// <summary>
    /// Hands generated values to the database as they are; a missing value becomes DBNull.
    /// </summary>
    internal class DgDatabaseValueConverter : IDgDatabaseValueConverter
    {
        public object ToDatabaseValue(object value, DgColumnType columnType)
        {
            return value ?? DBNull.Value;
        }
    }
}
