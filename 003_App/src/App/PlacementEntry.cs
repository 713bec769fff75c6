/*
 * Holds a name and value pair as public fields, both null at first.
 */
namespace App
{
    public class PlacementEntry
    {
        public string Name;
        public string Value;
    }
}
