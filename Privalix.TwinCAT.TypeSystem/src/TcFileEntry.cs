/*
 * Wraps a native file-entry record: platform, project and execute strings, a rename flag, event
 * flags, an entry type, a paired source and target path, a read-only lock flag and an XML export.
 * Each member calls native code on the HandleOwner handle, reads strings through capture
 * callbacks, and passes non-zero result codes to Marshal.ThrowExceptionForHR. Source and target
 * are read or written only together, through one native call in each direction, so they are always
 * fetched and stored as a pair.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcFileEntry : HandleOwner, ITcFileEntry
    {


        internal TcFileEntry(nint h) :

            base(h)

        {
        }


        public string TargetPlatform
        {
            get
            {

                // It starts empty so a successful call that never invokes the callback returns an
                // empty string instead of null.
                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                int _res = Native.ITcFileEntry_get_TargetPlatform(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_TargetPlatform(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public bool RenameDestination
        {
            get
            {

                bool bValue;
                int _res = Native.ITcFileEntry_get_RenameDestination(GetHandle(), out bValue);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return bValue;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_RenameDestination(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public TcFileEntryEventFlags EventFlags
        {
            get
            {

                TcFileEntryEventFlags nEventMask;
                // The flags come back as a TcFileEntryEventFlags value without filtering, so
                // combined or unnamed bits survive the round trip.
                int _res = Native.ITcFileEntry_get_EventFlags(GetHandle(), out nEventMask);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return nEventMask;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_EventFlags(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public TcFileEntryType EntryType
        {
            get
            {

                TcFileEntryType eType;
                // The entry type is returned as the raw enum value delivered by the native side.
                int _res = Native.ITcFileEntry_get_EntryType(GetHandle(), out eType);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return eType;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_EntryType(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        /// <summary>
        /// It returns the target and hands back the source through the out parameter, which is the
        /// reverse of the order SetSourceAndTarget takes them in.
        /// </summary>
        public string GetSourceAndTarget(out string pSource)
        {


            // Two separate callbacks, one per string, let a single native call deliver both
            // values. Each local starts empty, so a value the native side never sends comes back
            // as an empty string.
            string sSource = "";
            Native.GetStringCallback _cbSource = (_c, _s) => { sSource = _s; return 0; };


            string sTarget = "";
            Native.GetStringCallback _cbTarget = (_c, _s) => { sTarget = _s; return 0; };
            // Both context arguments are IntPtr.Zero because each lambda writes to its own
            // captured local.
            int _res = Native.ITcFileEntry_GetSourceAndTarget(GetHandle(), _cbSource, IntPtr.Zero, _cbTarget, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            // pSource is assigned only after the native call has succeeded; a thrown failure code
            // leaves this method before either string is handed out.
            pSource = sSource;
            return sTarget;
        }

        public void SetSourceAndTarget(string Source, string Target)
        {

            // Null arguments are replaced by empty strings, so the native side never receives null
            // for either path. For example, SetSourceAndTarget(null, "b") sends "" and "b".
            int _res = Native.ITcFileEntry_SetSourceAndTarget(GetHandle(), Source == null ? "" : Source, Target == null ? "" : Target);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }
            return;

        }

        public string Execute
        {
            get
            {

                string sPtr = "";
                // Execute is stored and returned as plain text; this wrapper only reads and writes
                // the string and does not run anything.
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                int _res = Native.ITcFileEntry_get_Execute(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_Execute(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string Project
        {
            get
            {

                string sPtr = "";
                // Project is read with the same capture callback, so it is empty when the native
                // side sends no value.
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                int _res = Native.ITcFileEntry_get_Project(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcFileEntry_put_Project(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public bool IsLocked
        {
            get
            {

                bool tcVtBool;
                // There is no setter, so the lock state can only be queried here.
                int _res = Native.ITcFileEntry_get_IsLocked(GetHandle(), out tcVtBool);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return tcVtBool;
            }


        }

        public string ToXmlString()
        {

            string bstrStr = "";
            Native.GetStringCallback _cb = (_c, _s) => { bstrStr = _s; return 0; };
            // The XML export uses its own native function and the single-string capture pattern.
            int _res = Native.ITcFileEntry_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

    }

}
