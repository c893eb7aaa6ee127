/*
 * Shows two 16-bit words, LD1 and LD2, as four seven-segment digits with two inter-digit points on
 * a PSDigitalDisplay. When PaintNestedZone runs, SetDrawers splits both words into four bytes and
 * strips bit 0x80 from each. It looks the remaining ASCII code up in a table of segment masks and
 * hands the resulting segment names to a new DigitSegmentDrawer for each digit column. Bit 0x80 of
 * the second and third bytes instead lights the bottom point of the two inter-digit drawers. The
 * lookup table is built in the constructor, so it exists before any paint reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using GUILibrary.Controls.Monitoring;
using GUILibrary.Controls.Monitoring.DigitalDisplay.Context;
using GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy;
using DeviceView.TabsPanel.MonitoringPanel.SubPanels;

namespace GUILibrary.Controls.Monitoring.DigitalDisplay
{

    #region TEMP

    /// <summary>
    /// Type temporaire en attendant le remaniement de PSDigitalDisplay
    /// </summary>
    public class ATV31DigitalDisplay : PSDigitalDisplay
    {

        #region LD1 et LD2 en Mode 7 segments

        //Segments
        const ushort
            A = 0x0001,
            B = 0x0002,
            C = 0x0004,
            D = 0x0008,
            E = 0x0010,
            F = 0x0020,
            G = 0x0040;

        /// <summary>
        /// Idicateur d'activation de segment pour un caractère (A = 0x77, etc)
        /// </summary>
        private Dictionary<ushort, ushort> convertDictionnary;

        /// <summary>
        /// Bit 7 of a digit byte carries the point, not part of the character; the mask keeps the
        /// low seven bits, so a byte of 0xB0 is looked up as 0x30, the code of '0'.
        /// </summary>
        const ushort
            SEGMENT_POINT = 0x0080,
            SEGMENT_POINT_MASK = 0x7F;

        #endregion

        /// <summary>
        /// Initialise la primitive d'affichage
        /// </summary>
        public ATV31DigitalDisplay()
        {
            // Sets the base display properties before the table exists; the table is read only by
            // ConvertASCCIToDigits during painting.
            InitializeComponent();

            //Initialisation du dictionnaire des convertions des Codes Ascii vers les 7 segments
            convertDictionnary = InitializeDictionnary();
        }

        /// <summary>
        /// Raw words last assigned through LD1 and LD2, each holding two character bytes that are
        /// read during painting.
        /// </summary>
        ushort ld1;
        ushort ld2;

        private IContainer components;

        /// <summary>
        /// Setting LD1 or LD2 only stores the word; the display changes when PaintNestedZone next
        /// runs, not on assignment.
        /// </summary>
        internal ushort LD1
        {
            get { return ld1; }
            set { ld1 = value; }
        }

        internal ushort LD2
        {
            get { return ld2; }
            set { ld2 = value; }
        }

        /// <summary>
        /// Rebuilds every digit and point drawer from the current LD1 and LD2 each time the nested
        /// zone is painted.
        /// </summary>
        protected override void PaintNestedZone()
        {
            SetDrawers();
        }

        private void SetDrawers()
        {
            // BitConverter gives bytes in machine order, so on a little-endian machine the low
            // byte of LD1 becomes the first digit and its high byte the second, then the same for
            // LD2.
            byte[] ld1Bin = BitConverter.GetBytes(ld1);
            byte[] ld2Bin = BitConverter.GetBytes(ld2);

            //Construction du tableau des digits
            byte[] buffer = new byte[] { ld1Bin[0], ld1Bin[1], ld2Bin[0], ld2Bin[1] };

            //Génération du tableau des chaine
            for (ushort i = 0; i < buffer.Length; i++)
            {
                // Digits sit in the odd columns of row 0: i = 0, 1, 2, 3 gives columns 1, 3, 5, 7;
                // the cast to DrawingZone expects the base to have built those cells as drawing
                // zones.
                ushort position = (ushort)((i * 2) + 1);
                // A byte with no table entry yields an empty list, so that column gets a drawer
                // with no segment named.
                IList<string> digits = ConvertASCCIToDigits((ushort)(buffer[i] & SEGMENT_POINT_MASK));
                ((DrawingZone)DyamicNestedZone.GetControlFromPosition(position, 0)).DrawerObject =
                    new DigitSegmentDrawer(digits, SegmentThickness, SegmentInactiveAlpha, SegmentSpaceWidth, DrawDigitMode.MODE_7, SegmentColor);
            }

            #region - Placage des points inter-digits
            // Column 4 sits between the second and third digits and column 6 between the third and
            // fourth; each gets a fresh drawer on every paint.
            ATV31InterDigitActivePoints activePoints = ATV31InterDigitActivePoints.None;

            #region Point inter-digit 1
            DrawingZone interDigitDrawingZone = (DrawingZone)DyamicNestedZone.GetControlFromPosition(4, 0);
            // The first point comes from bit 7 of LD1's second byte; bit 7 of the first digit byte
            // is not read for any point.
            if ((ld1Bin[1] & SEGMENT_POINT) == SEGMENT_POINT)
                activePoints |= ATV31InterDigitActivePoints.BottomPoint;

            // A two-point drawer, but only BottomPoint can be set here, so its upper point is
            // always drawn in the dimmed colour.
            interDigitDrawingZone.DrawerObject =
                new ATV31InterDigitDrawer(ATV31InterDigitNumberOfPoints.TwoPoints, activePoints, SegmentColor,
                SegmentInactiveAlpha);
            #endregion

            // Reset so the first point's state does not carry into the second drawer.
            activePoints = ATV31InterDigitActivePoints.None;

            #region Point inter-digit 2
            interDigitDrawingZone = (DrawingZone)DyamicNestedZone.GetControlFromPosition(6, 0);
            // The second point reads bit 7 of LD2's first byte, the third digit.
            if ((ld2Bin[0] & SEGMENT_POINT) == SEGMENT_POINT)
                activePoints |= ATV31InterDigitActivePoints.BottomPoint;

            interDigitDrawingZone.DrawerObject =
                new ATV31InterDigitDrawer(ATV31InterDigitNumberOfPoints.OnePoint, activePoints, SegmentColor,
                SegmentInactiveAlpha);
            #endregion
            #endregion
        }


        /// <summary>
        /// Convertie les codes Ascii des digits en segments actifs
        /// </summary>
        /// <param name="ASCII"></param>
        /// <returns></returns>
        private IList<string> ConvertASCCIToDigits(ushort ASCII)
        {
            // Names are added in A-to-G order, one for each bit set in the mask; a mask of 0x0041,
            // for instance, returns A and G.
            IList<string> segments = new List<string>();

            ushort segment;
            // Codes without an entry, such as 'K' or lowercase letters other than 'r', give an
            // empty list rather than throwing.
            if (convertDictionnary.TryGetValue(ASCII, out segment))
            {
                if ((segment & A) == A)
                    segments.Add("A");

                if ((segment & B) == B)
                    segments.Add("B");

                if ((segment & C) == C)
                    segments.Add("C");

                if ((segment & D) == D)
                    segments.Add("D");

                if ((segment & E) == E)
                    segments.Add("E");

                if ((segment & F) == F)
                    segments.Add("F");

                if ((segment & G) == G)
                    segments.Add("G");
            }

            return segments;
        }

        /// <summary>
        /// Initialise le dictionnaire traduisant les codes ascii en segments actif
        /// </summary>
        /// <returns></returns>
        private Dictionary<ushort, ushort> InitializeDictionnary()
        {
            // Keys are ASCII codes widened to ushort and values are A-to-G masks. Several
            // characters share a mask, such as '0' and 'O', which is allowed because only keys
            // must be unique; listing a key twice would throw when this initializer runs.
            Dictionary<ushort, ushort> dictionnary = new Dictionary<ushort, ushort>() {
                #region Affectations
                {(byte)'0', 0x003F},
                {(byte)'1', 0x0006},
                {(byte)'2', 0x005B},
                {(byte)'3', 0x004F},
                {(byte)'4', 0x0066},
                {(byte)'5', 0x006D},
                {(byte)'6', 0x007D},
                {(byte)'7', 0x0007},
                {(byte)'8', 0x007F},
                {(byte)'9', 0x006F},
                {(byte)'A', 0x0077},
                {(byte)'B', 0x007C},
                {(byte)'C', 0x0039},
                {(byte)'D', 0x005E},
                {(byte)'E', 0x0079},
                {(byte)'F', 0x0071},
                {(byte)'G', 0x003D},
                {(byte)'H', 0x0076},
                {(byte)'I', 0x0006},
                {(byte)'J', 0x000E},
                {(byte)'L', 0x0038},
                {(byte)'M', 0x0037},
                {(byte)'N', 0x0054},
                {(byte)'O', 0x003F},
                {(byte)'P', 0x0073},
                {(byte)'Q', 0x0067},
                {(byte)'R', 0x0050},
                {(byte)'S', 0x006D},
                {(byte)'T', 0x0078},
                {(byte)'U', 0x003E},
                {(byte)'Y', 0x006E},
                {(byte)'r', 0x0050},
                {(byte)' ', 0x0000},
                {(byte)'_', 0x0008},
                {(byte)'-', 0x0040}
                #endregion
                };

            return dictionnary;
        }

        /// <summary>
        /// Disposes the component container, if one exists, only on an explicit dispose, then lets
        /// the base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// NbDigit of 4 matches the four bytes SetDrawers reads from LD1 and LD2, and the inactive
        /// alpha of 60 is passed to every digit and point drawer.
        /// </summary>
        private void InitializeComponent()
        {
            NbDigit = 4;
            InterZoneWidth = 30;
            CaptionUnit = "";
            SegmentDrawMode = DrawDigitMode.MODE_7;
            SegmentSpaceWidth = 0;
            SegmentInactiveAlpha = 60;
        }
    }
    #endregion
}
