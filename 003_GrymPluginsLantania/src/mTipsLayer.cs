/*
 * A map layer that draws tooltip callouts as rounded rectangles over the map. Draw builds a
 * Graphics on the device context and calls DrawTrackerTips, then DrawTrackTips. DrawTrackTips
 * takes the selected point of a UserDevice2 and picks a stop tip or a movement tip from its isStop
 * flag. The three Draw*Tips methods share one geometry: they measure the widest text line, add 10
 * px of padding, trace corners of radius 7, fill with m_wbrush, outline with m_wpen and then draw
 * the lines. ProcessMessage returns false, so this layer never consumes input.
 */
using System;
using GrymCore;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    class mTipsLayer : IGraphicCustom, IGraphicBase, IActiveElement
    {
        private HeadHandler pbeanHandler = null;
        private string m_Tag;
        private SolidBrush m_brushstr;
        private SolidBrush m_wbrush;
        private Pen m_wpen;

        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }

        public mTipsLayer(HeadHandler beanHandler)
        {
            this.pbeanHandler = beanHandler;
            this.m_Tag = "GrymPlugin.MyWindow.TipsLayer";

            // A translucent light-green fill (alpha 180) with a darker green 1 px outline (alpha
            // 225), used by every tip.
            this.m_wbrush = new SolidBrush(Color.FromArgb(180, 225, 243, 229));
            this.m_wpen = new Pen(Color.FromArgb(225, 107, 156, 118), 1);

            this.m_brushstr = new SolidBrush(Color.Black);
        }

        public void Draw(IMapDevice pDevice)
        {
            IntPtr h = (IntPtr)pDevice.SafeDC;
            using Graphics graphics1 = Graphics.FromHdc(h);
            graphics1.PageUnit = GraphicsUnit.Pixel;
            DrawTrackerTips(pDevice, graphics1);

            DrawTrackTips(pDevice, graphics1);
        }

        /// <summary>
        /// Shows a two-line tip for a moving point: a timestamp and a speed in km/h, placed above
        /// and to the left of (_x, _y).
        /// </summary>
        private void DrawPointMoveTips(System.Drawing.Graphics pGraphics, float _x, float _y, DateTime dt, decimal v)
        {
            using Font font1 = new Font("Arial", 8);
            using StringFormat stringFormat1 = new StringFormat();
            stringFormat1.Trimming = StringTrimming.Character;
            stringFormat1.Alignment = StringAlignment.Center;
            stringFormat1.LineAlignment = StringAlignment.Center;
            // "g" is the culture's short date with short time, so the text width depends on the
            // current culture.
            string text1 = dt.ToString("g") + ":";
            string text2 = v.ToString("F") + " км/ч";
            SizeF size1 = pGraphics.MeasureString(text1, font1);
            SizeF size2 = pGraphics.MeasureString(text2, font1);
            SizeF size;
            // The box width follows the wider of the two lines. The height of that same
            // measurement is used as the line height.
            if (size1.Width > size2.Width)
            {
                size = size1;
            }
            else
            {
                size = size2;
            }
            using GraphicsPath graphicsPath1 = new GraphicsPath();
            // Example: text 80x13 gives a box of 90 by 13*2+2+10 = 38. For a point at (200, 150)
            // the box starts at (100, 102), so its bottom-right corner (190, 140) sits 10 px up
            // and left of the point.
            float num1_ = size.Width + 10;
            float num2_ = (size.Height * 2) + 2 + 10;
            float num1 = _x - 10 - num1_;
            float num2 = _y - 10 - num2_;
            // Corner radius. Each AddArc uses a 14x14 square, and the path goes clockwise from the
            // top-left corner, with lines joining the arcs.
            float num3 = 7f;
            graphicsPath1.StartFigure();
            graphicsPath1.AddArc(num1, num2, num3 * 2f, num3 * 2f, 180f, 90f);
            graphicsPath1.AddLine(num1 + num3, num2, (num1 + num1_) - num3, num2);
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)num2, (float)(num3 * 2f), (float)(num3 * 2f), 270f, 90f);
            graphicsPath1.AddLine((float)(num1 + num1_), num2 + num3, (float)(num1 + num1_), (float)(num2 + num2_ - num3));
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 0f, 90f);
            graphicsPath1.AddLine((float)((num1 + num1_) - num3), (float)(num2 + num2_), (float)(num1 + num3), (float)(num2 + num2_));
            graphicsPath1.AddArc(num1, (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 90f, 90f);
            graphicsPath1.CloseFigure();
            pGraphics.FillPath(m_wbrush, graphicsPath1);
            pGraphics.DrawPath(m_wpen, graphicsPath1);
            // Centre alignment with x at the box's middle. Line centres are num2 + h/2 + 5 and
            // num2 + 3h/2 + 7, so the lines are h + 2 apart.
            pGraphics.DrawString(text1, font1, m_brushstr, num1 + (num1_ / 2f), num2 + (size.Height / 2f) + 5f, stringFormat1);
            pGraphics.DrawString(text2, font1, m_brushstr, num1 + (num1_ / 2f), num2 + (((size.Height * 3f) / 2f) + 7f), stringFormat1);
        }

        /// <summary>
        /// Shows a three-line stop tip with the duration, the start and the end, above and to the
        /// left of the point.
        /// </summary>
        private void DrawPointStopTips(System.Drawing.Graphics pGraphics, float _x, float _y, DateTime dt1, DateTime dt2)
        {
            using Font font1 = new Font("Arial", 8);
            using StringFormat stringFormat1 = new StringFormat();
            stringFormat1.Trimming = StringTrimming.Character;
            stringFormat1.Alignment = StringAlignment.Near;
            stringFormat1.LineAlignment = StringAlignment.Center;

            // The duration is dt2 minus dt1, so it comes out negative if dt2 is earlier.
            TimeSpan dtDiff = dt2.Subtract(dt1);
            // Whole hours come from TotalHours, so stops longer than a day do not wrap. For
            // example, 1 day 2:05:09 prints as 26:05:09.
            string text1 = "Остановка: " + (int)dtDiff.TotalHours + dtDiff.ToString(@"\:mm\:ss");
            string text2 = "c: " + dt1.ToString("g");
            string text3 = "по: " + dt2.ToString("g");
            SizeF size1 = pGraphics.MeasureString(text1, font1);
            SizeF size2 = pGraphics.MeasureString(text2, font1);
            SizeF size3 = pGraphics.MeasureString(text3, font1);
            SizeF size = size1;
            if (size2.Width > size.Width)
            {
                size = size2;
            }
            if (size3.Width > size.Width)
            {
                size = size3;
            }
            using GraphicsPath graphicsPath1 = new GraphicsPath();
            int lineCount = 3;
            float num1_ = size.Width + 10;
            // Height for n lines: n line heights, n - 1 gaps of 2 px and 10 px of padding. For
            // three 13 px lines: 39 + 4 + 10 = 53.
            float num2_ = (size.Height * lineCount) + ((lineCount - 1) * 2) + 10;
            float num1 = _x - 10 - num1_;
            float num2 = _y - 10 - num2_;
            float num3 = 7f;
            graphicsPath1.StartFigure();
            graphicsPath1.AddArc(num1, num2, num3 * 2f, num3 * 2f, 180f, 90f);
            graphicsPath1.AddLine(num1 + num3, num2, (num1 + num1_) - num3, num2);
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)num2, (float)(num3 * 2f), (float)(num3 * 2f), 270f, 90f);
            graphicsPath1.AddLine((float)(num1 + num1_), num2 + num3, (float)(num1 + num1_), (float)(num2 + num2_ - num3));
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 0f, 90f);
            graphicsPath1.AddLine((float)((num1 + num1_) - num3), (float)(num2 + num2_), (float)(num1 + num3), (float)(num2 + num2_));
            graphicsPath1.AddArc(num1, (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 90f, 90f);
            graphicsPath1.CloseFigure();
            pGraphics.FillPath(m_wbrush, graphicsPath1);
            pGraphics.DrawPath(m_wpen, graphicsPath1);
            // Left-aligned 5 px inside the box. Line centres step by h + 2: num2 + h/2 + 5, + 3h/2
            // + 7, + 5h/2 + 9.
            pGraphics.DrawString(text1, font1, m_brushstr, num1 + 5, num2 + (size.Height / 2f) + 5f, stringFormat1);
            pGraphics.DrawString(text2, font1, m_brushstr, num1 + 5, num2 + (((size.Height * 3f) / 2f) + 7f), stringFormat1);
            pGraphics.DrawString(text3, font1, m_brushstr, num1 + 5, num2 + (((size.Height * 5f) / 2f) + 9f), stringFormat1);
        }

        /// <summary>
        /// Shows a two-line distance tip in km. Unlike the other tips, it hangs below the point.
        /// </summary>
        private void DrawRulerTips(System.Drawing.Graphics pGraphics, float _x, float _y, float dist)
        {
            using Font font1 = new Font("Arial", 8);
            using StringFormat stringFormat1 = new StringFormat();
            stringFormat1.Trimming = StringTrimming.Character;
            stringFormat1.Alignment = StringAlignment.Near;
            stringFormat1.LineAlignment = StringAlignment.Center;
            string text1 = "Контрольная точка";
            string text2 = dist.ToString("F") + " км";
            SizeF size1 = pGraphics.MeasureString(text1, font1);
            SizeF size2 = pGraphics.MeasureString(text2, font1);
            SizeF size = size1;
            if (size2.Width > size.Width)
            {
                size = size2;
            }
            using GraphicsPath graphicsPath1 = new GraphicsPath();
            int lineCount = 2;
            float num1_ = size.Width + 10;
            float num2_ = (size.Height * lineCount) + ((lineCount - 1) * 2) + 10;
            float num1 = _x - 10 - num1_;
            // The top edge sits 10 px below _y, while the other tips end 10 px above it.
            float num2 = _y + 10;
            float num3 = 7f;
            graphicsPath1.StartFigure();
            graphicsPath1.AddArc(num1, num2, num3 * 2f, num3 * 2f, 180f, 90f);
            graphicsPath1.AddLine(num1 + num3, num2, (num1 + num1_) - num3, num2);
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)num2, (float)(num3 * 2f), (float)(num3 * 2f), 270f, 90f);
            graphicsPath1.AddLine((float)(num1 + num1_), num2 + num3, (float)(num1 + num1_), (float)(num2 + num2_ - num3));
            graphicsPath1.AddArc((float)(num1 + num1_ - (num3 * 2f)), (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 0f, 90f);
            graphicsPath1.AddLine((float)((num1 + num1_) - num3), (float)(num2 + num2_), (float)(num1 + num3), (float)(num2 + num2_));
            graphicsPath1.AddArc(num1, (float)(num2 + num2_ - (num3 * 2f)), (float)(num3 * 2f), (float)(num3 * 2f), 90f, 90f);
            graphicsPath1.CloseFigure();
            pGraphics.FillPath(m_wbrush, graphicsPath1);
            pGraphics.DrawPath(m_wpen, graphicsPath1);
            pGraphics.DrawString(text1, font1, m_brushstr, num1 + 5, num2 + (size.Height / 2f) + 5f, stringFormat1);
            pGraphics.DrawString(text2, font1, m_brushstr, num1 + 5, num2 + (((size.Height * 3f) / 2f) + 7f), stringFormat1);
        }

        private void DrawTrackerTips(IMapDevice pDevice, System.Drawing.Graphics pGraphics)
        {

        }

        private void DrawTrackTips(IMapDevice pDevice, System.Drawing.Graphics pGraphics)
        {
            // Nothing is drawn unless the device reports points and Select is at least 0.
            UserDevice2 dev = new UserDevice2();
            if (dev.Count > 0)
            {
                if (dev.Select > -1)
                {
                    // Select is an index into traks, and the entry is cast to mPoint for its
                    // device coordinates and times.
                    mPoint mpt = (mPoint)dev.traks[dev.Select];

                    // Stop points show the stop interval from ssTime to fsTime. Other points show
                    // pTime and Speed.
                    if (mpt.isStop == true)
                    {
                        DrawPointStopTips(pGraphics, mpt.DevX, mpt.DevY, mpt.ssTime, mpt.fsTime);
                    }
                    else
                    {
                        DrawPointMoveTips(pGraphics, mpt.DevX, mpt.DevY, mpt.pTime, mpt.Speed);
                    }
                }
            }
        }

        /// <summary>
        /// Null bounds and a false hit test mean the host never treats this layer as holding the
        /// point.
        /// </summary>
        public IDevRect GetBoundRect(IMapDevice ppDevExt)
        {
            return null;
        }

        public bool IsMapPointInside(IMapPoint pPos)
        {
            return false;
        }

        public void OnRemove()
        {
        }

        public void Print(IMapDevice pDevice)
        {
        }

        /// <summary>
        /// Returning false leaves every message for other elements and the host.
        /// </summary>
        public bool ProcessMessage(int message, int wParam, int lParam)
        {
            return false;
        }
    }
}
