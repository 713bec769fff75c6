/*
 * Models one chip as a tree node, with display, launch, web and input settings and child chips in
 * Child. A chip can be built empty, copied from a ChipItem through ChipConverter, or seeded from
 * ChipData with only its four setting codes. MakeChipItem converts back and attaches an input
 * built from InputFormType. The password is held only as a hash, and the Password property hides
 * the stored value.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using TmBase.Chips.Items;
using TmBase.Communication.Shard;
using TmBase.Utility;
using TmBase.Cipher;
using Tm;
using Ux;
using GCom;
using App;

namespace Sheet.Shards
{
    public class ShardChip
    {
        public bool Group {get;set;}
        public bool SubChip {get;set;}
        /// <summary>
        /// Visible, Editable, DisplaySetting, Expansion and BulkRun start at true or 1, and
        /// ReferenceParent starts at 2. The other numeric values start at zero.
        /// </summary>
        public bool Visible {get;set;} = true;
        public bool Editable {get;set;} = true;
        public bool Expanded {get;set;}
        /// <summary>
        /// Starts as an empty list, so recursive walks such as ShardFileData.set_relative_target
        /// can loop over Child without a null check unless it is later set to null.
        /// </summary>
        public List<ShardChip> Child {get;set;} = new List<ShardChip> ();
        public string[] MarkPath {get;set;}
        public int FunctionSetting {get;set;}
        public int InputSetting {get;set;}
        public int GroupSetting {get;set;}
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
        /// The getter never returns the real text: it returns "" when no hash is stored, and
        /// otherwise the Dummy placeholder.
        /// </summary>
        public string Password
        {
            get
            {
                if (PasswordHash == null)
                {
                    return "";
                }
                return TmBase.Utility.Text.Dummy;
            }
            set
            {
                SetPassword (value);
            }
        }

        /// <summary>
        /// Writing back the placeholder from the getter keeps the current hash, so a round trip
        /// through a form does not change it. Null or empty clears the hash, and any other value is
        /// hashed with a newly generated salt.
        /// </summary>
        private void SetPassword (string value)
        {
            if (value == TmBase.Utility.Text.Dummy)
            {
                return;
            }
            if (string.IsNullOrEmpty (value))
            {
                PasswordHash = null;
                return;
            }

            var salt = Hash.Generate ();
            PasswordHash = Hash.Compute (value, salt);
        }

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
        public string SelectOptionText {get;set;}
        public int Layout {get;set;}

        public bool IsShard
        {
            get
            {
                // A FunctionSetting of 11 marks this chip as a shard.
                return FunctionSetting == 11;
            }
        }

        public bool IsFolder
        {
            get
            {
                // A FunctionSetting of 31 marks this chip as a folder.
                return FunctionSetting == 31;
            }
        }

        public bool IsExpandable
        {
            get
            {
                // True when either of the two codes above is set, for example 11 or 31, and false
                // for all other values.
                return IsShard || IsFolder;
            }
        }
        
        public bool Root {get;set;}

        public ShardChip ()
        {
        }

        public ShardChip (ChipItem chip)
        {
            ChipConverter.Copy (this, chip);
        }

        /// <summary>
        /// Only the four setting codes come from ChipData through ChipSetting. Title, target and
        /// every other property keep their defaults.
        /// </summary>
        public ShardChip (ChipData ChipData)
        {
            var cs = new ChipSetting (ChipData);
            DisplaySetting = cs.DisplaySetting;
            FunctionSetting = cs.FunctionSetting;
            InputSetting = cs.InputSetting;
            GroupSetting = cs.GroupSetting;
        }

        /// <summary>
        /// Input is created after the copy because the factory reads the item's InputFormType,
        /// which the copy has just set. For example, an InputFormType of 2 is cast to ChipInputType
        /// before it is passed.
        /// </summary>
        public ChipItem MakeChipItem ()
        {
            var item = new ChipItem ();
            ChipConverter.Copy (item, this);
            var chip_input_type = (ChipInputType) item.InputFormType;
            item.Input = ChipInputFactory.Create (chip_input_type, item);
            return item;
        }
    }
}
