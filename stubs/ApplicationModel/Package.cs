// Stand-in for Windows.ApplicationModel.Package, the Windows package catalogue (a host, not rebuilt).
// It holds only what PackageScanner reads; a constructor of its own gives it the package's ids,
// names and install folder (a Windows.Storage.StorageFolder, of which only Path is here).
using Windows.Storage;

namespace Windows.ApplicationModel
{
    public class Package
    {
        public Package(string fullName, string familyName, string name, string displayName, string description, string installedPath)
        {
            Id = new PackageId(fullName, familyName, name);
            DisplayName = displayName;
            Description = description;
            InstalledLocation = new StorageFolder(installedPath);
        }

        public PackageId Id { get; }
        public string DisplayName { get; }
        public string Description { get; }
        public StorageFolder InstalledLocation { get; }
    }

    public class PackageId
    {
        public PackageId(string fullName, string familyName, string name)
        {
            FullName = fullName;
            FamilyName = familyName;
            Name = name;
        }

        public string FullName { get; }
        public string FamilyName { get; }
        public string Name { get; }
    }
}

namespace Windows.Storage
{
    public class StorageFolder
    {
        public StorageFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
