/*
 * Presents a raw window handle as an IWin32Window for WinForms owner parameters; the handle can be
 * replaced later through the setter.
 */
using System;
using System.Windows.Forms;

namespace CLR_REPDOK
{
    class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;


        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public virtual IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
            set
            {
                _hwnd = value;
            }
        }
    }
}
