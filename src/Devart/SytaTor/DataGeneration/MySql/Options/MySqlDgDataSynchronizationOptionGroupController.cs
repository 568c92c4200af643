/*
 * Supplies per-option behaviour for a data synchronization option group: captions, defaults,
 * editing and value linking, all keyed by option name strings. Most reads and writes pass straight
 * through to the group. Two options, LimitBulk and UseCommitMode, get a formatted caption and a
 * dialog editor, and these write to the separate BulkMaxSize and CommitPageLength values.
 * HasSpecialEditor, GetDisplayText and Edit must agree on those two names. OnValueChanging links
 * DropKeys and DisableForeignKeys so that DropKeys is not left on while DisableForeignKeys is off.
 */
using Devart.SytaTor.MySql;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraEditors.Mask;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  internal class MySqlDgDataSynchronizationOptionGroupController : IOptionGroupController
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetName(
      object context,
      IOptionGroup group,
      string name)
    {
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDisplayText(
      object context,
      IOptionGroup group,
      string name)
    {
      // The caption is the resource text named by the property's NameAttribute, formatted with the
      // bulk size in thousands. Integer division truncates, so a BulkMaxSize of 5500 shows as 5.
      if (name == "LimitBulk")
      {
        object[] customAttributes = group.GetType().GetProperty(name).GetCustomAttributes(typeof (NameAttribute), false);
        if (customAttributes != null && customAttributes.Length > 0)
        {
          NameAttribute nameAttribute = (NameAttribute) customAttributes[0];
          return string.Format(CultureInfo.CurrentCulture, new StringResourceAttribute(((StringResourceAttribute) nameAttribute).ResourceClassType, ((StringResourceAttribute) nameAttribute).ResourceName).GetValue(), (object) ((int) group.GetValue("BulkMaxSize") / 1000));
        }
      }
      // Same approach, but CommitPageLength is inserted without scaling.
      if (name == "UseCommitMode")
      {
        object[] customAttributes = group.GetType().GetProperty(name).GetCustomAttributes(typeof (NameAttribute), false);
        if (customAttributes != null && customAttributes.Length > 0)
        {
          NameAttribute nameAttribute = (NameAttribute) customAttributes[0];
          return string.Format(CultureInfo.CurrentCulture, new StringResourceAttribute(((StringResourceAttribute) nameAttribute).ResourceClassType, ((StringResourceAttribute) nameAttribute).ResourceName).GetValue(), (object) (int) group.GetValue("CommitPageLength"));
        }
      }
      // Reached for every other name, and also when the property carries no NameAttribute.
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDescription(
      object context,
      IOptionGroup group,
      string name)
    {
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEnabled(object context, IOptionGroup group, string name)
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsVisible(object context, IOptionGroup group, string name)
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasSpecialEditor(object context, IOptionGroup group, string name)
    {
      // Must list the same names that Edit handles, since Edit returns false for anything else.
      return name == "LimitBulk" || name == "UseCommitMode";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object GetValue(object context, IOptionGroup group, string name)
    {
      return group.GetValue(name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object GetDefaultValue(object context, IOptionGroup group, string name)
    {
      // For these four options the current value is returned as the default, so resetting to
      // defaults leaves them unchanged. Every other option gets the group's declared default.
      return name == "SynchronizeType" || name == "OpenScriptInEditor" || (name == "SynchronizationEditorFileName" || name == "SynchronizationFileName") ? group.GetValue(name) : group.GetDefaultValue(name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
    {
      // Always reports success; no checking happens here.
      group.SetValue(name, value);
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
    {
      if (name == "LimitBulk")
      {
        // The stored size is a plain count, but the editor works in thousands, so 25000 opens as
        // 25.
        using (CustomValueEditor customValueEditor = new CustomValueEditor((object) (int) (group.GetValue<int>("BulkMaxSize") / 1000), MySqlCompareSR.DataSynchronizationOptionDesc_LimitBulkSize))
        {
          customValueEditor.AllowZeroValue = false;
          // The mask accepts 1 to 999 with no leading zero, so after scaling BulkMaxSize ranges
          // from 1000 to 999000.
          customValueEditor.SetEditorMask("[1-9]\\d{0,2}", MaskType.RegEx);
          // Cancelling leaves BulkMaxSize untouched and returns false.
          if (((Form) customValueEditor).ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
            return false;
          group.SetValue("BulkMaxSize", (object) ((int) customValueEditor.Result * 1000));
          return true;
        }
      }
      else
      {
        if (!(name == "UseCommitMode"))
          return false;
        using (CustomValueEditor customValueEditor = new CustomValueEditor((object) group.GetValue<int>("CommitPageLength"), SytaTor.CompareSR.DataSynchronizationOptionDesc_CommitPageLength))
        {
          customValueEditor.AllowZeroValue = false;
          // Accepts 1 to 99999, stored without scaling.
          customValueEditor.SetEditorMask("[1-9]\\d{0,4}", MaskType.RegEx);
          if (((Form) customValueEditor).ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
            return false;
          group.SetValue("CommitPageLength", customValueEditor.Result);
          return true;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
    {
      bool linkedValue = false;
      if (name == "DropKeys")
      {
        // Turning DropKeys on forces DisableForeignKeys on; turning it off leaves
        // DisableForeignKeys as it was.
        linkedValue = (bool) newValue || (bool) group.GetValue("DisableForeignKeys");
        group.SetValue("DisableForeignKeys", (object) linkedValue);
        // The linked option is added so the caller can refresh it.
        optionsToRefresh.Add("DisableForeignKeys");
      }
      else if (name == "DisableForeignKeys")
      {
        // Turning DisableForeignKeys off forces DropKeys off; turning it on leaves DropKeys as it
        // was. Together the two branches keep DropKeys on only while DisableForeignKeys is on.
        linkedValue = (bool) newValue && (bool) group.GetValue("DropKeys");
        group.SetValue("DropKeys", (object) linkedValue);
        optionsToRefresh.Add("DropKeys");
      }
      // Returns true in every case, so no change is vetoed. Only the linked option is written
      // here, not the one that is changing.
      return true;
    }
  }
}
