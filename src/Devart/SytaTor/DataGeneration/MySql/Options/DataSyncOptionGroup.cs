/*
 * Holds the MySQL data-generation synchronization settings in plain backing fields and also
 * exposes them through string-keyed GetValue, SetValue and IsOptionSupported overrides, so callers
 * can read, write and query options by name. Names that this class does not handle fall through to
 * the base class. Several options that this group does not offer are pinned: reading them returns
 * false, and most writes throw NotSupportedException. Equals compares every local setting on top
 * of the base comparison, while hashing is left to the base class.
 */
using System;
using System.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.MySql;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    /// <summary>
    /// The CategoryInfo key "SynchronizationOptions" is the same string used by the Category
    /// attributes on the properties below, which ties those properties to this category.
    /// </summary>
    [Serializable]
    [OptionGroupController(typeof(MySqlDgDataSynchronizationOptionGroupController))]
    [CategoryInfo("SynchronizationOptions", typeof(CompareSR), "DataSynchronization_CategoryComparisonOptions", "DataSynchronization_CategoryComparisonOptionsDescription", -1, 1)]
    public class DataSyncOptionGroup : DgDataSynchronizationOptions
    {
        #region Constructors
        public DataSyncOptionGroup()
        {
            // Every backing field is false or 0 before this call, because DefaultValue attributes
            // do not assign anything themselves. Starting values such as 200 for CommitPageLength
            // come from this call or from later assignments, not from the attributes.
            SetDefaults();
        }
        #endregion

        /// <summary>
        /// The setters below store values without validation, so CommitPageLength and BulkMaxSize
        /// keep zero or negative numbers exactly as given.
        /// </summary>
        private bool _useDelimiter;
        private bool _useSchemaNamePrefix;
        private bool _useCommitMode;
        private int _commitPageLength;
        private bool _bulkInsert;
        private bool _limitBulk;
        private int _bulkMaxSize;
        private bool _disableForeignKeys;
        private bool _dropKeys;
        private bool _disableDmlTriggers;
        private bool _checkConcurrencyUpdates;
        private bool _excludeComments;

        [DefaultValue(false)]
        [Persistent]
        public bool UseDelimiter
        {
            get { return _useDelimiter; }
            set { _useDelimiter = value; }
        }
        [Category("SynchronizationOptions")]
        [DefaultValue(true)]
        [Persistent]
        public bool UseSchemaNamePrefix
        {
            get { return _useSchemaNamePrefix; }
            set { _useSchemaNamePrefix = value; }
        }
        [Persistent]
        [SortOrder(3)]
        [DefaultValue(false)]
        [Name(typeof(MySqlDataGeneratorSR), "DataGenerationOptionName_UseCommitMode")]
        [Category("SynchronizationOptions")]
        [FullDescription(typeof(CompareSR), "DataSynchronizationOptionDesc_UseCommitMode")]
        public bool UseCommitMode
        {
            get { return _useCommitMode; }
            set { _useCommitMode = value; }
        }
        /// <summary>
        /// DefaultValue(200) only records the intended default; the property still stores whatever
        /// int it receives.
        /// </summary>
        [Persistent]
        [DefaultValue(200)]
        public int CommitPageLength
        {
            get { return _commitPageLength; }
            set { _commitPageLength = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this property carries no attributes, yet it can still be read and
        /// written by name through GetValue and SetValue and is part of Equals.
        /// </summary>
        public bool BulkInsert
        {
            get { return _bulkInsert; }
            set { _bulkInsert = value; }
        }
        [DefaultValue(true)]
        [Persistent]
        [Category("SynchronizationOptions")]
        [FullDescription(typeof(MySqlCompareSR), "DataSynchronizationOptionDesc_LimitBulkSize")]
        [Name(typeof(MySqlDataGeneratorSR), "DataGenerationOptionName_LimitBulk")]
        [SortOrder(4)]
        public bool LimitBulk
        {
            get { return _limitBulk; }
            set { _limitBulk = value; }
        }
        [DefaultValue(300000)]
        [Persistent]
        public int BulkMaxSize
        {
            get { return _bulkMaxSize; }
            set { _bulkMaxSize = value; }
        }
        [Category("SynchronizationOptions")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DisableForeignKeys")]
        [DefaultValue(false)]
        [Persistent]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DisableForeignKeys")]
        [SortOrder(5)]
        public bool DisableForeignKeys
        {
            get { return _disableForeignKeys; }
            set { _disableForeignKeys = value; }
        }
        [Category("SynchronizationOptions")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DropKeys")]
        [DefaultValue(false)]
        [Persistent]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DropKeys")]
        [SortOrder(6)]
        public bool DropKeys
        {
            get { return _dropKeys; }
            set { _dropKeys = value; }
        }
        [Category("SynchronizationOptions")]
        [DefaultValue(false)]
        [Persistent]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DisableDmlTriggers")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DisableDmlTrigger")]
        [SortOrder(9)]
        public bool DisableDmlTriggers
        {
            get { return _disableDmlTriggers; }
            set { _disableDmlTriggers = value; }
        }
        [Persistent]
        [DefaultValue(false)]
        [Category("SynchronizationOptions")]
        public bool CheckConcurrencyUpdates
        {
            get { return _checkConcurrencyUpdates; }
            set { _checkConcurrencyUpdates = value; }
        }
        [Category("SynchronizationOptions")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_ExcludeComments")]
        [DefaultValue(false)]
        [Persistent]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_ExcludeComments")]
        [SortOrder(12)]
        public bool ExcludeComments
        {
            get { return _excludeComments; }
            set { _excludeComments = value; }
        }
        /// <summary>
        /// Returns the same fixed identifier for every instance, whatever the option values are.
        /// </summary>
        public override string OptionsId
        {
            get { return "MySqlDataGenerationSync"; }
        }
        /// <summary>
        /// Maps an option name to a boxed property value; for example, "BulkMaxSize" yields the int
        /// in _bulkMaxSize boxed as object. The switch uses ordinal, case-sensitive string
        /// matching, so "bulkmaxsize" misses every case here and goes to base.GetValue.
        /// </summary>
        public override object GetValue(string optionName)
        {
            switch (optionName)
            {
                case "SynchronizeType":
                    // Uses the SynchronizeType stored by the base class, because this class has no
                    // field of its own for it.
                    return base.SynchronizeType;
                case "UseSchemaNamePrefix":
                    return UseSchemaNamePrefix;
                // This name is an alias that reads the same field as "UseSchemaNamePrefix", so the
                // two names always return the same value.
                case "UseSubSchemaNamePrefix":
                    return UseSchemaNamePrefix;
                case "ExcludeComments":
                    return ExcludeComments;
                case "DisableForeignKeys":
                    return DisableForeignKeys;
                case "DisableDmlTriggers":
                    return DisableDmlTriggers;
                case "DropKeys":
                    return DropKeys;
                case "CheckConcurrencyUpdates":
                    return CheckConcurrencyUpdates;
                case "BulkInsert":
                    return BulkInsert;
                case "UseDelimiter":
                    return UseDelimiter;
                case "LimitBulk":
                    return LimitBulk;
                case "BulkMaxSize":
                    return BulkMaxSize;
                case "UseCommitMode":
                    return UseCommitMode;
                case "CommitPageLength":
                    return CommitPageLength;
                // These names return false whatever state is stored. DisableDdlTriggers and
                // IncludePrintComments are pinned here even though SetValue handles their writes
                // differently.
                case "ExecuteAsSingleTransaction":
                case "SynchronizeViaFiles":
                case "DropNotNullConstraints":
                case "DropDefaultConstraints":
                case "BackupDatabase":
                case "IncludePrintComments":
                case "DropCheckConstraints":
                case "DisableDdlTriggers":
                    return false;
            }
            // Any name not matched above, including null, is resolved by the base class.
            return base.GetValue(optionName);
        }

        /// <summary>
        /// Each branch unboxes with a direct cast. A null value throws NullReferenceException, and
        /// a value of the wrong boxed type throws InvalidCastException. For example, passing
        /// 300000L (a long) for "BulkMaxSize" fails even though the number would fit in an int.
        /// </summary>
        public override void SetValue(string optionName, object value)
        {
            switch (optionName)
            {
                case "SynchronizeType":
                    base.SynchronizeType = (SynchronizeType)value;
                    break;
                case "UseSchemaNamePrefix":
                    UseSchemaNamePrefix = (bool)value;
                    break;
                case "UseSubSchemaNamePrefix":
                    // This write changes the same field as "UseSchemaNamePrefix", so the last
                    // write through either name wins.
                    UseSchemaNamePrefix = (bool)value;
                    break;
                // The value is accepted and discarded without a cast, so any value passes here,
                // and GetValue keeps reporting false.
                case "IncludePrintComments":
                    break;
                case "ExcludeComments":
                    ExcludeComments = (bool)value;
                    break;
                case "DisableForeignKeys":
                    DisableForeignKeys = (bool)value;
                    break;
                case "DisableDmlTriggers":
                    DisableDmlTriggers = (bool)value;
                    break;
                case "DropKeys":
                    DropKeys = (bool)value;
                    break;
                case "CheckConcurrencyUpdates":
                    CheckConcurrencyUpdates = (bool)value;
                    break;
                case "BulkInsert":
                    BulkInsert = (bool)value;
                    break;
                case "UseDelimiter":
                    UseDelimiter = (bool)value;
                    break;
                case "LimitBulk":
                    LimitBulk = (bool)value;
                    break;
                case "BulkMaxSize":
                    BulkMaxSize = (int)value;
                    break;
                case "UseCommitMode":
                    UseCommitMode = (bool)value;
                    break;
                case "CommitPageLength":
                    CommitPageLength = (int)value;
                    break;
                // These names throw even when the value written is false, which matches what
                // GetValue reports. DisableDdlTriggers is not in this list, so writes to it reach
                // base.SetValue.
                case "ExecuteAsSingleTransaction":
                case "SynchronizeViaFiles":
                case "DropNotNullConstraints":
                case "DropDefaultConstraints":
                case "BackupDatabase":
                case "DropCheckConstraints":
                    throw new NotSupportedException("This option is readonly.");
                default:
                    base.SetValue(optionName, value);
                    break;
            }
        }

        /// <summary>
        /// Reports true for the listed names, including the pinned ones such as
        /// SynchronizeViaFiles, so "supported" here does not mean "writable". IncludePrintComments
        /// and DropCheckConstraints are not listed, so the base class decides for those two.
        /// </summary>
        public override bool IsOptionSupported(string optionName)
        {
            switch (optionName)
            {
                case "SynchronizeType":
                case "UseSchemaNamePrefix":
                case "UseSubSchemaNamePrefix":
                case "ExcludeComments":
                case "DisableForeignKeys":
                case "DisableDmlTriggers":
                case "DisableDdlTriggers":
                case "DropKeys":
                case "SynchronizeViaFiles":
                case "CheckConcurrencyUpdates":
                case "DropNotNullConstraints":
                case "DropDefaultConstraints":
                case "BulkInsert":
                case "UseDelimiter":
                case "LimitBulk":
                case "BulkMaxSize":
                case "UseCommitMode":
                case "CommitPageLength":
                case "ExecuteAsSingleTransaction":
                    return true;
            }
            return base.IsOptionSupported(optionName);
        }

        public override bool Equals(object obj)
        {
            // The "as" cast gives null for null and for unrelated types, so both return false. A
            // subclass instance still passes this check.
            DataSyncOptionGroup options = obj as DataSyncOptionGroup;
            if (null == options)
                return false;

            // Requires base equality first, then compares each local property, including the
            // base-held SynchronizeType.
            return base.Equals(obj) &&
                SynchronizeType == options.SynchronizeType &&
                UseDelimiter == options.UseDelimiter &&
                UseSchemaNamePrefix == options.UseSchemaNamePrefix &&
                ExcludeComments == options.ExcludeComments &&
                DisableForeignKeys == options.DisableForeignKeys &&
                DisableDmlTriggers == options.DisableDmlTriggers &&
                DropKeys == options.DropKeys &&
                CheckConcurrencyUpdates == options.CheckConcurrencyUpdates &&
                UseCommitMode == options.UseCommitMode &&
                CommitPageLength == options.CommitPageLength &&
                BulkMaxSize == options.BulkMaxSize &&
                LimitBulk == options.LimitBulk &&
                BulkInsert == options.BulkInsert;
        }
        /// <summary>
        /// Any two instances that this Equals calls equal must also be equal under base.Equals, so
        /// delegating to the base hash keeps equal objects on equal hash codes, provided the base
        /// class keeps its own contract.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
