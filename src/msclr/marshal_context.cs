/*
 * Managed helpers for marshalling strings to native memory: a context that disposes each
 * disposable object in its clean-up list, and two nodes that each own one native buffer. bs copies
 * a string into a Unicode buffer from Marshal.StringToHGlobalUni and writes its address through
 * the given pointer, freeing it with FreeHGlobal; br frees its buffer through Module1.freeMemory.
 * Each Dispose runs the release and then suppresses finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {

        class context_node_base
        {
            public context_node_base() { }
            public static bool _Needs_Context = true;
        }

        class marshal_context : IDisposable
        {
            /// <summary>
            /// Objects in this list are disposed in list order when the context is disposed;
            /// entries that are not IDisposable are skipped.
            /// </summary>
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            public marshal_context()
            {
            }

            private void _clean_up()
            {
                // Walk the clean up list and dispose each disposable node.
                LinkedList<object>.Enumerator i = _clean_up_list.GetEnumerator();
                // Calling MoveNext before the do loop lets an empty list pass without reading
                // Current.
                if (i.MoveNext())
                {
                    do
                    {
                        IDisposable x = i.Current as IDisposable;
                        if (x != null)
                        {
                            x.Dispose();
                        }
                    } while (i.MoveNext());
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _clean_up();
                }
            }

            public void Dispose()
            {
                Dispose(true);

                // Tell the GC not to call our finalizer:
                GC.SuppressFinalize(this);
            }
        }

        class br : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            private unsafe void _clean_up()
            {
                Module1.freeMemory((void*)_ptr);
            }

            private unsafe void _finalize()
            {
                Module1.freeMemory((void*)_ptr);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual unsafe void Dispose(bool disposing)
            {
                // Both branches free the same pointer: directly when disposing is true, otherwise
                // through _finalize.
                if (disposing)
                {
                    Module1.freeMemory((void*)_ptr);
                }
                else
                {
                    _finalize();
                }
            }

            public void Dispose()
            {
                Dispose(true);

                // Tell the GC not to call our finalizer:
                GC.SuppressFinalize(this);
            }
        }

        class bs : context_node_base, IDisposable
        {
            private IntPtr _ip;

            public unsafe bs(char** _to_object, string _from_object)
            {
                // Allocates a null-terminated UTF-16 copy of the string on the unmanaged heap and
                // writes its address through _to_object; that pointer is valid only until this
                // node releases the buffer. A null string gives IntPtr.Zero.
                _ip = Marshal.StringToHGlobalUni(_from_object);
                *(_to_object) = (char*)(_ip.ToPointer());
            }

            private void _finalize()
            {
                _clean_up();
            }

            private void _clean_up()
            {
                // The zero check means a node made from a null string frees nothing.
                if (_ip != IntPtr.Zero)
                    Marshal.FreeHGlobal(_ip);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                // Both branches release the same buffer, so the result is the same whether
                // disposing is true or false.
                if (disposing)
                {
                    _clean_up();
                }
                else
                {
                    _clean_up();
                }
            }

            public void Dispose()
            {
                Dispose(true);

                // Tell the GC not to call our finalizer:
                GC.SuppressFinalize(this);
            }
        }
    }
}
