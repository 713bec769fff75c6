/*
 * Adds a per-instance Session and a static Windows dictionary keyed by uint, which all registries
 * share.
 */
using System.Collections.Generic;
using GWin;

namespace App
{
    public partial class WindowRegistry
    {
        public WindowSession Session {get;}
        public static Dictionary <uint, WindowEntry> Windows {get;}
    }
}
