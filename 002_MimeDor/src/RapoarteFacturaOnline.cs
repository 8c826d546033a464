/*
 * Draws a rounded-rectangle outline by joining four corner arcs into one closed GraphicsPath and
 * stroking it with the given pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace btnQuadatixOnline
{
    public static class RapoarteFacturaOnline
    {
        /// <summary>
        /// Deseneaza conturul unui dreptunghi cu colturile rotunjite cu raza data.
        /// </summary>
        public static void DrawRoundRect(Graphics g, Pen p, float x, float y, float latime, float inaltime, float raza)
        {
            // Each corner arc sits in a d-by-d box, so raza 5 gives 10-by-10 corner boxes.
            float d = raza * 2;
            GraphicsPath gp = new GraphicsPath();
            // Arcs go clockwise from the top-left corner, and the path links each arc to the next
            // with a straight edge.
            gp.AddArc(x, y, d, d, 180, 90);
            gp.AddArc(x + latime - d, y, d, d, 270, 90);
            gp.AddArc(x + latime - d, y + inaltime - d, d, d, 0, 90);
            gp.AddArc(x, y + inaltime - d, d, d, 90, 90);
            // Closing adds the left edge from the last arc back to the first.
            gp.CloseFigure();
            g.DrawPath(p, gp);
            gp.Dispose();
        }
    }
}
