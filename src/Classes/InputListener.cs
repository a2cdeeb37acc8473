using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System;

namespace SolnoVo.Classes
{
    public static class InputListener
    {
        public static List<int> RegisteredKeys = new List<int>();

        /// <summary>
        /// Indexed by virtual-key code; sized past 255 so any key code read by the loops fits.
        /// </summary>
        public static bool[] KeyStates = new bool[261];

        public static bool AnyKeyMode = false; // Used to capture any key being pressed and let PeltaRix know about it

        /// <summary>
        /// Snapshot of one key transition plus which modifiers were held at that moment.
        /// </summary>
        public class KeyState
        {
            public int key;
            public bool shiftKey;
            public bool controlKey;
            public bool altKey;
            public bool winKey;

            public KeyState(int key, bool shiftKey, bool controlKey, bool altKey, bool winKey)
            {
                this.key = key;
                this.shiftKey = shiftKey;
                this.controlKey = controlKey;
                this.altKey = altKey;
                this.winKey = winKey;
            }
        }

        public static event EventHandler<EventArgs> HotkeyDownEvent; // Event Handler for when a registered key is pressed

        public static event EventHandler<EventArgs> HotkeyUpEvent; // Event Handler for when a registered key is let go

        /// <summary>
        /// Each call starts another endless polling worker, so this should run only once.
        /// </summary>
        public static void Start()
        {
            BackgroundWorker inputListener = new BackgroundWorker();
            inputListener.DoWork += inputListener_DoWork;
            inputListener.RunWorkerAsync();
        }

        /// <summary>
        /// Duplicates are ignored so a key is polled once per pass.
        /// </summary>
        public static void RegisterKey(int key)
        {
            lock (RegisteredKeys)
                if (!RegisteredKeys.Contains(key))
                    RegisteredKeys.Add(key);
        }

        public static void UnregisterKey(int key)
        {
            lock (RegisteredKeys)
                if (RegisteredKeys.Contains(key))
                    RegisteredKeys.Remove(key);
        }

        public static void UnregisterAllKeys()
        {
            lock (RegisteredKeys)
                RegisteredKeys.Clear();
        }

        /// <summary>
        /// Clears the remembered states so the next press of any key raises a fresh down event.
        /// </summary>
        public static void ResetStates()
        {
            for (int key = 0; key < 256; key++)
            {
                // Read the key as well, so that it won't still appear to be down when released
                DllHook.GetAsyncKeyState(key);
                KeyStates[key] = false;
            }
        }

        private static void inputListener_DoWork(object sender, DoWorkEventArgs e)
        {
            // PS: This is a forever loop that acts entirely outside an UI Thread. 
            // That's to make sure PeltaRix will always know if global Hotkeys are being pressed.
            // The output of this loop goes to Event Handlers (HotkeyDownEvent/HotkeyUpEvent) 
            // which are mostly dealt with at MainForm
            while (true)
            {
                // Normal mode polls only registered keys and reports modifiers; any-key mode scans
                // every code and reports no modifiers.
                if (!AnyKeyMode)
                {
                    // Read the status of all the RegisteredKeys
                    // If the result of AND 0x8000 is not 0 then it's pressed right now
                    // otherwise it's released

                    // Check if the user is pressing any of Shift/Control/Alt/Win when the hotkey is pressed
                    short shiftState = DllHook.GetAsyncKeyState((int)System.Windows.Forms.Keys.ShiftKey);
                    short controlState = DllHook.GetAsyncKeyState((int)System.Windows.Forms.Keys.ControlKey);
                    short altState = DllHook.GetAsyncKeyState((int)System.Windows.Forms.Keys.Menu);
                    // Only the left Windows key is checked for the Win modifier.
                    short winState = DllHook.GetAsyncKeyState((int)System.Windows.Forms.Keys.LWin);

                    // RegisteredKeys is changed by other threads, so each pass walks a copy taken
                    // under its lock.
                    int[] keys;
                    lock (RegisteredKeys)
                        keys = RegisteredKeys.ToArray();
                    foreach (int key in keys)
                    {
                        var state = DllHook.GetAsyncKeyState(key);

                        // Key Pressed
                        if ((state & 0x8000) != 0 && KeyStates[key] == false)
                        {
                            KeyStates[key] = true;
                            KeyState keyState = new KeyState(key, (shiftState & 0x8000) != 0, (controlState & 0x8000) != 0, (altState & 0x8000) != 0, (winState & 0x8000) != 0);
                            // Handlers are marshalled through MainForm.AsyncOp so they run on its
                            // context, not on this worker.
                            if (HotkeyDownEvent != null)
                                MainForm.AsyncOp.Post(obj => { HotkeyDownEvent(keyState, new EventArgs()); }, null);
                        }
                        // Key Released
                        else if ((state & 0x8000) == 0 && KeyStates[key] == true)
                        {
                            KeyStates[key] = false;
                            KeyState keyState = new KeyState(key, (shiftState & 0x8000) != 0, (controlState & 0x8000) != 0, (altState & 0x8000) != 0, (winState & 0x8000) != 0);
                            if (HotkeyUpEvent != null)
                                MainForm.AsyncOp.Post(obj => { HotkeyUpEvent(keyState, new EventArgs()); }, null);
                        }
                    }
                }
                else // Any Key Mode, start from 1 since 0 is undefined
                {
                    // Stops at 255; KeyStates entries above that are never used here.
                    for (int key = 1; key < 256; key++)
                    {
                        var state = DllHook.GetAsyncKeyState(key);

                        // Key Pressed
                        if ((state & 0x8000) != 0 && KeyStates[key] == false)
                        {
                            KeyStates[key] = true;
                            KeyState keyState = new KeyState(key, false, false, false, false);
                            if (HotkeyDownEvent != null)
                                MainForm.AsyncOp.Post(obj => { HotkeyDownEvent(keyState, new EventArgs()); }, null);
                        }
                        // Key Released
                        else if ((state & 0x8000) == 0 && KeyStates[key] == true)
                        {
                            KeyStates[key] = false;
                            KeyState keyState = new KeyState(key, false, false, false, false);
                            if (HotkeyUpEvent != null)
                                MainForm.AsyncOp.Post(obj => { HotkeyUpEvent(keyState, new EventArgs()); }, null);
                        }
                    }
                }

                // Check every 10ms
                Thread.Sleep(10);
            }
        }
    }
}
