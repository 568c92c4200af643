/*
 * Produces MySQL boolean column values as Int16 0 or 1, configured through BitGeneratorOptions. In
 * unique mode it hands out each of the two values once, in shuffled order, and then reports a
 * collision. Otherwise it draws 1 with the configured probability.
 */
namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Devart.SytaTor.DataGeneration.Extentions;
    using Devart.SytaTor.DataGeneration.GeneralGenerator;
    using Devart.SytaTor.DataGeneration.Generators;
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.SytaTor.DataGeneration.Options;
    using Devart.SytaTor.DataGeneration.Views;
    using Devart.SytaTor.MySql;

    [DgInfo(Name = "GeneratorNameBool", Description = "GeneratorDescriptionBool", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("ubool")]
    [DgPreviewFormatter(typeof(BoolPreviewFormatter))]
    [DgOptionView(typeof(BitGeneratorSettingsView), ViewModelType = typeof(BitGeneratorOptionsViewModel))]
    [DgOptionsType(typeof(BitGeneratorOptions))]
    [DgGeneratedType("bool")]


    public class MySqlBoolGenerator : DataGenerator<Int16>
    {
        /// <summary>
        /// Filled lazily on the first unique-mode call; it holds whichever of 1 and 0 have not yet
        /// been returned.
        /// </summary>
        private Stack<Int16> _values;
        private Double _singleValueProbability;

        /// <summary>Create instance for MySql Bool Generator</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlBoolGenerator(IGeneratorOptions options) : base(options)
        {
            _singleValueProbability = ((BitGeneratorOptions)Options).TrueProbability;
        }

        /// <summary>Get next value MySql Bool</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Int16 GenerateNextRandom(IDgContext context)
        {
            if (IsUniqueMode)
            {
                if (_values == null)
                {
                    List<Int16> list = new List<Int16>() { 1, 0 };
                    list.Shuffle(Random);
                    _values = new Stack<Int16>(list);
                }

                // Only two distinct values exist, so the third unique-mode call on one instance
                // finds the stack empty.
                if (_values.Count == 0)
                    ThrowCollisionException();

                return _values.Pop();
            }
            else
            {
                // NextDouble is in [0, 1), so with TrueProbability 0.3 a draw of 0.25 yields 1 and
                // a draw of 0.7 yields 0.
                return (Random.NextDouble() <= _singleValueProbability) ? (Int16)1 : (Int16)0;
            }
        }
    }
}
