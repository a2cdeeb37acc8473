namespace SolnoVo.Classes
{
    #region Using Directives

    using System;
    using System.Reflection;

    #endregion

    public static class Global
    {
        /// <summary>
        /// The name of the program
        /// </summary>
        public const string Name = "PeltaRix";

        /// <summary>
        /// The URL of the project
        /// </summary>
        public const string Url = "http://www.streamcaster.example";

        public const string AudioSource = @"DirectSound Capture Device";
        public const string MicSource = "PeltaRix Microphone Device";
        public const string VideoSource = "SolnoVo";

        /// <summary>
        /// Must stay above Full, because static initializers run in textual order and Full reads
        /// Version.
        /// </summary>
        public static readonly Version Version = Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// The ffmpeg path
        /// </summary>
        public static readonly string FFmpeg = @".\ffmpeg\bin\ffmpeg.exe";

        /// <summary>
        /// The name and version of the program
        /// </summary>
        public static readonly string Full = string.Format(
            "{0} {1} - {2}", Name, Version, Url);
    }
}
