/*
 * Builds a PackageScanner over a minimal AppxManifest.xml in a temporary folder and checks the
 * records it returns, one per Application element. Scan rewrites the manifest on each call,
 * wrapping the given markup in an Applications element that declares the foundation and uap
 * namespaces.
 */
using System;
using System.IO;
using System.Linq;
using PackageScanning;
using Windows.ApplicationModel;
using Xunit;

namespace Games.Tests
{
    public class PackageScannerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pkg-" + Guid.NewGuid().ToString("N"));

        public PackageScannerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private PackageScanner Scan(string applications)
        {
            File.WriteAllText(Path.Combine(folder, "AppxManifest.xml"),
                "<Package xmlns=\"http://schemas.microsoft.com/appx/manifest/foundation/windows10\" " +
                "xmlns:uap=\"http://schemas.microsoft.com/appx/manifest/uap/windows10\">" +
                "<Applications>" + applications + "</Applications></Package>");
            // The Package is built over the temporary folder, so the manifest and any logo files
            // are found there.
            return new PackageScanner(new Package("Demo_1.0.0.0_x64__abc", "Demo_abc", "Demo", "Demo Package", "A demo", folder));
        }

        [Fact]
        public void ListsOneRecordPerApplication()
        {
            // The logo files are empty; only their names on disk matter.
            File.WriteAllText(Path.Combine(folder, "One.png"), "");
            File.WriteAllText(Path.Combine(folder, "Two.scale-200.png"), "");

            var records = Scan(
                "<Application Id=\"First\"><uap:VisualElements DisplayName=\"First app\" Square44x44Logo=\"One.png\" /></Application>" +
                "<Application Id=\"Second\"><uap:VisualElements Square150x150Logo=\"Two.png\"><uap:DefaultTile ShortName=\"Two\" /></uap:VisualElements></Application>").Packages;

            // The first app's name comes from DisplayName. The second has none, so its name comes
            // from the DefaultTile ShortName.
            Assert.Equal(new[] { "First app", "Two" }, records.Select(r => r.ShortName));
            Assert.Equal(new[] { "First", "Second" }, records.Select(r => r.AppId));
            Assert.Equal(Path.Combine(folder, "One.png"), records[0].IconPath);
            // The manifest names Two.png, but only Two.scale-200.png exists, so IconPath points at
            // the scaled file while IconFilename keeps the manifest's name.
            Assert.Equal(Path.Combine(folder, "Two.scale-200.png"), records[1].IconPath);
            Assert.Equal("Two.png", records[1].IconFilename);
            Assert.All(records, r => Assert.Equal("Demo Package", r.PackageDisplayName));
            // The launch string contains the package family name and ends with the application id.
            Assert.Contains("Demo_abc", records[1].ExecutableString);
            Assert.EndsWith("Second", records[1].ExecutableString);
        }

        [Fact]
        public void MissingLogoAndNoApplications()
        {
            var records = Scan("<Application Id=\"Only\"><uap:VisualElements DisplayName=\"Only\" Square44x44Logo=\"Gone.png\" /></Application>").Packages;
            // A logo named in the manifest but absent from the folder gives a null IconPath, and
            // an empty Applications element gives no records.
            Assert.Null(records.Single().IconPath);

            Assert.Empty(Scan("").Packages);
        }
    }
}
