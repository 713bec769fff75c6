/*
 * Holds the toolbar's save, menu and edit handlers and its chip maker, each get-only and so set
 * only during construction.
 */
using System;

namespace App
{
    public partial class ChipToolbar
    {
        public EventHandler ChipSave {get;}
        public EventHandler ChipMenu {get;}
        public EventHandler ChipEdit {get;}
        public ChipMaker ChipMaker {get;}
    }
}
