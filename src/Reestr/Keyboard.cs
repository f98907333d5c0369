/*
 * Reads and changes the Num Lock, Caps Lock and Scroll Lock toggles through user32. Each getter
 * asks GetKeyState for the key's state. Each setter first reads the getter and, only when the
 * state differs, synthesizes a press followed by a release of that key, which flips the toggle.
 */
using System;
using System.Runtime.InteropServices;

namespace Reestr
{
    public class Keyboard
    {   
        private const Int32 KEYEVENTF_EXTENDEDKEY = 1;
        private const Int32 KEYEVENTF_KEYUP = 2;



        [DllImport("User32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, Int32 dwFlags, IntPtr dwExtraInfo);

        [DllImport("user32.dll")]
        static extern short GetKeyState(VirtualKeyStates nVirtKey);

        static public bool NumLockState
        {
            get
            {
                Boolean NumLockOn = false;
                // GetKeyState sets the low bit when the key is toggled on and the high bit while
                // the key is held down. Comparing with 1 therefore reports true only when the key
                // is toggled on and not being held.
                if(GetKeyState(VirtualKeyStates.VK_NUMLOCK) == 1)
                    NumLockOn = true;
                return NumLockOn;
            }
            set
            {
                // Setting the current value sends nothing. The keydown and keyup events must be
                // sent as a pair for the system to register one full key press.
                if(NumLockState != value)
                {
                    keybd_event((byte)VirtualKeyStates.VK_NUMLOCK, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_NUMLOCK, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        static public bool CapsLockState
        {
            get
            {
                Boolean CapsOn = false;
                if(GetKeyState(VirtualKeyStates.VK_CAPITAL) == 1)
                    CapsOn = true;
                return CapsOn;
            }
            set
            {
                if(CapsLockState != value)
                {
                    keybd_event((byte)VirtualKeyStates.VK_CAPITAL, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_CAPITAL, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        static public bool ScrollLockState
        {
            get
            {
                Boolean ScrollLock = false;
                if(GetKeyState(VirtualKeyStates.VK_SCROLL) == 1)
                    ScrollLock = true;
                return ScrollLock;
            }
            set
            {
                if(ScrollLockState != value)
                {
                    keybd_event((byte)VirtualKeyStates.VK_SCROLL, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_SCROLL, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Windows virtual-key codes. The enum is byte-typed so the values cast directly to
        /// keybd_event's bVk parameter.
        /// </summary>
        private enum VirtualKeyStates : byte
        {
            VK_CAPITAL = 0x14,
            VK_NUMLOCK = 0x90,
            VK_SCROLL = 0x91
        }

    }
}
