// Stand-in for the Studio's resources: no .resx or image of them exists, so each image is a
// blank placeholder of its size (32 pixels for large glyphs, else 16), made when asked for.
using System.Drawing;

namespace CynoNo.Fusion.Studio.Properties
{
    /// <summary>
    /// Exposes the text and images that the Studio's forms request by name, each created on demand
    /// rather than loaded from a resource file.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Returns a new square bitmap of the given side, in the 32-bit ARGB format that
        /// Bitmap(int, int) uses.
        /// </summary>
        private static Bitmap Blank(int size)
        {
            // A new object is made on every call. Two reads of the same property never return the
            // same instance, and each bitmap belongs to whoever asked for it, who is responsible
            // for disposing of it.
            return new Bitmap(size, size);
        }

        /// <summary>
        /// RTF markup, so it suits a rich-text control rather than a plain label.
        /// </summary>
        internal static string NewsLine
        {
            // A single RTF paragraph in Tahoma at font size 18 half-points, which is 9 points.
            get { return @"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Tahoma;}}\viewkind4\uc1\pard\f0\fs18 StockFusion Studio news\par}"; }
        }

        /// <summary>
        /// Each property below calls Blank with 16 or 32, and that is the only thing that
        /// distinguishes one image from another.
        /// </summary>
        internal static Bitmap about16 { get { return Blank(16); } }
        internal static Bitmap Access { get { return Blank(16); } }
        internal static Bitmap add2 { get { return Blank(16); } }
        /// <summary>
        /// Names ending in _32 are 32 by 32, and about16 is 16 by 16, matching the size in the
        /// name.
        /// </summary>
        internal static Bitmap auction_hammer_32 { get { return Blank(32); } }
        internal static Bitmap bookmark_preferences { get { return Blank(16); } }
        internal static Bitmap briefcase2_document { get { return Blank(16); } }
        internal static Bitmap calculator { get { return Blank(16); } }
        internal static Bitmap check2 { get { return Blank(16); } }
        internal static Bitmap client_network_16 { get { return Blank(16); } }
        internal static Bitmap clock_run { get { return Blank(16); } }
        internal static Bitmap compass { get { return Blank(16); } }
        internal static Bitmap Csv { get { return Blank(16); } }
        internal static Bitmap cubes_32 { get { return Blank(32); } }
        internal static Bitmap cubes_yellow { get { return Blank(16); } }
        internal static Bitmap data_16 { get { return Blank(16); } }
        /// <summary>
        /// data_add, data_refresh and data_table are 32 pixels although their names carry no size,
        /// so a size cannot be inferred from a name without a suffix.
        /// </summary>
        internal static Bitmap data_add { get { return Blank(32); } }
        internal static Bitmap data_connection_32 { get { return Blank(32); } }
        internal static Bitmap data_refresh { get { return Blank(32); } }
        internal static Bitmap data_table { get { return Blank(32); } }
        internal static Bitmap delete2 { get { return Blank(16); } }
        internal static Bitmap disk_blue { get { return Blank(16); } }
        internal static Bitmap document_text_16 { get { return Blank(16); } }
        internal static Bitmap error { get { return Blank(16); } }
        internal static Bitmap Excel { get { return Blank(16); } }
        internal static Bitmap exit_16 { get { return Blank(16); } }
        /// <summary>
        /// find_text is 32 pixels and find_text16 is 16. The pair gives large and small glyphs for
        /// the same name.
        /// </summary>
        internal static Bitmap find_text { get { return Blank(32); } }
        internal static Bitmap find_text16 { get { return Blank(16); } }
        internal static Bitmap flash_32 { get { return Blank(32); } }
        /// <summary>
        /// folder_add and folder_document are 32 pixels, while folder_closed is 16.
        /// </summary>
        internal static Bitmap folder_add { get { return Blank(32); } }
        internal static Bitmap folder_closed { get { return Blank(16); } }
        internal static Bitmap folder_document { get { return Blank(32); } }
        internal static Bitmap form_green_32 { get { return Blank(32); } }
        internal static Bitmap help2 { get { return Blank(16); } }
        internal static Bitmap history { get { return Blank(32); } }
        internal static Bitmap hourglass_s { get { return Blank(16); } }
        internal static Bitmap Internet { get { return Blank(16); } }
        internal static Bitmap log { get { return Blank(16); } }
        internal static Bitmap mail_add_16 { get { return Blank(16); } }
        internal static Bitmap MetaStock { get { return Blank(16); } }
        internal static Bitmap money_32 { get { return Blank(32); } }
        internal static Bitmap MSSql { get { return Blank(16); } }
        internal static Bitmap nav_plain_blue_32 { get { return Blank(32); } }
        internal static Bitmap nav_plain_green_32 { get { return Blank(32); } }
        internal static Bitmap nav_plain_red_32 { get { return Blank(32); } }
        internal static Bitmap navigate_left2_16 { get { return Blank(16); } }
        internal static Bitmap navigate_left_16 { get { return Blank(16); } }
        internal static Bitmap navigate_right_16 { get { return Blank(16); } }
        internal static Bitmap office_building { get { return Blank(16); } }
        internal static Bitmap Oracle { get { return Blank(16); } }
        internal static Bitmap plug_32 { get { return Blank(32); } }
        internal static Bitmap plug_delete_32 { get { return Blank(32); } }
        internal static Bitmap question_and_answer { get { return Blank(16); } }
        internal static Bitmap recycle_32 { get { return Blank(32); } }
        internal static Bitmap refresh { get { return Blank(16); } }
        internal static Bitmap refresh16 { get { return Blank(16); } }
        internal static Bitmap rubberstamp_32 { get { return Blank(32); } }
        internal static Bitmap save_as { get { return Blank(16); } }
        internal static Bitmap server_client { get { return Blank(16); } }
        /// <summary>
        /// Also 32 pixels without a size suffix, like history and vectorgfx.
        /// </summary>
        internal static Bitmap SFPaperSign { get { return Blank(32); } }
        internal static Bitmap stop_32 { get { return Blank(32); } }
        internal static Bitmap TIFF { get { return Blank(16); } }
        internal static Bitmap undo { get { return Blank(16); } }
        internal static Bitmap vectorgfx { get { return Blank(32); } }
        internal static Bitmap view_1_1 { get { return Blank(16); } }
        internal static Bitmap windows { get { return Blank(16); } }
        internal static Bitmap Word { get { return Blank(16); } }
        internal static Bitmap zoom_in { get { return Blank(16); } }
        /// <summary>
        /// Like zoom_in and the other 16-pixel images, each read creates another bitmap. A caller
        /// that shows it many times should keep one instance.
        /// </summary>
        internal static Bitmap zoom_out { get { return Blank(16); } }
    }
}
