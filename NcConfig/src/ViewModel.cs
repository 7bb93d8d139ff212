using System;
using GalaSoft.MvvmLight;

namespace NcConfig
{
    /// <summary>
    /// Base of the editors' view-models that a view content saves: IsModified (raising
    /// IsModifiedChanged, so the view content can mark itself dirty), CanSave/Save, and
    /// CanRepeal/Repeal to throw the edits away.
    /// </summary>
    public abstract class ViewModel : ViewModelBase
    {
        public event EventHandler IsModifiedChanged;

        public abstract bool IsModified { get; set; }

        public abstract bool CanSave { get; }

        /// <summary>Saves the edits; false when nothing was saved.</summary>
        public abstract bool Save();

        /// <summary>By default there is something to repeal while the edits are unsaved.</summary>
        public virtual bool CanRepeal => IsModified;

        public abstract void Repeal();

        protected void RaiseIsModifiedChanged(object sender, EventArgs e)
        {
            IsModifiedChanged?.Invoke(sender, e ?? EventArgs.Empty);
        }
    }
}
