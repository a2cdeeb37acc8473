/*
 * Declares the managed entry points into the native SolnoVo.dll renderer and several user32
 * functions, plus three helper overloads. Every SolnoVo.dll import uses the Cdecl convention, so
 * the caller clears the stack. Text crosses the boundary as UTF-16, either through MarshalAs
 * LPWStr or through CharSet.Auto on Windows. Layers and canvases are addressed only by integer
 * index, and StringBuilder parameters are buffers that the caller allocates and the native side
 * fills. No state is kept on the managed side; every call goes straight to native code and returns
 * its result unchanged.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
// Namespace for SolnoVo Interop Calls

namespace SolnoVo.Classes

{
    /// <summary>
    /// The class is static, so the imports are called as DllHook.Name with no instance. Any bool
    /// parameter or return that has no MarshalAs is marshalled as a 4-byte Win32 BOOL value, not a
    /// single byte.
    /// </summary>
    public static class DllHook

    {
        #region SolnoVo.dll DllImports

        /// <summary>
        /// With CharSet.Auto, the adapter name is sent as a UTF-16 string on Windows. The handle is
        /// passed as a raw pointer-sized value, and width, height and framerate are passed as plain
        /// ints. The int result comes back exactly as the native side returns it.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int RendererStart(IntPtr handle, int width, int height, int framerate, string adapter);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererStop();

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RendererShowStats(bool enabled);

        /// <summary>
        /// The caller must create names with enough capacity for the whole list before the call,
        /// because the native code writes into that buffer in place. The text is read afterwards
        /// with ToString. CharSet.Auto makes the buffer UTF-16.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int GetGPUAdapterNames(StringBuilder names);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseLeft(bool state);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseRight(bool state);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMousePosition(int x, int y);

        /// <summary>
        /// Sets the position and both button states in one call, instead of calling
        /// SetMousePosition, SetMouseLeft and SetMouseRight one after another.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMouseStates(int x, int y, bool leftButton, bool rightButton);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectLayer(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSelectedLayer();

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetHoveredLayer();

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditIgnoreAspectRatio(bool ignoreAspectRatio);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditSnapping(bool enableSnapping);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditAllowResizing(bool enableResizing);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEditPreview(bool enable);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerResetSize(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerMoveToCenter(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerFitToCanvas(int index);

        /// <summary>
        /// The native side writes all seven outputs. The managed overloads near the end of the
        /// class wrap this import so callers can skip the trailing outputs they do not need.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLayerOptions(int index, out int x, out int y, out int width, out int height, out bool visible, out bool locked, out float alpha);

        /// <summary>
        /// Every option is written at once. To change one field, a caller reads the current values
        /// with GetLayerOptions and passes the rest back unchanged. The three setters that follow
        /// each change a single option.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerOptions(int index, int x, int y, int width, int height, bool visible, bool locked, float alpha);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerVisibility(int index, bool visible);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerLocked(int index, bool locked);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerTransparency(int index, float alpha);

        /// <summary>
        /// P/Invoke matches arguments by position, not by name, so this order must match the native
        /// signature exactly. The order is index, then the layer rectangle x, y, width, height,
        /// then the capture settings. windowName is sent as a null-terminated UTF-16 string.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerScreen(int index, int x, int y, int width, int height, int capType,
            int monitorNum,
            int screenLeft, int screenTop, int screenRight, int screenBottom,
            [MarshalAs(UnmanagedType.LPWStr)] string windowName, bool captureCursor, bool captureClient,
            bool captureLayered);

        /// <summary>
        /// The explicit LPWStr marshals filename as UTF-16 even though this import sets no CharSet.
        /// The bool arguments go as 4-byte BOOL values.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerImage(int index, int x, int y, int width, int height,
            [MarshalAs(UnmanagedType.LPWStr)] string filename, bool ignoreAlpha, int reloadInterval,
            bool remoteFile);

        /// <summary>
        /// fontColor and outlineColor are raw uint values, so the caller must pack a
        /// System.Drawing.Color into 32 bits first. scrollSpeed and outlineSize go as 4-byte
        /// singles. Both strings are UTF-16 through LPWStr.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerText(int index, int x, int y, int width, int height, int scrollMode,
            float scrollSpeed, int scrollHoldTime,
            [MarshalAs(UnmanagedType.LPWStr)] string text, [MarshalAs(UnmanagedType.LPWStr)] string fontName,
            uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX,
            int clipY, int reloadInterval);

        /// <summary>
        /// The layout is the same as AddLayerText, with three differences: mediaPlayerType appears
        /// before the font arguments, formatting takes the place of the text, and there is no
        /// reloadInterval.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerTextNowPlaying(int index, int x, int y, int width, int height, int scrollMode, float scrollSpeed, int scrollHoldTime,
            int mediaPlayerType,
            [MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold,
            bool italic, bool fit2Text, int clipX, int clipY, [MarshalAs(UnmanagedType.LPWStr)] string formatting);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddLayerDirectShow(int index, int x, int y, int width, int height,
            [MarshalAs(UnmanagedType.LPWStr)] string deviceName, int captureWidth, int captureHeight, int framerate,
            [MarshalAs(UnmanagedType.LPWStr)] string colorSpace, bool flipHorizontal, bool flipVertical);

        /// <summary>
        /// Unlike the AddLayer imports, the Edit imports take no x, y, width or height. Only the
        /// layer index and its source settings are passed, so position and size are not part of the
        /// call.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerScreen(int index, int capType, int monitorNum, int screenLeft, int screenTop,
            int screenRight, int screenBottom,
            [MarshalAs(UnmanagedType.LPWStr)] string windowName, bool captureCursor, bool captureClient,
            bool captureLayered);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerImage(int index, [MarshalAs(UnmanagedType.LPWStr)] string filename, bool ignoreAlpha, int reloadTime, bool remoteFile);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerText(int index, int scrollMode, float scrollSpeed, int scrollHoldTime,
            [MarshalAs(UnmanagedType.LPWStr)] string text, [MarshalAs(UnmanagedType.LPWStr)] string fontName,
            uint fontColor, float outlineSize, uint outlineColor, bool bold, bool italic, bool fit2Text, int clipX,
            int clipY, int reloadInterval);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerTextNowPlaying(int index, int scrollMode, float scrollSpeed, int scrollHoldTime, int mediaPlayerType,
            [MarshalAs(UnmanagedType.LPWStr)] string fontName, uint fontColor, float outlineSize, uint outlineColor, bool bold,
            bool italic, bool fit2Text, int clipX, int clipY, [MarshalAs(UnmanagedType.LPWStr)] string formatting);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditLayerDirectShow(int index, [MarshalAs(UnmanagedType.LPWStr)] string deviceName, int captureWidth, int captureHeight, int framerate, [MarshalAs(UnmanagedType.LPWStr)] string colorSpace, bool flipHorizontal, bool flipVertical);

        /// <summary>
        /// The canvas and layer management calls below return a 4-byte BOOL, which is converted to
        /// a managed bool.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool AddCanvas(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveCanvas(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetEditCanvas(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetOutputCanvas(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SwapCanvas(int index1, int index2, bool shiftAll);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveLayer(int index);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SwapLayer(int index1, int index2, bool shiftAll);

        /// <summary>
        /// name and classname are output buffers whose capacity the caller sets before the call.
        /// With CharSet.Auto, both hold UTF-16 text. The four outs receive the rectangle's edges.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern bool GetWindowRectFromPoint(bool fullwindow, int x, int y, out int left, out int top,
            out int right, out int bottom, StringBuilder name, StringBuilder classname);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int GetDirectShowVideoDeviceNames(StringBuilder names);

        /// <summary>
        /// deviceName goes out as UTF-16 through LPWStr, and the result text comes back in the
        /// names buffer. That buffer is also UTF-16 because of CharSet.Auto.
        /// </summary>
        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern bool GetDirectShowDeviceResolutions([MarshalAs(UnmanagedType.LPWStr)] string deviceName, StringBuilder names);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int GetAudioCaptureEndpoints(StringBuilder names);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int GetDirectShowAudioDeviceNames(StringBuilder names);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDirectShowVideoDeviceConfig([MarshalAs(UnmanagedType.LPWStr)] string deviceName, bool showDevice);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetEditorMouseState();

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetPreviewSize(int width, int height);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeStart(int w, int h);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeThrottle(bool value);

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeStop();

        [DllImport("SolnoVo.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PipeKill();

        #endregion // SolnoVo.dll DllImports

        #region User32.dll DllImports

        /// <summary>
        /// Forms a read-modify-write pair with SetWindowLong. The value read here for an index can
        /// have bits set or cleared and then be passed back as newStyle for the same index. Both
        /// functions use 32-bit ints.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]

        public static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        //Import System.Drawing.Point Class for the GetCursorPos dll call.
        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        public static extern bool GetCursorPos(out System.Drawing.Point point);

        /// <summary>
        /// key is a virtual-key code. The returned short has its most significant bit set while the
        /// key is held down, so the value is negative in that state.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
        public static extern short GetAsyncKeyState(int key);

        /// <summary>
        /// Before the call, lpDisplayDevice.cb must hold the struct size;
        /// PeltaRix.DefaultPresentation sets it with Marshal.SizeOf.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum,
            ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// C# structs default to sequential layout, so the fields are marshalled in their declared
        /// order. The struct has no CharSet, so it defaults to ANSI, the same as the
        /// EnumDisplayDevices import above. Each string field is therefore an inline byte array of
        /// SizeConst characters.
        /// </summary>
        public struct DISPLAY_DEVICE
        {
            /// <summary>
            /// Marshalled as a 4-byte unsigned value. It must equal the marshalled size of the
            /// whole struct, which is why Marshal.SizeOf is used rather than any managed size.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)] public int cb;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;

            /// <summary>
            /// The enum is marshalled as a 4-byte unsigned field and can carry several of the flags
            /// below at once.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)] public DisplayDeviceStateFlags StateFlags;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        /// <summary>
        /// Each member is a single bit, so values combine with | and are tested with &amp;, for
        /// example (StateFlags &amp; DisplayDeviceStateFlags.PrimaryDevice) != 0.
        /// </summary>
        [Flags]
        public enum DisplayDeviceStateFlags : int
        {
            /// <summary>The device is part of the desktop.</summary>
            AttachedToDesktop = 0x1,

            MultiDriver = 0x2,

            /// <summary>The device is the primary desktop device.</summary>
            PrimaryDevice = 0x4,

            /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
            MirroringDriver = 0x8,

            /// <summary>The device is VGA compatible.</summary>
            VGACompatible = 0x10,

            /// <summary>The device is removable; it cannot be the primary display.</summary>
            Removable = 0x20,

            /// <summary>The device has more display modes than its output devices support.</summary>
            ModesPruned = 0x8000000,
            Remote = 0x4000000,
            Disconnect = 0x2000000
        }

        /// <summary>
        /// Once this returns true, Windows stops scaling coordinates for the process. Values such
        /// as Screen.Bounds and GetCursorPos results are then in physical pixels.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();

        #endregion

        /// <summary>
        /// Gives names to integer status codes. 1 means success, 0 means a plain failure, and the
        /// negative values name specific errors.
        /// </summary>
        public enum LAYER_ERROR
        {
            SUCCESS = 1,
            FAILED = 0,
            NOT_SUPPORTED = -1,
            INVALID_REGION = -2,
            FILE_NOT_FOUND = -3,
        }

        #region GetLayerOptions overloads

        /// <summary>
        /// Drops alpha by reading it into a local and calling the eight-output import, which writes
        /// every output.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height,
            out bool visible, out bool locked)
        {
            float alpha;
            GetLayerOptions(index, out x, out y, out width, out height, out visible, out locked, out alpha);
        }

        /// <summary>
        /// Drops locked and alpha the same way, by reading them into locals that go out of scope.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height,
            out bool visible)
        {
            float alpha;
            bool locked;
            GetLayerOptions(index, out x, out y, out width, out height, out visible, out locked, out alpha);
        }

        /// <summary>
        /// Returns only position and size. visible, locked and alpha are read into locals and
        /// discarded.
        /// </summary>
        public static void GetLayerOptions(int index, out int x, out int y, out int width, out int height)
        {
            float alpha;
            bool locked;
            bool visible;
            GetLayerOptions(index, out x, out y, out width, out height, out visible, out locked, out alpha);
        }

        #endregion
    }
}
