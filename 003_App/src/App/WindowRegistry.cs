/*
 * Tracks windows in one static dictionary keyed by uint and shared by every instance, while each
 * instance gets its own WindowSession.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TmBase.Communication.Shard;
using TmBase.Communication.User;
using TmBase.Utility;
using Tm;
using Ux;
using GCor;
using GCom;
using GWin;

namespace App
{
    public partial class WindowRegistry
    {
        public WindowRegistry ()
        {
            Session = new WindowSession ();
        }

        /// <summary>
        /// Runs once per type before first use, so the dictionary exists before any instance or
        /// static access.
        /// </summary>
        static WindowRegistry ()
        {
            Windows = new Dictionary <uint, WindowEntry> ();
        }
    }

}
