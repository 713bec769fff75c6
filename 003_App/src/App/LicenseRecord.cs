/*
 * Holds one license entry as settable properties: a type, a name, two GUIDs, a level and four
 * timestamps. The empty constructor leaves every value at its default.
 */
using System;

namespace App
{
    public class LicenseRecord
    {
        public int Type {get;set;}
        public string Name {get;set;}
        public Guid ObjectGuid {get;set;}
        public Guid UserGuid {get;set;}
        public int Level {get;set;}
        public DateTime ExpirationDateTime {get;set;}
        public DateTime RegisterDateTime {get;set;}
        public DateTime UpdateDateTime {get;set;}
        public DateTime AccessDateTime {get;set;}

        public LicenseRecord()
        {
        }
    }
}
