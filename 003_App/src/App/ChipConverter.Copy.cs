/*
 * Converts chips between the item form, ChipItem, and the shard form, ShardChip, by assigning
 * every field from one to the other, in either direction. The two Copy overloads list the same
 * fields in the same order and must stay matched: a field left out of either is dropped whenever
 * chips pass through that direction. Only Child is transformed rather than assigned, each child
 * becoming a new object of the target type. The children's conversion therefore rests on
 * ShardChip's constructor one way and on MakeChipItem the other.
 */
using System.Linq;
using Sheet.Shards;
using TmBase.Chips.Items;

namespace App
{
    public partial class ChipConverter
    {
        /// <summary>
        /// Copies every field of the item onto the shard chip, children converted in turn.
        /// </summary>
        public static void Copy (ShardChip ShardChip, ChipItem ChipItem)
        {
            // Assignments run in order, so an exception at the child step leaves every field above
            // already overwritten on the target. There are 52 plain fields before Child; the
            // mirror overload must list the same ones.
            ShardChip.Group = ChipItem.Group;
            ShardChip.SubChip = ChipItem.SubChip;
            ShardChip.Visible = ChipItem.Visible;
            ShardChip.Editable = ChipItem.Editable;
            ShardChip.Expanded = ChipItem.Expanded;
            ShardChip.MarkPath = ChipItem.MarkPath;
            ShardChip.FunctionSetting = ChipItem.FunctionSetting;
            ShardChip.InputSetting = ChipItem.InputSetting;
            ShardChip.GroupSetting = ChipItem.GroupSetting;
            ShardChip.DisplaySetting = ChipItem.DisplaySetting;
            ShardChip.Title = ChipItem.Title;
            ShardChip.Help = ChipItem.Help;
            ShardChip.IconFixed = ChipItem.IconFixed;
            ShardChip.Memo = ChipItem.Memo;
            ShardChip.WidgetType = ChipItem.WidgetType;
            ShardChip.WidgetParameter = ChipItem.WidgetParameter;
            ShardChip.Target = ChipItem.Target;
            ShardChip.Expansion = ChipItem.Expansion;
            ShardChip.ExpansionLevel = ChipItem.ExpansionLevel;
            ShardChip.StartupMethod = ChipItem.StartupMethod;
            ShardChip.RunParameter = ChipItem.RunParameter;
            ShardChip.RunParameterMode = ChipItem.RunParameterMode;
            ShardChip.WorkingDirectory = ChipItem.WorkingDirectory;
            ShardChip.DesktopSpecify = ChipItem.DesktopSpecify;
            ShardChip.PlacementSpecify = ChipItem.PlacementSpecify;
            ShardChip.PlacementType = ChipItem.PlacementType;
            ShardChip.Desktop = ChipItem.Desktop;
            ShardChip.WindowLinkage = ChipItem.WindowLinkage;
            ShardChip.BulkRun = ChipItem.BulkRun;
            ShardChip.AutoCloseInteger = ChipItem.AutoCloseInteger;
            ShardChip.RunCheck = ChipItem.RunCheck;
            ShardChip.ReferenceParent = ChipItem.ReferenceParent;
            ShardChip.PasswordAuthType = ChipItem.PasswordAuthType;
            ShardChip.PasswordType = ChipItem.PasswordType;
            // The hash is assigned as it stands; no hashing or checking happens in this
            // conversion.
            ShardChip.PasswordHash = ChipItem.PasswordHash;
            ShardChip.WebAppMode = ChipItem.WebAppMode;
            ShardChip.WebAppTitle = ChipItem.WebAppTitle;
            ShardChip.PermitExternalLink = ChipItem.PermitExternalLink;
            ShardChip.ExternalLink = ChipItem.ExternalLink;
            ShardChip.SiteScope = ChipItem.SiteScope;
            ShardChip.Session = ChipItem.Session;
            ShardChip.DownloadPath = ChipItem.DownloadPath;
            ShardChip.InputFormType = ChipItem.InputFormType;
            ShardChip.DataType = ChipItem.DataType;
            ShardChip.DataName = ChipItem.DataName;
            ShardChip.Required = ChipItem.Required;
            ShardChip.InputMin = ChipItem.InputMin;
            ShardChip.InputMax = ChipItem.InputMax;
            ShardChip.PlaceHolderText = ChipItem.PlaceHolderText;
            ShardChip.SelectOptionText = ChipItem.SelectOptionText;
            ShardChip.Layout = ChipItem.Layout;
            ShardChip.Root = ChipItem.Root;
            // A new list replaces the target's children rather than merging into them. A null
            // ChipItem.Child makes Select throw ArgumentNullException.
            ShardChip.Child = ChipItem.Child.Select (c => new ShardChip (c)).ToList ();
        }

        /// <summary>
        /// Copies every field of the shard chip onto the item, children converted in turn.
        /// </summary>
        public static void Copy (ChipItem ChipItem, ShardChip ShardChip)
        {
            // Mirror of the overload above, in the same field order, so the two can be compared
            // line by line.
            ChipItem.Group = ShardChip.Group;
            ChipItem.SubChip = ShardChip.SubChip;
            ChipItem.Visible = ShardChip.Visible;
            ChipItem.Editable = ShardChip.Editable;
            ChipItem.Expanded = ShardChip.Expanded;
            ChipItem.MarkPath = ShardChip.MarkPath;
            ChipItem.FunctionSetting = ShardChip.FunctionSetting;
            ChipItem.InputSetting = ShardChip.InputSetting;
            ChipItem.GroupSetting = ShardChip.GroupSetting;
            ChipItem.DisplaySetting = ShardChip.DisplaySetting;
            ChipItem.Title = ShardChip.Title;
            ChipItem.Help = ShardChip.Help;
            ChipItem.IconFixed = ShardChip.IconFixed;
            ChipItem.Memo = ShardChip.Memo;
            ChipItem.WidgetType = ShardChip.WidgetType;
            ChipItem.WidgetParameter = ShardChip.WidgetParameter;
            ChipItem.Target = ShardChip.Target;
            ChipItem.Expansion = ShardChip.Expansion;
            ChipItem.ExpansionLevel = ShardChip.ExpansionLevel;
            ChipItem.StartupMethod = ShardChip.StartupMethod;
            ChipItem.RunParameter = ShardChip.RunParameter;
            ChipItem.RunParameterMode = ShardChip.RunParameterMode;
            ChipItem.WorkingDirectory = ShardChip.WorkingDirectory;
            ChipItem.DesktopSpecify = ShardChip.DesktopSpecify;
            ChipItem.PlacementSpecify = ShardChip.PlacementSpecify;
            ChipItem.PlacementType = ShardChip.PlacementType;
            ChipItem.Desktop = ShardChip.Desktop;
            ChipItem.WindowLinkage = ShardChip.WindowLinkage;
            ChipItem.BulkRun = ShardChip.BulkRun;
            ChipItem.AutoCloseInteger = ShardChip.AutoCloseInteger;
            ChipItem.RunCheck = ShardChip.RunCheck;
            ChipItem.ReferenceParent = ShardChip.ReferenceParent;
            ChipItem.PasswordAuthType = ShardChip.PasswordAuthType;
            ChipItem.PasswordType = ShardChip.PasswordType;
            // Assigned as it stands, as in the other direction.
            ChipItem.PasswordHash = ShardChip.PasswordHash;
            ChipItem.WebAppMode = ShardChip.WebAppMode;
            ChipItem.WebAppTitle = ShardChip.WebAppTitle;
            ChipItem.PermitExternalLink = ShardChip.PermitExternalLink;
            ChipItem.ExternalLink = ShardChip.ExternalLink;
            ChipItem.SiteScope = ShardChip.SiteScope;
            ChipItem.Session = ShardChip.Session;
            ChipItem.DownloadPath = ShardChip.DownloadPath;
            ChipItem.InputFormType = ShardChip.InputFormType;
            ChipItem.DataType = ShardChip.DataType;
            ChipItem.DataName = ShardChip.DataName;
            ChipItem.Required = ShardChip.Required;
            ChipItem.InputMin = ShardChip.InputMin;
            ChipItem.InputMax = ShardChip.InputMax;
            ChipItem.PlaceHolderText = ShardChip.PlaceHolderText;
            ChipItem.SelectOptionText = ShardChip.SelectOptionText;
            ChipItem.Layout = ShardChip.Layout;
            ChipItem.Root = ShardChip.Root;
            // Each shard child becomes an item through MakeChipItem; a null Child throws here, as
            // in the other direction.
            ChipItem.Child = ShardChip.Child.Select (c => c.MakeChipItem ()).ToList ();
        }
    }
}
