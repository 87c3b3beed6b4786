namespace Melrorix.Update.Properties {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;


    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    internal class Resources {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static Bitmap close {
            get {
                object obj2 = ResourceManager.GetObject("close", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap jpg_error {
            get {
                object obj2 = ResourceManager.GetObject("jpg_error", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap jpg_success {
            get {
                object obj2 = ResourceManager.GetObject("jpg_success", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap jpg_update {
            get {
                object obj2 = ResourceManager.GetObject("jpg_update", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap jpg_updateing {
            get {
                object obj2 = ResourceManager.GetObject("jpg_updateing", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap max {
            get {
                object obj2 = ResourceManager.GetObject("max", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap min {
            get {
                object obj2 = ResourceManager.GetObject("min", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager manager = new ResourceManager("Melrorix.Update.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap starting {
            get {
                object obj2 = ResourceManager.GetObject("starting", resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}
