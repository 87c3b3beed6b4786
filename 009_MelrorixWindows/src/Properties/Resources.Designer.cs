namespace Melrorix.Windows.Properties {
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The pictures of the screens, read from Melrorix.Windows.Properties.Resources.resources.
    /// </summary>
    internal class Resources {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("Melrorix.Windows.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Icon melrorix_ico {
            get { return (Icon)ResourceManager.GetObject("melrorix_ico", resourceCulture); }
        }

        internal static Bitmap editable {
            get { return (Bitmap)ResourceManager.GetObject("editable", resourceCulture); }
        }

        internal static Bitmap gridview_none {
            get { return (Bitmap)ResourceManager.GetObject("gridview_none", resourceCulture); }
        }

        internal static Bitmap AuditFailed {
            get { return (Bitmap)ResourceManager.GetObject("AuditFailed", resourceCulture); }
        }

        internal static Bitmap icon_delete {
            get { return (Bitmap)ResourceManager.GetObject("icon_delete", resourceCulture); }
        }

        internal static Bitmap ShadowIdeaEdit {
            get { return (Bitmap)ResourceManager.GetObject("ShadowIdeaEdit", resourceCulture); }
        }

        internal static Bitmap gridview_error {
            get { return (Bitmap)ResourceManager.GetObject("gridview_error", resourceCulture); }
        }

        internal static Bitmap icon_search {
            get { return (Bitmap)ResourceManager.GetObject("icon_search", resourceCulture); }
        }

        internal static Bitmap icon_add {
            get { return (Bitmap)ResourceManager.GetObject("icon_add", resourceCulture); }
        }

        internal static Bitmap first_page {
            get { return (Bitmap)ResourceManager.GetObject("first_page", resourceCulture); }
        }

        internal static Bitmap icon_restore {
            get { return (Bitmap)ResourceManager.GetObject("icon_restore", resourceCulture); }
        }

        internal static Bitmap icon_down {
            get { return (Bitmap)ResourceManager.GetObject("icon_down", resourceCulture); }
        }

        internal static Bitmap first_page2 {
            get { return (Bitmap)ResourceManager.GetObject("first_page2", resourceCulture); }
        }

        internal static Bitmap gridview_update {
            get { return (Bitmap)ResourceManager.GetObject("gridview_update", resourceCulture); }
        }

        internal static Bitmap gridview_delete {
            get { return (Bitmap)ResourceManager.GetObject("gridview_delete", resourceCulture); }
        }

        internal static Bitmap gridview_add {
            get { return (Bitmap)ResourceManager.GetObject("gridview_add", resourceCulture); }
        }

        internal static Bitmap 跳转_r {
            get { return (Bitmap)ResourceManager.GetObject("跳转_r", resourceCulture); }
        }

        internal static Bitmap search_del {
            get { return (Bitmap)ResourceManager.GetObject("search_del", resourceCulture); }
        }

        internal static Bitmap icon_question {
            get { return (Bitmap)ResourceManager.GetObject("icon_question", resourceCulture); }
        }

        internal static Bitmap icon_adds {
            get { return (Bitmap)ResourceManager.GetObject("icon_adds", resourceCulture); }
        }

        internal static Bitmap fuhao_jian {
            get { return (Bitmap)ResourceManager.GetObject("fuhao_jian", resourceCulture); }
        }

        internal static Bitmap fuhao_jia {
            get { return (Bitmap)ResourceManager.GetObject("fuhao_jia", resourceCulture); }
        }

        internal static Bitmap delete {
            get { return (Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
        }

        internal static Bitmap Second_page2 {
            get { return (Bitmap)ResourceManager.GetObject("Second_page2", resourceCulture); }
        }

        internal static Bitmap Export {
            get { return (Bitmap)ResourceManager.GetObject("Export", resourceCulture); }
        }

        internal static Bitmap icon_warning {
            get { return (Bitmap)ResourceManager.GetObject("icon_warning", resourceCulture); }
        }

        internal static Bitmap icon_success {
            get { return (Bitmap)ResourceManager.GetObject("icon_success", resourceCulture); }
        }

        internal static Bitmap deleteSearch {
            get { return (Bitmap)ResourceManager.GetObject("deleteSearch", resourceCulture); }
        }

        internal static Bitmap contraction {
            get { return (Bitmap)ResourceManager.GetObject("contraction", resourceCulture); }
        }

        internal static Bitmap color_yellow {
            get { return (Bitmap)ResourceManager.GetObject("color_yellow", resourceCulture); }
        }

        internal static Bitmap color_red {
            get { return (Bitmap)ResourceManager.GetObject("color_red", resourceCulture); }
        }

        internal static Bitmap color_green {
            get { return (Bitmap)ResourceManager.GetObject("color_green", resourceCulture); }
        }

        internal static Bitmap color_gray {
            get { return (Bitmap)ResourceManager.GetObject("color_gray", resourceCulture); }
        }

        internal static Bitmap color_blue {
            get { return (Bitmap)ResourceManager.GetObject("color_blue", resourceCulture); }
        }

        internal static Bitmap transfer_up {
            get { return (Bitmap)ResourceManager.GetObject("transfer_up", resourceCulture); }
        }

        internal static Bitmap transfer_down {
            get { return (Bitmap)ResourceManager.GetObject("transfer_down", resourceCulture); }
        }

        internal static Bitmap transfer_bg {
            get { return (Bitmap)ResourceManager.GetObject("transfer_bg", resourceCulture); }
        }

        internal static Bitmap tab_splitter {
            get { return (Bitmap)ResourceManager.GetObject("tab_splitter", resourceCulture); }
        }

        internal static Bitmap starting3 {
            get { return (Bitmap)ResourceManager.GetObject("starting3", resourceCulture); }
        }

        internal static Bitmap setting1 {
            get { return (Bitmap)ResourceManager.GetObject("setting1", resourceCulture); }
        }

        internal static Bitmap search_16px {
            get { return (Bitmap)ResourceManager.GetObject("search_16px", resourceCulture); }
        }

        internal static Bitmap mytrue {
            get { return (Bitmap)ResourceManager.GetObject("mytrue", resourceCulture); }
        }

        internal static Bitmap icon_import {
            get { return (Bitmap)ResourceManager.GetObject("icon_import", resourceCulture); }
        }

        internal static Bitmap icon_filter {
            get { return (Bitmap)ResourceManager.GetObject("icon_filter", resourceCulture); }
        }

        internal static Bitmap icon_explorer {
            get { return (Bitmap)ResourceManager.GetObject("icon_explorer", resourceCulture); }
        }

        internal static Bitmap gridview_down {
            get { return (Bitmap)ResourceManager.GetObject("gridview_down", resourceCulture); }
        }

        internal static Bitmap expand1 {
            get { return (Bitmap)ResourceManager.GetObject("expand1", resourceCulture); }
        }

        internal static Bitmap complete {
            get { return (Bitmap)ResourceManager.GetObject("complete", resourceCulture); }
        }

        internal static Bitmap Sogouloading {
            get { return (Bitmap)ResourceManager.GetObject("Sogouloading", resourceCulture); }
        }

        internal static Bitmap Second_page {
            get { return (Bitmap)ResourceManager.GetObject("Second_page", resourceCulture); }
        }
    }
}
