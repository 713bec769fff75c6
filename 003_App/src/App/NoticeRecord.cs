/*
 * Declares a class whose only member is an empty constructor, so its instances carry no state.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using GCom;
using GCor;
using Sheet.Shards;
using TmBase.Chips.Items;
using TmBase.Communication.Shard;
using TmBase.Communication.User;
using Tm;
using TmBase.Utility;
using Ux;

namespace App
{
    public class NoticeRecord
    {
        public NoticeRecord ()
        {
        }
    }
}
