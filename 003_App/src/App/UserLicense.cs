/*
 * Holds one user license as settable properties: method, key bytes, user name and GUID string, a
 * validity flag and four timestamps.
 */
using System;

namespace App
{
    public class UserLicense
    {
        public int Method {get;set;}
        public byte[] Key {get;set;}
        public string UserName {get;set;}
        public string UserGuid {get;set;}
        public DateTime ExpirationDateTime {get;set;}
        public bool Valid {get;set;}
        public DateTime RegisterDateTime {get;set;}
        public DateTime UpdateDateTime {get;set;}
        public DateTime AccessDateTime {get;set;}
    }
}
