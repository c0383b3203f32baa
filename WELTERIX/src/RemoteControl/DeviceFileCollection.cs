/*
 * Holds a fixed number of DeviceFile slots and turns each file's own Changed event into one
 * FileChanged event that also carries the slot index. The constructor fills and subscribes to
 * every slot. The indexer setter moves the subscription when a slot is replaced and reports the
 * replacement as a change of file name, device identifier and memory together.
 * FileCollection_FileChanged maps a reporting file back to its index, and OnFileChanged delivers
 * the event to each handler, marshalling the call to the handler's thread when its target asks for
 * that.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WELTERIX.RemoteControl
{
    public class DeviceFileCollection : IEnumerable<DeviceFile>
    {
        /// <summary>
        /// Carries the slot index of the changed file and which parts changed, both fixed at
        /// construction.
        /// </summary>
        public class FileChangedEventArgs : EventArgs
        {
            readonly int index = 0;
            readonly DeviceFile.ChangeType changeType;
            public FileChangedEventArgs(int Index, DeviceFile.ChangeType ChangeType)
            {
                index = Index;
                changeType = ChangeType;
            }
            public int Index { get { return index; } }
            public DeviceFile.ChangeType ChangeType { get { return changeType; } }
        }
        public delegate void FileChangedEvent(object sender, FileChangedEventArgs e);
        public event FileChangedEvent FileChanged;

        /// <summary>
        /// Calls each subscriber separately, so a throwing handler does not stop the rest. A target
        /// implementing ISynchronizeInvoke that reports InvokeRequired gets the call queued with
        /// BeginInvoke without waiting; any other target is invoked directly on the current thread.
        /// </summary>
        protected void OnFileChanged(object sender, FileChangedEventArgs e)
        {
            // Working on a local copy keeps the delegate from becoming null between the check and
            // the loop if handlers are removed meanwhile.
            FileChangedEvent fileChanged = FileChanged;
            bool synced = false;
            if (fileChanged != null)
            {
                object[] parameters = { sender, e };
                foreach (Delegate handler in fileChanged.GetInvocationList())
                {
                    synced = false;
                    try
                    {
                        System.ComponentModel.ISynchronizeInvoke sync = handler.Target as System.ComponentModel.ISynchronizeInvoke;
                        if ((sync != null) && sync.InvokeRequired)
                        {
                            synced = true;
                            sync.BeginInvoke(handler, parameters);
                        }
                        else
                        {
                            synced = true;
                            handler.DynamicInvoke(parameters);
                        }
                    }
                    catch
                    {
                        // synced is set before either dispatch, so this direct call happens only
                        // when the failure came from inspecting the target, not from the handler
                        // itself.
                        if (!synced)
                            handler.DynamicInvoke(parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Its length is fixed in the constructor, and no slot is null because the constructor
        /// fills each one and the setter rejects null.
        /// </summary>
        protected DeviceFile[] collection = null;
        protected object tag = null;
        /// <summary>
        /// Size must be at least 1, otherwise ArgumentException; e.g. Size 4 gives slots 0 to 3,
        /// each a new DeviceFile already wired to report its changes.
        /// </summary>
        public DeviceFileCollection(int Size)
        {
            if (Size > 0)
            {
                collection = new DeviceFile[Size];
                for (int i = 0; i < Size; i++)
                {
                    collection[i] = new DeviceFile();
                    collection[i].Changed += FileCollection_FileChanged;
                }
            }
            else
                throw new ArgumentException();
        }
        /// <summary>
        /// Free slot for caller data; the collection never reads it.
        /// </summary>
        public object Tag { get { return tag; } set { tag = value; } }
        public int Length { get { return collection.Length; } }
        public DeviceFile this[int Index]
        {
            get
            {
                if ((Index >= 0) && (Index < collection.Length))
                {
                    return collection[Index];
                }
                else
                    throw new IndexOutOfRangeException();
            }
            set
            {
                if ((Index >= 0) && (Index < collection.Length))
                {
                    if (value != null)
                    {
                        // Subscribing lets later changes inside the new file be reported with its
                        // slot index; the replaced file is no longer reported.
                        collection[Index].Changed -= new DeviceFile.ChangedEvent(FileCollection_FileChanged);
                        value.Changed += new DeviceFile.ChangedEvent(FileCollection_FileChanged);
                        collection[Index] = value;
                        // The whole file counts as changed, so all three change kinds are reported
                        // at once.
                        if (FileChanged != null)
                            OnFileChanged(this, new FileChangedEventArgs(Index,
                                                                            (DeviceFile.ChangeType.FileName |
                                                                            DeviceFile.ChangeType.DeviceIdentifier |
                                                                            DeviceFile.ChangeType.Memory)));
                    }
                    else
                        throw new ArgumentNullException();
                }
                else
                    throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Finds the sender by reference with a linear scan and reports only the first matching
        /// slot; e.g. a file stored in slots 1 and 3 is reported as index 1, and a sender no longer
        /// in the collection raises nothing.
        /// </summary>
        void FileCollection_FileChanged(object sender, DeviceFile.ChangedEventArgs e)
        {
            DeviceFile temp = sender as DeviceFile;
            for (int i = 0; i < collection.Length; i++)
                if (collection[i] == temp)
                {
                    OnFileChanged(this, new FileChangedEventArgs(i, e.ChangeType));
                    return;
                }
        }

        #region IEnumerable Members


        /// <summary>
        /// Yields the slots in index order, starting at 0.
        /// </summary>
        public IEnumerator<DeviceFile> GetEnumerator()
        {
            foreach (DeviceFile item in collection)
                yield return item;
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
