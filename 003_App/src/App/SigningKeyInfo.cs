/*
 * Holds a signer's public and private keys as byte arrays, along with creation and expiration
 * dates and a signer GUID, all settable.
 */
using System;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Windows.Forms;
using TmBase.Utility;
using TmBase.Cipher;
using Tm;
using Sheet.Shards;

namespace App
{
    public class SigningKeyInfo
    {
        public byte[] PublicKey {get;set;}
        public byte[] PrivateKey {get;set;}
        public DateTime CreateDate {get;set;}
        public DateTime ExpirationDate {get;set;}
        public Guid SignerGuid {get;set;}
    }
}
