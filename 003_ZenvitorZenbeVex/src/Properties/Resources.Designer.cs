using System.Drawing;
using System.Runtime.CompilerServices;

namespace Zenvitor.ZenbeVex.Properties {
    
    /// <summary>
    ///   The program's own images (Resources.resx): cursors, the trial recording watermark and the
    ///   notes shadow. The short form of a generated resource class.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Zenvitor.ZenbeVex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        private static Bitmap Get([CallerMemberName] string name = null) {
            return (Bitmap)ResourceManager.GetObject(name);
        }
        
        internal static Bitmap account_notes_shadow => Get();
        internal static Bitmap brush_cursor => Get();
        internal static Bitmap gameMouse => Get();
        internal static Bitmap hand_down => Get();
        internal static Bitmap hand_normal => Get();
        internal static Bitmap none_cursor => Get();
        internal static Bitmap wartermark => Get();
    }
}
