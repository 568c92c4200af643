namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    using System.Runtime.CompilerServices;
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.Extentions;
    using Devart.SytaTor.DataGeneration.GeneralGenerator;
    using Devart.SytaTor.DataGeneration.Generators;
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.Options;

    /// <summary>
    /// MySql generator to generate Iban string value.
    /// </summary>
    public class MySqlIbanGenerator : IbanGenerator
    {
        /// <summary>Create instance for MySql Iban generator</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlIbanGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }

}
