/*
 * Produces values for MySQL ENUM columns by drawing member names from a weighted list built from
 * the checked items in the options. The list generator is created lazily on the first draw. That
 * same step creates the set used for uniqueness, so the set exists before any unique-mode draw
 * reads it. In unique mode each drawn name is recorded in the set, and a repeat is drawn again
 * until the list reports it can give no more, which raises the collision error.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;

using Devart.Data;
using Devart.Data.MySql;

using Devart.SytaTor.MySql;

using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Preview;

using MySqlEnumOptionsViews;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("ENUM")]
    [DgOptionView(typeof(MySqlEnumGeneratorView), ViewModelType = typeof(MySqlEnumOptionsViewModel))]
    [DgOptionsType(typeof(MySqlEnumGeneratorOptions))]
    [DgInfo(Name = "GeneratorNameEnum",
            Description = "GeneratorDescriptionEnum",
            ResourceSource = typeof(MySqlDataGeneratorSR),
            IsBaseGenerator = true)
    ]
    public class MySqlEnumGenerator : DataGenerator<String>
    {
        HashSet<String> uniqueHash;
        /// <summary>
        /// Lazy, so the options are read and the list is built only when the first value is asked
        /// for.
        /// </summary>
        Lazy<WeightedListGenerator<String>> generator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlEnumGenerator(IGeneratorOptions options)
            : base(options)
        {
            generator = new Lazy<WeightedListGenerator<string>>(CreateGenerator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override String GenerateNextRandom(IDgContext context)
        {
            // Reading Value here runs CreateGenerator on the first call, which also creates
            // uniqueHash in unique mode.
            WeightedListGenerator<String> wg = generator.Value;

            if (!wg.CanGenerateNext)
            {
                ThrowCollisionException();
            }

            if (IsUniqueMode)
            {
                String result;
                while (true)
                {
                    result = wg.Next();

                    // Add returns false for a name already given, so the loop draws again; an
                    // exhausted list ends it with the collision error.
                    if (uniqueHash.Add(result))
                        break;
                    else
                    {
                        if (!wg.CanGenerateNext)
                        {
                            ThrowCollisionException();
                        }
                    }
                }

                return result;
            }

            return wg.Next();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Tuple<String,double>> ConvertToWeightedGenerator(IEnumerable<WeightedListItem> items)
        {

            // Each option item's Value is cast to MySqlEnumItem, unchecked items are dropped, and
            // the rest become (name, weight) pairs. For example, checked "a" with weight 2,
            // unchecked "b" and checked "c" with weight 1 give [("a",2), ("c",1)].
            return items.Select ( i => new {i,
                                          enumItem = ((MySqlEnumItem)(i.Value))})
                        .Where(c => c.enumItem.Checked)
                        .Select(c => new Tuple<String, Double>(
                                        c.enumItem.Name,
                                        (double)c.i.Weight))
                        .ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private WeightedListGenerator<String> CreateGenerator()
        {
            if (IsUniqueMode)
            {
                uniqueHash = new HashSet<String>();
            }

            // The unique flag is passed on too, along with this generator's Random.
            return new WeightedListGenerator<string>(
                ConvertToWeightedGenerator(((IWeightedListOptions)Options).Values),
                IsUniqueMode,
                Random
                );
        }
    }
}
