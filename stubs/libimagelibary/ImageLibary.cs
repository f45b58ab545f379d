// Stand-in for the maker's libimagelibary, which can't be had: the form defaults and the
// images that Form_FileWatcher uses. Missing art is a blank placeholder made in code.
namespace libimagelibary
{
    using System.Drawing;
    using System.Windows.Forms;

    public static class ImageLibary
    {
        public static void SetFormDefaults(Form form)
        {
            form.StartPosition = FormStartPosition.CenterScreen;
        }
    }

    public static class WEISS
    {
        public static Bitmap banner_00 { get { return new Bitmap(500, 50); } }
    }

    public static class TangoIcons
    {
        public static Bitmap document_open_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap media_playback_stop_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap media_playback_start_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap view_refresh_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap edit_clear_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap edit_paste_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap edit_copy_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap format_text_bold_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap applications_graphics_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap help_browser { get { return new Bitmap(32, 32); } }
        public static Bitmap spinning_wheel_throbber { get { return new Bitmap(32, 32); } }
    }

    public static class TangoIcons2
    {
        public static Bitmap awaiting_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap available_16x16 { get { return new Bitmap(16, 16); } }
    }
}
