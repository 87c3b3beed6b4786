/*
 * Holds the application's palette as static Color fields. Each field is built once, when the type
 * is initialised, either from a six-digit hex string by the private FromHex parser or from fixed
 * RGB values. The fields are grouped by the part of the UI they paint: editor form headers,
 * ribbon, tree view, drop-downs, splitters and the data editing panel. The fields are public
 * static and not readonly, so any code can reassign a colour, and every later reader sees the
 * change.
 */
using System;
using System.Drawing;

namespace RENNOTIA.Common
{
    public class MyColor
    {
        /// <summary>
        /// Accepts an optional leading '#', then requires exactly six hex digits and reads them in
        /// pairs as red, green and blue. Alpha is always 255 because the three-argument FromArgb is
        /// used. Non-hex characters make int.Parse throw a FormatException.
        /// </summary>
        private static Color FromHex(string hex)
        {
            if (hex.StartsWith("#"))
            {
                hex = hex.Substring(1);
            }

            if (hex.Length != 6)
            {
                // Any length other than six after the '#' is removed ends here, so three-digit
                // shorthand and eight-digit ARGB forms are rejected.
                throw new Exception("Color not valid");
            }

            // Example: "1A2B3C" splits into 1A, 2B and 3C, which give red 26, green 43 and blue
            // 60.
            return System.Drawing.Color.FromArgb(
                int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
        }

        /// <summary>
        /// Holds the same value as TreeViewNodeSelectedNorth and DataGridViewSelectedHighlight, but
        /// in a separate field. Color is a struct, so reassigning one of these fields leaves the
        /// others unchanged.
        /// </summary>
        public static System.Drawing.Color HighLight = MyColor.FromHex("#aadaff");





        #region EditorForm

        /// <summary>
        /// Both header fields are parsed from the same string, so they compare equal until one of
        /// them is reassigned.
        /// </summary>
        public static System.Drawing.Color FormHeaderNorth = MyColor.FromHex("#3278AC");
        public static System.Drawing.Color FormHeaderSouth = MyColor.FromHex("#3278AC");
        public static System.Drawing.Color FormHeaderForeColor = MyColor.FromHex("#FFFFFF");
        public static System.Drawing.Color FormHeaderButtonBarBorder = MyColor.FromHex("#ffffff");
        public static System.Drawing.Color FormHeaderSplitter = MyColor.FromHex("#9ab1c0");
        public static System.Drawing.Color FormBorder = MyColor.FromHex("#323232");


        public static System.Drawing.Color Text = Color.Black;
        public static System.Drawing.Color DefaltBackground = Color.White;
        #endregion


        #region Ribbon

        public static Color RibbonText = FromHex("#ffffff");

        public static Color RibbonMenuBackground = FromHex("#44a6f1");

        public static Color RibbonMenuBorder = FromHex("#53b1fb");

        /// <summary>
        /// Some fields call MyColor.FromHex and others call bare FromHex. Inside the class, both
        /// reach the same private parser.
        /// </summary>
        public static System.Drawing.Color RibbonTabNorth = MyColor.FromHex("#60bdff");

        public static Color RibbonTabSouth = FromHex("#60bdff");

        public static Color RibbonContentNorth = FromHex("#44a6f1");

        public static Color RibbonContentSouth = FromHex("#44a6f1");

        public static Color RibbonPanelTextBackground = FromHex("#45a0e6");

        public static Color RibbonButtonSelectedBgOut = FromHex("#338bd2");

        public static Color RibbonButtonSelectedBgCenter = FromHex("#3797e1");

        public static Color RibbonButtonListArrow = FromHex("#FFFFFF");

        public static Color RibbonButtonListArrowDisabled = FromHex("#d6d6d6");


        public static Color TabAccountSummaryInfoGrey = FromHex("#dee6eb");
        public static Color TabAccountSummaryContentGrey = FromHex("#f4f9fa");

        #endregion



        #region TreeView

        public static System.Drawing.Color TreeViewHeaderBackground = MyColor.FromHex("#fefde1");
        public static System.Drawing.Color TreeViewHeaderBorder = MyColor.FromHex("#fff1a6");
        public static System.Drawing.Color TreeViewHeaderHighLight = MyColor.FromHex("#fc9631");
        public static System.Drawing.Color TreeViewHeaderNormal = MyColor.FromHex("#837f86");

        public static System.Drawing.Color TreeViewNodeSelectedNorth = MyColor.FromHex("#aadaff");
        public static System.Drawing.Color TreeViewNodeSelectedSouth = MyColor.FromHex("#9dd5ff");

        public static System.Drawing.Color TreeViewBackground = MyColor.FromHex("#f4f7fc");
        #endregion

        #region DropDown


        public static System.Drawing.Color CombolBoxBaseColor = MyColor.FromHex("#7bb0d0");
        public static System.Drawing.Color CombolBoxHoverColor = MyColor.FromHex("#4995c3");
        public static System.Drawing.Color CombolBoxArrowColor = MyColor.FromHex("#ffffff");
        public static System.Drawing.Color CombolBoxBorderColor = MyColor.FromHex("#7bb0d0");

        /// <summary>
        /// Given as RGB components rather than hex; SplitterBackground uses the same three values.
        /// </summary>
        public static Color SearchBackground = Color.FromArgb(223, 242, 255);
        public static Color AccountSelectNormal = FromHex("#ffffff");

        public static Color AccountSelectHover = FromHex("#def4ff");
        public static Color AccountSelectBorder = FromHex("#d5e8e6");


        #endregion

        #region Splitter  SplitH   SplitV

        public static Color SplitterBackground = Color.FromArgb(223, 242, 255);
        public static Color SplitterBorder = MyColor.FromHex("#b8dded");


        #endregion

        #region DataEditingPanel

        public static Color DataEditingPanelBackground = FromHex("#f6f7fb");

        public static Color DataGridViewBorder = FromHex("#dadfe2");
        public static Color DataGridViewSelectedHighlight = FromHex("#aadaff");

        public static Color DataGridViewSelectedHighlightText = FromHex("#000000");

        #endregion


        /// <summary>
        /// Sits outside any region but is initialised in the same way as the grouped fields.
        /// </summary>
        public static Color DropDownBackground = FromHex("#4aa4e9");
        public static Color DropDownSplitter = FromHex("#55b6ed");
    }
}
