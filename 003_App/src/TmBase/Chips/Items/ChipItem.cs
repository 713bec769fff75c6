/*
 * Holds one chip's settings as plain settable properties, and Child makes chips into a tree.
 * ShardBundleTests checks that every ShardChip field survives a trip through this class and back.
 */
using System.Collections.Generic;

namespace TmBase.Chips.Items
{
    /// <summary>
    /// A chip as the editor and runner see it; ChipConverter copies it to and from ShardChip.
    /// </summary>
    public class ChipItem
    {
        /// <summary>
        /// Child starts as an empty list, so children can be added without a null check.
        /// </summary>
        public List<ChipItem> Child {get;set;} = new List<ChipItem> ();
        /// <summary>
        /// Input stays null unless the converter builds it. A default ShardChip gives an item with
        /// no Input, so readers must allow for null.
        /// </summary>
        public ChipInput Input {get;set;}
        public bool Group {get;set;}
        public bool SubChip {get;set;}
        /// <summary>
        /// Visible and Editable start true, so a new item is shown and editable until they are
        /// cleared.
        /// </summary>
        public bool Visible {get;set;} = true;
        public bool Editable {get;set;} = true;
        public bool Expanded {get;set;}
        public string[] MarkPath {get;set;}
        public int FunctionSetting {get;set;}
        public int InputSetting {get;set;}
        public int GroupSetting {get;set;}
        /// <summary>
        /// DisplaySetting, Expansion, BulkRun and ReferenceParent start at non-zero values. Code
        /// that fills an item field by field must set them to get zero.
        /// </summary>
        public int DisplaySetting {get;set;} = 1;
        public string Title {get;set;}
        public string Help {get;set;}
        public bool IconFixed {get;set;}
        public string Memo {get;set;}
        public string WidgetType {get;set;}
        public string WidgetParameter {get;set;}
        public string Target {get;set;}
        public int Expansion {get;set;} = 1;
        public int ExpansionLevel {get;set;}
        public int StartupMethod {get;set;}
        public string RunParameter {get;set;}
        public int RunParameterMode {get;set;}
        public string WorkingDirectory {get;set;}
        public int DesktopSpecify {get;set;}
        public string PlacementSpecify {get;set;}
        public int PlacementType {get;set;}
        public string Desktop {get;set;}
        public int WindowLinkage {get;set;}
        public int BulkRun {get;set;} = 1;
        public int AutoCloseInteger {get;set;}
        public int RunCheck {get;set;}
        public int ReferenceParent {get;set;} = 2;
        public int PasswordAuthType {get;set;}
        public int PasswordType {get;set;}
        /// <summary>
        /// This holds a hash, not the password. ShardChip stores a salted hash, and a different one
        /// for each chip even when the password is the same.
        /// </summary>
        public byte[] PasswordHash {get;set;}
        public int WebAppMode {get;set;}
        public string WebAppTitle {get;set;}
        public int PermitExternalLink {get;set;}
        public int ExternalLink {get;set;}
        public string SiteScope {get;set;}
        public string Session {get;set;}
        public string DownloadPath {get;set;}
        public int InputFormType {get;set;}
        public int DataType {get;set;}
        public string DataName {get;set;}
        public int Required {get;set;}
        public string InputMin {get;set;}
        public string InputMax {get;set;}
        public string PlaceHolderText {get;set;}
        /// <summary>
        /// Options are separated by line breaks. For example, "red\r\ngreen" becomes two entries in
        /// Input.SelectOptions.
        /// </summary>
        public string SelectOptionText {get;set;}
        public int Layout {get;set;}
        public bool Root {get;set;}
    }
}
