using System;
using System.Windows.Forms;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Base of a tab header: it names the selected item and tells the tab content when an item
    /// was added, deleted or selected, or when the shown item should be saved first.
    /// </summary>
    public abstract class HeaderBase<T> : UserControl
    {
        public event Action<T> OnItemAdded;
        public event Action<T> OnItemDeleted;
        public event Action<T> OnItemChanged;
        public event Action DoSave;

        public abstract T SelectedItem { get; }

        public abstract void Populate();

        protected void RaiseItemAdded(T item)
        {
            if (OnItemAdded != null) OnItemAdded(item);
        }

        protected void RaiseItemDeleted(T item)
        {
            if (OnItemDeleted != null) OnItemDeleted(item);
        }

        protected void RaiseItemChanged(T item)
        {
            if (OnItemChanged != null) OnItemChanged(item);
        }

        protected void RaiseDoSave()
        {
            if (DoSave != null) DoSave();
        }
    }

    // Non-generic bases, so the designer can open the headers derived from them.
    public abstract class HeaderBaseSPaste : HeaderBase<SolderingPaste> { }

    public abstract class HeaderBaseSMachine : HeaderBase<SolderingMachine> { }

    public abstract class HeaderBaseEnvelope : HeaderBase<Envelope> { }

    public abstract class HeaderBaseBoard : HeaderBase<Board> { }
}
