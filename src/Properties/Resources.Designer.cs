using System.Drawing;
using System.Resources;

namespace SolnoVo.Properties
{
    /// <summary>
    /// The bitmaps of Resources.resx (embedded as SolnoVo.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager =>
            _resourceManager ??= new ResourceManager("SolnoVo.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap LlamaLock => (Bitmap)ResourceManager.GetObject("LlamaLock");

        internal static Bitmap LlamaUnLock => (Bitmap)ResourceManager.GetObject("LlamaUnLock");

        internal static Bitmap LlamaEye => (Bitmap)ResourceManager.GetObject("LlamaEye");

        internal static Bitmap LlamaLive => (Bitmap)ResourceManager.GetObject("LlamaLive");
    }
}
