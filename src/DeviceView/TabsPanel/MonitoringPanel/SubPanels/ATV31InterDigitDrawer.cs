/*
 * Draws the dots placed between digits as a bitmap sized to the drawing zone. GetPointsBounds cuts
 * the zone's height into three equal bands. GetBitmap centres a 5-by-5 square in one, two or three
 * of those bands depending on the point count. Each square is filled with the full colour when its
 * flag is set in activePoints and with a faded copy of the colour otherwise. The drawer keeps only
 * the values given to its constructor, so changing which points are lit takes a new instance.
 */
using System.Drawing;

using GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    public class ATV31InterDigitDrawer : Drawer
    {
        private ATV31InterDigitNumberOfPoints nbPoints;
        private ATV31InterDigitActivePoints activePoints = ATV31InterDigitActivePoints.All;
        Color pointsColor;
        /// <summary>
        /// Alpha applied to pointsColor for points whose flag is clear; Color.FromArgb throws for
        /// values outside 0 to 255.
        /// </summary>
        int inactiveAlpha;

        public ATV31InterDigitDrawer(ATV31InterDigitNumberOfPoints nbPoints, ATV31InterDigitActivePoints activePoints, Color pointsColor,
            int inactiveAlpha)
        {
            this.nbPoints = nbPoints;
            this.activePoints = activePoints;
            this.pointsColor = pointsColor;
            this.inactiveAlpha = inactiveAlpha;
        }

        public override Bitmap GetBitmap()
        {
            // A new bitmap on every call, not disposed here, so its lifetime rests with the
            // caller; a zone with zero width or height makes this constructor throw.
            Bitmap bitmap = new Bitmap(drawingZone.Width, drawingZone.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Color activeColor = pointsColor;
                Color inactiveColor = Color.FromArgb(inactiveAlpha, pointsColor);

                using (Brush activeBrush = new SolidBrush(activeColor))
                using (Brush inactiveBrush = new SolidBrush(inactiveColor))
                {
                    RectangleF pointBounds = new RectangleF();
                    pointBounds.Width = 5; pointBounds.Height = 5;

                    // Centres the square horizontally: a zone 30 wide gives X = 15 - 2.5 = 12.5.
                    pointBounds.X = drawingZone.Width / 2.0f - pointBounds.Width / 2.0f;  

                    // Bands come back ordered bottom, middle, top, so index 0 is the lowest third.
                    RectangleF[] pointsBounds = GetPointsBounds(new Rectangle(0, 0, drawingZone.Width, drawingZone.Height));

                    // A count outside the three cases draws nothing and returns the blank bitmap.
                    switch (nbPoints)
                    {
                        case ATV31InterDigitNumberOfPoints.OnePoint:
                            // Centres the square vertically in the bottom band: for a height of 30
                            // the band starts at 20 and is 10 high, so Y = 20 + 5 - 2.5 = 22.5.
                            pointBounds.Y = pointsBounds[0].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.BottomPoint) ==
                                ATV31InterDigitActivePoints.BottomPoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);
                            break;

                        case ATV31InterDigitNumberOfPoints.TwoPoints:
                            // Two points use the bottom and top bands and leave the middle empty;
                            // the top one is governed by MiddlePoint, not TopPoint.
                            pointBounds.Y = pointsBounds[0].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.BottomPoint) ==
                                ATV31InterDigitActivePoints.BottomPoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);

                            // All bands share one height, so pointsBounds[0].Height serves for the
                            // top band as well; for a height of 30, Y = 0 + 5 - 2.5 = 2.5.
                            pointBounds.Y = pointsBounds[2].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.MiddlePoint) ==
                                ATV31InterDigitActivePoints.MiddlePoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);
                            break;

                        case ATV31InterDigitNumberOfPoints.ThreePoints:
                            // Three points fill the bands from bottom to top, tied to BottomPoint,
                            // MiddlePoint and TopPoint in that order.
                            pointBounds.Y = pointsBounds[0].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.BottomPoint) ==
                                ATV31InterDigitActivePoints.BottomPoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);

                            // For a height of 30 the middle band starts at 10, giving Y = 10 + 5 -
                            // 2.5 = 12.5.
                            pointBounds.Y = pointsBounds[1].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.MiddlePoint) ==
                                ATV31InterDigitActivePoints.MiddlePoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);

                            pointBounds.Y = pointsBounds[2].Y + (pointsBounds[0].Height / 2.0f) - pointBounds.Height / 2.0f;
                            if ((activePoints & ATV31InterDigitActivePoints.TopPoint) ==
                                ATV31InterDigitActivePoints.TopPoint)
                                g.FillRectangle(activeBrush, pointBounds);
                            else
                                g.FillRectangle(inactiveBrush, pointBounds);
                            break;
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Divise la zone d'affichage en 3 tiers permettant de positionner les points
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        private RectangleF[] GetPointsBounds(Rectangle container)
        {
            // Each band spans the full width and a third of the height. Y is measured from the
            // top, so the bottom band starts at two thirds of the height. Heights stay fractional,
            // so a height of 31 gives bands about 10.33 high rather than rounding.
            RectangleF[] pointsBounds = new RectangleF[3];

            pointsBounds[0] = new RectangleF();
            pointsBounds[0].X = 0;
            // Height minus one third equals two thirds of the height; for a height of 30, Y = 20.
            pointsBounds[0].Y = container.Height - 0.33333334f * container.Height;	// Bas
            pointsBounds[0].Width = container.Width;
            pointsBounds[0].Height = (container.Height / 3f);

            pointsBounds[1] = new RectangleF();
            pointsBounds[1].X = 0;
            pointsBounds[1].Y = container.Height - 0.6666667f * container.Height; // Milieu
            pointsBounds[1].Width = container.Width;
            pointsBounds[1].Height = (container.Height / 3f);

            pointsBounds[2] = new RectangleF();
            pointsBounds[2].X = 0;
            pointsBounds[2].Y = 0; // Haut
            pointsBounds[2].Width = container.Width;
            pointsBounds[2].Height = (container.Height / 3f);

            return pointsBounds;
        }
    }
}
