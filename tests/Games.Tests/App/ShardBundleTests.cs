/*
 * Tests how ShardFileData and ShardChip carry launcher data. The cases cover a new file's identity
 * and signing flags, taking a Preference and chips and getting the preference back through
 * ShardLoadRequest, and rewriting chip targets relative to the bundle's folder. They also cover
 * keeping passwords only as salted hashes and copying every chip field to a ChipItem and back. The
 * conversion test finds properties by reflection, so any new writable ShardChip property falls
 * under its round-trip check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App;
using Sheet.Shards;
using Tm;
using TmBase.Chips.Items;
using Xunit;

namespace Games.Tests
{
    public class ShardBundleTests
    {
        [Fact]
        public void NewBundleTakesPreferenceAndChipsAndGivesThePreferenceBack ()
        {
            var data = new ShardFileData ();
            // Each new file gets its own non-empty ShardGuid and starts with Sign and SignKey on.
            Assert.NotEqual (Guid.Empty, data.Info.ShardGuid);
            Assert.True (data.Info.Sign && data.Info.SignKey);
            Assert.NotEqual (data.Info.ShardGuid, new ShardFileData ().Info.ShardGuid);

            var source = new ShardFileData ();
            source.ChipList.Add (new ShardChip {Title = "one"});
            var pr = Preference.GetInstance (null, Preference.PermissionType.Protect, null);
            pr.Style.DisplaySizeLevel = 3;
            // unchecked lets 0xFF336699, which is above int.MaxValue, be stored as a negative int.
            pr.TitleBackColor = unchecked ((int) 0xFF336699);
            pr.Protect = 2;
            pr.Desktop = "desk";
            pr.Placement = "place";
            pr.Light = 4;
            pr.Top = 5;
            pr.Icon = 6;
            pr.Taskbar = 7;
            pr.SetImage (new byte[] {1, 2, 3});
            pr.TitleMaxCount = 8;
            // Zero checks that an explicit 0 comes back as 0 and not as null, since both counts
            // come back as int?.
            pr.HelpMaxCount = 0;
            pr.AllocateDesktop = 9;
            pr.CloseApp = 10;
            // The chips come from the session's source, so data.ChipList ends up holding source's
            // single chip.
            data.SetData (pr, new ChipSession (source, pr));
            Assert.Equal ("one", Assert.Single (data.ChipList).Title);

            // Rebuilds a Preference from the file data to check that every value set above
            // survives.
            var back = new ShardLoadRequest (new ShardPath ("/tmp/b.shard"), data, false).Preference;
            Assert.Equal (3, back.Style.DisplaySizeLevel);
            Assert.Equal (pr.TitleBackColor, back.TitleBackColor);
            Assert.Equal (new object[] {2, 9, 10, "desk", "place", 4, 5, 6, 7, (int?) 8, (int?) 0},
                new object[] {back.Protect, back.AllocateDesktop, back.CloseApp, back.Desktop, back.Placement, back.Light, back.Top, back.Icon, back.Taskbar, back.TitleMaxCount, back.HelpMaxCount});
            Assert.Equal (new byte[] {1, 2, 3}, back.GetImageSource ());
        }

        [Fact]
        public void TitleBackColorRaisesColorChangedOnlyWhenItChanges ()
        {
            var pr = Preference.GetInstance (null, Preference.PermissionType.Protect, null);
            var raised = 0;
            pr.Style.Color.ColorChanged += () => raised++;
            pr.TitleBackColor = 0x123456;
            pr.TitleBackColor = 0x123456;
            // The second assignment of the same colour raises nothing.
            Assert.Equal (1, raised);
        }

        [Fact]
        public void RelativeTargetRewritesNestedChipsAgainstTheBundleFolder ()
        {
            var child = new ShardChip {Target = "/data/games/other/b.exe"};
            var data = new ShardFileData ();
            data.ChipList.Add (new ShardChip {Target = "/data/games/bundle/app/a.exe", Child = {child}});
            // Targets become relative to the shard file's folder, nested chips included.
            // /data/games/bundle/app/a.exe becomes app/a.exe, and a file in a sibling folder goes
            // up a level as ../other/b.exe.
            data.SetRelativeTarget (new ShardPath ("/data/games/bundle/my.shard"));
            Assert.Equal ("app/a.exe", data.ChipList[0].Target);
            Assert.Equal ("../other/b.exe", child.Target);
        }

        [Fact]
        public void RelativeTargetLeavesEmptyAndOtherRootTargets ()
        {
            var data = new ShardFileData ();
            var targets = new[] {"", null, "D:\\tools\\x.exe", "\\\\server\\share\\y.exe", "http://example.org/", "C:\\games\\sub\\z.exe"};
            data.ChipList.AddRange (targets.Select (t => new ShardChip {Target = t}));
            // Empty, null, another drive, a UNC share and a URL stay as they are. Only the path
            // under C:\games is rewritten, and it keeps its backslashes.
            data.SetRelativeTarget (new ShardPath ("C:\\games\\my.shard"));
            Assert.Equal (new[] {"", null, "D:\\tools\\x.exe", "\\\\server\\share\\y.exe", "http://example.org/", "sub\\z.exe"},
                data.ChipList.Select (c => c.Target));
        }

        [Fact]
        public void PasswordIsStoredAsSaltedHashAndNeverReadBack ()
        {
            var one = new ShardChip {Password = "secret"};
            var two = new ShardChip {Password = "secret"};
            // Reading Password gives the dummy text and never the stored secret.
            Assert.Equal (TmBase.Utility.Text.Dummy, one.Password);
            Assert.NotNull (one.PasswordHash);
            // The same password gives different hashes, so each chip's hash has its own salt.
            Assert.NotEqual (one.PasswordHash, two.PasswordHash);
            Assert.DoesNotContain ("secret", System.Text.Encoding.UTF8.GetString (one.PasswordHash));

            var hash = one.PasswordHash;
            // Writing back the dummy that was read keeps the very same hash object, so an
            // unchanged form field does not replace the password.
            one.Password = one.Password;
            Assert.Same (hash, one.PasswordHash);
            // An empty password clears the hash, and Password then reads empty instead of the
            // dummy.
            one.Password = "";
            Assert.Null (one.PasswordHash);
            Assert.Equal ("", one.Password);
        }

        [Fact]
        public void ChipConversionCopiesEveryFieldBothWaysAndBuildsTheInput ()
        {
            var chip = new ShardChip ();
            var n = 0;
            // Password and Child are left out. Every other writable property gets a value unique
            // to its position: ints n+100, strings "s"+n, bools flipped from their default, string
            // arrays one entry, and any other type a one-byte array.
            var fields = typeof (ShardChip).GetProperties ().Where (p => p.CanWrite && p.Name != "Password" && p.Name != "Child").ToList ();
            foreach (var p in fields)
            {
                n++;
                object value = p.PropertyType == typeof (int) ? n + 100 : p.PropertyType == typeof (string) ? "s" + n
                    : p.PropertyType == typeof (bool) ? (object) !(bool) p.GetValue (chip) : p.PropertyType == typeof (string[]) ? new[] {"m" + n}
                    : (object) new byte[] {(byte) n};
                p.SetValue (chip, value);
            }
            // These are set after the loop so its numbered values cannot overwrite the Select type
            // or the two options.
            chip.InputFormType = (int) ChipInputType.Select;
            chip.SelectOptionText = "red\r\ngreen";
            chip.Child.Add (new ShardChip {Title = "kid"});

            var item = chip.MakeChipItem ();
            var back = new ShardChip (item);
            foreach (var p in fields)
            {
                // Equals compares arrays by reference, so the array fields pass only if the same
                // array object is carried through both conversions.
                Assert.True (Equals (p.GetValue (chip), p.GetValue (back)), p.Name);
            }
            Assert.Equal ("kid", Assert.Single (back.Child).Title);

            Assert.Equal (ChipInputType.Select, item.Input.ChipInputType);
            Assert.Equal (new[] {"red", "green"}, item.Input.SelectOptions);
            // Required comes out true because the chip's Required int is non-zero.
            Assert.Equal (new object[] {chip.DataType, true, chip.InputMin, chip.InputMax, chip.PlaceHolderText},
                new object[] {item.Input.DataType, item.Input.Required, item.Input.InputMin, item.Input.InputMax, item.Input.PlaceHolderText});
            // A default chip gets no Input.
            Assert.Null (new ShardChip ().MakeChipItem ().Input);
        }

        [Fact]
        public void ChipFromChipDataTakesOnlyTheFourSettings ()
        {
            var chip = new ShardChip (new ChipData {DisplaySetting = 2, FunctionSetting = 11, InputSetting = 3, GroupSetting = 4});
            Assert.Equal (new[] {2, 11, 3, 4}, new[] {chip.DisplaySetting, chip.FunctionSetting, chip.InputSetting, chip.GroupSetting});
            // IsShard is set, and Expansion keeps its default of 1 because ChipData does not
            // supply it.
            Assert.True (chip.IsShard);
            Assert.Equal (1, chip.Expansion);
        }
    }
}
