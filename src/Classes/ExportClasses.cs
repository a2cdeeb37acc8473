/*
 * Defines the XML-serializable settings tree. SettingClass is the root, written as a Settings
 * element, and it holds the main, capture and session settings plus lists of service profiles,
 * encode profiles, hotkeys and presentations. Each presentation holds canvases, and each canvas
 * holds a polymorphic list of layers. Only the ratios of a layer's placement are persisted; its
 * pixel X, Y, Width and Height are excluded from XML and must be set before Render. Each layer
 * subclass turns its properties into one DllHook call: Render adds a layer at a given index with
 * position and size, while Edit updates the layer at that index without touching its geometry.
 */
namespace SolnoVo.Classes
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// Root of the settings document. No list is created here, so a new SettingClass has null lists
    /// until they are assigned.
    /// </summary>
    [System.Serializable]
    [XmlRoot("Settings")]
    public class SettingClass
    {

        [XmlElement("MainSettings")]
        public MainSettings Main
        {
            get;
            set;
        }

        [XmlElement("CaptureSettings")]
        public CaptureSettings Capture
        {
            get;
            set;
        }

        [XmlElement("SessionSettings")]
        public SessionSettings Session
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized as a Services wrapper element holding one Service element per profile. The
        /// other lists below follow the same wrapper-and-item pattern.
        /// </summary>
        [XmlArray("Services")]
        [XmlArrayItem("Service", typeof(ServiceProfile))]
        public List<ServiceProfile> ServiceProfileList
        {
            get;
            set;
        }
        
        [XmlArray("Encodes")]
        [XmlArrayItem("Encode", typeof(EncodeProfile))]
        public List<EncodeProfile> EncodeProfileList
        {
            get;
            set;
        }
        
        [XmlArray("Hotkeys")]
        [XmlArrayItem("Hotkey", typeof(Hotkey))]
        public List<Hotkey> HotKeyList
        {
            get;
            set;
        }

        [XmlArray("Presentations")]
        [XmlArrayItem("Presentation", typeof(Presentation))]
        public List<Presentation> PresentationList
        {
            get;
            set;
        }

        /// <summary>
        /// Written as an attribute on the root Settings element rather than as a child element.
        /// </summary>
        [XmlAttribute("SettingsVersion")]
        public string SettingsVersion
        {
            get;
            set;
        }
    }

    [System.Serializable]
    public class Presentation
    {
        [XmlAttribute("PresentationName")]
        public string PresentationName
        {
            get;
            set;
        }

        /// <summary>
        /// With XmlElement on a list, each canvas appears as a repeated Canvas element directly
        /// under the Presentation, with no wrapper element.
        /// </summary>
        [XmlElement("Canvas", typeof(Canvas))]
        public List<Canvas> CanvasList
        {
            get;
            set;
        }
    }

    [System.Serializable]
    public class Canvas
    {
        [XmlAttribute("CanvasName")]
        public string CanvasName
        {
            get;
            set;
        }

        /// <summary>
        /// The element name chooses the concrete type on load: a plain BaseLayer is written as
        /// Layer, and each subclass has its own name. A layer subclass must be registered here, or
        /// XmlSerializer cannot write a list that contains it.
        /// </summary>
        [XmlArray("LayerList")]
        [XmlArrayItem("Layer", typeof(BaseLayer))]
        [XmlArrayItem("ImageLayer", typeof(ImageLayer))]
        [XmlArrayItem("CaptureLayer", typeof(CaptureLayer))]
        [XmlArrayItem("DirectShowLayer", typeof(DirectShowLayer))]
        [XmlArrayItem("TextLayer", typeof(TextLayer))]
        [XmlArrayItem("TextNowPlayingLayer", typeof(TextNowPlayingLayer))]
        public List<BaseLayer> LayerList
        {
            get;
            set;
        }

        /// <summary>
        /// A single optional hotkey per canvas, stored as a child element instead of in the root
        /// hotkey list.
        /// </summary>
        [XmlElement("Hotkey")]
        public Hotkey Hotkey
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Common state for every layer type. The base Render and Edit do nothing and return 0, and
    /// each subclass overrides them to call DllHook.
    /// </summary>
    [System.Serializable]
    public class BaseLayer : System.ICloneable
    {
        [XmlAttribute("LayerName")]
        public string LayerName
        {
            get;
            set;
        }

        [XmlAttribute("LayerType")]
        public string LayerType
        {
            get;
            set;
        }

        [XmlAttribute("Visible")]
        public bool Visible
        {
            get;
            set;
        }

        [XmlAttribute("Locked")]
        public bool Locked
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized as a float attribute, and it defaults to 1 through the constructor.
        /// </summary>
        [XmlAttribute("Alpha")]
        public float Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// The pixel geometry (X, Y, Width, Height) is ignored by the serializer. After loading, it
        /// stays 0 until code sets it, typically from the ratio fields below.
        /// </summary>
        [XmlIgnore]
        public int X
        {
            get;
            set;
        }

        [XmlIgnore]
        public int Y
        {
            get;
            set;
        }

        [XmlIgnore]
        public int Width
        {
            get;
            set;
        }

        [XmlIgnore]
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// The ratio fields are the persisted form of the layer's placement and size.
        /// </summary>
        [XmlAttribute("xRatio")]
        public float XRatio
        {
            get;
            set;
        }

        [XmlAttribute("yRatio")]
        public float YRatio
        {
            get;
            set;
        }

        [XmlAttribute("wRatio")]
        public float WRatio
        {
            get;
            set;
        }

        [XmlAttribute("hRatio")]
        public float HRatio
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer runs this constructor before applying attributes. A layer loaded without
        /// Visible, Locked or Alpha attributes therefore keeps true, false and 1.
        /// </summary>
        public BaseLayer()
        {
            Visible = true;
            Locked = false;
            Alpha = 1;
        }

        /// <summary>
        /// Returns a shallow copy of the runtime subtype. Every field on the shown layer types is a
        /// value type or a string, so later changes to the copy don't reach the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Subclasses pass index, the pixel geometry and their own settings to a DllHook add call
        /// and return its result unchanged.
        /// </summary>
        public virtual int Render(int index)
        {
            return 0;
        }

        /// <summary>
        /// Subclasses update the existing layer at index through a DllHook edit call. Position and
        /// size are not passed, so a geometry change needs a separate path.
        /// </summary>
        public virtual int Edit(int index)
        {
            return 0;
        }
    }

    [System.Serializable]
    public class ImageLayer : BaseLayer
    {
        [XmlAttribute("ImageType")]
        public int ImageType
        {
            get;
            set;
        }

        [XmlAttribute("FileLocation")]
        public string FileLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Not persisted. It is filled during Render or Edit when ImageType is 2, with the path
        /// RemoteFileFetcher returns.
        /// </summary>
        [XmlIgnore]
        public string RemoteFileLocation
        {
            get;
            set;
        }

        [XmlAttribute("RefreshTimer")]
        public int RefreshTimer
        {
            get;
            set;
        }

        [XmlAttribute("IgnoreAlpha")]
        public bool IgnoreAlpha
        {
            get;
            set;
        }

        /// <summary>
        /// For ImageType 2, the file is fetched through RemoteFileFetcher using FileLocation and
        /// RefreshTimer, and the returned path is passed on. Any other type passes FileLocation as
        /// is. The last argument is false only for ImageType 1, so type 0 gives a local path with
        /// true, type 1 a local path with false, and type 2 a fetched path with true.
        /// </summary>
        public override int Render(int index)
        {
            string filePath;
            switch (ImageType)
            {
                case 2:
                    RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, RefreshTimer);
                    filePath = RemoteFileLocation;
                    break;
                default:
                    filePath = FileLocation;
                    break;
            }

            return DllHook.AddLayerImage(index, X, Y, Width, Height, filePath, IgnoreAlpha, RefreshTimer, ImageType != 1);
        }

        /// <summary>
        /// Uses the same path choice as Render, including the remote fetch, and then changes the
        /// existing layer without touching its geometry.
        /// </summary>
        public override int Edit(int index)
        {
            string filePath;
            switch (ImageType)
            {
                case 2:
                    RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, RefreshTimer);

                    filePath = RemoteFileLocation;
                    break;
                default:
                    filePath = FileLocation;
                    break;
            }

            return DllHook.EditLayerImage(index, filePath, IgnoreAlpha, RefreshTimer, ImageType != 1);
        }
    }

    [System.Serializable]
    public class CaptureLayer : BaseLayer
    {
        [XmlAttribute("CaptureType")]
        public int CaptureType
        {
            get;
            set;
        }

        [XmlAttribute("Left")]
        public int Left
        {
            get;
            set;
        }

        [XmlAttribute("Right")]
        public int Right
        {
            get;
            set;
        }

        [XmlAttribute("Top")]
        public int Top
        {
            get;
            set;
        }

        [XmlAttribute("Bot")]
        public int Bot
        {
            get;
            set;
        }

        [XmlAttribute("WindowName")]
        public string WindowName
        {
            get;
            set;
        }

        /// <summary>
        /// ClientArea, CaptureCursor and CaptureLayered are passed straight to DllHook in that
        /// order, after WindowName.
        /// </summary>
        [XmlAttribute("ClientArea")]
        public bool ClientArea
        {
            get;
            set;
        }

        [XmlAttribute("CaptureCursor")]
        public bool CaptureCursor
        {
            get;
            set;
        }

        [XmlAttribute("CaptureLayered")]
        public bool CaptureLayered
        {
            get;
            set;
        }

        public override int Render(int index)
        {
            // The crop edges go out in the order Left, Top, Right, Bot, not in declaration order.
            // A fixed -1 sits in the slot right after CaptureType.
            return DllHook.AddLayerScreen(index, X, Y, Width, Height, CaptureType, -1, Left, Top, Right, Bot, WindowName, CaptureCursor, ClientArea, CaptureLayered);
        }

        public override int Edit(int index)
        {
            // Takes the same arguments as Render minus the geometry, including the fixed -1 and
            // the same edge order.
            return DllHook.EditLayerScreen(index, CaptureType, -1, Left, Top, Right, Bot, WindowName, CaptureCursor, ClientArea, CaptureLayered);
        }
    }

    [System.Serializable]
    public class DirectShowLayer : BaseLayer
    {
        [XmlAttribute("SourceName")]
        public string SourceName
        {
            get;
            set;
        }

        [XmlAttribute("SourceWidth")]
        public int SourceWidth
        {
            get;
            set;
        }

        [XmlAttribute("SourceHeight")]
        public int SourceHeight
        {
            get;
            set;
        }

        [XmlAttribute("SourceFps")]
        public int SourceFps
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string and handed to DllHook without parsing.
        /// </summary>
        [XmlAttribute("SourceColorSpace")]
        public string SourceColorSpace
        {
            get;
            set;
        }

        [XmlAttribute("SourceFlipHorizontal")]
        public bool SourceFlipHorizontal
        {
            get;
            set;
        }

        [XmlAttribute("SourceFlipVertical")]
        public bool SourceFlipVertical
        {
            get;
            set;
        }

        public override int Render(int index)
        {
            // All source settings are passed through unchanged. The source resolution and fps are
            // separate from the layer's Width and Height on screen.
            return DllHook.AddLayerDirectShow(index, X, Y, Width, Height, SourceName, SourceWidth, SourceHeight, SourceFps, SourceColorSpace, SourceFlipHorizontal, SourceFlipVertical);
        }

        public override int Edit(int index)
        {
            return DllHook.EditLayerDirectShow(index, SourceName, SourceWidth, SourceHeight, SourceFps, SourceColorSpace, SourceFlipHorizontal, SourceFlipVertical);
        }
    }

    [System.Serializable]
    public class TextLayer : BaseLayer
    {
        [XmlAttribute("FontName")]
        public string FontName
        {
            get;
            set;
        }

        [XmlAttribute("TextType")]
        public int TextType
        {
            get;
            set;
        }

        [XmlAttribute("FontSize")]
        public int FontSize
        {
            get;
            set;
        }

        [XmlAttribute("FontColor")]
        public int FontColor
        {
            get;
            set;
        }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor
        {
            get;
            set;
        }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize
        {
            get;
            set;
        }

        [XmlAttribute("BackAndForth")]
        public bool BackAndForth
        {
            get;
            set;
        }

        [XmlAttribute("FontBold")]
        public bool FontBold
        {
            get;
            set;
        }

        [XmlAttribute("FontItalic")]
        public bool FontItalic
        {
            get;
            set;
        }

        [XmlAttribute("HoldTime")]
        public int HoldTime
        {
            get;
            set;
        }

        [XmlAttribute("Source")]
        public string Source
        {
            get;
            set;
        }

        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX
        {
            get;
            set;
        }

        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY
        {
            get;
            set;
        }

        /// <summary>
        /// Persisted under the attribute name Warp. Changing that string would make existing
        /// settings files lose this value on load.
        /// </summary>
        [XmlAttribute("Warp")]
        public bool Wrap
        {
            get;
            set;
        }

        [XmlAttribute("ClipX")]
        public int ClipX
        {
            get;
            set;
        }

        [XmlAttribute("ClipY")]
        public int ClipY
        {
            get;
            set;
        }

        [XmlAttribute("FileLocation")]
        public string FileLocation
        {
            get;
            set;
        }

        [XmlIgnore]
        public string RemoteFileLocation
        {
            get;
            set;
        }

        [XmlAttribute("RefreshTimer")]
        public int RefreshTimer
        {
            get;
            set;
        }

        [XmlAttribute("CanvasIndex")]
        public int CanvasIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Flags form a bitmask: 1 when ScrollSpeedX is nonzero, 2 when ScrollSpeedY is nonzero,
        /// and 4 for BackAndForth. Only one speed is sent, and Y replaces X when it is nonzero.
        /// Example: X 1.5, Y -2 and BackAndForth give flags 7 and speed -2. X 3 with Y 0 gives
        /// flags 1 and speed 3.
        /// </summary>
        public override int Render(int index)
        {
            int flags = 0;
            var scrollSpeed = ScrollSpeedX;

            if (BackAndForth)
                flags += 4;

            if (ScrollSpeedX != 0)
                flags += 1;

            if (ScrollSpeedY != 0)
            {
                flags += 2;
                scrollSpeed = ScrollSpeedY;
            }

            // For TextType 1 with a non-empty FileLocation, the path is sent as the text and
            // RefreshTimer as the update interval. If FileLocation is empty, Source is sent with
            // interval -1. TextType 2 fetches the remote file and sends its path with
            // RefreshTimer. Any other type sends Source with -1.
            var text = Source;
            int updateInterval = -1;
            switch (TextType)
            {
                case 1:
                    if (!string.IsNullOrEmpty(FileLocation))
                    {
                        text = FileLocation;
                        updateInterval = RefreshTimer;
                    }
                    break;
                case 2:
                    RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, RefreshTimer);
                    text = RemoteFileLocation;
                    updateInterval = RefreshTimer;
                    break;
                default:
                    text = Source;
                    break;
            }

            // The colour ints are cast to uint, and the outline size and scroll speed are narrowed
            // to float, to fit the DllHook signature.
            return DllHook.AddLayerText
                (
                index,
                X,
                Y,
                Width,
                Height,
                flags,
                (float)scrollSpeed,
                HoldTime,
                text,
                FontName,
                (uint)FontColor,
                (float)OutlineSize,
                (uint)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                ClipX,
                ClipY,
                updateInterval
                );
        }

        /// <summary>
        /// Repeats Render's flag, speed and text derivation exactly. If that logic changes, change
        /// it in both places so an edited layer matches a newly added one.
        /// </summary>
        public override int Edit(int index)
        {
            int flags = 0;
            var scrollSpeed = ScrollSpeedX;

            if (BackAndForth)
                flags += 4;

            if (ScrollSpeedX != 0)
                flags += 1;

            if (ScrollSpeedY != 0)
            {
                flags += 2;
                scrollSpeed = ScrollSpeedY;
            }

            var text = Source;
            int updateInterval = -1;
            switch (TextType)
            {
                case 1:
                    if (!string.IsNullOrEmpty(FileLocation))
                    {
                        text = FileLocation;
                        updateInterval = RefreshTimer;
                    }
                    break;
                case 2:
                    RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, RefreshTimer);
                    text = RemoteFileLocation;
                    updateInterval = RefreshTimer;
                    break;
                default:
                    text = Source;
                    break;
            }

            return DllHook.EditLayerText(
                index,
                flags,
                (float)scrollSpeed,
                HoldTime,
                text,
                FontName,
                (uint)FontColor,
                (float)OutlineSize,
                (uint)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                ClipX,
                ClipY, 
                updateInterval
                );
        }
    }

    /// <summary>
    /// Shares TextLayer's styling and scrolling settings, but its text comes from the source chosen
    /// by MediaPlayer instead of a string or file.
    /// </summary>
    [System.Serializable]
    public class TextNowPlayingLayer : BaseLayer
    {
        [XmlAttribute("FontName")]
        public string FontName
        {
            get;
            set;
        }

        [XmlAttribute("FontSize")]
        public int FontSize
        {
            get;
            set;
        }

        [XmlAttribute("FontColor")]
        public int FontColor
        {
            get;
            set;
        }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor
        {
            get;
            set;
        }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize
        {
            get;
            set;
        }

        [XmlAttribute("BackAndForth")]
        public bool BackAndForth
        {
            get;
            set;
        }

        [XmlAttribute("FontBold")]
        public bool FontBold
        {
            get;
            set;
        }

        [XmlAttribute("FontItalic")]
        public bool FontItalic
        {
            get;
            set;
        }

        [XmlAttribute("HoldTime")]
        public int HoldTime
        {
            get;
            set;
        }

        [XmlAttribute("MediaPlayer")]
        public int MediaPlayer
        {
            get;
            set;
        }

        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX
        {
            get;
            set;
        }

        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY
        {
            get;
            set;
        }

        [XmlAttribute("Warp")]
        public bool Wrap
        {
            get;
            set;
        }

        [XmlAttribute("ClipX")]
        public int ClipX
        {
            get;
            set;
        }

        [XmlAttribute("ClipY")]
        public int ClipY
        {
            get;
            set;
        }

        [XmlAttribute("UseTextFormatting")]
        public bool UseTextFormatting
        {
            get;
            set;
        }

        /// <summary>
        /// Sent to DllHook only while UseTextFormatting is true, so the stored string is kept even
        /// when it is switched off.
        /// </summary>
        [XmlAttribute("TextFormatting")]
        public string TextFormatting
        {
            get;
            set;
        }

        [XmlAttribute("CanvasIndex")]
        public int CanvasIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same flag bitmask and speed choice as TextLayer: 1 for X, 2 for Y, 4 for
        /// back-and-forth, and the Y speed wins when nonzero.
        /// </summary>
        public override int Render(int index)
        {
            int flags = 0;
            var scrollSpeed = ScrollSpeedX;

            if (BackAndForth)
                flags += 4;

            if (ScrollSpeedX != 0)
                flags += 1;

            if (ScrollSpeedY != 0)
            {
                flags += 2;
                scrollSpeed = ScrollSpeedY;
            }

            return DllHook.AddLayerTextNowPlaying
                (
                index,
                X,
                Y,
                Width,
                Height,
                flags,
                (float)scrollSpeed,
                HoldTime,
                MediaPlayer,
                FontName,
                (uint)FontColor,
                (float)OutlineSize,
                (uint)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                ClipX,
                ClipY,
                UseTextFormatting ? TextFormatting : "");
        }

        public override int Edit(int index)
        {
            int flags = 0;
            var scrollSpeed = ScrollSpeedX;

            if (BackAndForth)
                flags += 4;

            if (ScrollSpeedX != 0)
                flags += 1;

            if (ScrollSpeedY != 0)
            {
                flags += 2;
                scrollSpeed = ScrollSpeedY;
            }

            // Edits the existing layer with the same derived flags, speed and formatting choice as
            // Render, without geometry.
            return DllHook.EditLayerTextNowPlaying(index,
                flags,
                (float)scrollSpeed,
                HoldTime,
                MediaPlayer,
                FontName,
                (uint)FontColor,
                (float)OutlineSize,
                (uint)OutlineColor,
                FontBold,
                FontItalic,
                Wrap,
                ClipX,
                ClipY,
                UseTextFormatting ? TextFormatting : "");
        }
    }

    /// <summary>
    /// General application options, stored as attributes of the MainSettings element.
    /// </summary>
    [System.Serializable]
    public class MainSettings
    {
        [XmlAttribute("Aero")]
        public bool AeroOn
        {
            get;
            set;
        }

        [XmlAttribute("CheckUpdateOnStartup")]
        public bool CheckUpdateOnStartup
        {
            get;
            set;
        }

        [XmlAttribute("CheckForBetaUpdate")]
        public bool CheckForBetaUpdate
        {
            get;
            set;
        }

        [XmlAttribute("ShowExitDialog")]
        public bool ShowExitDialog
        {
            get;
            set;
        }

        [XmlAttribute("ShowDeleteDialogs")]
        public bool ShowDeleteDialogs
        {
            get;
            set;
        }

        [XmlAttribute("MinimizeToTray")]
        public bool MinimizeToTray
        {
            get;
            set;
        }

        [XmlAttribute("LocalRecordingFolder")]
        public string LocalRecordingFolder
        {
            get;
            set;
        }

        [XmlAttribute("RecordByDate")]
        public bool RecordByDate
        {
            get;
            set;
        }

        [XmlAttribute("RecordDateFormat")]
        public string RecordDateFormat
        {
            get;
            set;
        }

        [XmlAttribute("RecordByProfile")]
        public bool RecordByProfile
        {
            get;
            set;
        }

        [XmlAttribute("RecordProfileName")]
        public string RecordProfileName
        {
            get;
            set;
        }

        [XmlAttribute("FileFormat")]
        public string FileFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Stored under the attribute name ffmpegLocation, with a lower-case start, unlike the
        /// property name.
        /// </summary>
        [XmlAttribute("ffmpegLocation")]
        public string FfmpegLocation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One output target. All fields are flat attributes of a single Service element.
    /// </summary>
    [System.Serializable]
    public class ServiceProfile
    {
        [XmlAttribute("ProfileName")]
        public string ProfileName
        {
            get;
            set;
        }

        [XmlAttribute("Service")]
        public string Service
        {
            get;
            set;
        }

        [XmlAttribute("Server")]
        public string Server
        {
            get;
            set;
        }

        [XmlAttribute("StreamKey")]
        public string StreamKey
        {
            get;
            set;
        }

        [XmlAttribute("RTMPURL")]
        public string Rtmpurl
        {
            get;
            set;
        }

        [XmlAttribute("Verified")]
        public bool Verified
        {
            get;
            set;
        }

        [XmlAttribute("UserName")]
        public string UserName
        {
            get;
            set;
        }

        [XmlAttribute("Password")]
        public string Password
        {
            get;
            set;
        }

        [XmlAttribute("OutputType")]
        public int OutputType
        {
            get;
            set;
        }

        [XmlAttribute("Active")]
        public bool Active
        {
            get;
            set;
        }

        [XmlAttribute("TwitchCode")]
        public string TwitchCode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Numeric-looking values such as Width, Height and the bitrates are stored as strings, so code
    /// reading them must parse them and handle empty or invalid text.
    /// </summary>
    [System.Serializable]
    public class EncodeProfile
    {
        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute("BitrateMode")]
        public string BitrateMode
        {
            get;
            set;
        }

        [XmlAttribute("Width")]
        public string Width
        {
            get;
            set;
        }

        [XmlAttribute("Height")]
        public string Height
        {
            get;
            set;
        }

        [XmlAttribute("VideoBitrate")]
        public string VideoBitrate
        {
            get;
            set;
        }

        [XmlAttribute("Framerate")]
        public string Framerate
        {
            get;
            set;
        }

        [XmlAttribute("AudioFormat")]
        public string AudioFormat
        {
            get;
            set;
        }

        [XmlAttribute("AudioBitrate")]
        public string AudioBitrate
        {
            get;
            set;
        }

        [XmlAttribute("Channels")]
        public string Channels
        {
            get;
            set;
        }

        [XmlAttribute("ExpertMode")]
        public bool ExpertMode
        {
            get;
            set;
        }

        [XmlAttribute("Quality")]
        public string Quality
        {
            get;
            set;
        }

        [XmlAttribute("EncodePreset")]
        public string EncodePreset
        {
            get;
            set;
        }

        [XmlAttribute("FFmpegOptions")]
        public string FFmpegOptions
        {
            get;
            set;
        }

        [XmlAttribute("DropFrames")]
        public bool DropFrames
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Device names are stored as strings alongside int shift values. MicId is an int kept apart
    /// from the MicInput name.
    /// </summary>
    [System.Serializable]
    public class CaptureSettings
    {
        [XmlAttribute("VideoAdapter")]
        public string VideoAdapter
        {
            get;
            set;
        }

        [XmlAttribute("VideoInput")]
        public string VideoInput
        {
            get;
            set;
        }

        [XmlAttribute("VideoShift")]
        public int VideoShift
        {
            get;
            set;
        }

        [XmlAttribute("AudioInput")]
        public string AudioInput
        {
            get;
            set;
        }

        [XmlAttribute("AudioShift")]
        public int AudioShift
        {
            get;
            set;
        }

        [XmlAttribute("MicInput")]
        public string MicInput
        {
            get;
            set;
        }

        [XmlAttribute("MicId")]
        public int MicId
        {
            get;
            set;
        }

        [XmlAttribute("MicShift")]
        public int MicShift
        {
            get;
            set;
        }

        [XmlAttribute("PushToTalk")]
        public bool PushToTalk
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds a primary binding (Key, ModKey) and an alternate one (AltKey, AltModKey), all stored
    /// as strings, plus an int Id.
    /// </summary>
    [System.Serializable]
    public class Hotkey
    {
        [XmlAttribute("ID")]
        public int Id
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute("Description")]
        public string Description
        {
            get;
            set;
        }

        [XmlAttribute("Key")]
        public string Key
        {
            get;
            set;
        }

        [XmlAttribute("ModKey")]
        public string ModKey
        {
            get;
            set;
        }

        [XmlAttribute("AltKey")]
        public string AltKey
        {
            get;
            set;
        }

        [XmlAttribute("AltModKey")]
        public string AltModKey
        {
            get;
            set;
        }
    }

    [System.Serializable]
    public class SessionSettings
    {
        [XmlAttribute("PrimaryServiceProfile")]
        public int PrimaryServiceProfile
        {
            get;
            set;
        }

        [XmlAttribute("PrimaryEncodeProfile")]
        public int PrimaryEncodeProfile
        {
            get;
            set;
        }

        /// <summary>
        /// Persisted under the attribute name Delay, not RtmpDelay.
        /// </summary>
        [XmlAttribute("Delay")]
        public int RtmpDelay
        {
            get;
            set;
        }

        [XmlAttribute("RecordLocal")]
        public bool RecordLocal
        {
            get;
            set;
        }
    }
}
