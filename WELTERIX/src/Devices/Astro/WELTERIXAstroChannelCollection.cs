/*
 * Keeps an ordered list of astro channels and forwards both edits to the list and the Changed
 * events of the channels in it to its own Changed event. The CollectionBase hooks subscribe a
 * channel before it enters the list and unsubscribe it before it leaves, so only channels
 * currently held are listened to. BeginModyfication and EndModyfication let a caller make several
 * edits and get one notice at the end.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.Astro
{
    /// <summary>
    /// Channels of an astronomical device; a change inside any channel raises Changed.
    /// </summary>
    public class WELTERIXAstroChannelCollection : System.Collections.CollectionBase, ISupportValueModyfication
    {
        public WELTERIXAstroChannelCollection()
        {
        }

        public WELTERIXAstroChannel this[int Index]
        {
            get { return (WELTERIXAstroChannel)List[Index]; }
            set { List[Index] = value; }
        }

        public void Add(WELTERIXAstroChannel Channel)
        {
            List.Add(Channel);
        }

        #region Changed

        public event EventHandler Changed;

        /// <summary>
        /// While false, OnChanged drops notices instead of queuing them; EndModyfication(true) then
        /// raises a single one.
        /// </summary>
        private bool allowNotify = true;

        protected void OnChanged(EventArgs e)
        {
            if ((Changed != null) && (allowNotify))
                Changed(this, e);
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            OnChanged(EventArgs.Empty);
        }

        void ISupportValueModyfication.BeginModyfication()
        {
            allowNotify = false;
        }

        void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
        {
            allowNotify = true;
            if (NotifyAboutModyfication)
                OnChanged(EventArgs.Empty);
        }

        #endregion

        #region CollectionBase

        /// <summary>
        /// Runs before the item is stored; a value that is not a WELTERIXAstroChannel fails the
        /// cast here, so it is never inserted or subscribed.
        /// </summary>
        protected override void OnInsert(int Index, object Value)
        {
            base.OnInsert(Index, Value);
            ((WELTERIXAstroChannel)Value).Changed += Item_Changed;
        }

        protected override void OnInsertComplete(int Index, object Value)
        {
            base.OnInsertComplete(Index, Value);
            OnChanged(EventArgs.Empty);
        }

        protected override void OnRemove(int Index, object Value)
        {
            base.OnRemove(Index, Value);
            ((WELTERIXAstroChannel)Value).Changed -= Item_Changed;
        }

        protected override void OnRemoveComplete(int Index, object Value)
        {
            base.OnRemoveComplete(Index, Value);
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// If the same channel is set back into its own slot, the handler is removed and added
        /// again, leaving exactly one subscription.
        /// </summary>
        protected override void OnSet(int Index, object OldValue, object NewValue)
        {
            base.OnSet(Index, OldValue, NewValue);
            ((WELTERIXAstroChannel)OldValue).Changed -= Item_Changed;
            ((WELTERIXAstroChannel)NewValue).Changed += Item_Changed;
        }

        protected override void OnSetComplete(int Index, object OldValue, object NewValue)
        {
            base.OnSetComplete(Index, OldValue, NewValue);
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Unsubscribes while the items are still in the list, since OnClearComplete runs after
        /// they are gone.
        /// </summary>
        protected override void OnClear()
        {
            base.OnClear();
            foreach (WELTERIXAstroChannel channel in List)
                channel.Changed -= Item_Changed;
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            OnChanged(EventArgs.Empty);
        }

        #endregion
    }
}
